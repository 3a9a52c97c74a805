/*
 * Keeps two static tables of input and output zone records, each row stamped with a CRC chained
 * over its fields, and uses them to fill in the rows of the main and tablePlytkaDodatkowa input
 * and output tables. InitDemo fills the record tables with fixed rows. WczytajStrefy turns each
 * record's zoneId into zone flags and times on the rows whose ID matches. WczytajNazwaFunkcji then
 * builds display names from those flags, so it only shows zone text once the flags are set.
 * WczytajFunkcjaID and WczytajKonfiguracje each apply one DataOwner row, reading back the fields
 * in the same layout DataOwner.GetDataOwner writes them.
 */
namespace SR300
{
    using System;
    using System.Data;
    using SR300.Komunikacja;

    internal class DaneKomunikacja
    {
        /// <summary>
        /// Shared output record table. InitDemo fills it and WczytajStrefy reads it. It lives for
        /// the whole process, so every caller sees the same rows until the next Clear.
        /// </summary>
        public static dsKomunikacja.TOutputDataSetDataTable outputDataSetDataTable = new dsKomunikacja.TOutputDataSetDataTable();
        /// <summary>
        /// Shared input record table, filled by InitDemo and AddInputRow and read by the input part
        /// of WczytajStrefy.
        /// </summary>
        public static dsKomunikacja.TInputDataSetDataTable inputDataSetDataTable = new dsKomunikacja.TInputDataSetDataTable();

        /// <summary>
        /// Replaces both record tables with a fixed set of rows. Each row goes through AddInputRow
        /// or AddOutputRow, so each one carries its own CRC.
        /// </summary>
        public static void InitDemo()
        {
            #region InputDataSet
            // Clearing first lets InitDemo run again without piling up duplicate rows. Duplicates
            // would matter because WczytajStrefy applies every matching row in turn.
            inputDataSetDataTable.Clear();
            // Arguments are, in order, zoneId, inputId, inputState, inputsRelation and eventFlag.
            // WczytajStrefy only uses zoneId and inputId from these rows.
            AddInputRow(0, 1, 4, 0, 17);//<Ok
            AddInputRow(0, 2, 4, 0, 17);//<Ok
            AddInputRow(0, 16, 4, 0, 1);//<Ok    
            AddInputRow(0, 21, 4, 0, 0);//<Ok
            AddInputRow(0, 21, 5, 0, 1);//<Ok
            AddInputRow(0, 22, 5, 0, 1);//<Ok
            AddInputRow(0, 22, 4, 0, 1);//<Ok
            AddInputRow(0, 9, 3, 0, 1);//<Ok
            AddInputRow(0, 39, 4, 1, 6);//<Ok
            AddInputRow(0, 41, 4, 1, 6);//<Ok
            AddInputRow(0, 43, 4, 1, 6);//<Ok
            AddInputRow(0, 19, 4, 0, 2);//<Ok            
            AddInputRow(0, 17, 4, 0, 2);//<Ok            
            AddInputRow(0, 11, 4, 0, 2);//<Ok
            // The zoneId changes from 0 to 1 here. In WczytajStrefy, zoneId 1 sets StrefaPozarowa2
            // on inputs 18, 23, 24, 10, 40 and 44 unless their FunkcjaID is 3.
            AddInputRow(1, 18, 4, 0, 1);//<Ok                                        
            AddInputRow(1, 23, 4, 0, 1);//<Ok
            AddInputRow(1, 23, 5, 0, 1);//<Ok
            AddInputRow(1, 24, 4, 0, 1);//<Ok
            AddInputRow(1, 24, 5, 0, 1);//<Ok
            AddInputRow(1, 10, 3, 0, 1); //<Ok
            AddInputRow(1, 40, 4, 1, 6);//<Ok 
            AddInputRow(1, 44, 4, 1, 6);//<Ok  
            AddInputRow(2, 13, 3, 0, 1);//<Ok
            // Rows with zoneId 4 map to StrefaBytowa1 in WczytajStrefy. So inputs 3, 5, 4, 6, 0
            // and 2 get ventilation zone 1 rather than a fire zone.
            AddInputRow(4, 3, 4, 0, 10);//<Ok
            AddInputRow(4, 5, 4, 0, 10);//<Ok
            AddInputRow(4, 4, 4, 0, 8);//<Ok
            AddInputRow(4, 6, 4, 0, 8);//<Ok
            AddInputRow(4, 0, 4, 0, 12);//<Ok
            AddInputRow(4, 2, 4, 0, 11);//<Ok            

            #endregion

            #region OutputDataSet
            // Clearing works the same way as for the input table. Every AddOutputRow below then
            // appends a row with a CRC seeded afresh.
            outputDataSetDataTable.Clear();

            // Arguments are zoneId, eventFlag, outputId, outputState, delayTimeSek and setTimeSek.
            // Outputs 7 and 8 are listed once for each zoneId 0 to 3, so WczytajStrefy sets all
            // four fire-zone flags on the rows with those IDs.
            AddOutputRow(0, 3, 7, 1, 0, 0);
            AddOutputRow(0, 3, 8, 1, 0, 0);
            AddOutputRow(1, 3, 7, 1, 0, 0);
            AddOutputRow(1, 3, 8, 1, 0, 0);
            AddOutputRow(2, 3, 7, 1, 0, 0);
            AddOutputRow(2, 3, 8, 1, 0, 0);
            AddOutputRow(3, 3, 7, 1, 0, 0);
            AddOutputRow(3, 3, 8, 1, 0, 0);

            // Output 4 is also listed for zoneId 0 to 3. It ends up with StrefaPozarowa1 through
            // StrefaPozarowa4 all set.
            AddOutputRow(0, 1, 4, 0, 0, 0);
            AddOutputRow(1, 1, 4, 0, 0, 0);
            AddOutputRow(2, 1, 4, 0, 0, 0);
            AddOutputRow(3, 1, 4, 0, 0, 0);

            AddOutputRow(0, 17, 0, 0, 0, 0);
            AddOutputRow(0, 17, 13, 0, 0, 0);
            AddOutputRow(0, 17, 17, 0, 0, 0);

            AddOutputRow(0, 1, 12, 0, 0, 0);
            // A delayTimeSek of 50 becomes Opoznienie 50 / 10 = 5 in WczytajStrefy. This only
            // happens if the row's Opoznienie is still 0 at that moment, so a delay that is
            // already set is not overwritten.
            AddOutputRow(0, 1, 22, 0, 50, 0);
            AddOutputRow(0, 1, 21, 1, 0, 0);
            AddOutputRow(0, 1, 23, 1, 0, 0);

            AddOutputRow(0, 1, 28, 0, 50, 0);
            AddOutputRow(0, 1, 27, 1, 0, 0);
            AddOutputRow(0, 1, 29, 1, 0, 0);

            AddOutputRow(0, 1, 31, 0, 50, 0);
            AddOutputRow(0, 1, 30, 1, 0, 0);
            AddOutputRow(0, 1, 32, 1, 0, 0);

            AddOutputRow(0, 1, 33, 0, 50, 0);

            AddOutputRow(0, 1, 1, 0, 0, 0);
            AddOutputRow(0, 1, 9, 0, 50, 0);
            AddOutputRow(0, 1, 14, 0, 0, 0);

            AddOutputRow(1, 1, 16, 0, 0, 0);
            AddOutputRow(1, 1, 25, 0, 0, 0);
            AddOutputRow(1, 1, 24, 1, 0, 0);
            AddOutputRow(1, 1, 26, 1, 0, 0);
            AddOutputRow(1, 1, 34, 0, 0, 0);
            AddOutputRow(1, 1, 3, 0, 0, 0);
            AddOutputRow(1, 1, 7, 0, 0, 0);
            AddOutputRow(1, 1, 18, 0, 0, 0);

            AddOutputRow(2, 1, 5, 0, 0, 0);

            // Output 21 appears here with zoneId 4 and above with zoneId 0. Its row therefore gets
            // both StrefaPozarowa1 and StrefaBytowa1.
            AddOutputRow(4, 10, 21, 1, 0, 0);
            AddOutputRow(4, 10, 22, 1, 0, 0);
            // This is the only row with a non-zero setTimeSek. Output 23 is matched in table order
            // by the zone 0 row (time 0), this row (100 / 10 = 10) and the later eventFlag 8 row
            // (0). Because CzasDzialania is overwritten each time, it ends at 0.
            AddOutputRow(4, 10, 23, 0, 0, 100);
            AddOutputRow(4, 10, 15, 0, 0, 0);

            AddOutputRow(4, 8, 21, 0, 0, 0);
            AddOutputRow(4, 8, 22, 1, 0, 0);
            AddOutputRow(4, 8, 23, 1, 0, 0);
            AddOutputRow(4, 8, 15, 1, 0, 0);
            #endregion
        }
        /// <summary>
        /// Builds one output record and its CRC. Each converted field is fed into the CRC in column
        /// order: the four byte fields, then delayTimeSek and setTimeSek as two bytes each, giving
        /// 8 bytes in all. The resulting CRC covers this row alone.
        /// </summary>
        private static void AddOutputRow(int zoneID, int eventFlag, int outputId, int outputState, int delayTimeSek, int setTimeSek)
        {
            // The CRC is seeded afresh for every row, so a row's crc does not depend on the rows
            // added before it.
            ushort previousCrc = CUartTransmissionInfo.CRC_START_VALUE;
            var row = outputDataSetDataTable.NewTOutputDataSetRow();
            // Convert.ToByte throws OverflowException for values outside 0 to 255. A bad argument
            // therefore fails before any row is added.
            row.zoneId = Convert.ToByte(zoneID);
            // Each field is read back from the row after conversion, so the CRC covers exactly the
            // stored value.
            CRC(ref previousCrc, row.zoneId);
            row.eventFlag = Convert.ToByte(eventFlag);
            CRC(ref previousCrc, row.eventFlag);
            row.outputId = Convert.ToByte(outputId);
            CRC(ref previousCrc, row.outputId);
            row.outputState = Convert.ToByte(outputState);
            CRC(ref previousCrc, row.outputState);
            // Convert.ToUInt16 accepts 0 to 65535 and throws OverflowException on negative or
            // larger values.
            row.delayTimeSek = Convert.ToUInt16(delayTimeSek);
            // The ushort overload of CRC is chosen here, so this field adds two bytes to the
            // checksum.
            CRC(ref previousCrc, row.delayTimeSek);
            row.setTimeSek = Convert.ToUInt16(setTimeSek);
            CRC(ref previousCrc, row.setTimeSek);
            // The running CRC is stored only after all six fields have been folded in. Reordering
            // the CRC calls above would change the stored value.
            row.crc = Convert.ToUInt16(previousCrc);
            // The row joins the table only once it is complete, so no half-filled row is ever
            // visible in outputDataSetDataTable.
            outputDataSetDataTable.AddTOutputDataSetRow(row);
        }
        /// <summary>
        /// Builds one input record the same way as AddOutputRow. Its five byte fields are folded
        /// into the CRC in column order: 5 bytes and no ushort fields.
        /// </summary>
        public static void AddInputRow(int zoneId, int inputId, int inputState, int inputsRelation, int eventFlag)
        {
            // The CRC is seeded afresh per row here too.
            ushort previousCrc = CUartTransmissionInfo.CRC_START_VALUE;
            var row = inputDataSetDataTable.NewTInputDataSetRow();
            row.zoneId = Convert.ToByte(zoneId);
            CRC(ref previousCrc, row.zoneId);
            row.inputId = Convert.ToByte(inputId);
            CRC(ref previousCrc, row.inputId);
            row.inputState = Convert.ToByte(inputState);
            CRC(ref previousCrc, row.inputState);
            row.inputsRelation = Convert.ToByte(inputsRelation);
            CRC(ref previousCrc, row.inputsRelation);
            row.eventFlag = Convert.ToByte(eventFlag);
            CRC(ref previousCrc, row.eventFlag);
            // The crc column ends up holding the CRC after the eventFlag byte, the last of the
            // five.
            row.crc = Convert.ToUInt16(previousCrc);
            inputDataSetDataTable.AddTInputDataSetRow(row);
        }

        /// <summary>
        /// Folds a single byte into the running CRC through Communication.obliczCRC_CCITT. The
        /// result is written back through the ref parameter, so the calls chain.
        /// </summary>
        public static void CRC(ref ushort previousCrc, byte value)
        {
            previousCrc = Communication.obliczCRC_CCITT(previousCrc, value);
        }

        /// <summary>
        /// Folds a ushort in as two bytes. BitConverter.GetBytes uses machine byte order; on a
        /// little-endian machine buffer[1] is the high byte, so the value goes in high byte first.
        /// For example, 50 (0x0032) feeds 0x00 and then 0x32.
        /// </summary>
        public static void CRC(ref ushort previousCrc, ushort value)
        {
            var buffer = System.BitConverter.GetBytes(value);
            previousCrc = Communication.obliczCRC_CCITT(previousCrc, buffer[1]);
            previousCrc = Communication.obliczCRC_CCITT(previousCrc, buffer[0]);
        }

        #region wczytaj Funkcja ID
        /// <summary>
        /// Rebuilds NazwaFunkcja for every row of all four tables. The zone text comes from the
        /// StrefaPozarowa and StrefaBytowa flags, so rows get zone names only if WczytajStrefy or
        /// another setter has already set those flags.
        /// </summary>
        public static void WczytajNazwaFunkcji()
        {
            foreach (ds.OutputRow item in Output.table)
            {
                NazwaFunkcjaWyjscia(item);
            }
            foreach (ds.OutputRow item in Output.tablePlytkaDodatkowa)
            {
                NazwaFunkcjaWyjscia(item);
            }
            foreach (ds.InputRow item in Input.table)
            {
                NazwaFunkcjaWejscia(item);
            }

            foreach (ds.InputRow item in Input.tablePlytkaDodatkowa)
            {
                NazwaFunkcjaWejscia(item);
            }
        }

        /// <summary>
        /// Chooses the name by the row's Typ. Typ 1 and 7 append zone text to whatever NazwaFunkcja
        /// already holds, so the result depends on its value before the call. Typ 2 replaces the
        /// name outright based on FunkcjaID. Any other Typ, and Typ 2 with a FunkcjaID outside 1 to
        /// 6, leave the name unchanged.
        /// </summary>
        private static void NazwaFunkcjaWyjscia(ds.OutputRow item)
        {
            switch (item.Typ)
            {
                case 1:
                    // With StrefaPozarowa1 and StrefaPozarowa3 set, this returns " - " plus the
                    // FIRE_ZONE text and " 1", then ", " plus the FIRE_ZONE text and " 3". With no
                    // flag set it returns an empty string and the name is unchanged.
                    var fireZoneName = NazwaStrefaPozarowa(item);
                    item.NazwaFunkcja = item.NazwaFunkcja + fireZoneName;
                    break;

                case 7:
                    var fireZoneNameType7 = NazwaStrefaPozarowa(item);
                    var ventilationZoneName = NazwaStrefaBytowa(item);
                    // Fire zones come first and ventilation zones follow. Each part starts its own
                    // " - " list, because each builder starts from an empty string.
                    item.NazwaFunkcja = item.NazwaFunkcja + fireZoneNameType7 + ventilationZoneName;
                    break;

                case 2:
                    switch (item.FunkcjaID)
                    {
                        case 1:
                            item.NazwaFunkcja = Properties.translations.FIRE_TO_FAS;
                            break;

                        case 2:
                            item.NazwaFunkcja = Properties.translations.WORK_CONFIRMATION;
                            break;

                        case 3:
                            // The added space sits between the translation and the zone text. The
                            // zone text, when present, already begins with " - ".
                            item.NazwaFunkcja = Properties.translations.FIRE_ZONE_WORK_CONFIRMATION + " " + NazwaStrefaPozarowa(item);
                            break;

                        case 4:
                            item.NazwaFunkcja = Properties.translations.FIRE + NazwaStrefaPozarowa(item);
                            break;

                        case 5:
                            item.NazwaFunkcja = Properties.translations.VENTILATION;
                            break;

                        case 6:
                            item.NazwaFunkcja = Properties.translations.FIRE_TO_POWER_SUPPLY;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Input names are chosen by FunkcjaID alone and always replace the previous name. Only
        /// FunkcjaID 6 and 7 use ventilation zones; 1, 2, 4, 5 and 8 use fire zones, and 3 has no
        /// zone text. Other values leave NazwaFunkcja as it was.
        /// </summary>
        private static void NazwaFunkcjaWejscia(ds.InputRow item)
        {
            switch (item.FunkcjaID)
            {
                case 1:
                    item.NazwaFunkcja = Properties.translations.FAS + NazwaPozarStrefa(item);
                    break;

                case 2:
                    item.NazwaFunkcja = Properties.translations.MCP + NazwaStrefaPozarowa(item);
                    break;

                case 3:
                    item.NazwaFunkcja = Properties.translations.RESET;
                    break;

                case 4:
                    item.NazwaFunkcja = Properties.translations.LIMIT_SWITCH + NazwaStrefaPozarowa(item);
                    break;

                case 5:
                    item.NazwaFunkcja = Properties.translations.PANEL_WORK_CONFIRMATION + NazwaStrefaPozarowa(item);
                    break;

                case 6:
                    item.NazwaFunkcja = Properties.translations.START_VENTILATION + NazwaStrefaBytowa(item);
                    break;

                case 7:
                    item.NazwaFunkcja = Properties.translations.STOP_VENTILATION + NazwaStrefaBytowa(item);
                    break;

                case 8:
                    item.NazwaFunkcja = Properties.translations.FIRE + NazwaPozarStrefa(item);
                    break;
            }
        }

        // This helper function builds a single zone string.
        private static string BuildZoneString(string zones, string zoneName, int zoneNumber)
        {
            // The zone name and number are joined by a space. An empty zones string starts a new
            // list with " - ", and a non-empty one is extended with ", ". Calling this in
            // increasing zone order therefore gives a single list.
            string zoneString = zoneName + " " + zoneNumber.ToString();
            if (string.IsNullOrEmpty(zones))
            {
                return " - " + zoneString;
            }

            return zones + ", " + zoneString;
        }

        // Fire zone string builder
        private static string BuildFireZoneString(string zones, int zoneNumber)
        {
            // Uses the FIRE_ZONE translation as the zone label.
            return BuildZoneString(zones, Properties.translations.FIRE_ZONE, zoneNumber);
        }

        // Ventilation zone string builder
        private static string BuildVentilationZoneString(string zones, int zoneNumber)
        {
            // Uses the VENTILATION_ZONE translation as the zone label.
            return BuildZoneString(zones, Properties.translations.VENTILATION_ZONE, zoneNumber);
        }

        // This function builds the fire zone string for output rows.
        private static string NazwaStrefaPozarowa(ds.OutputRow item)
        {
            // Starting from an empty string makes the first set flag take the " - " branch of
            // BuildZoneString.
            string nameZone = string.Empty;

            // Flags are checked from 1 to 4, so the numbers in the text are always in ascending
            // order.
            if (item.StrefaPozarowa1) nameZone = BuildFireZoneString(nameZone, 1);
            if (item.StrefaPozarowa2) nameZone = BuildFireZoneString(nameZone, 2);
            if (item.StrefaPozarowa3) nameZone = BuildFireZoneString(nameZone, 3);
            if (item.StrefaPozarowa4) nameZone = BuildFireZoneString(nameZone, 4);

            // Both branches give the same text. With no flag set, nameZone is still empty and the
            // caller appends nothing.
            return nameZone.Length > 0 ? nameZone : string.Empty;
        }

        // This function builds the fire zone string for input rows.
        private static string NazwaStrefaPozarowa(ds.InputRow item)
        {
            // Builds the same fire-zone text as the output overload, reading the flags from an
            // input row.
            string nameZone = string.Empty;

            if (item.StrefaPozarowa1) nameZone = BuildFireZoneString(nameZone, 1);
            if (item.StrefaPozarowa2) nameZone = BuildFireZoneString(nameZone, 2);
            if (item.StrefaPozarowa3) nameZone = BuildFireZoneString(nameZone, 3);
            if (item.StrefaPozarowa4) nameZone = BuildFireZoneString(nameZone, 4);

            return nameZone.Length > 0 ? nameZone : string.Empty;
        }

        // This function builds the fire zone string for fire detection inputs.
        private static string NazwaPozarStrefa(ds.InputRow item)
        {
            // Gives exactly the same text as the input-row NazwaStrefaPozarowa. Input FunkcjaID 1
            // and 8 go through this method.
            string nameZone = string.Empty;

            if (item.StrefaPozarowa1) nameZone = BuildFireZoneString(nameZone, 1);
            if (item.StrefaPozarowa2) nameZone = BuildFireZoneString(nameZone, 2);
            if (item.StrefaPozarowa3) nameZone = BuildFireZoneString(nameZone, 3);
            if (item.StrefaPozarowa4) nameZone = BuildFireZoneString(nameZone, 4);

            return nameZone.Length > 0 ? nameZone : string.Empty;
        }

        // This function builds the ventilation zone string for output rows.
        private static string NazwaStrefaBytowa(ds.OutputRow item)
        {
            // Ventilation-zone text is built from StrefaBytowa1 to StrefaBytowa4, again in
            // ascending order.
            string nameZone = string.Empty;

            if (item.StrefaBytowa1) nameZone = BuildVentilationZoneString(nameZone, 1);
            if (item.StrefaBytowa2) nameZone = BuildVentilationZoneString(nameZone, 2);
            if (item.StrefaBytowa3) nameZone = BuildVentilationZoneString(nameZone, 3);
            if (item.StrefaBytowa4) nameZone = BuildVentilationZoneString(nameZone, 4);

            return nameZone.Length > 0 ? nameZone : string.Empty;
        }

        // This function builds the ventilation zone string for input rows.
        private static string NazwaStrefaBytowa(ds.InputRow item)
        {
            // Works the same way for input rows. Input FunkcjaID 6 and 7 use it.
            string nameZone = string.Empty;

            if (item.StrefaBytowa1) nameZone = BuildVentilationZoneString(nameZone, 1);
            if (item.StrefaBytowa2) nameZone = BuildVentilationZoneString(nameZone, 2);
            if (item.StrefaBytowa3) nameZone = BuildVentilationZoneString(nameZone, 3);
            if (item.StrefaBytowa4) nameZone = BuildVentilationZoneString(nameZone, 4);

            return nameZone.Length > 0 ? nameZone : string.Empty;
        }

        #endregion

        # region Wyczytaj Strefa
        // Method to read and set zones
        public static void WczytajStrefy()
        {
            // For each output record, finds the rows with the same ID in both output tables.
            // zoneId 0 to 3 sets StrefaPozarowa1 to 4 and zoneId 4 to 7 sets StrefaBytowa1 to 4.
            // Flags are only ever set true here, so flags set earlier stay set. With several
            // records for one output, CzasDzialania takes the setTimeSek of the last record, and
            // Opoznienie takes the first non-zero delay.
            foreach (dsKomunikacja.TOutputDataSetRow item in outputDataSetDataTable)
            {
                    // Every row with a matching ID is updated, and the loop does not stop at the
                    // first match.
                    foreach (ds.OutputRow aItem in Output.table)
                    {
                        if (aItem.ID == item.outputId)
                        {
                            switch (item.zoneId)
                            {
                                case 0:
                                    aItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    aItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    aItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    aItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    aItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    aItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    aItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    aItem.StrefaBytowa4 = true;
                                    break;
                            }
                            // Integer division truncates, so a setTimeSek of 105 gives 10. The
                            // time is set even when zoneId is outside 0 to 7 and no flag was
                            // changed.
                            aItem.CzasDzialania = item.setTimeSek / 10;
                            // Opoznienie is only filled while it is 0. This keeps a delay set
                            // earlier, for example by WczytajFunkcjaID, and also keeps the first
                            // non-zero delay from the records.
                            if (aItem.Opoznienie == 0)
                                aItem.Opoznienie = item.delayTimeSek / 10;
                        }
                    }

                    // The same matching runs over tablePlytkaDodatkowa, so a record can update a
                    // row in both tables if both hold that ID.
                    foreach (ds.OutputRow aItem in Output.tablePlytkaDodatkowa)
                    {
                        if (aItem.ID == item.outputId)
                        {
                            switch (item.zoneId)
                            {
                                case 0:
                                    aItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    aItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    aItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    aItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    aItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    aItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    aItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    aItem.StrefaBytowa4 = true;
                                    break;
                            }
                            // For a row with ID 5 the times are set the same way as below. The
                            // continue then moves straight on to the next extra-board row.
                            if (aItem.ID == 5 && item.outputId == 5)
                            {
                                aItem.CzasDzialania = item.setTimeSek / 10;
                                if (aItem.Opoznienie == 0)
                                    aItem.Opoznienie = item.delayTimeSek / 10;
                                continue;
                            }
                            aItem.CzasDzialania = item.setTimeSek / 10;
                            if (aItem.Opoznienie == 0)
                                aItem.Opoznienie = item.delayTimeSek / 10;
                        }
                    }
                    
            }

            // A second pass over the output records. Records for outputs 21 to 23, 24 to 26, 27 to
            // 29 and 30 to 32 also set zone flags and times on the main-table row with ID 36, 37,
            // 38 or 39 respectively. It uses the same zoneId mapping and the same last-record-wins
            // rule for CzasDzialania.
            foreach (dsKomunikacja.TOutputDataSetRow item in outputDataSetDataTable)
            {
                // In the demo data, output 22 has zoneId 0 and 4. Row 36 therefore gets
                // StrefaPozarowa1 and StrefaBytowa1, and Opoznienie 5 from the 50 second delay if
                // it was 0.
                if (item.outputId == 0x15 || item.outputId == 0x16 || item.outputId == 0x017) // 21, 22, 23
                {
                    foreach (ds.OutputRow aItem in Output.table)
                    {
                        if (aItem.ID == 0x24 ) // 36
                        {
                            switch (item.zoneId)
                            {
                                case 0:
                                    aItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    aItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    aItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    aItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    aItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    aItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    aItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    aItem.StrefaBytowa4 = true;
                                    break;
                            }
                            aItem.CzasDzialania = item.setTimeSek / 10;
                            if (aItem.Opoznienie == 0)
                                aItem.Opoznienie = item.delayTimeSek / 10;
                        }
                    }
                }

                // Records for outputs 24 to 26 feed row 37. In the demo these have zoneId 1, so
                // row 37 gets StrefaPozarowa2.
                if (item.outputId == 0x18 || item.outputId == 0x19 || item.outputId == 0x1A) // 24, 25, 26
                {
                    foreach (ds.OutputRow aItem in Output.table)
                    {
                        if (aItem.ID == 0x25 ) // 37
                        {
                            switch (item.zoneId)
                            {
                                case 0:
                                    aItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    aItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    aItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    aItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    aItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    aItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    aItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    aItem.StrefaBytowa4 = true;
                                    break;
                            }
                            aItem.CzasDzialania = item.setTimeSek / 10;
                            if (aItem.Opoznienie == 0)
                                aItem.Opoznienie = item.delayTimeSek / 10;
                        }
                    }
                }
                // Records for outputs 27 to 29 feed row 38. Only the main table is searched in
                // this pass.
                if (item.outputId == 0x1B || item.outputId == 0x1C || item.outputId == 0x1D) // 27, 28, 29
                {
                    foreach (ds.OutputRow aItem in Output.table)
                    {
                        if (aItem.ID == 0x26) // 38
                        {
                            switch (item.zoneId)
                            {
                                case 0:
                                    aItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    aItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    aItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    aItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    aItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    aItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    aItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    aItem.StrefaBytowa4 = true;
                                    break;
                            }
                            aItem.CzasDzialania = item.setTimeSek / 10;
                            if (aItem.Opoznienie == 0)
                                aItem.Opoznienie = item.delayTimeSek / 10;
                        }
                    }
                }
                // Records for outputs 30 to 32 feed row 39 in the same way.
                if (item.outputId == 0x1E || item.outputId == 0x1F || item.outputId == 0x20) // 30, 31, 32
                {
                    foreach (ds.OutputRow aItem in Output.table)
                    {
                        if (aItem.ID == 0x27) // 39
                        {
                            switch (item.zoneId)
                            {
                                case 0:
                                    aItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    aItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    aItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    aItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    aItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    aItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    aItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    aItem.StrefaBytowa4 = true;
                                    break;
                            }
                            aItem.CzasDzialania = item.setTimeSek / 10;
                            if (aItem.Opoznienie == 0)
                                aItem.Opoznienie = item.delayTimeSek / 10;
                        }
                    }
                }
            }

            // Matches input records to input rows by inputId in both input tables. No times are
            // set for inputs, only zone flags.
            foreach (dsKomunikacja.TInputDataSetRow item in inputDataSetDataTable)
            {
                foreach (ds.InputRow InputsItem in Input.table)
                {
                    if (InputsItem.ID == item.inputId)
                    {

                        // Rows with FunkcjaID 3 ignore the record's zoneId and take their fire
                        // zones from _SR300.StrefyPozarowe. Values 1, 2 and 4 set the first one,
                        // two or all four flags and clear the rest; any other value leaves the
                        // flags as they were.
                        if (InputsItem.FunkcjaID == 3) {
                            switch (_SR300.StrefyPozarowe)
                            {
                                case 1: // 1 strefa
                                    InputsItem.StrefaPozarowa1 = true;
                                    InputsItem.StrefaPozarowa2 = false;
                                    InputsItem.StrefaPozarowa3 = false;
                                    InputsItem.StrefaPozarowa4 = false;
                                    break;

                                case 2: // 2 strefy: strefa 1 i strefa 2
                                    InputsItem.StrefaPozarowa1 = true;
                                    InputsItem.StrefaPozarowa2 = true;
                                    InputsItem.StrefaPozarowa3 = false;
                                    InputsItem.StrefaPozarowa4 = false;
                                    break;

                                case 4: // 4 strefy: wszystkie
                                    InputsItem.StrefaPozarowa1 = true;
                                    InputsItem.StrefaPozarowa2 = true;
                                    InputsItem.StrefaPozarowa3 = true;
                                    InputsItem.StrefaPozarowa4 = true;
                                    break;
                            }
                        }
                        else
                        {
                            // Check the zone ID
                            switch (item.zoneId)
                            {
                                // For other inputs the mapping matches the output side: zoneId 0
                                // to 3 set StrefaPozarowa1 to 4, zoneId 4 to 7 set StrefaBytowa1
                                // to 4, and other values change nothing.
                                case 0:
                                    InputsItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    InputsItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    InputsItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    InputsItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    InputsItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    InputsItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    InputsItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    InputsItem.StrefaBytowa4 = true;
                                    break;
                            }
                        }
                    }
                }

                // The same rules apply to tablePlytkaDodatkowa. An ID present in both tables is
                // updated in both.
                foreach (ds.InputRow InputsItem in Input.tablePlytkaDodatkowa)
                {
                    if (InputsItem.ID == item.inputId)
                    {

                        // As in the main table, a FunkcjaID 3 row here also takes its zones from
                        // StrefyPozarowe rather than from the record.
                        if (InputsItem.FunkcjaID == 3)
                        {
                            switch (_SR300.StrefyPozarowe)
                            {
                                case 1: // 1 strefa
                                    InputsItem.StrefaPozarowa1 = true;
                                    InputsItem.StrefaPozarowa2 = false;
                                    InputsItem.StrefaPozarowa3 = false;
                                    InputsItem.StrefaPozarowa4 = false;
                                    break;

                                case 2: // 2 strefy: strefa 1 i strefa 2
                                    InputsItem.StrefaPozarowa1 = true;
                                    InputsItem.StrefaPozarowa2 = true;
                                    InputsItem.StrefaPozarowa3 = false;
                                    InputsItem.StrefaPozarowa4 = false;
                                    break;

                                case 4: // 4 strefy: wszystkie
                                    InputsItem.StrefaPozarowa1 = true;
                                    InputsItem.StrefaPozarowa2 = true;
                                    InputsItem.StrefaPozarowa3 = true;
                                    InputsItem.StrefaPozarowa4 = true;
                                    break;
                            }
                        }
                        else
                        {
                            // Check the zone ID
                            switch (item.zoneId)
                            {
                                case 0:
                                    InputsItem.StrefaPozarowa1 = true;
                                    break;

                                case 1:
                                    InputsItem.StrefaPozarowa2 = true;
                                    break;

                                case 2:
                                    InputsItem.StrefaPozarowa3 = true;
                                    break;

                                case 3:
                                    InputsItem.StrefaPozarowa4 = true;
                                    break;

                                case 4:
                                    InputsItem.StrefaBytowa1 = true;
                                    break;

                                case 5:
                                    InputsItem.StrefaBytowa2 = true;
                                    break;

                                case 6:
                                    InputsItem.StrefaBytowa3 = true;
                                    break;

                                case 7:
                                    InputsItem.StrefaBytowa4 = true;
                                    break;
                            }
                        }
                    }
                }
            }
        }
        #endregion Wyczytaj Strefa

        #region Wczytaj FunkcjaID2

        /// <summary>
        /// Applies one DataOwner row to every input or output row with the same ID. InOut 0 targets
        /// outputs and InOut 1 targets inputs; any other InOut value changes nothing. The field
        /// mapping is the reverse of DataOwner.GetDataOwner, so a table written there reads back
        /// into the same values.
        /// </summary>
        public static void WczytajFunkcjaID(ds.DataOwnerRow item)
        {
            if (item.InOut == 0)
            {
                foreach (ds.OutputRow OutputsItem in Output.table)
                {
                    if (OutputsItem.ID == item.ID)
                    {
                        // Czas1 goes to Opoznienie and Czas2 goes to CzasDzialania, the same order
                        // in which GetDataOwner writes them. The Opoznienie set here is then kept
                        // by WczytajStrefy whenever it is non-zero.
                        OutputsItem.FunkcjaID = item.IDFunctions;
                        OutputsItem.Opoznienie = item.Czas1;
                        OutputsItem.CzasDzialania = item.Czas2;
                        OutputsItem.Negacja = item.Negacja;
                    }
                }

                foreach (ds.OutputRow OutputsItem in Output.tablePlytkaDodatkowa)
                {
                    if (OutputsItem.ID == item.ID)
                    {
                        OutputsItem.FunkcjaID = item.IDFunctions;
                        OutputsItem.Opoznienie = item.Czas1;
                        OutputsItem.CzasDzialania = item.Czas2;
                        OutputsItem.Negacja = item.Negacja;
                    }
                }
            }
            else if (item.InOut == 1)
            {
                foreach (ds.InputRow InputsItem in Input.table)
                {
                    if (InputsItem.ID == item.ID)
                    {

                        // For inputs only FunkcjaID and the two flags are copied. The Czas1 and
                        // Czas2 of an input row are not used.
                        InputsItem.FunkcjaID = item.IDFunctions;
                        
                        // Negacja on the DataOwner row maps to Inwersja on the input row, and
                        // Koicydencja maps to Koincydencja.
                        InputsItem.Inwersja = item.Negacja;
                        InputsItem.Koincydencja = item.Koicydencja;

                    }
                }

                foreach (ds.InputRow InputsItem in Input.tablePlytkaDodatkowa)
                {
                    if (InputsItem.ID == item.ID)
                    {
                        // The extra-board input rows get the same three fields.
                        InputsItem.FunkcjaID = item.IDFunctions;
                        
                        InputsItem.Inwersja = item.Negacja;
                        InputsItem.Koincydencja = item.Koicydencja;

                    }
                }

            }

        }

        #endregion Wczytaj FunkcjaID2

        #region  Wczytaj Konfiguracja

        /// <summary>
        /// Handles the fixed configuration IDs, one DataOwner row per call. Output-side IDs 250 to
        /// 255 set the configuration type and the five board flags; input-side IDs 246 to 249 set
        /// the ventilation zone times.
        /// </summary>
        public static void WczytajKonfiguracje(ds.DataOwnerRow item) {

            // TYP_KONFIGURACJI takes the raw IDFunctions value, with no range check.
            if (item.InOut == 0 && item.ID == 250) _SR300.TYP_KONFIGURACJI = item.IDFunctions;

            // A board flag is true only when IDFunctions is exactly 1. Any other value, including
            // 0, gives false.
            if (item.InOut == 0 && item.ID == 251) _SR300.PlytkaDodatkowa_1 = (item.IDFunctions == 1);
            if (item.InOut == 0 && item.ID == 252) _SR300.PlytkaDodatkowa_2 = (item.IDFunctions == 1);
            if (item.InOut == 0 && item.ID == 253) _SR300.PlytkaDodatkowa_3 = (item.IDFunctions == 1);
            if (item.InOut == 0 && item.ID == 254) _SR300.PlytkaDodatkowa_4 = (item.IDFunctions == 1);
            if (item.InOut == 0 && item.ID == 255) _SR300.PlytkaDodatkowa_5 = (item.IDFunctions == 1);

            // UstalStrefy runs only when row 250 is applied, and it sees the board flags as they
            // stand at that moment. In the order GetDataOwner writes rows, row 250 comes before
            // rows 251 to 255.
            if (item.InOut == 0 && item.ID == 250) _SR300.UstalStrefy();

            // The IDs count down as the zone number rises: 249 is zone 1 and 246 is zone 4.
            // ConfigParameters.table must already hold a row, because table[0] is indexed
            // directly.
            if (item.InOut == 1 && item.ID == 249) ConfigParameters.table[0].timeVentilationZone1 = item.IDFunctions;
            if (item.InOut == 1 && item.ID == 248) ConfigParameters.table[0].timeVentilationZone2 = item.IDFunctions;
            if (item.InOut == 1 && item.ID == 247) ConfigParameters.table[0].timeVentilationZone3 = item.IDFunctions;
            if (item.InOut == 1 && item.ID == 246) ConfigParameters.table[0].timeVentilationZone4 = item.IDFunctions;

        }

        #endregion
    }
}
