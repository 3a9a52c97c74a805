namespace SR300
{
    /// <summary>
    /// The ventilation schedule, one row per ventilation zone. Init must run before the table is
    /// used.
    /// </summary>
    class Harmonogram
    {
        public static ds.HarmonogramDataTable table;

        public static void Init()
        {
            table = new ds.HarmonogramDataTable();
        }

        public static void Clear()
        {
            table.Clear();
        }

        /// <summary>
        /// Copies a zone's schedule read from the panel; the columns are matched by name.
        /// </summary>
        public static void ImportRow(dsKomunikacja.THarmonogramRow row)
        {
            table.ImportRow(row);
        }
    }
}
