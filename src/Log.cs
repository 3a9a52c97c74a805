/*
 * Keeps one log table that all code reaches through a static field, created before first use.
 */
namespace SR300
{
    class Log
    {
        public static ds.LogsDataTable tableLog = new ds.LogsDataTable();
    }
}
