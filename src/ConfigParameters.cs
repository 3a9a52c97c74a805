/*
 * Creates the single-row configuration table that holds actuator timings, output assignments and a
 * CRC. Init writes a fixed set of values together with a stored CRC constant. InitKonfiguracja
 * computes its CRC as it goes: it feeds the low byte of each field into
 * Communication.obliczCRC_CCITT, starting from CUartTransmissionInfo.CRC_START_VALUE. That method
 * reads Input.table through ZanikZasilania and reads _SR300.LiczbaSilownikow, so both must be set
 * beforehand. Each call creates a new table object instead of clearing the old one.
 */
using SR300.Komunikacja;
using System;

namespace SR300
{
    class ConfigParameters
    {
        /// <summary>
        /// Stays null until Init or InitKonfiguracja runs. Each of them assigns a new instance, so
        /// references taken earlier keep pointing at the old table.
        /// </summary>
        public static ds.ConfigParametersDataTable table;
        
        /// <summary>
        /// The crc stored here is a literal, not computed from the fields. The timeVentilationZone
        /// fields are not assigned.
        /// </summary>
        public static void Init()
        {
            table = new ds.ConfigParametersDataTable();
            ds.ConfigParametersRow row = table.NewConfigParametersRow();
            row.x1outputTimeAlarmOpeningSec = 120;
            row.x1outputTimeClosingSec = 240;
            row.ventZone1maxVentilationTimeTenthSec = 1800;
            row.x2outputTimeAlarmOpeningSec = 120;
            row.x2outputTimeClosingSec = 240;
            row.ventZone2maxVentilationTimeTenthSec = 0;
            row.x3outputTimeAlarmOpeningSec = 120;
            row.x3outputTimeClosingSec = 240;
            row.ventZone3maxVentilationTimeTenthSec = 0;
            row.x4outputTimeAlarmOpeningSec = 120;
            row.x4outputTimeClosingSec = 240;
            row.ventZone4maxVentilationTimeTenthSec = 0;
            row.defaultOutputStates1 = 71169;
            row.defaultOutputStates2 = 0;
            row.batteryWorkingInputId = 2;
            row.workConfirmationOutputId = 2;
            row.ventilationActiveOutputSignalizationId = 15;
            row.alarmActivePowerSupply = 4;
            row.holdersType = 0;
            row.trybSerwisowy = 0;
            row.odwrotnaPolaryzacja = 0;
            row.crc = 9008;
            table.AddConfigParametersRow(row);

        }

        /// <summary>
        /// Each field is assigned and then immediately folded into the running crc. The order of
        /// these calls therefore fixes the result: reordering, adding or removing a fold changes
        /// the CRC written at the end.
        /// </summary>
        public static void InitKonfiguracja()
        {
            UInt16 crc = CUartTransmissionInfo.CRC_START_VALUE;
            table = new ds.ConfigParametersDataTable();
            ds.ConfigParametersRow row = table.NewConfigParametersRow();

            row.x1outputTimeAlarmOpeningSec = 120;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x1outputTimeAlarmOpeningSec);
            row.x1outputTimeClosingSec = 240;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x1outputTimeClosingSec);
            // The (byte) cast keeps only the low 8 bits in unchecked code. The row stores 18000,
            // but the CRC receives 18000 − 70×256 = 80; values up to 255, such as 120 and 240,
            // pass through unchanged.
            row.ventZone1maxVentilationTimeTenthSec = 18000;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.ventZone1maxVentilationTimeTenthSec);
            row.x2outputTimeAlarmOpeningSec = 120;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x2outputTimeAlarmOpeningSec);
            row.x2outputTimeClosingSec = 240;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x2outputTimeClosingSec);
            row.ventZone2maxVentilationTimeTenthSec = 18000;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.ventZone2maxVentilationTimeTenthSec);
            row.x3outputTimeAlarmOpeningSec = 120;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x3outputTimeAlarmOpeningSec);
            row.x3outputTimeClosingSec = 240;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x3outputTimeClosingSec);
            row.ventZone3maxVentilationTimeTenthSec = 18000;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.ventZone3maxVentilationTimeTenthSec);
            row.x4outputTimeAlarmOpeningSec = 120;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x4outputTimeAlarmOpeningSec);
            row.x4outputTimeClosingSec = 240;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.x4outputTimeClosingSec);
            row.ventZone4maxVentilationTimeTenthSec = 18000;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.ventZone4maxVentilationTimeTenthSec);
            row.defaultOutputStates1 = 0;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.defaultOutputStates1);
            row.defaultOutputStates2 = 0;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.defaultOutputStates2);
            // The value depends on Input.table: it is 2 if an input with ID 2 exists, and
            // otherwise 45.
            row.batteryWorkingInputId = ZanikZasilania();
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.batteryWorkingInputId);
            row.workConfirmationOutputId = 35;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.workConfirmationOutputId);
            row.ventilationActiveOutputSignalizationId = 35;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.ventilationActiveOutputSignalizationId);
            row.alarmActivePowerSupply = 35;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.alarmActivePowerSupply);
            row.holdersType = 0;
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, (byte)row.holdersType);
            // For LiczbaSilownikow from 1 to 4, SetBit is called for positions 0 through n−1; for
            // example, 3 sets positions 0, 1 and 2. Any other count matches no case and leaves the
            // byte at 0.
            byte trybSerwisowy = 0;
            switch (_SR300.LiczbaSilownikow)
            {
                case 1:
                    UstawieniaForm.SetBit(ref trybSerwisowy, 0, true);
                    break;
                case 2:
                    UstawieniaForm.SetBit(ref trybSerwisowy, 0, true);
                    UstawieniaForm.SetBit(ref trybSerwisowy, 1, true);
                    break;
                case 3:
                    UstawieniaForm.SetBit(ref trybSerwisowy, 0, true);
                    UstawieniaForm.SetBit(ref trybSerwisowy, 1, true);
                    UstawieniaForm.SetBit(ref trybSerwisowy, 2, true);
                    break;
                case 4:
                    UstawieniaForm.SetBit(ref trybSerwisowy, 0, true);
                    UstawieniaForm.SetBit(ref trybSerwisowy, 1, true);
                    UstawieniaForm.SetBit(ref trybSerwisowy, 2, true);
                    UstawieniaForm.SetBit(ref trybSerwisowy, 3, true);
                    break;

            }
            row.trybSerwisowy = trybSerwisowy;
            row.odwrotnaPolaryzacja = 0;
            // This is the last byte folded into the CRC. odwrotnaPolaryzacja above and the
            // timeVentilationZone fields below are assigned but not included in it.
            crc = Komunikacja.Communication.obliczCRC_CCITT(crc, row.trybSerwisowy);
            row.crc = crc;
            row.timeVentilationZone1 = 10;
            row.timeVentilationZone2 = 10;
            row.timeVentilationZone3 = 10;
            row.timeVentilationZone4 = 10;
            table.AddConfigParametersRow(row);

           

        }

        /// <summary>
        /// Scans every row without stopping early. The result is 2 if any row has ID 2, and 45 if
        /// none does or the table is empty; duplicate matches give the same result.
        /// </summary>
        public static int ZanikZasilania()
        {
            int NumerZasilania = 45;
            foreach (ds.InputRow row in Input.table)
            {
                if (row.ID == 2)
                {
                    NumerZasilania = 2;
                }
            }

            return NumerZasilania;

        }

       
    }
}
