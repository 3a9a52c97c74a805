// Klasa wejścia
namespace SR300
{
    /// <summary>
    /// Holds the input tables of the main board and of the extension boards. Init must run before
    /// any row is added.
    /// </summary>
    class Input
    {
        /// <summary>
        /// Main-board input rows. WprowadzWejscia sends an input here unless its live-state row is
        /// flagged as being on an extension board.
        /// </summary>
        public static ds.InputDataTable table;
        /// <summary>
        /// Inputs of every enabled extension board share this one table.
        /// </summary>
        public static ds.InputDataTable tablePlytkaDodatkowa;

        // Inicjalizacja tabel
        public static void Init()
        {
            // Init makes new instances instead of clearing the old ones. Any grid or variable
            // still holding the old tables keeps the old rows until it is rebound.
            table = new ds.InputDataTable();
            tablePlytkaDodatkowa = new ds.InputDataTable();
        }

        // Dodawanie wiersza do tabeli wejść
        public static void AddRow(ds.InputDataTable table, int ID, string Piny, string NazwaWejscie, int Typ, int FunkcjaID, string NazwaFunkcja,
                                  bool Inwersja = false, bool Koincydencja = false, bool StrefaPozarowa1 = false, bool StrefaPozarowa2 = false,
                                  bool StrefaPozarowa3 = false, bool StrefaPozarowa4 = false, bool StrefaBytowa1 = false, bool StrefaBytowa2 = false,
                                  bool StrefaBytowa3 = false, bool StrefaBytowa4 = false)
        {
            // The table parameter hides the static field of the same name, so the caller chooses
            // which board's table gets the row.
            ds.InputRow newRow = table.NewInputRow();
            newRow.ID = ID;
            newRow.Piny = Piny;
            newRow.NazwaWejscie = NazwaWejscie;
            newRow.Typ = Typ;
            newRow.FunkcjaID = FunkcjaID;
            newRow.NazwaFunkcja = NazwaFunkcja;
            newRow.Inwersja = Inwersja;
            newRow.Koincydencja = Koincydencja;
            newRow.StrefaPozarowa1 = StrefaPozarowa1;
            newRow.StrefaPozarowa2 = StrefaPozarowa2;
            newRow.StrefaPozarowa3 = StrefaPozarowa3;
            newRow.StrefaPozarowa4 = StrefaPozarowa4;
            newRow.StrefaBytowa1 = StrefaBytowa1;
            newRow.StrefaBytowa2 = StrefaBytowa2;
            newRow.StrefaBytowa3 = StrefaBytowa3;
            newRow.StrefaBytowa4 = StrefaBytowa4;
            // Zone flags the caller leaves out stay false, so a new input starts with no fire zone
            // and no ventilation zone.
            table.AddInputRow(newRow);
        }
    }
}
