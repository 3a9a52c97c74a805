/*
 * Builds a static table that pairs each input and output ID with its direction, function ID and
 * type. InitDemo fills it with a fixed set of rows. Init instead copies rows from Output.table,
 * Output.tablePlytkaDodatkowa, Input.table and Input.tablePlytkaDodatkowa, so those tables must be
 * loaded before Init is called. Both methods clear the same table first, so whichever runs last
 * decides its contents.
 */
using System;

namespace SR300
{
    class ApplicationSettings
    {

        //---------------------------------------------Wykorzystywane---------------------------------------
        public static dsKomunikacja.TApplicationSettingsDataTable table = new dsKomunikacja.TApplicationSettingsDataTable();

        public enum InOut
        {
            In = 0,
            Out = 1,
        };

        /// <summary>
        /// Clears the table first, so calling this again replaces the rows instead of adding to
        /// them. It adds five output rows of type 2 and seventeen input rows of types 3 to 6.
        /// </summary>
        public static void InitDemo()
        {

            table.Clear();

            // The arguments are ID, direction (0 = In, 1 = Out), function ID and type. IDs 3, 4
            // and 5 appear in both groups, so an ID is unique only together with its direction.
            AddRow(0, 1, 0, 2);
            AddRow(4, 1, 4, 2);
            AddRow(1, 1, 4, 2);
            AddRow(3, 1, 4, 2);
            AddRow(5, 1, 4, 2);

            AddRow(9, 0, 4, 3);
            AddRow(12, 0, 1, 3);
            AddRow(13, 0, 1, 3);
            AddRow(14, 0, 5, 3);

            AddRow(3, 0, 6, 4);
            AddRow(4, 0, 6, 4);
            AddRow(5, 0, 6, 4);
            AddRow(6, 0, 6, 4);

            AddRow(15, 0, 2, 5);
            AddRow(17, 0, 2, 5);
            AddRow(18, 0, 2, 5);
            AddRow(19, 0, 2, 5);
            AddRow(20, 0, 2, 5);

            AddRow(21, 0, 1, 6);
            AddRow(22, 0, 1, 6);
            AddRow(23, 0, 1, 6);
            AddRow(24, 0, 1, 6);


        }

        /// <summary>
        /// Each Convert.ToByte throws OverflowException for a value outside 0–255, and the row is
        /// then never added.
        /// </summary>
        private static void AddRow(int ID, int InOut, int IDFunction, int Type)
        {
            dsKomunikacja.TApplicationSettingsRow row = table.NewTApplicationSettingsRow();
            row.ID = Convert.ToByte(ID);
            row.InOut = Convert.ToByte(InOut);
            row.IDFunction = Convert.ToByte(IDFunction);
            row.Type = Convert.ToByte(Type);
            table.AddTApplicationSettingsRow(row);
        }

        /// <summary>
        /// Outputs are copied before inputs, and in each group the main table comes before the
        /// tablePlytkaDodatkowa one. Direction is set by which loop a row comes from, not by data
        /// in the row. If a value overflows a byte partway through, the table is left holding only
        /// the rows copied so far.
        /// </summary>
        public static void Init()
        {
            table.Clear();

            foreach (ds.OutputRow row in Output.table)
            {
                dsKomunikacja.TApplicationSettingsRow newRow = table.NewTApplicationSettingsRow();
                newRow.ID = Convert.ToByte(row.ID);
                // Stores 1, the same code InitDemo passes for outputs.
                newRow.InOut = (int)InOut.Out;               
                newRow.IDFunction = Convert.ToByte(row.FunkcjaID);
                newRow.Type = Convert.ToByte(row.Typ);
                table.AddTApplicationSettingsRow(newRow);
            }

            foreach (ds.OutputRow row in Output.tablePlytkaDodatkowa)
            {

                dsKomunikacja.TApplicationSettingsRow newRow = table.NewTApplicationSettingsRow();
                newRow.ID = Convert.ToByte(row.ID);
                newRow.InOut = (int)InOut.Out;
                newRow.IDFunction = Convert.ToByte(row.FunkcjaID);
                newRow.Type = Convert.ToByte(row.Typ);
                table.AddTApplicationSettingsRow(newRow);

            }


            foreach (ds.InputRow row in Input.table)
            {
                dsKomunikacja.TApplicationSettingsRow newRow = table.NewTApplicationSettingsRow();
                newRow.ID = Convert.ToByte(row.ID);
                newRow.InOut = (int)InOut.In;
                newRow.IDFunction = Convert.ToByte(row.FunkcjaID);
                newRow.Type = Convert.ToByte(row.Typ);
                table.AddTApplicationSettingsRow(newRow);
            }

            foreach (ds.InputRow row in Input.tablePlytkaDodatkowa)
            {
                dsKomunikacja.TApplicationSettingsRow newRow = table.NewTApplicationSettingsRow();
                newRow.ID = Convert.ToByte(row.ID);
                newRow.InOut = (int)InOut.In;
                newRow.IDFunction = Convert.ToByte(row.FunkcjaID);
                newRow.Type = Convert.ToByte(row.Typ);
                table.AddTApplicationSettingsRow(newRow);
            }            
        }
    }
}
