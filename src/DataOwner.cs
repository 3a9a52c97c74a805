/*
 * Builds a flat table of rows keyed by InOut and ID that mirrors the current configuration. It
 * starts with fixed configuration IDs 246 to 255 from _SR300 and ConfigParameters, then adds one
 * row per input and output in GetDataOwner. Init must run before either builder, because both
 * clear and fill the static table. DaneKomunikacja.WczytajKonfiguracje and WczytajFunkcjaID read
 * the same rows back one at a time.
 */
namespace SR300
{
    internal class DataOwner
    {
        /// <summary>
        /// Stays null until Init runs, so calling GetDataOwner or GetDataOwnerXML before then
        /// throws NullReferenceException.
        /// </summary>
        public static ds.DataOwnerDataTable table;

        public static void Init()
        {
            table = new ds.DataOwnerDataTable();
        }

        /// <summary>
        /// Czas1, Czas2 and both flags default to 0 and false. Configuration and input rows rely on
        /// these defaults.
        /// </summary>
        private static void AddRow(int InOut, int ID, int IDFunctions, int Czas1 = 0, int Czas2 = 0, bool Negacja = false, bool Koicydencja = false)
        {
            ds.DataOwnerRow row = table.NewDataOwnerRow();
            row.InOut = InOut;
            row.ID = ID;
            row.IDFunctions = IDFunctions;
            row.Czas1 = Czas1;
            row.Czas2 = Czas2;
            row.Negacja = Negacja;
            row.Koicydencja = Koicydencja;
            table.AddDataOwnerRow(row);
        }

        // This function retrieves the data for the XML file.
        public static void GetDataOwnerXML()
        {
            // Clearing first makes each call replace the table's contents rather than add to them.
            table.Clear();

            // This builder writes only the configuration type and the five board flags. It writes
            // no ventilation times and no input or output rows.
            AddRow(0, 250, _SR300.TYP_KONFIGURACJI);

            AddRow(0, 251, _SR300.PlytkaDodatkowa_1 ? 1 : 0);
            AddRow(0, 252, _SR300.PlytkaDodatkowa_2 ? 1 : 0);
            AddRow(0, 253, _SR300.PlytkaDodatkowa_3 ? 1 : 0);
            AddRow(0, 254, _SR300.PlytkaDodatkowa_4 ? 1 : 0);
            AddRow(0, 255, _SR300.PlytkaDodatkowa_5 ? 1 : 0);
        }

        // This function retrieves the data for the DataOwner table.
        public static void GetDataOwner()
        {
            table.Clear();

            // Row 250 is written before rows 251 to 255. WczytajKonfiguracje calls UstalStrefy
            // when it reads row 250.
            AddRow(0, 250, _SR300.TYP_KONFIGURACJI);

            AddRow(0, 251, _SR300.PlytkaDodatkowa_1 ? 1 : 0);
            AddRow(0, 252, _SR300.PlytkaDodatkowa_2 ? 1 : 0);
            AddRow(0, 253, _SR300.PlytkaDodatkowa_3 ? 1 : 0);
            AddRow(0, 254, _SR300.PlytkaDodatkowa_4 ? 1 : 0);
            AddRow(0, 255, _SR300.PlytkaDodatkowa_5 ? 1 : 0);

            //////// Ventilation Zones

            if (ConfigParameters.table[0].IstimeVentilationZone1Null()) AddRow(1, 249, 0);
            else  AddRow(1, 249,ConfigParameters.table[0].timeVentilationZone1);

            // As for zone 1, a null time is written as 0. Reading it back through
            // WczytajKonfiguracje then stores 0, not null.
            if (ConfigParameters.table[0].IstimeVentilationZone2Null()) AddRow(1, 248, 0);
            else AddRow(1, 248, ConfigParameters.table[0].timeVentilationZone2);

            if (ConfigParameters.table[0].IstimeVentilationZone3Null()) AddRow(1, 247, 0);
            else AddRow(1, 247, ConfigParameters.table[0].timeVentilationZone3);

            if (ConfigParameters.table[0].IstimeVentilationZone4Null()) AddRow(1, 246, 0);
            else AddRow(1, 246, ConfigParameters.table[0].timeVentilationZone4);

            ///////////////// START INPUT ZONES

            foreach (ds.InputRow InputsItem in Input.table)
            {
                // Input rows carry 0 for both times. WczytajFunkcjaID reads back only FunkcjaID,
                // Inwersja and Koincydencja for them.
                AddRow(1, InputsItem.ID, InputsItem.FunkcjaID, 0, 0, InputsItem.Inwersja, InputsItem.Koincydencja);
            }

            foreach (ds.InputRow InputsItem in Input.tablePlytkaDodatkowa)
            {
                AddRow(1, InputsItem.ID, InputsItem.FunkcjaID, 0, 0, InputsItem.Inwersja, InputsItem.Koincydencja);
            }

            /////////////////// END INPUT ZONES

            //////////////////// START OUTPUT ZONES

            foreach (ds.OutputRow OutputsItem in Output.table)
            {
                // Output rows put Opoznienie in Czas1 and CzasDzialania in Czas2, leaving
                // Koicydencja false. This matches what WczytajFunkcjaID copies back for InOut 0.
                AddRow(0, OutputsItem.ID, OutputsItem.FunkcjaID, OutputsItem.Opoznienie, OutputsItem.CzasDzialania, OutputsItem.Negacja);
            }

            foreach (ds.OutputRow OutputsItem in Output.tablePlytkaDodatkowa)
            {
                AddRow(0, OutputsItem.ID, OutputsItem.FunkcjaID, OutputsItem.Opoznienie, OutputsItem.CzasDzialania, OutputsItem.Negacja);
            }

            ///////////////// END OUTPUT ZONES
        }
    }
}
