/*
 * Builds two output tables from the controller's output records in
 * DaneKomunikacja.outputDataSetDataTable: one for the main board (table) and one for the extra
 * board (tablePlytkaDodatkowa). Each generation method finds the records for an output ID and adds
 * one row with AddRow. It then sets zone flags on that row with UpdateZone for each record's
 * zoneId, and builds the display text with UpdateNazwaFunkcja. Init must run first, and AddRow
 * must come before the updates, because UpdateZone and UpdateNazwaFunkcja only change rows that
 * already exist with a matching ID. Some generators also raise _SR300 extra-board flags, and
 * PotwierdzeniePracy_Przewietrzanie fills zone flags from the configured zone counts.
 */
using System;
using System.Linq;
using SR300.Properties;

// Klasa wyjścia
namespace SR300
{
    /// <summary>
    /// Static holder, so every caller shares the same tables for as long as the program runs.
    /// </summary>
    class Output
    {
        /// <summary>
        /// Rows for outputs on the main board; null until Init runs, and AddRow throws
        /// NullReferenceException when passed a null table.
        /// </summary>
        public static ds.OutputDataTable table;
        /// <summary>
        /// Rows for outputs on the extra board; kept apart from table but searched by the same IDs
        /// in UpdateZone, UpdateNazwaFunkcja and PotwierdzeniePracy_Przewietrzanie.
        /// </summary>
        public static ds.OutputDataTable tablePlytkaDodatkowa;
        /// <summary>
        /// Created once when the class is first used; Init does not replace it.
        /// </summary>
        public static dsKomunikacja.TOutputDataSetDataTable tableKomunikacja = new dsKomunikacja.TOutputDataSetDataTable();
       

        // Inicjalizacja tabel
        public static void Init()
        {
            // Replacing the tables rather than clearing them drops every earlier row, so one
            // generation pass starts from empty tables.
            table = new ds.OutputDataTable();
            tablePlytkaDodatkowa = new ds.OutputDataTable();
        } 

        // Aktualizacja strefy w tabeli wyjść
        public static void UpdateZone(int ID, bool StrefaPozarowa1 = false, bool StrefaPozarowa2 = false, bool StrefaPozarowa3 = false, bool StrefaPozarowa4 = false,
                                             bool StrefaBytowa1 = false, bool StrefaBytowa2 = false, bool StrefaBytowa3 = false, bool StrefaBytowa4 = false)
        {
            // Every row with this ID in either table gets the same flags, so an ID present on both
            // boards is updated on both.
            foreach (ds.OutputRow row in table)
            {
                if (row.ID == ID)
                {
                    // Only the first true fire flag, in the order 1 to 4, is applied in one call.
                    // Passing StrefaPozarowa1 and StrefaPozarowa3 together sets only zone 1, which
                    // is why callers pass one flag per call.
                    if (StrefaPozarowa1) row.StrefaPozarowa1 = StrefaPozarowa1;
                    else if (StrefaPozarowa2) row.StrefaPozarowa2 = StrefaPozarowa2;
                    else if (StrefaPozarowa3) row.StrefaPozarowa3 = StrefaPozarowa3;
                    else if (StrefaPozarowa4) row.StrefaPozarowa4 = StrefaPozarowa4;

                    // The ventilation chain is independent of the fire chain, so one call can set
                    // one fire flag and one ventilation flag. Flags are only ever set to true here
                    // and never cleared.
                    if (StrefaBytowa1) row.StrefaBytowa1 = StrefaBytowa1;
                    else if (StrefaBytowa2) row.StrefaBytowa2 = StrefaBytowa2;
                    else if (StrefaBytowa3) row.StrefaBytowa3 = StrefaBytowa3;
                    else if (StrefaBytowa4) row.StrefaBytowa4 = StrefaBytowa4;
                }
            }

            // Same rules as the loop over the main table.
            foreach (ds.OutputRow row in tablePlytkaDodatkowa)
            {
                if (row.ID == ID)
                {
                    if (StrefaPozarowa1) row.StrefaPozarowa1 = StrefaPozarowa1;
                    else if (StrefaPozarowa2) row.StrefaPozarowa2 = StrefaPozarowa2;
                    else if (StrefaPozarowa3) row.StrefaPozarowa3 = StrefaPozarowa3;
                    else if (StrefaPozarowa4) row.StrefaPozarowa4 = StrefaPozarowa4;

                    if (StrefaBytowa1) row.StrefaBytowa1 = StrefaBytowa1;
                    else if (StrefaBytowa2) row.StrefaBytowa2 = StrefaBytowa2;
                    else if (StrefaBytowa3) row.StrefaBytowa3 = StrefaBytowa3;
                    else if (StrefaBytowa4) row.StrefaBytowa4 = StrefaBytowa4;
                }
            }
        }

        // Aktualizacja nazwy funkcji i strefy w tabeli wyjść
        public static void UpdateNazwaFunkcja(int ID, string nazwa = "")
        {
            // Collects the active zones as a comma-separated list in the fixed order fire 1 to 4,
            // then ventilation 1 to 4.
            string stref = string.Empty;
            // For a first matching row with StrefaPozarowa1 and StrefaBytowa2 set, the list
            // becomes FIRE_ZONE + " 1, " + VENTILATION_ZONE + " 2".
            foreach (ds.OutputRow row in table) 
            {
                if (row.ID == ID)
                {
                    // Połaczenie strefy z nazwą funkcji
                    if (row.StrefaPozarowa1) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 1" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 1";
                    // The length test decides whether a separator is needed: the first entry is
                    // written bare and each later one is prefixed with ", ".
                    if (row.StrefaPozarowa2) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 2" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 2";
                    if (row.StrefaPozarowa3) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 3" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 3";
                    if (row.StrefaPozarowa4) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 4" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 4";
                    if (row.StrefaBytowa1) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 1" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 1";
                    if (row.StrefaBytowa2) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 2" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 2";
                    if (row.StrefaBytowa3) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 3" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 3";
                    if (row.StrefaBytowa4) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 4" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 4";

                    // With a name given, the name replaces the old text and the zone list follows
                    // after a space. With the default "", the list is appended to the current
                    // NazwaFunkcja after " - ". For example, "SOUNDER 1" becomes "SOUNDER 1 - " +
                    // FIRE_ZONE + " 1". With no zones set, a trailing " - " is left behind.
                    if (nazwa != "") row.NazwaFunkcja = nazwa + " " + stref;
                    else row.NazwaFunkcja = row.NazwaFunkcja + " - " + stref;
                }
            }

            // Builds the text for extra-board rows in the same way as the main-table loop.
            foreach(ds.OutputRow row in tablePlytkaDodatkowa)
            {
                if (row.ID == ID)
                {
                    if (row.StrefaPozarowa1) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 1" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 1";
                    if (row.StrefaPozarowa2) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 2" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 2";
                    if (row.StrefaPozarowa3) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 3" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 3";
                    if (row.StrefaPozarowa4) stref = (stref.Length == 0) ? SR300.Properties.translations.FIRE_ZONE + " 4" : stref + ", " + SR300.Properties.translations.FIRE_ZONE + " 4";
                    if (row.StrefaBytowa1) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 1" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 1";
                    if (row.StrefaBytowa2) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 2" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 2";
                    if (row.StrefaBytowa3) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 3" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 3";
                    if (row.StrefaBytowa4) stref = (stref.Length == 0) ? SR300.Properties.translations.VENTILATION_ZONE + " 4" : stref + ", " + SR300.Properties.translations.VENTILATION_ZONE + " 4";

                    if (nazwa != "") row.NazwaFunkcja = nazwa + " " + stref;
                    else row.NazwaFunkcja = row.NazwaFunkcja + " - " + stref;
                }
            }
        }

        // Dodawanie wiersza do tabeli wyjść
        public static void AddRow(ds.OutputDataTable table, int ID, string Piny, string NazwaWyjscie, int Typ, int FunkcjaID, int Opoznienie, int CzasDzialania,
                                  string NazwaFunkcja, bool Negacja = false, bool LogikaLub = false, bool StrefaPozarowa1 = false, bool StrefaPozarowa2 = false,
                                  bool StrefaPozarowa3 = false, bool StrefaPozarowa4 = false, bool StrefaBytowa1 = false, bool StrefaBytowa2 = false,
                                  bool StrefaBytowa3 = false, bool StrefaBytowa4 = false)
        {
            // NewOutputRow gives a row that matches the table's schema but is detached; it is only
            // part of the table once AddOutputRow runs at the end.
            ds.OutputRow newRow = table.NewOutputRow();
            newRow.ID = ID;
            newRow.Piny = Piny;
            newRow.NazwaWyjscie = NazwaWyjscie;
            newRow.Typ = Typ;
            newRow.FunkcjaID = FunkcjaID;
            newRow.Opoznienie = Opoznienie;
            newRow.CzasDzialania = CzasDzialania;
            newRow.NazwaFunkcja = NazwaFunkcja;
            newRow.Negacja = Negacja;
            newRow.LogikaLub = LogikaLub;
            newRow.StrefaPozarowa1 = StrefaPozarowa1;
            newRow.StrefaPozarowa2 = StrefaPozarowa2;
            newRow.StrefaPozarowa3 = StrefaPozarowa3;
            newRow.StrefaPozarowa4 = StrefaPozarowa4;
            newRow.StrefaBytowa1 = StrefaBytowa1;
            newRow.StrefaBytowa2 = StrefaBytowa2;
            newRow.StrefaBytowa3 = StrefaBytowa3;
            newRow.StrefaBytowa4 = StrefaBytowa4;
            table.AddOutputRow(newRow);
        }

        // Dodawanie wiersza do tabeli wyjść z ID strefy
        public static void AddRow(ds.OutputDataTable table, int ID, string Piny, string NazwaWyjscie, int Typ, int FunkcjaID, int Opoznienie, int CzasDzialania,
                                    string NazwaFunkcja, int StrefaID, bool Negacja = false, bool LogikaLub = false)
        {
            // Overload that takes one zone index instead of eight flags; each flag is first reset
            // to false so that at most one zone ends up set.
            ds.OutputRow newRow = table.NewOutputRow();
            newRow.ID = ID;
            newRow.Piny = Piny;
            newRow.NazwaWyjscie = NazwaWyjscie;
            newRow.Typ = Typ;
            newRow.FunkcjaID = FunkcjaID;
            newRow.Opoznienie = Opoznienie;
            newRow.CzasDzialania = CzasDzialania;
            newRow.NazwaFunkcja = NazwaFunkcja;
            newRow.Negacja = Negacja;
            newRow.LogikaLub = LogikaLub;
            newRow.StrefaPozarowa1 = false;
            newRow.StrefaPozarowa2 = false;
            newRow.StrefaPozarowa3 = false;
            newRow.StrefaPozarowa4 = false;
            newRow.StrefaBytowa1 = false;
            newRow.StrefaBytowa2 = false;
            newRow.StrefaBytowa3 = false;
            newRow.StrefaBytowa4 = false;

            // Indexes 0 to 3 pick fire zones 1 to 4, and indexes 4 to 7 pick ventilation zones 1
            // to 4. For example, StrefaID 5 sets StrefaBytowa2. Any other value leaves every zone
            // flag false.
            switch (StrefaID)
            {
                case 0: { newRow.StrefaPozarowa1 = true; break; }
                case 1: { newRow.StrefaPozarowa2 = true; break; }
                case 2: { newRow.StrefaPozarowa3 = true; break; }
                case 3: { newRow.StrefaPozarowa4 = true; break; }
                case 4: { newRow.StrefaBytowa1 = true; break; }
                case 5: { newRow.StrefaBytowa2 = true; break; }
                case 6: { newRow.StrefaBytowa3 = true; break; }
                case 7: { newRow.StrefaBytowa4 = true; break; }
            }

            table.AddOutputRow(newRow);
        }

        // Generacja tabel po pobraniu danych z controlera
        #region Generacja tabel #################################################################################################################

        // Generacja tabel dla sygnalizatora akustyczno-optycznego
        public static void Acoustic_Signal(int ID, int Numer, string Piny)
        {
            // A deferred LINQ query, so each Count() or foreach over dta reads the controller
            // table again.
            var dta = from x in DaneKomunikacja.outputDataSetDataTable where x.outputId == ID select x;

            // Outputs with no controller record add no row and change no flag.
            if (dta != null && dta.Count() > 0)
            {
                // Marks that the extra board is needed, because this output is placed on
                // tablePlytkaDodatkowa.
                _SR300.PlytkaDodatkowa_4 = true;
                // The first matching record supplies the timing for the row; other records for the
                // same ID only add zones.
                var result = DaneKomunikacja.outputDataSetDataTable.Where(x => x.outputId == ID).FirstOrDefault();
                // Type 1 with function 0. Times are integer-divided by 10 and truncated, so a
                // delayTimeSek of 25 is stored as 2. The row must be added here, before the zone
                // loop, for UpdateZone to find it by ID.
                AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.SounderBeaconOutput + " " + Numer.ToString(), 1, 0,
                               result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.SOUNDER_BEACON + " " + Numer.ToString());

                // Strefy 
                foreach (var o in dta)
                {
                    // Each record adds one fire zone; zoneId values outside 0 to 3, including
                    // ventilation zones, are ignored for this output.
                    switch (o.zoneId)
                    {
                        case 0: { UpdateZone(ID, StrefaPozarowa1: true); break; }
                        case 1: { UpdateZone(ID, StrefaPozarowa2: true); break; }
                        case 2: { UpdateZone(ID, StrefaPozarowa3: true); break; }
                        case 3: { UpdateZone(ID, StrefaPozarowa4: true); break; }
                    }
                }

                // Called without a name, so the zone list is appended after " - " to the
                // SOUNDER_BEACON text set in AddRow.
                UpdateNazwaFunkcja(ID);
            }
        }

        // Generacja tabel dla sygnalizatora optycznego
        public static void Visual_Signal(int ID, int Numer, string Piny)
        {
            // Same flow as Acoustic_Signal, with light-beacon texts; the row also goes to the
            // extra-board table.
            var dta = from x in DaneKomunikacja.outputDataSetDataTable where x.outputId == ID select x;

            if (dta != null && dta.Count() > 0)
            {
                // This output is also placed on the extra board, so the same board flag is raised.
                _SR300.PlytkaDodatkowa_4 = true;
                var result = DaneKomunikacja.outputDataSetDataTable.Where(x => x.outputId == ID).FirstOrDefault();
                AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.LightBeaconOutput + " " + Numer.ToString(), 1, 0,
                               result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.LIGHT_BEACON + " " + Numer.ToString());

                // Strefy 
                foreach (var o in dta)
                {
                    switch (o.zoneId)
                    {
                        case 0: { UpdateZone(ID, StrefaPozarowa1: true); break; }
                        case 1: { UpdateZone(ID, StrefaPozarowa2: true); break; }
                        case 2: { UpdateZone(ID, StrefaPozarowa3: true); break; }
                        case 3: { UpdateZone(ID, StrefaPozarowa4: true); break; }
                    }
                }

                UpdateNazwaFunkcja(ID);
            }
        }

        /// <summary>
        /// Builds a potential-free output row; Numer decides the table, the type and how the name
        /// is formed.
        /// </summary>
        public static void Out_Relay(int ID, int Numer, string Piny)
        {
            // Without a controller record for this ID, nothing is added.
            var dta = from x in DaneKomunikacja.outputDataSetDataTable where x.outputId == ID select x;
            if (dta != null && dta.Count() > 0)
            {
                var result = DaneKomunikacja.outputDataSetDataTable.Where(x => x.outputId == ID).FirstOrDefault();

                // Output 1 has a fixed role: type 0 on the main table with the FAULT_TO_FAS name,
                // and no zones or function lookup.
                if (Numer == 1)
                {
                    AddRow(table, ID, Piny, SR300.Properties.translations.PotentialFreeOutput + " " + Numer.ToString(), 0, 0,
                            result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FAULT_TO_FAS);
                }
                else
                {
                    // Default function when no settings row matches.
                    int Funkcja_ID = 0;
                    // The function comes from the application settings row for this output. If
                    // several rows match, the last one wins. If none match, it stays 0 and the name
                    // becomes empty.
                    foreach (var k in ApplicationSettings.table)
                    {
                        // Only rows marked as outputs count, so an input with the same ID does not
                        // change the function.
                        if (k.InOut == (int)ApplicationSettings.InOut.Out && k.ID == ID)
                        {
                            Funkcja_ID = k.IDFunction;
                        }
                    }

                    //PlytkaDodatkowa_1
                    if (Numer == 6 || Numer == 7)
                    {
                        // Outputs 6 and 7 sit on the extra board, so they go to
                        // tablePlytkaDodatkowa and raise the first extra-board flag.
                        _SR300.PlytkaDodatkowa_1 = true;
                        AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.PotentialFreeOutput + " " + Numer.ToString(), 2, Funkcja_ID,
                        result.delayTimeSek / 10, result.setTimeSek / 10, "");
                    }
                    else
                    {
                        // Every other Numer except 1 goes to the main table; both branches create
                        // a type 2 row with an empty name, which UpdateNazwaFunkcja fills below.
                        AddRow(table, ID, Piny, SR300.Properties.translations.PotentialFreeOutput + " " + Numer.ToString(), 2, Funkcja_ID,
                        result.delayTimeSek / 10, result.setTimeSek / 10, "");
                    }

                    // Strefy 
                    foreach (var o in dta)
                    {
                        // Only zoneId 0 to 3 add fire zones here; other values change nothing.
                        switch (o.zoneId)
                        {
                            case 0: { UpdateZone(ID, StrefaPozarowa1: true); break; }
                            case 1: { UpdateZone(ID, StrefaPozarowa2: true); break; }
                            case 2: { UpdateZone(ID, StrefaPozarowa3: true); break; }
                            case 3: { UpdateZone(ID, StrefaPozarowa4: true); break; }
                        }
                    }

                    // The text comes from the function number. With function 0 the name is "", so
                    // UpdateNazwaFunkcja falls back to appending " - " and the zones to the empty
                    // NazwaFunkcja.
                    UpdateNazwaFunkcja(ID, NazwaWyjsciaBezpotencjalowe(Funkcja_ID));
                }
            }
        }

        // Połączenie RPO
        public static void RPO(int ID, int Numer, string Piny)
        {
            // Adds indicator outputs; these rows get no zone flags and keep the fixed text chosen
            // below.
            var dta = from x in DaneKomunikacja.outputDataSetDataTable where x.outputId == ID select x;
            if (dta != null && dta.Count() > 0)
            {
                var result = DaneKomunikacja.outputDataSetDataTable.Where(x => x.outputId == ID).FirstOrDefault();

                // IDs 16 to 20 are placed on the extra board, matching the cases below that write
                // to tablePlytkaDodatkowa.
                if (ID == 16 || ID == 17 || ID == 18 || ID == 19 || ID == 20) _SR300.PlytkaDodatkowa_2 = true;

                // IDs 11 to 15 go to the main table and 16 to 20 to the extra board, with the same
                // order of texts in both ranges. Any other ID adds no row even when records exist.
                switch (ID)
                {
                    // RPO - Czuwanie
                    case 11: { AddRow(table, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                        result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.STANDBY_INDICATOR);
                               break;
                             }

                    // RPO - Awaria
                    case 12: { AddRow(table, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                        result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FAULT_INDICATOR);
                               break;
                             }

                    // RPO - Pożar ogólny
                    case 13: { AddRow(table, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                        result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FIRE_INDICATOR);
                               break;
                             }

                    // RPO - Przewietrzanie
                    case 14: { AddRow(table, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                        result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.VENTILATION_INDICATOR);
                               break;
                             }

                    // RPO - Pożar strefowy
                    case 15: { AddRow(table, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                        result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FIRE_INDICATOR);
                               break;
                             }

                    // RPO - Czuwanie
                    case 16: {
                                AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.STANDBY_INDICATOR);
                                break;
                             }

                    // RPO - Awaria
                    case 17: {
                                AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FAULT_INDICATOR);
                                break;
                             }

                    // RPO - Pożar ogólny
                    case 18: {
                                AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FIRE_INDICATOR);
                                break;
                             }

                    // RPO - Przewietrzanie
                    case 19: {
                                AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.VENTILATION_INDICATOR);
                                break;
                             }

                    // RPO - Pożar strefowy
                    case 20: { AddRow(tablePlytkaDodatkowa, ID, Piny, SR300.Properties.translations.McpIndicatorOutput + " " + Numer.ToString(), 0, 0,
                                        result.delayTimeSek / 10, result.setTimeSek / 10, SR300.Properties.translations.FIRE_INDICATOR);
                             break;
                    }
                }
            }
        }

        // Połączenie węzła wykonawczego i elektrozaczepa
        public static void Elektrozaczep(int ID, int Numer, string Piny)
        {
            // Adds a single electric-strike row to the main table, then its fire zones.
            var dta = from x in DaneKomunikacja.outputDataSetDataTable where x.outputId == ID select x;
            if (dta != null && dta.Count() > 0)
            {
                var result = DaneKomunikacja.outputDataSetDataTable.Where(x => x.outputId == ID).FirstOrDefault();
                // ElectricStrikeX0Output is a format string that takes Numer as its argument. The
                // function text ends in a space, and UpdateNazwaFunkcja then appends " - " and the
                // zone list to it.
                AddRow(table, ID, Piny, string.Format(SR300.Properties.translations.ElectricStrikeX0Output,Numer), 1, 0, result.delayTimeSek / 10, result.setTimeSek / 10,
                       SR300.Properties.translations.ELECTRIC_STRIKE + " ");

                // Strefy 
                foreach (var o in dta)
                {
                    // Only fire zones 0 to 3 are taken from the records.
                    switch (o.zoneId)
                    {
                        case 0: { UpdateZone(ID, StrefaPozarowa1: true); break; }
                        case 1: { UpdateZone(ID, StrefaPozarowa2: true); break; }
                        case 2: { UpdateZone(ID, StrefaPozarowa3: true); break; }
                        case 3: { UpdateZone(ID, StrefaPozarowa4: true); break; }
                    }
                }

                // Appends the zone list to the strike text.
                UpdateNazwaFunkcja(ID);
            }
        }

        // Połączenie węzła wykonawczego i siłownika
        public static void Silownik(int ID_OpenAlarm, int ID_close, int ID_openVentilation, int Numer, string Piny)
        {
            // One actuator is driven by three controller outputs (open on alarm, close, open for
            // ventilation), so records for all three IDs are gathered together.
            var dta = from x in DaneKomunikacja.outputDataSetDataTable where x.outputId == ID_OpenAlarm || x.outputId == ID_close || x.outputId == ID_openVentilation select x;
            if (dta != null && dta.Count() > 0)
            {

                // Timing comes from the first of these records with a positive delay. If none has
                // one, both times become 0, even when a record has a non-zero setTimeSek.
                var result = (from x in DaneKomunikacja.outputDataSetDataTable where (x.outputId == ID_OpenAlarm || x.outputId == ID_close || x.outputId == ID_openVentilation) && x.delayTimeSek > 0 select x).FirstOrDefault();
                // Holds the single row ID the actuator is stored under.
                int ID = 0;

                // Each known triple of controller IDs maps to one actuator row ID from 36 to 39.
                // For any other triple, ID stays 0 and the row is added under 0.
                if (ID_OpenAlarm == 22 && ID_close == 21 && ID_openVentilation == 23) ID = 36;
                else if (ID_OpenAlarm == 25 && ID_close == 24 && ID_openVentilation == 26) ID = 37;
                else if (ID_OpenAlarm == 28 && ID_close == 27 && ID_openVentilation == 29) ID = 38;
                else if (ID_OpenAlarm == 31 && ID_close == 30 && ID_openVentilation == 32) ID = 39;

                // Divided by 10 like the other outputs, so a delay of 47 becomes 4.
                int delayTimeSek = (result != null) ? result.delayTimeSek / 10 : 0;
                int setTimeSek = (result != null) ? result.setTimeSek / 10 : 0;

                // Type 7 with function 0, always on the main table.
                AddRow(table, ID, Piny, SR300.Properties.translations.ActuatorOutput + "  " + Numer.ToString(), 7, 0, delayTimeSek, setTimeSek,
                SR300.Properties.translations.ACTUATOR + " " + Numer.ToString());

                // Strefy 
                foreach (var o in dta)
                {
                    // Unlike the other generators, all eight zone indexes are used: 0 to 3 set
                    // fire zones and 4 to 7 set ventilation zones. Records from any of the three
                    // source IDs add to the same row.
                    switch (o.zoneId)
                    {
                        case 0: { UpdateZone(ID, StrefaPozarowa1: true); break; }
                        case 1: { UpdateZone(ID, StrefaPozarowa2: true); break; }
                        case 2: { UpdateZone(ID, StrefaPozarowa3: true); break; }
                        case 3: { UpdateZone(ID, StrefaPozarowa4: true); break; }
                        case 4: { UpdateZone(ID, StrefaBytowa1: true); break; }
                        case 5: { UpdateZone(ID, StrefaBytowa2: true); break; }
                        case 6: { UpdateZone(ID, StrefaBytowa3: true); break; }
                        case 7: { UpdateZone(ID, StrefaBytowa4: true); break; }
                    }
                }

                // The zones collected from the three sources are joined into one text after the
                // ACTUATOR name.
                UpdateNazwaFunkcja(ID);
            }
        }
        #endregion ##############################################################################################################################

        // Nazwa wyjścia bezpotencjałowego
        public static string NazwaWyjsciaBezpotencjalowe(int IDFunkcja)
        {
            // Function IDs outside 1 to 6, including the default 0, give an empty name.
            string NazwaFunkcja = string.Empty;
            // The function ID here is the IDFunction read from the application settings in
            // Out_Relay.
            switch (IDFunkcja)
            {
                case 1: { NazwaFunkcja = SR300.Properties.translations.FIRE_TO_FAS; break; }
                case 2: { NazwaFunkcja = SR300.Properties.translations.WORK_CONFIRMATION; break; }
                // Functions 3 and 4 end in " - ", so the zone list added by UpdateNazwaFunkcja
                // reads as a suffix. For example, function 4 with fire zone 2 gives FIRE + " -  "
                // + FIRE_ZONE + " 2".
                case 3: { NazwaFunkcja = SR300.Properties.translations.FIRE_ZONE_WORK_CONFIRMATION + " - "; break; }
                case 4: { NazwaFunkcja = SR300.Properties.translations.FIRE + " - "; break; }
                case 5: { NazwaFunkcja = SR300.Properties.translations.VENTILATION; break; }
                case 6: { NazwaFunkcja = SR300.Properties.translations.FIRE_TO_POWER_SUPPLY; break; }
            }
            // Returns the text for UpdateNazwaFunkcja to use as the name part.
            return NazwaFunkcja;
        }

        // Aktualizacja wyjść potwierdzenie pracy i przewietrzania
        public static void PotwierdzeniePracy_Przewietrzanie()
        {
            // Marks zones on rows with functions 2 and 5 from the configured zone counts, for both
            // tables. NazwaFunkcja is not rebuilt here, so text built earlier does not list zones
            // added by this method.
            foreach (ds.OutputRow row in table)
            {
                // Function 2 rows get the first N fire zones, where N is _SR300.StrefyPozarowe.
                // For N = 3, zones 1 to 3 are set and zone 4 is left as it was.
                if (row.FunkcjaID == 2)
                {
                    // Values outside 0 to 4 match no case and change nothing; flags already true
                    // are never cleared.
                    switch (_SR300.StrefyPozarowe)
                    {
                        case 0: break;
                        case 1: { row.StrefaPozarowa1 = true; break; }
                        case 2: { row.StrefaPozarowa1 = true; row.StrefaPozarowa2 = true; break; }
                        case 3: { row.StrefaPozarowa1 = true; row.StrefaPozarowa2 = true; row.StrefaPozarowa3 = true; break; }
                        case 4: { row.StrefaPozarowa1 = true; row.StrefaPozarowa2 = true; row.StrefaPozarowa3 = true; row.StrefaPozarowa4 = true; break; }
                    }
                }
                // Function 5 rows get the first N ventilation zones in the same way, using
                // _SR300.StrefyBytowe.
                if (row.FunkcjaID == 5)
                {
                    switch (_SR300.StrefyBytowe)
                    {
                        case 0: break;
                        case 1: { row.StrefaBytowa1 = true; break; }
                        case 2: { row.StrefaBytowa1 = true; row.StrefaBytowa2 = true; break; }
                        case 3: { row.StrefaBytowa1 = true; row.StrefaBytowa2 = true; row.StrefaBytowa3 = true; break; }
                        case 4: { row.StrefaBytowa1 = true; row.StrefaBytowa2 = true; row.StrefaBytowa3 = true; row.StrefaBytowa4 = true; break; }
                    }
                }
            }

            // Applies the same rules to the extra-board rows.
            foreach (ds.OutputRow row in tablePlytkaDodatkowa)
            {
                if (row.FunkcjaID == 2)
                {
                    switch (_SR300.StrefyPozarowe)
                    {
                        case 0: break;
                        case 1: { row.StrefaPozarowa1 = true; break; }
                        case 2: { row.StrefaPozarowa1 = true; row.StrefaPozarowa2 = true; break; }
                        case 3: { row.StrefaPozarowa1 = true; row.StrefaPozarowa2 = true; row.StrefaPozarowa3 = true; break; }
                        case 4: { row.StrefaPozarowa1 = true; row.StrefaPozarowa2 = true; row.StrefaPozarowa3 = true; row.StrefaPozarowa4 = true; break; }
                    }
                }
                if (row.FunkcjaID == 5)
                {
                    switch (_SR300.StrefyBytowe)
                    {
                        case 0: break;
                        case 1: { row.StrefaBytowa1 = true; break; }
                        case 2: { row.StrefaBytowa1 = true; row.StrefaBytowa2 = true; break; }
                        case 3: { row.StrefaBytowa1 = true; row.StrefaBytowa2 = true; row.StrefaBytowa3 = true; break; }
                        case 4: { row.StrefaBytowa1 = true; row.StrefaBytowa2 = true; row.StrefaBytowa3 = true; row.StrefaBytowa4 = true; break; }
                    }
                }
            }
        }
    }
}
