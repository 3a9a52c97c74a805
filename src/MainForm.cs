/*
 * Runs the main window, which edits a panel configuration held in static tables and exchanges it
 * with the panel over a serial port. A configuration is built from a chosen type and boards, read
 * from an XML file or loaded as demo data. PokazKonfiguracje then rebuilds the grid columns and
 * rebinds the grids to those tables. Every panel command goes through Uruchom: it records the
 * pending Operacja, starts the manager and sends the first frame. Manager_OperationEnded later
 * reads that record to decide what to show. The live-state reading repeats itself through a
 * one-second timer for as long as odczytStanow stays set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using SR300.Controls;
using SR300.Functions;
using SR300.Komunikacja;
using SR300.Properties;

namespace SR300
{
    /// <summary>
    /// The main window: the configuration of inputs and outputs, the connection to the panel and
    /// the panel's clock, live states and logs.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// Names the panel operation in progress; Brak means none. It is kept in operacja so that
        /// Manager_OperationEnded knows how to treat the result.
        /// </summary>
        private enum Operacja { Brak, Zapis, Odczyt, Wersja, KasowanieKonfiguracji, OdczytCzasu, ZapisCzasu, Stany, Logi, KasowanieLogow }

        /// <summary>
        /// Owns the serial link and the frame exchange. Its OperationEnded event closes each
        /// operation that Uruchom started.
        /// </summary>
        private readonly ManagerWatkuKomunikacji manager = new ManagerWatkuKomunikacji();
        private readonly DXErrorProvider errProvider = new DXErrorProvider();
        private readonly SplashScreenManager splash;
        /// <summary>
        /// While an operation runs, refreshes the wait form's text from Frame every 200 ms.
        /// </summary>
        private readonly Timer splashTimer = new Timer { Interval = 200 };
        /// <summary>
        /// One-shot delay between live-state reads. Its tick stops it before starting the next
        /// read, and Manager_OperationEnded starts it again after each good read.
        /// </summary>
        private readonly Timer stanyTimer = new Timer { Interval = 1000 };
        /// <summary>
        /// Set by Uruchom and put back to Brak as soon as Manager_OperationEnded begins.
        /// </summary>
        private Operacja operacja;
        /// <summary>
        /// True while cyclic state reading is switched on. Clearing it lets the read in progress
        /// finish but starts no further one.
        /// </summary>
        private bool odczytStanow;

        private readonly ComboBox cbPort = new ComboBox { Width = 140 };
        private readonly Button btnPolacz = new Button { AutoSize = true };
        private readonly LookUpControl lueTyp = new LookUpControl { Width = 230 };
        /// <summary>
        /// One check box per extension board; index 0 to 4 matches PlytkaDodatkowa_1 to
        /// PlytkaDodatkowa_5.
        /// </summary>
        private readonly CheckEdit[] chbPlytki = new CheckEdit[5];
        private readonly Button btnNowa = new Button { AutoSize = true, Text = translations.NEW_CONFIGURATION };
        private readonly GridEx gridWejscia = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridWejsciaPlytka = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridWyjscia = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridWyjsciaPlytka = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridHarmonogram = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridStanyWejsc = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridStanyWyjsc = new GridEx { Dock = DockStyle.Fill };
        private readonly GridEx gridLogi = new GridEx { Dock = DockStyle.Fill };
        private readonly LookUpControl lueFiltrLogow = new LookUpControl { Width = 260 };
        private readonly DateControl dateControl = new DateControl { Width = 200 };
        private readonly TimeControl timeControl = new TimeControl(new System.ComponentModel.Container()) { Width = 100 };
        private readonly ListBoxControl listRamki = new ListBoxControl { Dock = DockStyle.Fill };
        private readonly Button btnStany = new Button { AutoSize = true, Text = translations.READ_INPUT_OUTPUT_STATES };
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        /// <summary>
        /// Filtered view over Log.tableLog; FiltrujLogi sets its RowFilter.
        /// </summary>
        private DataView widokLogow;
        /// <summary>
        /// The lookup lists for the function columns, both built by ListaFunkcji, so function ID 0
        /// always means none chosen.
        /// </summary>
        private readonly BindingSource funkcjeWejsc = new BindingSource();
        private readonly BindingSource funkcjeWyjsc = new BindingSource();

        public MainForm()
        {
            Text = _Program.NAZWA_PROGRAMU;
            Size = new Size(1200, 800);
            // The static tables are created before UtworzWidok binds the state and log grids to
            // them.
            InitTabel();
            splash = new SplashScreenManager(this, null, true, true);
            funkcjeWejsc.DataSource = ListaFunkcji(new[] { translations.FAS, translations.MCP, translations.RESET, translations.LIMIT_SWITCH,
                translations.PANEL_WORK_CONFIRMATION, translations.START_VENTILATION, translations.STOP_VENTILATION, translations.FIRE });
            var nazwyWyjsc = new List<string>();
            // Output function names are the first six potential-free output names with any
            // trailing spaces and dashes trimmed, so a name ending in " - " loses that tail.
            for (int i = 1; i <= 6; i++) nazwyWyjsc.Add(Output.NazwaWyjsciaBezpotencjalowe(i).TrimEnd(' ', '-'));
            funkcjeWyjsc.DataSource = ListaFunkcji(nazwyWyjsc.ToArray());
            UtworzWidok();
            manager.List = listRamki;
            manager.OperationEnded += Manager_OperationEnded;
            splashTimer.Tick += (s, e) => { if (manager.OperationRunning) Frame.ShowSplashText(splash); };
            stanyTimer.Tick += (s, e) =>
            {
                // Stopped first, so the timer fires once per completed read rather than on its own
                // schedule.
                stanyTimer.Stop();
                if (odczytStanow) Uruchom(Operacja.Stany, Frame.GET_ACTUAL_STATES);
            };
            FormClosing += (s, e) =>
            {
                // A close made by the user asks for confirmation, and a refusal cancels it. Any
                // other close, or a confirmed one, drops the connection.
                if (e.CloseReason == CloseReason.UserClosing && !_Message.CloseForm()) e.Cancel = true;
                else manager.Rozlacz();
            };
        }

        /// <summary>
        /// Creates every static table the program keeps.
        /// </summary>
        public static void InitTabel()
        {
            // Every table gets a new instance here, so this runs in the constructor before any
            // grid is bound.
            Strefa.Init();
            ActualStates.Init();
            DataOwner.Init();
            ConfigParameters.Init();
            Output.Init();
            Input.Init();
            LOG._log.Init();
            Harmonogram.Init();
        }

        /// <summary>
        /// Row 0 is the "not selected" entry, and the names follow with IDs counted from 1. For
        /// example, the eight input functions get IDs 1 to 8.
        /// </summary>
        private static DataTable ListaFunkcji(string[] nazwy)
        {
            var dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Nazwa", typeof(string));
            dt.Rows.Add(0, translations.notSelected);
            for (int i = 0; i < nazwy.Length; i++) dt.Rows.Add(i + 1, nazwy[i]);
            return dt;
        }

        #region Widok

        private void UtworzWidok()
        {
            var menu = new MenuStrip();
            var mKonfiguracja = new ToolStripMenuItem(translations.Configuration);
            mKonfiguracja.DropDownItems.Add(translations.OPEN_CONFIGURATION_FILE, null, (s, e) => OtworzPlik());
            mKonfiguracja.DropDownItems.Add(translations.SAVE_CONFIGURATION, null, (s, e) => ZapiszPlik());
            mKonfiguracja.DropDownItems.Add(translations.DEMO_CONFIGURATION, null, (s, e) => WczytajDemo());
            mKonfiguracja.DropDownItems.Add(translations.PROGRAM_SETTINGS, null, (s, e) => PokazUstawienia());
            mKonfiguracja.DropDownItems.Add(translations.CLOSE, null, (s, e) => Close());
            var mPanel = new ToolStripMenuItem(translations.PANEL);
            mPanel.DropDownItems.Add(translations.SAVE_CONFIGURATION_IN_THE_PANEL, null, (s, e) => ZapiszDoPanelu());
            // Only the first request is sent here; the manager sends the following ones as replies
            // arrive.
            mPanel.DropDownItems.Add(translations.LOAD_CONFIGURATION_FROM_THE_PANEL, null, (s, e) => Uruchom(Operacja.Odczyt, Frame.GET_COMMAND));
            mPanel.DropDownItems.Add(translations.VERSION, null, (s, e) => Uruchom(Operacja.Wersja, Frame.GET_COMMAND_VERSION));
            mPanel.DropDownItems.Add(translations.DELETE_CONFIGURATION_FROM_THE_PANEL, null, (s, e) => Uruchom(Operacja.KasowanieKonfiguracji, Frame.GET_COMMAND_CLEAR_CONFIGURATION));
            menu.Items.Add(mKonfiguracja);
            menu.Items.Add(mPanel);

            var pasek = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true, Padding = new Padding(4) };
            // The port list is read once, when the window is built.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            btnPolacz.Text = translations.CONNECT_TO_THE_PANEL;
            btnPolacz.Click += (s, e) => PolaczRozlacz();
            lueTyp.Init(TypyKonfiguracji(), translations.SELECT_CONFIGURATIONS_TO_SAVE_IT_IN_THE_CONTROLLER, errProvider, _SelectFirst: false);
            pasek.Controls.Add(Etykieta(translations.CHOOSE_COM_PORT));
            pasek.Controls.Add(cbPort);
            pasek.Controls.Add(btnPolacz);
            pasek.Controls.Add(Etykieta(translations.Type));
            pasek.Controls.Add(lueTyp);
            for (int i = 0; i < chbPlytki.Length; i++)
            {
                chbPlytki[i] = new CheckEdit { Text = translations.EXTENSION_BOARD + " " + (i + 1), Width = 140, Height = 24 };
                pasek.Controls.Add(chbPlytki[i]);
            }
            btnNowa.Click += (s, e) => NowaKonfiguracja();
            pasek.Controls.Add(btnNowa);

            var zakladki = new TabControl { Dock = DockStyle.Fill };
            zakladki.TabPages.Add(Zakladka(translations.INPUTS, Podzial(gridWejscia, gridWejsciaPlytka)));
            zakladki.TabPages.Add(Zakladka(translations.OUTPUTS, Podzial(gridWyjscia, gridWyjsciaPlytka)));
            zakladki.TabPages.Add(Zakladka(translations.SHEDULE, Z(gridHarmonogram,
                Przycisk(translations.SAVE_SCHEDULE, (s, e) => ZapiszHarmonogram()))));
            zakladki.TabPages.Add(Zakladka(translations.DATE_AND_TIME, ZakladkaCzasu()));
            btnStany.Click += (s, e) => StanyStartStop();
            zakladki.TabPages.Add(Zakladka(translations.READ_STATES_IN_OUT, Z(Podzial(gridStanyWejsc, gridStanyWyjsc), btnStany)));
            zakladki.TabPages.Add(Zakladka(translations.Logs, ZakladkaLogow()));
            zakladki.TabPages.Add(Zakladka(translations.FRAMES, listRamki));

            // Editing any cell of the configuration grids rebuilds the function names. BeginInvoke
            // defers the rebuild until the grid has finished handling the edit.
            foreach (var grid in new[] { gridWejscia, gridWejsciaPlytka, gridWyjscia, gridWyjsciaPlytka, gridHarmonogram })
            {
                grid.gridView.OptionsBehavior.Editable = true;
                grid.gridView.CellValueChanged += (s, e) => BeginInvoke(new Action(OdswiezNazwy));
            }
            // The state grids get their columns once, because their columns do not depend on the
            // zone count.
            KolumnyStanow(gridStanyWejsc, translations.INPUT);
            KolumnyStanow(gridStanyWyjsc, translations.OUTPUT);
            gridStanyWejsc.DataSource = ActualStates.input;
            gridStanyWyjsc.DataSource = ActualStates.output;

            var status = new StatusStrip();
            status.Items.Add(statusLabel);
            // Docked controls added later are laid out first. The status strip and menu therefore
            // take the edges, the bar sits under the menu, and the tabs fill what is left.
            Controls.Add(zakladki);
            Controls.Add(pasek);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;
        }

        private static Label Etykieta(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        }

        private static Button Przycisk(string text, EventHandler click)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            return b;
        }

        private static TabPage Zakladka(string text, Control control)
        {
            var page = new TabPage(text);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            return page;
        }

        private static Control Podzial(Control gora, Control dol)
        {
            // The top pane starts 300 pixels tall.
            var split = new SplitContainer { Orientation = Orientation.Horizontal, SplitterDistance = 300 };
            split.Panel1.Controls.Add(gora);
            split.Panel2.Controls.Add(dol);
            return split;
        }

        /// <summary>
        /// A control with a row of buttons above it.
        /// </summary>
        private static Control Z(Control control, params Control[] przyciski)
        {
            // The button bar is added after the control, so it is docked to the top first and the
            // control fills the remaining space.
            var panel = new Panel();
            var pasek = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            pasek.Controls.AddRange(przyciski);
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
            panel.Controls.Add(pasek);
            return panel;
        }

        private Control ZakladkaCzasu()
        {
            dateControl.Init(translations.ENTER_DATE_AND_TIME, errProvider, _DataTimeNow: false);
            timeControl.Init("", errProvider, _EditMask: "HH:mm:ss");
            var panel = new FlowLayoutPanel { Padding = new Padding(8) };
            panel.Controls.Add(Etykieta(translations.DATE_AND_TIME));
            panel.Controls.Add(dateControl);
            panel.Controls.Add(timeControl);
            panel.Controls.Add(Przycisk(translations.READ, (s, e) => Uruchom(Operacja.OdczytCzasu, Frame.GET_COMMAND_DATA)));
            panel.Controls.Add(Przycisk(translations.SAVE, (s, e) => ZapiszCzas()));
            return panel;
        }

        private Control ZakladkaLogow()
        {
            lueFiltrLogow.Init(KodyLogow(), "", errProvider);
            lueFiltrLogow.EditValueChanged += (s, e) => FiltrujLogi();
            // The read button clears Log.tableLog before requesting logs, so the view shows only
            // the logs just read.
            widokLogow = new DataView(Log.tableLog);
            gridLogi.AddColumn("P1_NumerLoga", translations.NUMBER, 70, cellCenter: true);
            gridLogi.AddColumn("P2_Czas", translations.DATE_AND_TIME, 140, formatCustom: "yyyy-MM-dd HH:mm:ss");
            gridLogi.AddColumn("P3_Typ", translations.LOG_TYPE, 220,
                lue2: gridLogi.AddLUE2("lueTypLoga", "Nazwa", "ID", new BindingSource { DataSource = LOG._log.LogCodeTable }));
            gridLogi.AddColumn("NazwaInfo", translations.LOG_DESCRIPTION, 380);
            gridLogi.AddColumnChb("Uszkodzenie", translations.Failure, 70, chb: new RepositoryItemCheckEdit());
            gridLogi.AddColumnChb("UszkodzenieZbiorcze", translations.GENERAL_FAILURE, 90, chb: new RepositoryItemCheckEdit());
            gridLogi.AddColumnChb("LogOK", translations.RECORD_OK, 70, chb: new RepositoryItemCheckEdit());
            gridLogi.DataSource = widokLogow;
            return Z(gridLogi, lueFiltrLogow,
                Przycisk(translations.READ, (s, e) => { Log.tableLog.Clear(); Uruchom(Operacja.Logi, Frame.GET_COMMAND_LOG); }),
                Przycisk(translations.DELETE_LOGS_FROM_THE_PANEL, (s, e) => UsunLogi()));
        }

        private static Dictionary<int, string> KodyLogow()
        {
            var kody = new Dictionary<int, string>();
            // If two code rows share an ID, the later one overwrites the earlier one.
            foreach (DataRow row in LOG._log.LogCodeTable.Rows) kody[(int)row["ID"]] = (string)row["Nazwa"];
            return kody;
        }

        /// <summary>
        /// The configuration types 1-9 with the names _SR300.UstalStrefy gives them.
        /// </summary>
        private static Dictionary<int, string> TypyKonfiguracji()
        {
            // UstalStrefy is run for each type to get its name. The shared fields it may change
            // are saved here and restored after the loop, so building the list leaves the loaded
            // configuration as it was.
            int typ = _SR300.TYP_KONFIGURACJI, pozarowe = _SR300.StrefyPozarowe, bytowe = _SR300.StrefyBytowe, silowniki = _SR300.LiczbaSilownikow;
            string nazwa = _SR300.NAZWA_KONFIGURACJI;
            var typy = new Dictionary<int, string>();
            for (int i = 1; i <= 9; i++)
            {
                _SR300.TYP_KONFIGURACJI = i;
                _SR300.UstalStrefy();
                typy[i] = _SR300.NAZWA_KONFIGURACJI;
            }
            _SR300.TYP_KONFIGURACJI = typ;
            _SR300.StrefyPozarowe = pozarowe;
            _SR300.StrefyBytowe = bytowe;
            _SR300.LiczbaSilownikow = silowniki;
            _SR300.NAZWA_KONFIGURACJI = nazwa;
            return typy;
        }

        private void Strefy(GridEx grid)
        {
            // Adds one check column per fire zone and one per ventilation zone of the current
            // type. The rows themselves always carry four of each, and only the first
            // StrefyPozarowe and StrefyBytowe are shown.
            for (int i = 1; i <= _SR300.StrefyPozarowe; i++)
                grid.AddColumnChb("StrefaPozarowa" + i, translations.FIRE_ZONE + " " + i, 80, cellCenter: true, allowEdit: true, chb: new RepositoryItemCheckEdit());
            for (int i = 1; i <= _SR300.StrefyBytowe; i++)
                grid.AddColumnChb("StrefaBytowa" + i, translations.VENTILATION_ZONE + " " + i, 80, cellCenter: true, allowEdit: true, chb: new RepositoryItemCheckEdit());
        }

        private void KolumnyWejsc(GridEx grid)
        {
            // The columns are cleared first because PokazKonfiguracje calls this again for every
            // configuration loaded, and the zone count can differ.
            grid.gridView.Columns.Clear();
            grid.AddColumn("ID", "ID", 40, cellCenter: true);
            grid.AddColumn("NazwaWejscie", translations.INPUT, 230);
            grid.AddColumn("FunkcjaID", translations.FUNCTION, 170, lue2: grid.AddLUE2("lueFunkcjaWejscia", "Nazwa", "ID", funkcjeWejsc), allowEdit: true);
            grid.AddColumn("NazwaFunkcja", translations.Name, 280);
            grid.AddColumnChb("Inwersja", translations.INVERSION, 70, cellCenter: true, allowEdit: true, chb: new RepositoryItemCheckEdit());
            grid.AddColumnChb("Koincydencja", translations.COINCIDENCE, 80, cellCenter: true, allowEdit: true, chb: new RepositoryItemCheckEdit());
            Strefy(grid);
        }

        private void KolumnyWyjsc(GridEx grid)
        {
            grid.gridView.Columns.Clear();
            grid.AddColumn("ID", "ID", 40, cellCenter: true);
            grid.AddColumn("NazwaWyjscie", translations.OUTPUT, 200);
            grid.AddColumn("FunkcjaID", translations.FUNCTION, 170, lue2: grid.AddLUE2("lueFunkcjaWyjscia", "Nazwa", "ID", funkcjeWyjsc), allowEdit: true);
            grid.AddColumn("NazwaFunkcja", translations.Name, 280);
            grid.AddColumnChb("Negacja", translations.INVERSION, 70, cellCenter: true, allowEdit: true, chb: new RepositoryItemCheckEdit());
            // The delay and the operating time are each limited to 0 to 60 by their spin editors.
            grid.AddColumnSpin("Opoznienie", translations.Delay060Sec, 90, allowEdit: true, spin: grid.AddSpinEdit("Opoznienie", 0, 60));
            grid.AddColumnSpin("CzasDzialania", translations.OperatingTime060Min, 110, allowEdit: true, spin: grid.AddSpinEdit("CzasDzialania", 0, 60));
            Strefy(grid);
        }

        private static void KolumnyStanow(GridEx grid, string nazwa)
        {
            grid.AddColumn("ID", "ID", 40, cellCenter: true);
            grid.AddColumn("NameID", nazwa, 260);
            grid.AddColumn("State", translations.STATE, 60, cellCenter: true);
            grid.AddColumn("NameState", translations.STATUS, 300);
        }

        private void KolumnyHarmonogramu()
        {
            var grid = gridHarmonogram;
            grid.gridView.Columns.Clear();
            grid.AddColumn("ZoneID", translations.VENTILATION_ZONE, 90, cellCenter: true);
            grid.AddColumnChb("ZoneActivated", translations.START, 60, cellCenter: true, allowEdit: true, chb: new RepositoryItemCheckEdit());
            string[] dni = { translations._0_MONDAY, translations._0_TUESDAY, translations._0_WEDNESDAY, translations._0_THURSDAY,
                translations._0_FRIDAY, translations._0_SATURDAY, translations._0_SUNDAY };
            // Adds four editable columns per day, with the day number as suffix: 1 is Monday and 7
            // is Sunday. For example, Start3 is Wednesday's start hour.
            for (int d = 1; d <= 7; d++)
            {
                grid.AddColumn("BetweenVentilations" + d, dni[d - 1] + ": " + translations.TIME_IN_MINUTES_BETWEEN_STARTS_OF_VENTILATION, 120, allowEdit: true);
                grid.AddColumn("VentilationActive" + d, dni[d - 1] + ": " + translations.TIME_IN_MINUTES_DEFINING_HOW_LONG_VENTILATION_IS_TO_BE_ACTIVE_IN_A_GIVEN_ZONE, 120, allowEdit: true);
                grid.AddColumn("Start" + d, dni[d - 1] + ": " + translations.HOUR_FROM_WHEN_VENTILATION_WILL_BE_STARTED, 120, allowEdit: true);
                grid.AddColumn("Stop" + d, dni[d - 1] + ": " + translations.THE_TIME_UNTIL_WHEN_THE_VENTILATION_IS_TO_RUN, 120, allowEdit: true);
            }
        }

        /// <summary>
        /// Shows the current configuration: its type and boards, and its tables in the grids.
        /// </summary>
        private void PokazKonfiguracje()
        {
            // The type and board boxes are set from the shared fields, so they show what was
            // actually loaded.
            lueTyp.EditValue = _SR300.TYP_KONFIGURACJI;
            chbPlytki[0].Checked = _SR300.PlytkaDodatkowa_1;
            chbPlytki[1].Checked = _SR300.PlytkaDodatkowa_2;
            chbPlytki[2].Checked = _SR300.PlytkaDodatkowa_3;
            chbPlytki[3].Checked = _SR300.PlytkaDodatkowa_4;
            chbPlytki[4].Checked = _SR300.PlytkaDodatkowa_5;
            KolumnyWejsc(gridWejscia);
            KolumnyWejsc(gridWejsciaPlytka);
            KolumnyWyjsc(gridWyjscia);
            KolumnyWyjsc(gridWyjsciaPlytka);
            KolumnyHarmonogramu();
            // The grids are rebound after their columns are rebuilt, because loading calls Init,
            // which replaces the table instances.
            gridWejscia.DataSource = Input.table;
            gridWejsciaPlytka.DataSource = Input.tablePlytkaDodatkowa;
            gridWyjscia.DataSource = Output.table;
            gridWyjsciaPlytka.DataSource = Output.tablePlytkaDodatkowa;
            gridHarmonogram.DataSource = Harmonogram.table;
            gridStanyWejsc.DataSource = ActualStates.input;
            gridStanyWyjsc.DataSource = ActualStates.output;
            statusLabel.Text = _SR300.NAZWA_KONFIGURACJI;
        }

        #endregion

        #region Konfiguracja

        private void NowaKonfiguracja()
        {
            // Nothing changes unless a type has been chosen.
            if (!lueTyp.Validation()) return;
            UtworzKonfiguracje((int)lueTyp.EditValue, chbPlytki[0].Checked, chbPlytki[1].Checked, chbPlytki[2].Checked, chbPlytki[3].Checked, chbPlytki[4].Checked);
            PokazKonfiguracje();
        }

        /// <summary>
        /// Makes a new configuration of the given type and extension boards, with no function and
        /// no zone chosen yet.
        /// </summary>
        public static void UtworzKonfiguracje(int typ, bool plytka1, bool plytka2, bool plytka3, bool plytka4, bool plytka5)
        {
            // The type and boards are set first. UtworzHarmonogram at the end makes one row per
            // StrefyBytowe, so it runs after UstalStrefy has run for the new type.
            _SR300.TYP_KONFIGURACJI = typ;
            _SR300.PlytkaDodatkowa_1 = plytka1;
            _SR300.PlytkaDodatkowa_2 = plytka2;
            _SR300.PlytkaDodatkowa_3 = plytka3;
            _SR300.PlytkaDodatkowa_4 = plytka4;
            _SR300.PlytkaDodatkowa_5 = plytka5;
            _SR300.UstalStrefy();
            _SR300.UstalZasilacz();
            // WprowadzWejsciaWyjscia also lists the live states (ActualStates.GetInOut) and gives
            // every output its plain function name.
            WprowadzWejsciaWyjscia();
            ConfigParameters.InitKonfiguracja();
            UstawieniaForm.Zachowaj();
            UtworzHarmonogram();
        }

        /// <summary>
        /// Saves the configuration in one XML file: the owner records GetDataOwnerXML gathers, both
        /// boards' input and output rows, the settings and the schedule.
        /// </summary>
        public static void ZapiszPlikKonfiguracji(string path)
        {
            // Runs first so that DataOwner.table holds the owner records written below.
            DataOwner.GetDataOwnerXML();
            var plik = new DataSet(_Program.NAZWA_PROGRAMU);
            DataTable[] tabele = TabeleKonfiguracji();
            // TabelePliku and TabeleKonfiguracji are matched by index, so both must keep the same
            // order and length. Each table is copied before being renamed, which leaves the live
            // table's name unchanged.
            for (int i = 0; i < TabelePliku.Length; i++)
            {
                DataTable kopia = tabele[i].Copy();
                kopia.TableName = TabelePliku[i];
                plik.Tables.Add(kopia);
            }
            // WriteSchema stores the column schema with the data so that ReadSchema can rebuild
            // the typed columns when the file is opened.
            plik.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        private static readonly string[] TabelePliku = { "DataOwner", "Input", "InputPlytkaDodatkowa", "Output", "OutputPlytkaDodatkowa", "ConfigParameters", "Harmonogram" };

        private static DataTable[] TabeleKonfiguracji()
        {
            return new DataTable[] { DataOwner.table, Input.table, Input.tablePlytkaDodatkowa, Output.table, Output.tablePlytkaDodatkowa, ConfigParameters.table, Harmonogram.table };
        }

        /// <summary>
        /// Opens a file ZapiszPlikKonfiguracji wrote; false when it is not one.
        /// </summary>
        public static bool OtworzPlikKonfiguracji(string path)
        {
            var plik = new DataSet();
            try
            {
                // Any read error, such as a missing file or malformed XML, makes the method return
                // false.
                plik.ReadXml(path, XmlReadMode.ReadSchema);
            }
            catch (Exception)
            {
                return false;
            }
            // All seven named tables must be present, otherwise the file is rejected.
            foreach (string nazwa in TabelePliku)
                if (!plik.Tables.Contains(nazwa)) return false;
            // The type is zeroed so that, if the owner rows leave it unset, the range check below
            // rejects the file.
            _SR300.TYP_KONFIGURACJI = 0;
            DataOwner.table.Clear();
            foreach (DataRow row in plik.Tables["DataOwner"].Rows) DataOwner.table.ImportRow(row);
            foreach (ds.DataOwnerRow row in DataOwner.table) DaneKomunikacja.WczytajKonfiguracje(row);
            // The type is checked only after the owner rows have been applied. A value outside 1
            // to 9 rejects the file before the input, output, settings and schedule tables are
            // touched.
            if (_SR300.TYP_KONFIGURACJI < 1 || _SR300.TYP_KONFIGURACJI > 9) return false;
            _SR300.UstalZasilacz();
            // New input and output tables and a new, empty settings table are made before
            // importing. The schedule is cleared in place instead, so it keeps its instance.
            Input.Init();
            Output.Init();
            ConfigParameters.table = new ds.ConfigParametersDataTable();
            Harmonogram.Clear();
            // The table array is fetched after the Init calls, so it holds the new instances.
            // Index 0, DataOwner, was imported above, which is why the loop starts at 1.
            DataTable[] tabele = TabeleKonfiguracji();
            for (int i = 1; i < TabelePliku.Length; i++)
                foreach (DataRow row in plik.Tables[TabelePliku[i]].Rows) tabele[i].ImportRow(row);
            ActualStates.GetInOut();
            UstawieniaForm.Zachowaj();
            return true;
        }

        /// <summary>
        /// Loads the code's own demo data as if it had been read from a type-9 panel: the outputs
        /// from Output's builders, the inputs of that type with the functions of
        /// ApplicationSettings' input rows and the zones DaneKomunikacja gives.
        /// </summary>
        public static void WczytajDemoKonfiguracje()
        {
            _SR300.TYP_KONFIGURACJI = 9;
            _SR300.PlytkaDodatkowa_1 = _SR300.PlytkaDodatkowa_2 = _SR300.PlytkaDodatkowa_3 = _SR300.PlytkaDodatkowa_4 = _SR300.PlytkaDodatkowa_5 = false;
            _SR300.UstalStrefy();
            _SR300.UstalZasilacz();
            DaneKomunikacja.InitDemo();
            ApplicationSettings.InitDemo();
            Input.Init();
            Output.Init();
            // Relay outputs get IDs 0 to 6 with numbers 1 to 7.
            for (int id = 0; id <= 6; id++) Output.Out_Relay(id, id + 1, "");
            Output.Acoustic_Signal(7, 1, "");
            Output.Acoustic_Signal(8, 2, "");
            Output.Visual_Signal(9, 1, "");
            Output.Visual_Signal(10, 2, "");
            // RPO outputs get IDs 11 to 20 with numbers 1 to 10.
            for (int id = 11; id <= 20; id++) Output.RPO(id, id - 10, "");
            Output.Elektrozaczep(33, 5, "");
            Output.Elektrozaczep(34, 6, "");
            // Builds four actuators. For n = 0 the IDs are 22, 21 and 23 with number 1; for n = 3
            // they are 31, 30 and 32 with number 4.
            for (int n = 0; n < 4; n++) Output.Silownik(22 + 3 * n, 21 + 3 * n, 23 + 3 * n, n + 1, "");

            // The builders named the outputs already, so the zones and names are read for the
            // inputs alone while the output tables are set aside.
            ds.OutputDataTable wyjscia = Output.table, wyjsciaPlytka = Output.tablePlytkaDodatkowa;
            Output.Init();
            ActualStates.GetInOut();
            WprowadzWejscia();
            // Each input takes IDFunction from the ApplicationSettings input row with the same ID.
            // If there are duplicates the last one wins, and an input with no match keeps function
            // 0.
            foreach (var table in new[] { Input.table, Input.tablePlytkaDodatkowa })
                foreach (ds.InputRow row in table)
                    foreach (dsKomunikacja.TApplicationSettingsRow k in ApplicationSettings.table)
                        if (k.InOut == (int)ApplicationSettings.InOut.In && k.ID == row.ID) row.FunkcjaID = k.IDFunction;
            DaneKomunikacja.WczytajStrefy();
            DaneKomunikacja.WczytajNazwaFunkcji();
            // Restoring the saved references drops the temporary output tables, together with
            // anything the readers above wrote into them.
            Output.table = wyjscia;
            Output.tablePlytkaDodatkowa = wyjsciaPlytka;
            ConfigParameters.InitKonfiguracja();
            UtworzHarmonogram();
            UstawieniaForm.Zachowaj();
        }

        private static void UtworzHarmonogram()
        {
            // The schedule is cleared in place and gets one row per ventilation zone, numbered
            // from 1. With zero zones it stays empty.
            Harmonogram.Clear();
            for (int strefa = 1; strefa <= _SR300.StrefyBytowe; strefa++)
            {
                ds.HarmonogramRow row = Harmonogram.table.NewHarmonogramRow();
                row.ZoneID = strefa;
                Harmonogram.table.AddHarmonogramRow(row);
            }
        }

        /// <summary>
        /// Fills the input and output tables with one row for each input and output of the
        /// current configuration type and extension boards, as ActualStates lists them.
        /// </summary>
        public static void WprowadzWejsciaWyjscia()
        {
            Input.Init();
            Output.Init();
            // GetInOut runs after the tables are reset, and it fills the live-state rows that the
            // loops below turn into input and output rows.
            ActualStates.GetInOut();
            WprowadzWejscia();
            foreach (ds.OutputActualStatesRow row in ActualStates.output)
            {
                int typ = TypWyjscia(row.ID);
                // An actuator is one row, 36-39, for its close, alarm and ventilation lines.
                int id = typ == (int)_SR300.Typ.Silownik ? 36 + (row.ID - 21) / 3 : row.ID;
                // The function name starts as the plain name of the mapped ID; for example, 36
                // gives the actuator name with number 1.
                Output.AddRow(row.PlytkaDodatkowa ? Output.tablePlytkaDodatkowa : Output.table, id, "", row.NameID, typ, 0, 0, 0, NazwaPodstawowa(id));
            }
        }

        private static void WprowadzWejscia()
        {
            foreach (ds.InputActualStatesRow row in ActualStates.input)
            {
                // Each input starts with function 0 and an empty function name.
                Input.AddRow(row.PlytkaDodatkowa ? Input.tablePlytkaDodatkowa : Input.table, row.ID, "", row.NameID, TypWejscia(row.ID), 0, "");
            }
        }

        /// <summary>
        /// The ranges are inclusive. Any other ID, including 1 to 8 and anything above 24, counts
        /// as an unsupervised digital input.
        /// </summary>
        public static int TypWejscia(int id)
        {
            if (id >= 9 && id <= 14) return (int)_SR300.Typ.WejscieCyfroweNadzorowane;
            if (id >= 15 && id <= 20) return (int)_SR300.Typ.WejscieRPO;
            if (id >= 21 && id <= 24) return (int)_SR300.Typ.CzujkiDymu;
            return (int)_SR300.Typ.WejscieCyfroweNieNazorowane;
        }

        /// <summary>
        /// ID 0, IDs 11 to 20 and IDs from 35 up all fall through to Brak. An ID from 21 to 32
        /// means an actuator line.
        /// </summary>
        public static int TypWyjscia(int id)
        {
            if (id >= 1 && id <= 6) return (int)_SR300.Typ.WyjscieBezpotencjalowe;
            if ((id >= 7 && id <= 10) || id == 33 || id == 34) return (int)_SR300.Typ.StrefaPozarowa;
            if (id >= 21 && id <= 32) return (int)_SR300.Typ.Silownik;
            return (int)_SR300.Typ.Brak;
        }

        /// <summary>
        /// The function name an output has before zones are added to it.
        /// </summary>
        private static string NazwaPodstawowa(int id)
        {
            // For example, 8 gives sounder beacon 2, 10 gives light beacon 2 and 37 gives actuator
            // 2. Both electric strikes share one name. An ID not listed, such as 1 to 6, starts
            // with an empty name.
            switch (id)
            {
                case 0: return translations.FAULT_TO_FAS;
                case 7: case 8: return translations.SOUNDER_BEACON + " " + (id - 6);
                case 9: case 10: return translations.LIGHT_BEACON + " " + (id - 8);
                case 33: case 34: return translations.ELECTRIC_STRIKE + " ";
                case 11: case 16: return translations.STANDBY_INDICATOR;
                case 12: case 17: return translations.FAULT_INDICATOR;
                case 13: case 15: case 18: case 20: return translations.FIRE_INDICATOR;
                case 14: case 19: return translations.VENTILATION_INDICATOR;
                case 36: case 37: case 38: case 39: return translations.ACTUATOR + " " + (id - 35);
            }
            return "";
        }

        /// <summary>
        /// Rebuilds every function name from the rows. WczytajNazwaFunkcji adds the zones to the
        /// name a row has, so the names start again from the plain ones.
        /// </summary>
        public static void OdswiezNazwy()
        {
            // Outputs go back to their plain names and inputs to empty names before the calls
            // below add to them.
            foreach (var table in new[] { Output.table, Output.tablePlytkaDodatkowa })
                foreach (ds.OutputRow row in table) row.NazwaFunkcja = NazwaPodstawowa(row.ID);
            foreach (var table in new[] { Input.table, Input.tablePlytkaDodatkowa })
                foreach (ds.InputRow row in table) row.NazwaFunkcja = "";
            Output.PotwierdzeniePracy_Przewietrzanie();
            DaneKomunikacja.WczytajNazwaFunkcji();
        }

        private void PokazUstawienia()
        {
            // Type 0 means no configuration is loaded; OtworzPlikKonfiguracji also sets it to 0
            // before reading a file.
            if (_SR300.TYP_KONFIGURACJI == 0)
            {
                _Message.Warning(translations.SELECT_CONFIGURATION_TO_ENTER_THE_PROGRAM_SETTINGS);
                return;
            }
            using (var form = new UstawieniaForm()) form.ShowDialog(this);
        }

        private void ZapiszHarmonogram()
        {
            if (_SR300.TYP_KONFIGURACJI == 0)
            {
                _Message.Warning(translations.SELECT_CONFIGURATION_TO_ENTER_SCHEDULE_SETTINGS);
                return;
            }
            gridHarmonogram.gridView.RefreshData();
            foreach (ds.HarmonogramRow row in Harmonogram.table)
            {
                for (int d = 1; d <= 7; d++)
                {
                    // Each day's Stop hour may equal its Start hour but not be less. For example,
                    // Start 8 with Stop 6 shows the warning and accepts nothing. Convert.ToInt32
                    // throws on DBNull, so every Start and Stop cell needs a value.
                    if (Convert.ToInt32(row["Stop" + d]) < Convert.ToInt32(row["Start" + d]))
                    {
                        _Message.Warning(translations.SCHEDULE_CANNOT_BE_SAVED_THE_HOUR_OF_THE_END_OF_VENTILATION_CANNOT_BE_LESS_THAN_THE_HOUR_OF_THE_START);
                        return;
                    }
                }
            }
            // Only marks the rows as unchanged in memory; nothing is sent to the panel here.
            Harmonogram.table.AcceptChanges();
            _Message.Information(translations.SAVE_SCHEDULE);
        }

        private void ZapiszPlik()
        {
            if (_SR300.TYP_KONFIGURACJI == 0)
            {
                _Message.Warning(translations.SELECT_CONFIGURATIONS_TO_SAVE_IT_IN_THE_CONTROLLER);
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = "XML|*.xml", DefaultExt = "xml" })
            {
                // A cancelled dialog writes nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK) ZapiszPlikKonfiguracji(dialog.FileName);
            }
        }

        private void OtworzPlik()
        {
            using (var dialog = new OpenFileDialog { Filter = "XML|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // On failure the grids stay as they were; no redraw happens.
                if (!OtworzPlikKonfiguracji(dialog.FileName))
                {
                    _Message.Warning(translations.TheConfigurationFileCouldNotBeLoadedChooseTheCorrectFile);
                    return;
                }
                PokazKonfiguracje();
            }
        }

        private void WczytajDemo()
        {
            WczytajDemoKonfiguracje();
            PokazKonfiguracje();
        }

        #endregion

        #region Panel

        private void PolaczRozlacz()
        {
            // The same button connects and disconnects, depending on the driver's current state.
            if (manager.UartDriver.KomunikacjaZalaczona)
            {
                // Disconnecting also switches off state polling and closes any wait form still
                // open.
                odczytStanow = false;
                btnStany.Text = translations.READ_INPUT_OUTPUT_STATES;
                manager.Rozlacz();
                splashTimer.Stop();
                splash.CloseWaitForm();
            }
            else if (cbPort.Text.Length == 0)
            {
                _Message.Warning(translations.CHOOSE_COM_PORT);
            }
            else
            {
                // The port is set to 115200 baud, 8 data bits, no parity and one stop bit before
                // Polacz runs.
                Port.PortName = cbPort.Text;
                Port.BaudRate = 115200;
                Port.Parity = Parity.None;
                Port.StopBits = StopBits.One;
                Port.DataBits = 8;
                manager.Polacz();
            }
            // The button reflects the driver's state after the attempt, so a failed connect leaves
            // it showing Connect.
            bool polaczony = manager.UartDriver.KomunikacjaZalaczona;
            btnPolacz.Text = polaczony ? translations.DISCONNECT_WITH_THE_PANEL : translations.CONNECT_TO_THE_PANEL;
            cbPort.Enabled = !polaczony;
        }

        /// <summary>
        /// Sends an operation's first frame; the manager sends the rest as the replies come in.
        /// </summary>
        private void Uruchom(Operacja op, Action<ManagerWatkuKomunikacji, ListBoxControl> rozkaz)
        {
            if (!manager.UartDriver.KomunikacjaZalaczona)
            {
                _Message.Warning(translations.NO_CONNECTION_TO_DEVICE);
                return;
            }
            // Only one operation runs at a time; a request made while one runs is dropped without
            // a message.
            if (manager.OperationRunning) return;
            operacja = op;
            // Live-state frames get no frame list, which keeps the one-second polling out of the
            // frames tab.
            manager.List = op == Operacja.Stany ? null : listRamki;
            manager.Start();
            if (op != Operacja.Stany)
            {
                splash.ShowWaitForm();
                splashTimer.Start();
            }
            // The first frame is sent only after operacja and the manager are set up, so the end
            // event finds the right operation.
            rozkaz(manager, manager.List);
        }

        private void ZapiszDoPanelu()
        {
            if (_SR300.TYP_KONFIGURACJI == 0)
            {
                _Message.Warning(translations.SELECT_CONFIGURATIONS_TO_SAVE_IT_IN_THE_CONTROLLER);
                return;
            }
            Uruchom(Operacja.Zapis, Frame.SET_COMMAND);
        }

        private void ZapiszCzas()
        {
            if (!dateControl.Validation()) return;
            // Joins the date part of the date control with the time of day of the time control.
            DateTime czas = dateControl.Date.Date + timeControl.Time.TimeOfDay;
            // The time table holds only this one row, with ID 1, when the command starts.
            DataCzas.Data.Clear();
            ds.TimeDataRow row = DataCzas.Data.NewTimeDataRow();
            row.ID = 1;
            row.timeData = czas;
            DataCzas.Data.AddTimeDataRow(row);
            Uruchom(Operacja.ZapisCzasu, Frame.SET_COMMAND_DATA);
        }

        private void StanyStartStop()
        {
            // A second click only switches polling off; the read in progress still finishes.
            if (odczytStanow)
            {
                odczytStanow = false;
                btnStany.Text = translations.READ_INPUT_OUTPUT_STATES;
                return;
            }
            // Polling needs a loaded type and a non-empty live-state list.
            if (_SR300.TYP_KONFIGURACJI == 0 || ActualStates.input.Count == 0)
            {
                _Message.Warning(translations.READ_THE_CONFIGURATION_FROM_THE_CONTROLLER_AND_TURN_ON_THE_STATE_READING);
                return;
            }
            if (!manager.UartDriver.KomunikacjaZalaczona)
            {
                _Message.Warning(translations.NO_CONNECTION_TO_DEVICE);
                return;
            }
            odczytStanow = true;
            btnStany.Text = translations.STOP_READING_INPUT_OUTPUT_STATES;
            Uruchom(Operacja.Stany, Frame.GET_ACTUAL_STATES);
        }

        private void UsunLogi()
        {
            if (!_Message.Question(translations.DELETE_LOGS_FROM_THE_PANEL + "?")) return;
            Uruchom(Operacja.KasowanieLogow, Frame.GET_COMMAND_LOG_CLEAR_1);
        }

        private void FiltrujLogi()
        {
            // A value that is not an int counts as 50, which clears the filter. 51 shows failures
            // only, and any other code filters on the log type; for example, 12 gives "P3_Typ =
            // 12".
            int id = lueFiltrLogow.EditValue is int i ? i : 50;
            widokLogow.RowFilter = id == 50 ? "" : id == 51 ? "Uszkodzenie = true" : "P3_Typ = " + id;
        }

        private void Manager_OperationEnded(object sender, ManagerWatkuKomunikacji.OperationEndedEventArgs e)
        {
            // The operation is taken and cleared first, so the log read started below, or any
            // later request, is not mixed up with this one.
            Operacja op = operacja;
            operacja = Operacja.Brak;
            splashTimer.Stop();
            splash.CloseWaitForm();
            if (op == Operacja.Stany)
            {
                // After a good read the timer schedules the next one a second later, while a
                // failure stops polling and reports it. If polling was switched off meanwhile,
                // nothing happens.
                if (odczytStanow && e.Result == ManagerWatkuKomunikacji.Wynik.OK) stanyTimer.Start();
                else if (odczytStanow) { odczytStanow = false; btnStany.Text = translations.READ_INPUT_OUTPUT_STATES; Blad(e.Result); }
                return;
            }
            if (op == Operacja.Zapis)
            {
                // A save counts as done only when the manager reports OK and Frame's input, output
                // and configuration flags are all set.
                if (e.Result == ManagerWatkuKomunikacji.Wynik.OK && Frame.inputOK && Frame.outputOK && Frame.configOK)
                    _Message.Information(translations.THE_CONFIGURATION_HAS_BEEN_CORRECTLY_SAVED_IN_THE_CONTROLLER);
                else if (e.Result == ManagerWatkuKomunikacji.Wynik.NoReply)
                    _Message.Warning(translations.NO_COMMUNICATION_WITH_THE_CONTROLLER);
                else
                    _Message.Warning(translations.CONFIGURATION_NOT_SAVED_IN_THE_CONTROLLER_TRY_TO_WRITE_AGAIN);
                return;
            }
            // The operations below act only on a good result; any other result is reported by
            // Blad.
            if (e.Result != ManagerWatkuKomunikacji.Wynik.OK)
            {
                Blad(e.Result);
                return;
            }
            switch (op)
            {
                case Operacja.Odczyt:
                    UstawieniaForm.Zachowaj();
                    PokazKonfiguracje();
                    _Message.Information(translations.CONFIGURATION_READ_CORRECTLY_FROM_THE_CONTROLLER);
                    break;
                case Operacja.Wersja:
                case Operacja.KasowanieKonfiguracji:
                    // A version read and a configuration delete both end by showing the version
                    // row, if one was received.
                    if (Version.version.Count > 0)
                    {
                        ds.VersionRow v = Version.version[0];
                        statusLabel.Text = string.Format("{0}: {1}.{2}.{3}.{4} ({5})", translations.VERSION, v.Numer1, v.Numer2, v.Numer3, v.Numer4, v.Status);
                        _Message.Information(statusLabel.Text);
                    }
                    break;
                case Operacja.OdczytCzasu:
                    if (DataCzas.Data.Count > 0)
                    {
                        // The date control gets the date part and the time control the full value,
                        // whose time of day it shows.
                        dateControl.EditValue = DataCzas.Data[0].timeData.Date;
                        timeControl.EditValue = DataCzas.Data[0].timeData;
                    }
                    break;
                case Operacja.ZapisCzasu:
                    _Message.Information(translations.THE_DATE_AND_TIME_HAVE_BEEN_SAVED_IN_THE_CONTROLLER);
                    break;
                case Operacja.KasowanieLogow:
                    // After the logs are deleted, the cleared table is refilled by reading the
                    // logs again.
                    Log.tableLog.Clear();
                    // The log read is deferred until this handler has returned.
                    BeginInvoke(new Action(() => Uruchom(Operacja.Logi, Frame.GET_COMMAND_LOG)));
                    break;
            }
        }

        /// <summary>
        /// Only NoReply and BadCrc show a message here; other results show nothing.
        /// </summary>
        private static void Blad(ManagerWatkuKomunikacji.Wynik wynik)
        {
            // An empty panel was already reported while its reply was read.
            if (wynik == ManagerWatkuKomunikacji.Wynik.NoReply) _Message.Warning(translations.NO_COMMUNICATION_WITH_THE_CONTROLLER);
            else if (wynik == ManagerWatkuKomunikacji.Wynik.BadCrc) _Message.Warning(translations.CONTROLLER_CONFIGURATION_NOT_READ_RETRY_READ);
        }

        #endregion
    }
}
