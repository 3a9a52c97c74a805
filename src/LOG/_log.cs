/*
 * Builds static lookup tables of ID and Nazwa pairs whose text comes from the localized
 * translations resources. They cover event kinds, zones, log codes, start/stop state and fault
 * kinds. It also resolves input and output names by ID from the Input and Output row tables. The
 * tables are shared static state that stays null until Init runs, so Init must be called before
 * anything reads them or adds rows. The Add*Row helpers each append to the table that the matching
 * Create method has just assigned.
 */
using SR300.Properties;
using System;
using System.Data;

namespace SR300.LOG
{
	internal class _log
	{
		/// <summary>
		/// Each Create call assigns a fresh DataTable, so calling Init again replaces the tables
		/// instead of appending duplicate rows.
		/// </summary>
		public static void Init()
		{
			CreateZdarzeniaTable();
			CreateLogStanTable();
			CreateUszkodzeniaTable();
			CreateLogStanTable();
			CreateZoneTable();
			CreateLogTable();
		}
		public static int Index = 1;
		/// <summary>
		/// Every table has an int ID column and a string Nazwa column. Nazwa text is copied from
		/// the resources when the table is built, so it reflects the strings current at that
		/// moment.
		/// </summary>
		public static DataTable LogZoneTable;
		public static DataTable LogCodeTable;
		public static DataTable LogStanTable;
		public static DataTable UszkodzeniaTable;
		public static DataTable LogZdarzeniaTable;

		public static void CreateZdarzeniaTable()
		{
            // The rows are added in ID order 0 to 6, so here row index and ID coincide.
            LogZdarzeniaTable = new DataTable();
            LogZdarzeniaTable.Columns.Add("ID", typeof(int));
            LogZdarzeniaTable.Columns.Add("Nazwa", typeof(string));
            AddZdarzeniaRow(0, translations.INDEFINITE_STATE);
            AddZdarzeniaRow(1, translations.SHORT_CIRCUIT);
            AddZdarzeniaRow(2, translations.OPEN_CIRCUIT);
            AddZdarzeniaRow(3, translations.SUPERVISION_DEFAULT);
            AddZdarzeniaRow(4, translations.ACTIVE_STATE);
            AddZdarzeniaRow(5, translations._2_SMOKE_DETECTORS_ACTIVE);
            AddZdarzeniaRow(6, translations.DAMAGED_FUSE);
        }
        public static void CreateZoneTable()
        {
            LogZoneTable = new DataTable();
            LogZoneTable.Columns.Add("ID", typeof(int));
            LogZoneTable.Columns.Add("Nazwa", typeof(string));
            // IDs 0 to 3 map to fire zones 1 to 4 (ID + 1) and IDs 4 to 7 map to ventilation zones
            // 1 to 4 (ID - 3). For example, ID 5 gives ventilation zone 2, and ID 8 is the no-zone
            // entry.
            AddZoneRow(0, translations.FIRE_ZONE + " 1");
            AddZoneRow(1, translations.FIRE_ZONE + " 2");
            AddZoneRow(2, translations.FIRE_ZONE + " 3");
            AddZoneRow(3, translations.FIRE_ZONE + " 4");
            AddZoneRow(4, translations.VENTILATION_ZONE + " 1");
            AddZoneRow(5, translations.VENTILATION_ZONE + " 2");
            AddZoneRow(6, translations.VENTILATION_ZONE + " 3");
            AddZoneRow(7, translations.VENTILATION_ZONE + " 4");
            AddZoneRow(8, translations.NO_ZONE);
        }

        public static void CreateLogTable()
        {
            LogCodeTable = new DataTable();
            LogCodeTable.Columns.Add("ID", typeof(int));
            LogCodeTable.Columns.Add("Nazwa", typeof(string));
            // Codes 50 and 51 are added first, so they head the table's row order even though
            // their IDs are the largest. The codes are not contiguous: 9 has no row.
            AddRow(50, translations.ALL_LOGS);
            AddRow(51, translations.ALL_FAULTS);
            AddRow(0, translations.PROGRAM_START);
            AddRow(1, translations.CONFIGURATION_SAVED);
            AddRow(2, translations.ALARM_ACTIVE);
            AddRow(3, translations.PREALARM_ACTIVE);
            AddRow(4, translations.RESET_ACTIVE);
            AddRow(5, translations.FIRE_ZONE_WORK_CONFIRMATION);
            AddRow(6, translations.ACTUATORS_SERVICE_MODE);
            AddRow(7, translations.POWER_SUPPLY_FAULT_GENERAL_FAULT);
            AddRow(8, translations.POWER_FROM_BATTERIES);
            AddRow(10, translations.INPUT_STATE);
            AddRow(11, translations.OUTPUT_STATE);
            AddRow(12, translations.EEPROM_MEMORY_FAULT);
            AddRow(13, translations.FLASH_MEMORY_FAULT);
            AddRow(14, translations.EXTERNAL_QUARTZ_FAULT);
            AddRow(15, translations.LOGS_DELETED);
        }

        /// <summary>
        /// NewRow yields a detached row with the table's columns, and Rows.Add attaches it. The
        /// table field must already be assigned by its Create method, or the call fails on a null
        /// table.
        /// </summary>
        public static void AddZdarzeniaRow(int ID, string Nazwa)
        {
            DataRow row = LogZdarzeniaTable.NewRow();
            row["Nazwa"] = Nazwa;
            row["ID"] = ID;
            LogZdarzeniaTable.Rows.Add(row);
        }

        public static void AddZoneRow(int ID, string Nazwa)
        {
            DataRow row = LogZoneTable.NewRow();
            row["Nazwa"] = Nazwa;
            row["ID"] = ID;
            LogZoneTable.Rows.Add(row);
        }

        public static void AddRow(int ID, string Nazwa)
        {
            DataRow row = LogCodeTable.NewRow();
            row["Nazwa"] = Nazwa;
            row["ID"] = ID;
            LogCodeTable.Rows.Add(row);
        }

        public static void CreateLogStanTable()
		{
            LogStanTable = new DataTable();
            LogStanTable.Columns.Add("ID", typeof(int));
            LogStanTable.Columns.Add("Nazwa", typeof(string));
            // ID 0 maps to STOP and ID 1 maps to START.
            AddLogStanRow(0, translations.STOP);
            AddLogStanRow(1, translations.START);
        }

        public static void AddLogStanRow(int ID, string Nazwa)
        {
            DataRow row = LogStanTable.NewRow();
            row["Nazwa"] = Nazwa;
            row["ID"] = ID;
            LogStanTable.Rows.Add(row);
        }

        public static void CreateUszkodzeniaTable()
        {
            UszkodzeniaTable = new DataTable();
            UszkodzeniaTable.Columns.Add("ID", typeof(int));
            UszkodzeniaTable.Columns.Add("Nazwa", typeof(string));
            // Fault IDs start at 1, so a lookup of 0 finds no row here.
            AddUszkodzeniaRow(1, translations.NO_PCB_WITH_MONITORING);
            AddUszkodzeniaRow(2, translations.DIGITAL_CARD_NOT_FOUND);
        }

        public static void AddUszkodzeniaRow(int ID, string Nazwa)
        {
            DataRow row = UszkodzeniaTable.NewRow();
            row["Nazwa"] = Nazwa;
            row["ID"] = ID;
            UszkodzeniaTable.Rows.Add(row);
        }

        public static string GetInputState(int ID)
		{
			string inputState = string.Empty;

			return inputState;
		}

        /// <summary>
        /// Scans both tables fully with no early exit, so the last match wins. A row in
        /// tablePlytkaDodatkowa therefore overrides one with the same ID in table. The result is an
        /// empty string when neither table holds the ID.
        /// </summary>
        public static string GetInputName(int ID)
		{
			string NazwaWejscie = string.Empty;

			foreach (ds.InputRow item in Input.table)
			{
				if (item.ID == ID)
				{
					NazwaWejscie = item.NazwaWejscie;
				}
			}
			foreach (ds.InputRow item in Input.tablePlytkaDodatkowa)
			{
				if (item.ID == ID)
				{
					NazwaWejscie = item.NazwaWejscie;
				}
			}
			return NazwaWejscie;
		}

        /// <summary>
        /// Uses the same scan as GetInputName but returns NazwaFunkcja, with the same last-match
        /// and empty-string rules.
        /// </summary>
        public static string GetInputFunkcjaName(int ID)
        {
            string NazwaFunkcja = string.Empty;
			foreach (ds.InputRow item in Input.table)
			{
                if (item.ID == ID)
				{
					NazwaFunkcja = item.NazwaFunkcja;
				}
            }

            foreach (ds.InputRow item in Input.tablePlytkaDodatkowa)
            {
                if (item.ID == ID)
                {
                    NazwaFunkcja = item.NazwaFunkcja;
                }
            }
            return NazwaFunkcja;
        }

        /// <summary>
        /// Applies the input scan pattern to the Output tables: tablePlytkaDodatkowa matches
        /// override table, and the result is empty if none match.
        /// </summary>
        public static string GetOutputName(int ID)
        {
            string NazwaWyjscie = string.Empty;
            foreach (ds.OutputRow item in Output.table)
            {
                if (item.ID == ID)
                {
                    NazwaWyjscie = item.NazwaWyjscie;
                }
            }

            foreach (ds.OutputRow item in Output.tablePlytkaDodatkowa)
            {
                if (item.ID == ID)
                {
                    NazwaWyjscie = item.NazwaWyjscie;
                }
            }

            return NazwaWyjscie;
        }

        /// <summary>
        /// Returns the output's NazwaFunkcja through the same two-table, last-match-wins scan.
        /// </summary>
        public static string GetOutputFunkcjaName(int ID)
        {
            string NazwaFunkcja = string.Empty;
            foreach (ds.OutputRow item in Output.table)
            {
                if (item.ID == ID)
                {
                    NazwaFunkcja = item.NazwaFunkcja;
                }
            }

            foreach (ds.OutputRow item in Output.tablePlytkaDodatkowa)
            {
                if (item.ID == ID)
                {
                    NazwaFunkcja = item.NazwaFunkcja;
                }
            }
            return NazwaFunkcja;
        }
    }
}
