/*
 * Builds and keeps two static data tables listing the device's input and output channels, each row
 * holding a channel ID, a translated channel name, a numeric state and a translated state text.
 * Init creates the tables. GetInOut then fills them from _SR300.TYP_KONFIGURACJI and the four
 * PlytkaDodatkowa flags. UpdateInputRow and UpdateOutputRow later find rows by channel ID and set
 * State together with text from the GetState helpers. Init must run before any other method,
 * because every other method uses the two tables, and GetInOut must run before the updates,
 * because updates only change rows that already exist.
 */
using System.Windows.Forms;

namespace SR300 {
    /// <summary>
    /// Holds only static state, so every caller in the program shares the same pair of tables.
    /// </summary>
    class ActualStates {
        /// <summary>
        /// Output channel rows. Init replaces this instance, and GetInOut empties and refills it in
        /// place, so a reference taken after Init stays valid across later GetInOut calls.
        /// </summary>
        public static ds.OutputActualStatesDataTable output;
        /// <summary>
        /// Input channel rows, managed the same way as output: Init replaces the instance and
        /// GetInOut refills the same instance.
        /// </summary>
        public static ds.InputActualStatesDataTable input;

        /// <summary>
        /// Calling Init again swaps in new empty tables; code still holding the previous table
        /// objects keeps seeing the old rows.
        /// </summary>
        public static void Init() {
            output = new ds.OutputActualStatesDataTable();
            input = new ds.InputActualStatesDataTable();
        }

        /// <summary>
        /// Rebuilds both channel lists. A base set is chosen by configuration number, and the rows
        /// for each enabled extra board are appended after it. A row's position in a table follows
        /// the order of the Add calls here, not its ID; for example, inputs go in as 0, 1, 9, 10,
        /// 3, 4 and so on.
        /// </summary>
        public static void GetInOut() {
            // Clearing first keeps repeated calls from stacking rows. Without it a second call
            // would leave two rows per ID, and the update methods would then write both of them.
            output.Clear();
            input.Clear();

            // Configuration values 1 to 9 each add a fixed base set. Any other value matches no
            // case, so only the extra-board rows below are added, or nothing at all if no board
            // flag is set.
            switch (_SR300.TYP_KONFIGURACJI)
            {
                // Configuration 1 adds exactly the same rows as configuration 2: nine inputs and
                // ten outputs.
                case 1:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored);

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Same rows as case 1.
                case 2:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored); 

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Differs from case 2 only by the second actuator on output ID 24.
                case 3:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored); 
                    
                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Case 3 plus input ID 2 (digital 3) and output ID 4 (potential-free 5).
                case 4:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);
                    AddInputRow(2, Properties.translations.digital3NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored);

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(4, Properties.translations.potentialFree5);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Compared with case 3, this adds inputs 15 and 22 and outputs 34, 4 and 11, but
                // not input ID 2, which case 4 has.
                case 5:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored); 

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(15, Properties.translations.mcp1Monitored);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);
                    AddInputRow(22, Properties.translations.smokeDetectors2);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(34, Properties.translations.electricStrikeX6);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(4, Properties.translations.potentialFree5);
                    AddOutputRow(11, Properties.translations.mcpIndicator1);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Case 5 plus input ID 2.
                case 6:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);
                    AddInputRow(2, Properties.translations.digital3NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored);

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(15, Properties.translations.mcp1Monitored);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);
                    AddInputRow(22, Properties.translations.smokeDetectors2);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(34, Properties.translations.electricStrikeX6);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(4, Properties.translations.potentialFree5);
                    AddOutputRow(11, Properties.translations.mcpIndicator1);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Case 6 plus the third actuator on output ID 27.
                case 7:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);
                    AddInputRow(2, Properties.translations.digital3NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored);

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(15, Properties.translations.mcp1Monitored);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);
                    AddInputRow(22, Properties.translations.smokeDetectors2);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(27, Properties.translations.actuator3);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(34, Properties.translations.electricStrikeX6);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(4, Properties.translations.potentialFree5);
                    AddOutputRow(11, Properties.translations.mcpIndicator1);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Case 7 plus inputs 11 and 12 and the fourth actuator on output ID 30, so here
                // all four actuator IDs that GetStateOutputName decodes are present.
                case 8:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);
                    AddInputRow(2, Properties.translations.digital3NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored);
                    AddInputRow(11, Properties.translations.digital6Monitored);
                    AddInputRow(12, Properties.translations.digital7Monitored);

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(15, Properties.translations.mcp1Monitored);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);
                    AddInputRow(22, Properties.translations.smokeDetectors2);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(27, Properties.translations.actuator3);
                    AddOutputRow(30, Properties.translations.actuator4);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(34, Properties.translations.electricStrikeX6);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(4, Properties.translations.potentialFree5);
                    AddOutputRow(11, Properties.translations.mcpIndicator1);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;

                // Case 8 plus inputs 25 and 26. This is the only base case that includes them.
                case 9:
                    AddInputRow(0, Properties.translations.digital1NotMonitored);
                    AddInputRow(1, Properties.translations.digital2NotMonitored);
                    AddInputRow(2, Properties.translations.digital3NotMonitored);

                    AddInputRow(9, Properties.translations.digital4Monitored);
                    AddInputRow(10, Properties.translations.digital5Monitored);
                    AddInputRow(11, Properties.translations.digital6Monitored);
                    AddInputRow(12, Properties.translations.digital7Monitored);

                    AddInputRow(3, Properties.translations.digital8NotMonitoredMcpVentilation);
                    AddInputRow(4, Properties.translations.digital9NotMonitoredMcpVentilation);
                    AddInputRow(15, Properties.translations.mcp1Monitored);
                    AddInputRow(16, Properties.translations.mcp2Monitored);
                    AddInputRow(17, Properties.translations.mcp3Monitored);
                    AddInputRow(21, Properties.translations.smokeDetectors1);
                    AddInputRow(22, Properties.translations.smokeDetectors2);
                    // IDs 25 and 26 fall into the two-state branch of UpdateInputRow, so they only
                    // show text for states 3 and 4.
                    AddInputRow(25, Properties.translations.DeactivatingSmokeDetectors1);
                    AddInputRow(26, Properties.translations.DeactivatingSmokeDetectors2);

                    AddOutputRow(21, Properties.translations.actuator1);
                    AddOutputRow(24, Properties.translations.actuator2);
                    AddOutputRow(27, Properties.translations.actuator3);
                    AddOutputRow(30, Properties.translations.actuator4);
                    AddOutputRow(33, Properties.translations.electricStrikeX5);
                    AddOutputRow(34, Properties.translations.electricStrikeX6);
                    AddOutputRow(0, Properties.translations.potentialFree1);
                    AddOutputRow(1, Properties.translations.potentialFree2);
                    AddOutputRow(2, Properties.translations.potentialFree3);
                    AddOutputRow(3, Properties.translations.potentialFree4);
                    AddOutputRow(4, Properties.translations.potentialFree5);
                    AddOutputRow(11, Properties.translations.mcpIndicator1);
                    AddOutputRow(12, Properties.translations.mcpIndicator2);
                    AddOutputRow(13, Properties.translations.mcpIndicator3);
                    AddOutputRow(14, Properties.translations.mcpIndicator4);
                    AddOutputRow(15, Properties.translations.mcpIndicator5);
                    break;
            }

            // The four board flags are checked independently, so any combination may be set. Each
            // block appends rows after the base set, and most of them pass true for
            // PlytkaDodatkowa.
            if (_SR300.PlytkaDodatkowa_1)
            {
                // Output IDs 5 and 6 come only from this board, so they cannot repeat an ID
                // already added by a base case.
                AddOutputRow(5, Properties.translations.potentialFree6, true);
                AddOutputRow(6, Properties.translations.potentialFree7, true);

                // Input IDs 13 and 14 use the full multi-state naming in UpdateInputRow.
                AddInputRow(13, Properties.translations.digital10Monitored, true);
                AddInputRow(14, Properties.translations.digital11Monitored, true);
            }

            if (_SR300.PlytkaDodatkowa_2)
            {
                // Input IDs 5 and 6 are in UpdateInputRow's two-state list, so only states 3 and 4
                // produce text for them.
                AddInputRow(5, Properties.translations.digital12NotMonitored, true);
                AddInputRow(6, Properties.translations.digital13NotMonitored, true);

                // Input IDs 18 to 20 follow mcp 1 to 3 at IDs 15 to 17 and use the full naming.
                AddInputRow(18, Properties.translations.mcp4Monitored, true);
                AddInputRow(19, Properties.translations.mcp5Monitored, true);
                AddInputRow(20, Properties.translations.mcp6Monitored, true);

                // Output IDs 16 to 20 are not actuator or strike IDs, so GetStateOutputName gives
                // them the plain 0/1 naming.
                AddOutputRow(16, Properties.translations.mcpIndicator6, true);
                AddOutputRow(17, Properties.translations.mcpIndicator7, true);
                AddOutputRow(18, Properties.translations.mcpIndicator8, true);
                AddOutputRow(19, Properties.translations.mcpIndicator9, true);
                AddOutputRow(20, Properties.translations.mcpIndicator10, true);
            }

            if (_SR300.PlytkaDodatkowa_3)
            {
                // IDs 23 and 24 set czujka in UpdateInputRow, so a state of 4 on them reads as a
                // smoke detector being active.
                AddInputRow(23, Properties.translations.smokeDetectors3, true);
                AddInputRow(24, Properties.translations.smokeDetectors4, true);
                // These two rows pass false for PlytkaDodatkowa, and their name is a translated
                // string plus a space and a digit, for example " 3". IDs 27 and 28 take the
                // two-state naming.
                AddInputRow(27, Properties.translations.DeactivatingSmokeDetectors + " 3", false);
                AddInputRow(28, Properties.translations.DeactivatingSmokeDetectors + " 4", false);
            }

            if (_SR300.PlytkaDodatkowa_4)
            {
                // Output IDs 7 to 10 appear only with this board and use the plain 0/1 naming.
                AddOutputRow(7, Properties.translations.sounderBeacon1, true);
                AddOutputRow(8, Properties.translations.sounderBeacon2, true);
                AddOutputRow(9, Properties.translations.lightBeacon1, true);
                AddOutputRow(10, Properties.translations.lightBeacon2, true);
            }
        }

        /// <summary>
        /// Appends one output row with State 0 and an empty NameState, which stays empty until the
        /// first UpdateOutputRow for this ID. Nothing checks for an existing row with the same ID.
        /// </summary>
        public static void AddOutputRow(int ID, string NameID, bool PlytkaDodatkowa = false) {
            ds.OutputActualStatesRow newRow = output.NewOutputActualStatesRow();
            newRow.ID = ID;
            newRow.NameID = NameID;
            // The state text is left empty, not set to the text GetStateOutputName would give for
            // 0, so a fresh row shows no state text.
            newRow.State = 0;
            newRow.NameState = "";
            newRow.PlytkaDodatkowa = PlytkaDodatkowa;
            output.AddOutputActualStatesRow(newRow);
        }

        /// <summary>
        /// Input counterpart of AddOutputRow, with the same defaults: State 0, empty NameState, no
        /// duplicate check, and PlytkaDodatkowa false unless passed.
        /// </summary>
        public static void AddInputRow(int ID, string NameID, bool PlytkaDodatkowa = false) {
            ds.InputActualStatesRow newRow = input.NewInputActualStatesRow();
            newRow.ID = ID;
            newRow.NameID = NameID;
            newRow.State = 0;
            newRow.NameState = "";
            newRow.PlytkaDodatkowa = PlytkaDodatkowa;
            input.AddInputActualStatesRow(newRow);
        }

        /// <summary>
        /// Records a reported state for an input channel. It works out whether the ID is a
        /// smoke-detector line, then picks one of two naming helpers by ID. An ID with no row in
        /// the table is silently ignored.
        /// </summary>
        public static void UpdateInputRow(int ID, int State)
        {
            // IDs 21 to 24 are the smoke-detector lines. For example, ID 22 with state 4 gets
            // SMOKE_DETECTOR_ACTIVE from GetStateInputName, while ID 9 with state 4 gets
            // ACTIVE_STATE.
            byte czujka = (((ID == 21) || (ID == 22) || (ID == 23) || (ID == 24)) ? (byte)1 : (byte)0);

            // Scans every row instead of stopping at the first match, so every row carrying this
            // ID is updated. Only field values change, so the enumeration is not disturbed.
            foreach (ds.InputActualStatesRow row in input)
            {
                if (row.ID == ID)
                {
                    // Listed IDs use the two-state helper. For them only 3 and 4 yield text, and
                    // any other state is still stored in State but shows an empty NameState. None
                    // of these IDs is 21 to 24, so czujka is always false here.
                    if ((row.ID == 25) || (row.ID == 26) || (row.ID == 27) || (row.ID == 28) || (row.ID == 0) || (row.ID == 1) || (row.ID == 2) || (row.ID == 5) || (row.ID == 6))
                    {
                        row.State = State;
                        row.NameState = GetStateInputName2(State, czujka == 1);
                    }
                    else
                    {
                        // All other IDs use the full helper, which names states 0 to 6.
                        row.State = State;
                        row.NameState = GetStateInputName(State, czujka == 1);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the state and its text for every output row with this ID. Unlike inputs, the text
        /// depends on the ID as well as the state, so the ID is passed to the naming helper.
        /// </summary>
        public static void UpdateOutputRow(int ID, int State) {
            foreach (ds.OutputActualStatesRow row in output) {
                if (row.ID == ID) {
                    row.State = State;
                    row.NameState = GetStateOutputName(State, ID);
                }
            }
        }

        /// <summary>
        /// Maps only 3 to NOT_ACTIVE_STATE and 4 to ACTIVE_STATE. Every other value, including 0,
        /// returns an empty string.
        /// </summary>
        public static string GetStateInputName2(int State, bool czujka = false)
        {
            string nameStateTemp = string.Empty;
            switch (State)
            {
                case 3: nameStateTemp = Properties.translations.NOT_ACTIVE_STATE; break;
                case 4: nameStateTemp = Properties.translations.ACTIVE_STATE; break;
            }
            return nameStateTemp;
        }

        /// <summary>
        /// Maps states 0 to 6 to translated texts. Values outside 0 to 6 return an empty string.
        /// </summary>
        public static string GetStateInputName(int State, bool czujka = false) {
            string nameStateTemp = string.Empty;
            switch (State) {
                case 0: nameStateTemp = Properties.translations.INDEFINITE_STATE; break;
                case 1: nameStateTemp = Properties.translations.SHORT_CIRCUIT; break;
                case 2: nameStateTemp = Properties.translations.OPEN_CIRCUIT; break;
                case 3: nameStateTemp = Properties.translations.SUPERVISION; break;
                // State 4 is the only one whose text depends on czujka.
                case 4:
                    if (czujka)
                        nameStateTemp = Properties.translations.SMOKE_DETECTOR_ACTIVE;
                    else
                        nameStateTemp = Properties.translations.ACTIVE_STATE;
                    break;
                // State 5 gives the same text whether or not the line is a smoke detector.
                case 5: nameStateTemp = Properties.translations._2_SMOKE_DETECTORS_ACTIVE; break;
                case 6: nameStateTemp = Properties.translations.DAMAGED_FUSE; break;
            }
            return nameStateTemp;
        }

        /// <summary>
        /// Picks a decoding by output ID: the actuator IDs pack flags and a movement code into one
        /// value, the strike IDs use a four-value code, and all other IDs use plain 0/1. Unknown
        /// values give an empty string or, for actuators, a bare space.
        /// </summary>
        public static string GetStateOutputName(int State, int ID) {
            string nameStateTemp = string.Empty;

            switch (ID)
            {
                // Actuator IDs 21, 24, 27 and 30. The upper part of the state byte carries a fault
                // or extra flag, and the low four bits carry the movement.
                case 21:
                case 24:
                case 27:
                case 30:
                    {
                        // typDodatkowyStan holds the extra flag text and typPoteziometru holds the
                        // movement text; both start empty so missing parts add nothing.
                        string typDodatkowyStan = string.Empty, typPoteziometru = string.Empty;

                        // Bits are tested through UstawieniaForm.GetBit in the order 7, 6, 5, 4,
                        // and the first one reported set chooses the text, so at most one extra
                        // text is shown even when several flags are set.
                        if (UstawieniaForm.GetBit((byte)State, 7))
                            typDodatkowyStan = Properties.translations.OPEN_CIRCUIT_ON_OUTPUT;
                        else if (UstawieniaForm.GetBit((byte)State, 6))
                            typDodatkowyStan = Properties.translations.SHORT_CIRCUIT_ON_OUTPUT;
                        else if (UstawieniaForm.GetBit((byte)State, 5))
                            typDodatkowyStan = Properties.translations.DAMAGED_FUSE;
                        else if (UstawieniaForm.GetBit((byte)State, 4))
                            typDodatkowyStan = Properties.translations.RESERVED;

                        // Masking keeps only the low four bits. For example, 0x21 masks to 1 and
                        // gives IS_OPENING, and 0x12 masks to 2 and gives IS_CLOSING. Values 3 to
                        // 15 leave the movement text empty.
                        switch ((byte)(State & 0x0F))
                        {
                            case 0: typPoteziometru = Properties.translations.STOPPED; break;
                            case 1: typPoteziometru = Properties.translations.IS_OPENING; break;
                            case 2: typPoteziometru = Properties.translations.IS_CLOSING; break;
                        }
                        // With an extra text the result is the movement text, one space, then " -
                        // " and the extra text, so two spaces come before the dash. Without it the
                        // string is the movement text followed by a single space.
                        nameStateTemp = string.Format("{0} {1}", typPoteziometru, (typDodatkowyStan.Length > 0) ? " - " + typDodatkowyStan : "");
                        break;
                    }
                // Strike outputs 33 and 34 name states 0, 2, 3 and 4. State 1 and every other
                // value return an empty string.
                case 33:
                case 34:
                    {
                        switch (State)
                        {
                            case 0: nameStateTemp = Properties.translations.INDEFINITE_STATE; break;
                            case 2: nameStateTemp = Properties.translations.OPEN_CIRCUIT; break;
                            case 3: nameStateTemp = Properties.translations.NOT_ACTIVE; break;
                            case 4: nameStateTemp = Properties.translations.ACTIVE; break;
                        }
                        break;
                    }
                // Every other output, including the potential-free, indicator and beacon IDs,
                // names only 0 as NOT_ACTIVE and 1 as ACTIVE; any other value returns an empty
                // string.
                default:
                    {
                        switch (State)
                        {
                            case 0: nameStateTemp = Properties.translations.NOT_ACTIVE; break;
                            case 1: nameStateTemp = Properties.translations.ACTIVE; break;
                        }
                        break;
                    }
            }
            return nameStateTemp;
        }
    }
}
