/*
 * Builds a settings window in code from the values in ConfigParameters.table[0]. Each actuator
 * gets one row of four number editors and a service-mode check box. Zapisz writes the values back
 * into that row only when every alarm opening time is no greater than that actuator's closing
 * time. Zachowaj then copies the whole row into a static array, and UstawUstawienia can later put
 * that copy back into the row. Service modes are stored one bit per actuator in trybSerwisowy,
 * read and written through GetBit and SetBit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using SR300.Controls;
using SR300.Functions;
using SR300.Properties;

namespace SR300
{
    /// <summary>
    /// Program settings window over ConfigParameters.table[0]: for each actuator of the panel's
    /// type its opening time in alarm, closing time, ventilation times and service mode, then the
    /// holders type and the reverse polarity.
    /// </summary>
    internal class UstawieniaForm : Form
    {
        /// <summary>
        /// The settings last kept, put back into ConfigParameters.table[0] before each write.
        /// </summary>
        private static object[] zachowane;

        private readonly DXErrorProvider errProvider = new DXErrorProvider();
        /// <summary>
        /// Holds one array per actuator, where list index i is actuator i+1. Each array keeps the
        /// same column order: alarm opening time, closing time, ventilation opening time,
        /// ventilation time.
        /// </summary>
        private readonly List<SpinControl[]> silowniki = new List<SpinControl[]>();
        /// <summary>
        /// Holds one check box per actuator, in the same order as silowniki; entry i stands for bit
        /// i of trybSerwisowy.
        /// </summary>
        private readonly List<CheckEdit> serwis = new List<CheckEdit>();
        private readonly LookUpControl lueUchwyty = new LookUpControl { Width = 160 };
        private readonly CheckEdit chbPolaryzacja = new CheckEdit { Text = translations.REVERSE_POLARITY, Width = 200, Height = 24 };

        public UstawieniaForm()
        {
            Text = translations.PROGRAM_SETTINGS;
            StartPosition = FormStartPosition.CenterParent;
            // The window reads row 0 directly, so the table must already hold a row when the form
            // is made.
            ds.ConfigParametersRow row = ConfigParameters.table[0];

            var tabela = new Panel { Dock = DockStyle.Fill };
            string[] naglowki = { translations.OPENING_TIME_IN_ALARM_AFTER_THIS_TIME_THERE_WILL_BE_SHORT_CLOSING_AND_REOPENING,
                translations.ACTUATOR_CLOSING_TIME_IN_SECONDS, translations.VentilationOpeningTimeInSeconds, translations.VentilationTimeInMinutes,
                translations.ACTUATORS_SERVICE_MODE };
            // Header k is placed at x = 110 + 160k, so the fifth header (service mode, k = 4) sits
            // at 750, in line with the check boxes.
            for (int k = 0; k < naglowki.Length; k++)
                tabela.Controls.Add(new Label { Text = naglowki[k], Location = new Point(110 + 160 * k, 8), Size = new Size(155, 48) });
            for (int n = 1; n <= _SR300.LiczbaSilownikow; n++)
            {
                // Actuator 1 starts at y = 60. This puts the first row below the headers, which
                // start at y = 8 and are 48 high.
                int y = 30 + 30 * n;
                tabela.Controls.Add(new Label { Text = translations.ACTUATOR + " " + n, Location = new Point(8, y + 3), AutoSize = true });
                // Column names are built from the actuator number, so actuator 2 reads
                // "x2outputTimeAlarmOpeningSec" and "timeVentilationZone2". The upper limits are
                // 9999, 9999, 65535 and 255.
                var spiny = new[] {
                    Spin(row["x" + n + "outputTimeAlarmOpeningSec"], 9999), Spin(row["x" + n + "outputTimeClosingSec"], 9999),
                    Spin(row["ventZone" + n + "maxVentilationTimeTenthSec"], 65535), Spin(row["timeVentilationZone" + n], 255) };
                for (int k = 0; k < spiny.Length; k++)
                {
                    spiny[k].Location = new Point(110 + 160 * k, y);
                    tabela.Controls.Add(spiny[k]);
                }
                silowniki.Add(spiny);
                // Actuator n takes bit n-1, so actuator 1 is bit 0.
                var chb = new CheckEdit { Checked = GetBit(row.trybSerwisowy, n - 1), Location = new Point(110 + 160 * 4, y), Size = new Size(40, 24) };
                serwis.Add(chb);
                tabela.Controls.Add(chb);
            }
            // With 4 actuators the client height is 230; the last row at y = 150 then leaves room
            // for the bottom panel.
            ClientSize = new Size(930, 110 + 30 * _SR300.LiczbaSilownikow);
            lueUchwyty.Init(new Dictionary<int, string> { { 1, translations.STANDARD }, { 2, translations.REVERSIBLE } }, "", errProvider);
            // holdersType counts from 0, while the lookup keys are 1 and 2. So 0 shows as standard
            // and 1 shows as reversible.
            lueUchwyty.EditValue = row.holdersType + 1;
            chbPolaryzacja.Checked = row.odwrotnaPolaryzacja != 0;

            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(8) };
            dol.Controls.Add(new Label { Text = translations.HOLDERS_TYPE, AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            dol.Controls.Add(lueUchwyty);
            dol.Controls.Add(chbPolaryzacja);
            var ok = new Button { Text = translations.SAVE, AutoSize = true };
            ok.Click += (s, e) => Zapisz();
            var anuluj = new Button { Text = translations.CLOSE, AutoSize = true, DialogResult = DialogResult.Cancel };
            dol.Controls.Add(ok);
            dol.Controls.Add(anuluj);
            CancelButton = anuluj;
            // Windows Forms docks the last-added control first. The bottom panel therefore takes
            // its strip at the bottom, and the table fills whatever space is left.
            Controls.Add(tabela);
            Controls.Add(dol);
        }

        private SpinControl Spin(object value, int max)
        {
            var spin = new SpinControl { Width = 110 };
            // A DBNull column shows as 0 instead of failing the conversion.
            spin.Init("", errProvider, RightToLeft: false, Value: value == DBNull.Value ? 0 : Convert.ToInt32(value), MaxValue: max);
            return spin;
        }

        /// <summary>
        /// Keeps the values; the opening time in alarm may not exceed the actuator's closing time.
        /// </summary>
        private void Zapisz()
        {
            foreach (var spiny in silowniki)
            {
                // Every actuator is checked before anything is written, so a rejected save leaves
                // the row unchanged. For example, opening 30 with closing 20 gives the warning and
                // returns.
                if (spiny[0].Value > spiny[1].Value)
                {
                    _Message.Warning(translations.THE_OPENING_TIME_IN_THE_ALARM_MUST_BE_LESS_OR_EQUAL_TO_THE_ACTUATORS_CLOSING_TIME);
                    return;
                }
            }
            ds.ConfigParametersRow row = ConfigParameters.table[0];
            // Starts from the stored byte, so bits above the actuator count keep their values.
            // With 3 actuators, bits 3 to 7 are not touched.
            byte tryb = row.trybSerwisowy;
            for (int i = 0; i < silowniki.Count; i++)
            {
                int n = i + 1;
                row["x" + n + "outputTimeAlarmOpeningSec"] = (int)silowniki[i][0].Value;
                row["x" + n + "outputTimeClosingSec"] = (int)silowniki[i][1].Value;
                row["ventZone" + n + "maxVentilationTimeTenthSec"] = (int)silowniki[i][2].Value;
                row["timeVentilationZone" + n] = (int)silowniki[i][3].Value;
                SetBit(ref tryb, i, serwis[i].Checked);
            }
            row.trybSerwisowy = tryb;
            // Turns the 1-based lookup key back into the stored value, so key 2 (reversible)
            // stores 1.
            row.holdersType = (int)lueUchwyty.EditValue - 1;
            row.odwrotnaPolaryzacja = (byte)(chbPolaryzacja.Checked ? 1 : 0);
            // Keeps the row only after all writes, so the copy holds the new values. Setting
            // DialogResult then closes the modal window.
            Zachowaj();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps the values now in ConfigParameters.table[0].
        /// </summary>
        public static void Zachowaj()
        {
            // ItemArray gives a new array of the row's values, so later edits to the row do not
            // change it. With no rows the kept copy becomes null.
            zachowane = ConfigParameters.table.Count > 0 ? ConfigParameters.table[0].ItemArray : null;
        }

        public static bool GetBit(byte value, int bit)
        {
            return (value & (1 << bit)) != 0;
        }

        public static void SetBit(ref byte value, int bit, bool set)
        {
            // For example, value 0b0101 with bit 1 set gives 0b0111, and clearing bit 2 gives
            // 0b0001.
            value = set ? (byte)(value | (1 << bit)) : (byte)(value & ~(1 << bit));
        }

        /// <summary>
        /// Puts the values last kept into ConfigParameters.table[0].
        /// </summary>
        public static void UstawUstawienia()
        {
            // Does nothing if Zachowaj never kept values or if the table now has no rows.
            if (zachowane != null && ConfigParameters.table.Count > 0)
            {
                ConfigParameters.table[0].ItemArray = zachowane;
            }
        }
    }
}
