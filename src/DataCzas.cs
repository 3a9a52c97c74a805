/*
 * Keeps one shared table instance for the whole program.
 */
namespace SR300
{
    class DataCzas
    {
       public DataCzas()
        {

        }

        /// <summary>
        /// Static, so every caller reads and writes the same table.
        /// </summary>
        public static ds.TimeDataDataTable Data = new ds.TimeDataDataTable();

    }
}
