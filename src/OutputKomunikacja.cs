/*
 * Turns the configured output rows into a table of output rules and a matching text listing. Each
 * rule ties a zone and an event to an output, with a set or reset state, a delay, a duration and a
 * running CRC. Init clears the shared static state and walks the main-board rows and then the
 * extra-board rows. Each row goes to per-kind handlers, which choose outputs and zones from the
 * row's ID, Typ, FunkcjaID and zone flags, or from the global StrefyPozarowe count. Every handler
 * funnels into AddOutput, which appends a row to output and returns one text line for outputText.
 * Init must run before output is used, and each run rebuilds both from scratch.
 */
using SR300.Komunikacja;
using SR300.Properties;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static SR300._SR300;

namespace SR300
{
    /// <summary>
    /// All state is static and shared, so the class holds one rule set at a time, and the most
    /// recent Init call decides what it contains.
    /// </summary>
    class OutputKomunikacja
    {
        /// <summary>
        /// Collects one line per rule, in the form {zone,   event,   output,   state,   delay*10,
        /// time*10}, in the same order as the rows added to output, so line n of the text describes
        /// row n of the table.
        /// </summary>
        public static StringBuilder outputText = new StringBuilder();
        /// <summary>
        /// Holds the generated rules. It stays null until the first Init, so calling AddOutput
        /// before then fails on output.NewTOutputDataSetRow().
        /// </summary>
        public static dsKomunikacja.TOutputDataSetDataTable output;

        public static void Init()
        {
            // Both containers are reset first, so calling Init again replaces the previous rules
            // instead of appending duplicates to them.
            outputText.Clear();
            output = new dsKomunikacja.TOutputDataSetDataTable();

            // Main-board rows pass through the actuator, electro-latch, indicator and relay
            // handlers. Each handler filters on the row's ID itself, so a row whose ID none of
            // them recognises adds nothing.
            foreach (ds.OutputRow item in Output.table)
            {
                // The call order fixes the order of rules in output and outputText. Reordering
                // these calls changes the row sequence but not the set of rules.
                OUTPUT_SILOWNIK(item);
                OUTPUT_ELEKTROZACZEP(item);
                OUTPUT_KONTROLKA(item);
                OUTPUT_RALAY(item);
            }

            // Extra-board rows use a different handler set. Only these rows can produce acoustic
            // and visual signal rules, while indicator and relay rules come from both tables.
            foreach (ds.OutputRow item in Output.tablePlytkaDodatkowa)
            {
                OUTPUT_KONTROLKA(item);
                OUTPUT_RALAY(item);
                OUTPUT_ACOUSTIC_SIGNAL(item);
                OUTPUT_VISUAL_SIGNAL(item);
            }

            // The text dump is written only when the KonfiguracjaPlik setting is on. The rule
            // table is built either way.
            if (Settings.Default.KonfiguracjaPlik)
            {
                // StreamWriter(path) overwrites any existing Output.txt in the application's
                // startup folder, and the using block flushes and closes it even if Write throws.
                using (StreamWriter outfile = new StreamWriter(Path.Combine(Application.StartupPath, "Output.txt")))
                {
                    outfile.Write(outputText);
                }
            }
        }

        /// <summary>
        /// Creates one rule row and its text line. Each field is fed to Communication.CRC in a
        /// fixed order, starting from CRC_START_VALUE. Both times are multiplied by 10 before
        /// storage. Example: (ZONE_ID_FIRE_1, EV_ID_ALARM_2, X, OUT_SET, 5, 30) stores delay 50 and
        /// time 300, and returns "{ZONE_ID_FIRE_1,   EV_ID_ALARM_2,   X,   OUT_SET,   50,   300},".
        /// In an unchecked context, a time above 6553 wraps when cast: 6554 gives 65540, stored as
        /// 4, while the text shows 65540.
        /// </summary>
        public static String AddOutput(TZoneId zoneID,//domena
                                      TEventId eventFlag,//event
                                      TOutputsId outputId,//wyjście
                                      TOutputSet outputState,//ON/OFF
                                      UInt16 delayTimeSek,//opóxnienie w sekundach
                                      UInt16 setTimeSek)//czas trwania w sekundach
        {
            string _AddText = "{";
            // The CRC is threaded through every field by ref. The stored crc therefore depends on
            // both the field values and the order of the CRC calls, and reordering or adding a
            // field changes every row's crc.
            UInt16 _crc = CUartTransmissionInfo.CRC_START_VALUE;
            dsKomunikacja.TOutputDataSetRow NewRow = output.NewTOutputDataSetRow();

            // The enum is stored as its numeric byte value, while the text uses the enum name from
            // ToString (or the number, if the value has no defined name).
            NewRow.zoneId = (byte)zoneID;
            _AddText += zoneID.ToString();
            Komunikacja.Communication.CRC(ref _crc, NewRow.zoneId);

            NewRow.eventFlag = (byte)eventFlag;
            _AddText += ",   " + eventFlag.ToString();
            Komunikacja.Communication.CRC(ref _crc, NewRow.eventFlag);

            NewRow.outputId = (byte)outputId;
            _AddText += ",   " + outputId.ToString();
            Komunikacja.Communication.CRC(ref _crc, NewRow.outputId);

            NewRow.outputState = (byte)outputState;
            _AddText += ",   " + outputState.ToString();
            Komunikacja.Communication.CRC(ref _crc, NewRow.outputState);

            // The scaled value, not the caller's seconds, is both stored and fed to the CRC, so
            // the crc matches what the row holds.
            NewRow.delayTimeSek = (UInt16)(delayTimeSek * 10);
            _AddText += ",   " + (delayTimeSek * 10);
            // CRC is called here with the 16-bit field, so the checksum covers the UInt16 time
            // values as well as the four byte fields.
            Komunikacja.Communication.CRC(ref _crc, NewRow.delayTimeSek);

            NewRow.setTimeSek = (UInt16)(setTimeSek * 10);
            _AddText += ",   " + (setTimeSek * 10) + "},";
            Komunikacja.Communication.CRC(ref _crc, NewRow.setTimeSek);

            // The crc is assigned last, after every field has been folded in, and only then is the
            // row attached to the table.
            NewRow.crc = _crc;
            output.AddTOutputDataSetRow(NewRow);
            return _AddText;
        }

        /// <summary>
        /// Handles rows with Typ 7 only. IDs 36 to 39 select the output triple X_1 to X_4, and any
        /// other ID adds nothing. For each matching ID, the handler emits the fire-zone rules
        /// first, then the ventilation-open rules, then the ventilation-close rules.
        /// </summary>
        private static void OUTPUT_SILOWNIK(ds.OutputRow item)
        {
            if (item.Typ == 7)
            {
                if (item.ID == 36)
                {
                    OUTPUT_SILOWNIK_STREFA_POZAROWA(item, TOutputsId.ID_OUT_X_1_OPEN_ALARM, TOutputsId.ID_OUT_X_1_CLOSE, TOutputsId.ID_OUT_X_1_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_START(item, TOutputsId.ID_OUT_X_1_OPEN_ALARM, TOutputsId.ID_OUT_X_1_CLOSE, TOutputsId.ID_OUT_X_1_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_STOP(item, TOutputsId.ID_OUT_X_1_OPEN_ALARM, TOutputsId.ID_OUT_X_1_CLOSE, TOutputsId.ID_OUT_X_1_OPEN_VENTILATION);
                }

                // These are independent ifs rather than else-ifs, but since the IDs are distinct,
                // a row matches at most one block.
                if (item.ID == 37)
                {
                    OUTPUT_SILOWNIK_STREFA_POZAROWA(item, TOutputsId.ID_OUT_X_2_OPEN_ALARM, TOutputsId.ID_OUT_X_2_CLOSE, TOutputsId.ID_OUT_X_2_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_START(item, TOutputsId.ID_OUT_X_2_OPEN_ALARM, TOutputsId.ID_OUT_X_2_CLOSE, TOutputsId.ID_OUT_X_2_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_STOP(item, TOutputsId.ID_OUT_X_2_OPEN_ALARM, TOutputsId.ID_OUT_X_2_CLOSE, TOutputsId.ID_OUT_X_2_OPEN_VENTILATION);
                }

                if (item.ID == 38)
                {
                    OUTPUT_SILOWNIK_STREFA_POZAROWA(item, TOutputsId.ID_OUT_X_3_OPEN_ALARM, TOutputsId.ID_OUT_X_3_CLOSE, TOutputsId.ID_OUT_X_3_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_START(item, TOutputsId.ID_OUT_X_3_OPEN_ALARM, TOutputsId.ID_OUT_X_3_CLOSE, TOutputsId.ID_OUT_X_3_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_STOP(item, TOutputsId.ID_OUT_X_3_OPEN_ALARM, TOutputsId.ID_OUT_X_3_CLOSE, TOutputsId.ID_OUT_X_3_OPEN_VENTILATION);
                }

                if (item.ID == 39)
                {
                    OUTPUT_SILOWNIK_STREFA_POZAROWA(item, TOutputsId.ID_OUT_X_4_OPEN_ALARM, TOutputsId.ID_OUT_X_4_CLOSE, TOutputsId.ID_OUT_X_4_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_START(item, TOutputsId.ID_OUT_X_4_OPEN_ALARM, TOutputsId.ID_OUT_X_4_CLOSE, TOutputsId.ID_OUT_X_4_OPEN_VENTILATION);
                    OUTPUT_SILOWNIK_STREFA_BYTOWA_STOP(item, TOutputsId.ID_OUT_X_4_OPEN_ALARM, TOutputsId.ID_OUT_X_4_CLOSE, TOutputsId.ID_OUT_X_4_OPEN_VENTILATION);
                }
            }
        }

        /// <summary>
        /// For each ventilation zone flagged on the row, adds three rules on
        /// EV_ID_VENTILATION_OPEN: reset the alarm-open output, reset the close output, and set the
        /// ventilation-open output with no delay. That last rule runs for the zone's
        /// timeVentilationZoneN from the first ConfigParameters row, which AddOutput then scales by
        /// 10.
        /// </summary>
        private static void OUTPUT_SILOWNIK_STREFA_BYTOWA_START(ds.OutputRow item, TOutputsId OPEN_ALARM, TOutputsId CLOSE, TOutputsId OPEN_VENTILATION)
        {
            if (item.StrefaBytowa1 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, TEventId.EV_ID_VENTILATION_OPEN, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, TEventId.EV_ID_VENTILATION_OPEN, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, TEventId.EV_ID_VENTILATION_OPEN, OPEN_VENTILATION, TOutputSet.OUT_SET, 0, (ushort)ConfigParameters.table[0].timeVentilationZone1));
            }
            if (item.StrefaBytowa2 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, TEventId.EV_ID_VENTILATION_OPEN, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, TEventId.EV_ID_VENTILATION_OPEN, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, TEventId.EV_ID_VENTILATION_OPEN, OPEN_VENTILATION, TOutputSet.OUT_SET, 0, (ushort)ConfigParameters.table[0].timeVentilationZone2));
            }
            if (item.StrefaBytowa3 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, TEventId.EV_ID_VENTILATION_OPEN, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, TEventId.EV_ID_VENTILATION_OPEN, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, TEventId.EV_ID_VENTILATION_OPEN, OPEN_VENTILATION, TOutputSet.OUT_SET, 0, (ushort)ConfigParameters.table[0].timeVentilationZone3));
            }
            if (item.StrefaBytowa4 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, TEventId.EV_ID_VENTILATION_OPEN, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, TEventId.EV_ID_VENTILATION_OPEN, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, TEventId.EV_ID_VENTILATION_OPEN, OPEN_VENTILATION, TOutputSet.OUT_SET, 0, (ushort)ConfigParameters.table[0].timeVentilationZone4));
            }
        }

        /// <summary>
        /// For each flagged ventilation zone, adds three rules on EV_ID_VENTILATION_CLOSE. The two
        /// open outputs are reset, and the close output is set with the row's CzasDzialania passed
        /// as the delay argument and a duration of 0.
        /// </summary>
        private static void OUTPUT_SILOWNIK_STREFA_BYTOWA_STOP(ds.OutputRow item, TOutputsId OPEN_ALARM, TOutputsId CLOSE, TOutputsId OPEN_VENTILATION)
        {
            if (item.StrefaBytowa1 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                // CzasDzialania sits in the delayTimeSek position here. For example, a value of 12
                // is stored as a delay of 120, with a set time of 0.
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, TEventId.EV_ID_VENTILATION_CLOSE, CLOSE, TOutputSet.OUT_SET, (UInt16)item.CzasDzialania, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
            if (item.StrefaBytowa2 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, TEventId.EV_ID_VENTILATION_CLOSE, CLOSE, TOutputSet.OUT_SET, (UInt16)item.CzasDzialania, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
            if (item.StrefaBytowa3 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, TEventId.EV_ID_VENTILATION_CLOSE, CLOSE, TOutputSet.OUT_SET, (UInt16)item.CzasDzialania, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
            if (item.StrefaBytowa4 == true)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_ALARM, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, TEventId.EV_ID_VENTILATION_CLOSE, CLOSE, TOutputSet.OUT_SET, (UInt16)item.CzasDzialania, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, TEventId.EV_ID_VENTILATION_CLOSE, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
        }

        /// <summary>
        /// For each fire zone flagged on the row, adds three rules on EV_ID_ALARM_2. The alarm-open
        /// output is set with the row's Opoznienie as the delay and CzasDzialania as the duration,
        /// and the close and ventilation outputs are reset. A row with all four flags set yields 12
        /// rules.
        /// </summary>
        private static void OUTPUT_SILOWNIK_STREFA_POZAROWA(ds.OutputRow item, TOutputsId OPEN_ALARM, TOutputsId CLOSE, TOutputsId OPEN_VENTILATION)
        {
            if (item.StrefaPozarowa1)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, OPEN_ALARM, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
            if (item.StrefaPozarowa2)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_ALARM_2, OPEN_ALARM, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_ALARM_2, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_ALARM_2, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
            if (item.StrefaPozarowa3)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_ALARM_2, OPEN_ALARM, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_ALARM_2, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_ALARM_2, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
            if (item.StrefaPozarowa4)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_ALARM_2, OPEN_ALARM, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_ALARM_2, CLOSE, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_ALARM_2, OPEN_VENTILATION, TOutputSet.OUT_RESET, 0, 0));
            }
        }

        /// <summary>
        /// Maps ID 33 to X_5 and ID 34 to X_6. Unlike the actuator handler, it does not check Typ,
        /// so these IDs match in either table.
        /// </summary>
        private static void OUTPUT_ELEKTROZACZEP(ds.OutputRow item)
        {
            if (item.ID == 33)
            {
                OUTPUT_ELEKTROZACZEP_POZAROWA(item, TOutputsId.ID_OUT_X_5);
            }

            if (item.ID == 34)
            {
                OUTPUT_ELEKTROZACZEP_POZAROWA(item, TOutputsId.ID_OUT_X_6);
            }
        }

        /// <summary>
        /// Adds one set rule on EV_ID_ALARM_2 per flagged fire zone, using the row's delay and
        /// duration, so a row with no fire flags adds nothing.
        /// </summary>
        private static void OUTPUT_ELEKTROZACZEP_POZAROWA(ds.OutputRow item, TOutputsId ELEKTROZACZEP)
        {
            if (item.StrefaPozarowa1)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, ELEKTROZACZEP, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa2)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_ALARM_2, ELEKTROZACZEP, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa3)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_ALARM_2, ELEKTROZACZEP, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa4)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_ALARM_2, ELEKTROZACZEP, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
        }

        /// <summary>
        /// Maps IDs 7 and 8 to the two acoustic outputs. Init calls this only for extra-board rows.
        /// </summary>
        private static void OUTPUT_ACOUSTIC_SIGNAL(ds.OutputRow item)
        {
            if (item.ID == 7)
            {
                OUTPUT_ACOUSTIC_SIGNAL_POZAROWA(item, TOutputsId.ID_OUT_ACOUSTIC_SIGNAL_1);
            }
            if (item.ID == 8)
            {
                OUTPUT_ACOUSTIC_SIGNAL_POZAROWA(item, TOutputsId.ID_OUT_ACOUSTIC_SIGNAL_2);
            }
        }

        /// <summary>
        /// For each flagged fire zone, adds two rules on the same output: a reset on
        /// EV_ID_RESET_BUZZER, then a set on EV_ID_ALARM_2. The duration is CzasDzialania times 60
        /// before AddOutput's times 10, so 2 becomes 120 and is stored as 1200.
        /// </summary>
        private static void OUTPUT_ACOUSTIC_SIGNAL_POZAROWA(ds.OutputRow item, TOutputsId ACOUSTIC_SIGNAL)
        {
            if (item.StrefaPozarowa1)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_RESET_BUZZER, ACOUSTIC_SIGNAL, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, ACOUSTIC_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)(item.CzasDzialania * 60)));
            }
            if (item.StrefaPozarowa2)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_RESET_BUZZER, ACOUSTIC_SIGNAL, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_ALARM_2, ACOUSTIC_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)(item.CzasDzialania * 60)));
            }
            if (item.StrefaPozarowa3)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_RESET_BUZZER, ACOUSTIC_SIGNAL, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_ALARM_2, ACOUSTIC_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)(item.CzasDzialania * 60)));
            }
            if (item.StrefaPozarowa4)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_RESET_BUZZER, ACOUSTIC_SIGNAL, TOutputSet.OUT_RESET, 0, 0));
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_ALARM_2, ACOUSTIC_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)(item.CzasDzialania * 60)));
            }
        }

        /// <summary>
        /// Maps IDs 9 and 10 to the two visual outputs. Init calls this only for extra-board rows.
        /// </summary>
        private static void OUTPUT_VISUAL_SIGNAL(ds.OutputRow item)
        {
            if (item.ID == 9)
            {
                OUTPUT_VISUAL_SIGNAL_POZAROWA(item, TOutputsId.ID_OUT_VISUAL_SIGNAL_1);
            }
            if (item.ID == 10)
            {
                OUTPUT_VISUAL_SIGNAL_POZAROWA(item, TOutputsId.ID_OUT_VISUAL_SIGNAL_2);
            }
        }

        /// <summary>
        /// Adds one set rule on EV_ID_ALARM_2 per flagged fire zone, with the row's delay and
        /// duration passed unchanged to AddOutput.
        /// </summary>
        private static void OUTPUT_VISUAL_SIGNAL_POZAROWA(ds.OutputRow item, TOutputsId VISUAL_SIGNAL)
        {
            if (item.StrefaPozarowa1)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, VISUAL_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa2)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, TEventId.EV_ID_ALARM_2, VISUAL_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa3)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, TEventId.EV_ID_ALARM_2, VISUAL_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa4)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, TEventId.EV_ID_ALARM_2, VISUAL_SIGNAL, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
        }

        /// <summary>
        /// Chooses an indicator output and event from the ID. ID 0 adds a single summary-fault rule
        /// on relay 1 in fire zone 1, with duration 0, regardless of zone flags or zone count. IDs
        /// 13 and 17 add summary-fault rules, IDs 11, 12, 14, 16, 18 and 20 add alarm rules, and
        /// IDs 15 and 19 add ventilation-open rules.
        /// </summary>
        private static void OUTPUT_KONTROLKA(ds.OutputRow item)
        {
            if (item.ID == 0)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_SUMMARY_FAULT, TOutputsId.ID_OUT_RELAY_1, TOutputSet.OUT_SET, (ushort)item.Opoznienie, 0));
            }
            if (item.ID == 13)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_3, TEventId.EV_ID_SUMMARY_FAULT);
            }
            if (item.ID == 17)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_7, TEventId.EV_ID_SUMMARY_FAULT);

            }
            if (item.ID == 11)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_1, TEventId.EV_ID_ALARM_2);
            }
            if (item.ID == 14)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_4, TEventId.EV_ID_ALARM_2);
            }
            if (item.ID == 18)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_8, TEventId.EV_ID_ALARM_2);
            }
            if (item.ID == 20)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_10, TEventId.EV_ID_ALARM_2);
            }
            if (item.ID == 12)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_2, TEventId.EV_ID_ALARM_2);
            }
            if (item.ID == 16)
            {
                OUTPUT_KONTROLKA_POZAROWA(item, TOutputsId.ID_OUT_RPO_6, TEventId.EV_ID_ALARM_2);
            }
            if (item.ID == 15)
            {
                OUTPUT_KONTROLKA_BYTOWA(item, TOutputsId.ID_OUT_RPO_5, TEventId.EV_ID_VENTILATION_OPEN);
            }
            if (item.ID == 19)
            {
                OUTPUT_KONTROLKA_BYTOWA(item, TOutputsId.ID_OUT_RPO_9, TEventId.EV_ID_VENTILATION_OPEN);
            }
        }

        /// <summary>
        /// Ignores the row's zone flags and uses the global StrefyPozarowe count instead. A count
        /// of 1 covers fire zone 1, 2 covers zones 1 and 2, and 4 covers zones 1 to 4. A count of
        /// 3, or any other value, adds no rule.
        /// </summary>
        private static void OUTPUT_KONTROLKA_POZAROWA(ds.OutputRow item, TOutputsId OUTPUT, TEventId EVENT)
        {
            switch (_SR300.StrefyPozarowe)
            {
                // Any count outside 1 to 4 falls here and adds nothing.
                default: 
                    { break; }
                case 1:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
                case 2:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
                case 3:
                    { break; }
                case 4:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
            }
        }

        /// <summary>
        /// Works like the fire-zone indicator helper, but targets ventilation zones. It is still
        /// switched on the StrefyPozarowe count, so a count of 2 gives rules for ventilation zones
        /// 1 and 2.
        /// </summary>
        private static void OUTPUT_KONTROLKA_BYTOWA(ds.OutputRow item, TOutputsId OUTPUT, TEventId EVENT)
        {
            switch (_SR300.StrefyPozarowe)
            {
                default:
                    { break; }
                case 1:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
                case 2:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
                case 3:
                    { break; }
                case 4:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_2, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_3, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_VENTILATION_4, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles relay IDs 1 to 6 only, taking the output from _SR300.GetOutput for the row ID.
        /// FunkcjaID 1 covers fire zones by the global count. FunkcjaID 3 adds work-confirmation
        /// rules and 4 adds alarm rules, both by the row's flags. FunkcjaID 2 and any other value
        /// add nothing.
        /// </summary>
        private static void OUTPUT_RALAY(ds.OutputRow item)
        {
            if (item.ID == 1 || item.ID == 2 || item.ID == 3 ||
                item.ID == 4 || item.ID == 5 || item.ID == 6)
            {
                switch (item.FunkcjaID)
                {
                    case 1:
                        {
                            // Under FunkcjaID 1 the row's zone flags play no part; only
                            // StrefyPozarowe decides which zones get a rule.
                            OUTPUT_RALAY_POZAROWA_1_4(item, _SR300.GetOutput(item.ID), TEventId.EV_ID_ALARM_2);
                            break;
                        }
                    case 2:
                        {
                            break;
                        }
                    case 3:
                        {
                            OUTPUT_RALAY_POZAROWA(item, _SR300.GetOutput(item.ID), TEventId.EV_ID_WORK_CONFIRMATION);
                            break;
                        }
                    case 4:
                        OUTPUT_RALAY_POZAROWA(item, _SR300.GetOutput(item.ID), TEventId.EV_ID_ALARM_2);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one set rule for the given event per flagged fire zone, so the same relay can
        /// appear up to four times with identical timing.
        /// </summary>
        private static void OUTPUT_RALAY_POZAROWA(ds.OutputRow item, TOutputsId RALAY, TEventId EVENT)
        {
            if (item.StrefaPozarowa1)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, RALAY, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa2)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, EVENT, RALAY, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa3)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, EVENT, RALAY, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
            if (item.StrefaPozarowa4)
            {
                outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, EVENT, RALAY, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
            }
        }

        /// <summary>
        /// Switches on StrefyPozarowe just like the indicator helper. Counts of 1, 2 and 4 give
        /// one, two and four fire-zone rules, and 3 or any other value gives none.
        /// </summary>
        private static void OUTPUT_RALAY_POZAROWA_1_4(ds.OutputRow item, TOutputsId OUTPUT, TEventId EVENT)
        {
            switch (_SR300.StrefyPozarowe)
            {
                default: 
                    { break; }
                case 1:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
                case 2:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
                case 3:
                    { break; }
                case 4:
                    {
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_2, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_3, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_4, EVENT, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds a single alarm rule on fire zone 1 for the given output, regardless of the row's
        /// zone flags or the zone count.
        /// </summary>
        private static void OUTPUT_RALAY_POZAROWA_1(ds.OutputRow item, TOutputsId OUTPUT)
        {
            outputText.AppendLine(AddOutput(TZoneId.ZONE_ID_FIRE_1, TEventId.EV_ID_ALARM_2, OUTPUT, TOutputSet.OUT_SET, (ushort)item.Opoznienie, (ushort)item.CzasDzialania));
        }
    }
}
