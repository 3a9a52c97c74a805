/*
 * Builds the input configuration table. Each entry ties together a fire or ventilation zone, an
 * input, the input state that triggers it, a relation (OR, AND or ANY_TWO) and an event, and
 * carries a CRC over those five bytes. Init drives the build: it resets the shared static state,
 * walks the Input and Output rows and the global zone and configuration counts, and funnels every
 * entry through AddInput. AddInput appends to the input table and returns a text line, which is
 * collected in outputText. Smoke-detector rows that need coincidence handling are buffered in
 * tableCD during the input passes and only afterwards turned into entries by INPUT_CZUJKI_DYMU.
 * The order of rows in the table is exactly the order of the calls made from Init.
 */
using SR300.Komunikacja;
using System.Linq;
using System.Text;
using static SR300._SR300;

namespace SR300
{
    /// <summary>
    /// Static builder whose whole state lives in the three static fields below, so every Init call
    /// replaces the previous result rather than adding to it.
    /// </summary>
    class InputKomunikacja
    {
       /// <summary>
       /// Result table of encoded entries. Init assigns a new instance, so a reference taken before
       /// an Init call keeps pointing at the previous table and its rows.
       /// </summary>
       public static dsKomunikacja.TInputDataSetDataTable input;
       /// <summary>
       /// Scratch list of detector rows (ID, four fire-zone flags, coincidence flag).
       /// AddKoincydencjaCD fills it during the input passes, and INPUT_CZUJKI_DYMU and its helpers
       /// read it. It is cleared at the start of Init.
       /// </summary>
       private static ds.KoicydencjaCDDataTable tableCD = new ds.KoicydencjaCDDataTable();
       /// <summary>
       /// Text copy of the table: each AddInput result is appended as one line, in the same order
       /// as the rows are added to input. It is written to Input.txt when file output is enabled.
       /// </summary>
       public static StringBuilder outputText = new StringBuilder();

       /// <summary>
       /// Rebuilds input and outputText in a fixed order: power-loss ventilation block, buzzer
       /// reset, per-row input functions for the main and extra boards, detector coincidence
       /// entries, output work confirmations, and last the AND work-confirmation entries from
       /// inputs. Moving a call moves its rows within the table.
       /// </summary>
       public static void Init()
       {
           // All three shared structures are reset first; without this a second Init would append
           // to the old text and reprocess detector rows buffered by the previous run.
           outputText.Clear();
           tableCD.Clear();
           input = new dsKomunikacja.TInputDataSetDataTable();

           INPUT_ZASILACZ_ZANIK_SIECI();
           INPUT_RESET();
           foreach (ds.InputRow item in Input.table)
           {
               // Each handler tests Typ and FunkcjaID itself, so calling all of them on every row
               // only adds entries from the ones that match; for example, a Typ 3 row adds nothing
               // through INPUT_DIGITAL_NO_CONTROL or INPUT_RPO.
               INPUT_NO_CONTROL_1_3(item);
               INPUT_DIGITAL_CONTROL(item);
               INPUT_DIGITAL_NO_CONTROL(item);
               INPUT_RPO(item);
               // Rows 21 and 22 that belong to at least one fire zone are also buffered in
               // tableCD, so that INPUT_CZUJKI_DYMU can choose between single and coincidence
               // handling once every detector is known. A row with no fire-zone flag set is not
               // buffered.
               if (item.ID == 21 || item.ID == 22)
               {
                   if (item.StrefaPozarowa1 || item.StrefaPozarowa2 || item.StrefaPozarowa3 || item.StrefaPozarowa4)
                   {
                       AddKoincydencjaCD(item);
                   }
               }
           }

           // Extra-board pass: same handlers except INPUT_NO_CONTROL_1_3, and here IDs 23 and 24
           // are the ones buffered for coincidence.
           foreach (ds.InputRow item in Input.tablePlytkaDodatkowa)
           {
               INPUT_DIGITAL_CONTROL(item);
               INPUT_DIGITAL_NO_CONTROL(item);
               INPUT_RPO(item);
               if (item.ID == 23 || item.ID == 24)
               {
                   if (item.StrefaPozarowa1 || item.StrefaPozarowa2 || item.StrefaPozarowa3 || item.StrefaPozarowa4)
                   {
                       AddKoincydencjaCD(item);
                   }
               }
           }
           // Has to run after both loops, because it reads tableCD, which only those loops fill
           // during Init.
           INPUT_CZUJKI_DYMU();
           // Output rows 33, 34 and 36 to 39 add AND work-confirmation entries for their fire
           // zones.
           INPUT_OUTPUT_X_WORK_CONFIRMATION();


           // AND work-confirmation entries from Typ 3, 4 and 5 inputs with FunkcjaID 4 or 5 get
           // their own passes at the very end. They follow all OR and ANY_TWO entries and the
           // output confirmations, with main-board rows before extra-board rows.
           foreach (ds.InputRow item in Input.table)
           {
               INPUT_RELATION_AND(item);
           }
           foreach (ds.InputRow item in Input.tablePlytkaDodatkowa)
           {
               INPUT_RELATION_AND(item);
           }

           // When the KonfiguracjaPlik setting is on, the collected text is written to Input.txt
           // in the application's startup folder; this StreamWriter constructor replaces any
           // existing file.
           if (Properties.Settings.Default.KonfiguracjaPlik)
           {
               using (System.IO.StreamWriter outputFile = new System.IO.StreamWriter(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Input.txt")))
               {
                   outputFile.Write(outputText);
               }
           }
       }

       /// <summary>
       /// Adds AND work-confirmation entries for FunkcjaID 4 and 5 of each input type; any other
       /// Typ or FunkcjaID adds nothing. The digital helpers derive RELATION_AND from the event
       /// being EV_ID_WORK_CONFIRMATION, while the RPO helper takes the relation as an argument.
       /// </summary>
       private static void INPUT_RELATION_AND(ds.InputRow item)
       {
           if (item.Typ == 3)
               switch (item.FunkcjaID)
               {
                   case 4: INPUT_DIGITAL_CONTROL_STREFA_POZAROWA(item, TEventId.EV_ID_WORK_CONFIRMATION); break;
                   case 5: INPUT_DIGITAL_CONTROL_STREFA_POZAROWA(item, TEventId.EV_ID_WORK_CONFIRMATION); break;
               }

           if (item.Typ == 4)
               switch (item.FunkcjaID)
               {
                   case 4: INPUT_DIGITAL_NO_CONTROL_STREFA_POZAROWA(item, TEventId.EV_ID_WORK_CONFIRMATION); break;
                   case 5: INPUT_DIGITAL_NO_CONTROL_STREFA_POZAROWA(item, TEventId.EV_ID_WORK_CONFIRMATION); break;
               }

           if (item.Typ == 5)
               switch (item.FunkcjaID)
               {
                   // RPO rows pass RELATION_AND explicitly, because INPUT_RPO_STREFA_POZAROWA uses
                   // whatever relation it is given instead of deriving it from the event.
                   case 4: INPUT_RPO_STREFA_POZAROWA(item, TEventId.EV_ID_WORK_CONFIRMATION, TInputsRelation.RELATION_AND); break;
                   case 5: INPUT_RPO_STREFA_POZAROWA(item, TEventId.EV_ID_WORK_CONFIRMATION, TInputsRelation.RELATION_AND); break;
               }
       }

       /// <summary>
       /// Builds one table row from five values cast to byte, in the fixed order zone, input,
       /// state, relation, event. Each byte is fed into a running CRC, and the result is stored in
       /// the row's crc. The row is appended to input, and the same values come back as text from
       /// the enum names, e.g. "{ZONE_ID_FIRE_1,   ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC,
       /// InputStateWorking,   RELATION_OR,   EV_ID_RESET_BUZZER},".
       /// </summary>
       public static string AddInput(TZoneId zoneID, TInputsId inputId, EInputState inputState, TInputsRelation inputsRelation, TEventId eventFlag)
       {
           StringBuilder s1 = new StringBuilder();
           // Seed value; each Communication.CRC call below folds one byte into crc by reference,
           // so the order of the calls determines the checksum.
           ushort crc = CUartTransmissionInfo.CRC_START_VALUE;

           dsKomunikacja.TInputDataSetRow row = input.NewTInputDataSetRow();

           row.zoneId = (byte)zoneID;
           s1.Append("{" + zoneID.ToString());
           Communication.CRC(ref crc, row.zoneId);

           row.inputId = (byte)inputId;
           s1.Append(",   " + inputId.ToString());
           Communication.CRC(ref crc, row.inputId);

           row.inputState = (byte)inputState;
           s1.Append(",   " + inputState.ToString());
           Communication.CRC(ref crc, row.inputState);

           row.inputsRelation = (byte)inputsRelation;
           s1.Append(",   " + inputsRelation.ToString());
           Communication.CRC(ref crc, row.inputsRelation);

           row.eventFlag = (byte)eventFlag;
           // Only the last field closes the brace and adds the trailing comma, so each returned
           // string is one complete entry ready to be appended as a line.
           s1.Append(",   " + eventFlag.ToString() + "},");
           Communication.CRC(ref crc, row.eventFlag);
           // The CRC covers only the five payload bytes, in the order they were added above;
           // changing that order changes every stored CRC.
           row.crc = crc;

           // The row goes into input here, before returning; callers only pass the returned text
           // on to outputText.
           input.AddTInputDataSetRow(row);
           return s1.ToString();
       }
       /// <summary>
       /// Handles Typ 3 inputs. FunkcjaID 1 raises EV_ID_ALARM_2 in each assigned fire zone, and 3
       /// adds a reset entry that always targets ZONE_ID_FIRE_1 whatever zones the row has. 6 and 7
       /// open or close ventilation in each assigned ventilation zone. Other values, including 4
       /// and 5, add nothing here; 4 and 5 are handled by INPUT_RELATION_AND.
       /// </summary>
       private static void INPUT_DIGITAL_CONTROL(ds.InputRow item)
       {
           if (item.Typ == 3)
       switch (item.FunkcjaID)
           {
               case 1:
                   INPUT_DIGITAL_CONTROL_STREFA_POZAROWA(item, TEventId.EV_ID_ALARM_2);
                   break;
               case 3:
                   // Inwersja picks the trigger state: true gives InputStateWorkingCD, false gives
                   // InputStateIdle. Every per-row helper below uses the same rule.
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET));
                   break;
               case 6:
                   INPUT_DIGITAL_CONTROL_STREFA_BYTOWA(item, true);
                   break;
               case 7:
                   INPUT_DIGITAL_CONTROL_STREFA_BYTOWA(item, false);
                   break;

           }

       }
       /// <summary>
       /// Adds one entry per set StrefaBytowa flag, in zone order. For example, a row in
       /// ventilation zones 1 and 3 with start true yields two EV_ID_VENTILATION_OPEN entries, zone
       /// 1 then zone 3. With no flag set it adds nothing.
       /// </summary>
       private static void INPUT_DIGITAL_CONTROL_STREFA_BYTOWA(ds.InputRow item, bool start)
       {
           if (item.StrefaBytowa1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
           if (item.StrefaBytowa2)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
           if (item.StrefaBytowa3)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_3, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
           if (item.StrefaBytowa4)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_4, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
       }

       /// <summary>
       /// Adds one entry per set StrefaPozarowa flag, in zone order 1 to 4. The relation is
       /// RELATION_AND only when EVENT is EV_ID_WORK_CONFIRMATION and RELATION_OR otherwise;
       /// FunkcjaID 1 passes EV_ID_ALARM_2 and so gets OR.
       /// </summary>
       private static void INPUT_DIGITAL_CONTROL_STREFA_POZAROWA(ds.InputRow item,TEventId EVENT)
       {
           if (item.StrefaPozarowa1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
           if (item.StrefaPozarowa2)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
           if (item.StrefaPozarowa3)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_3, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
           if (item.StrefaPozarowa4)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_4, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
       }

       /// <summary>
       /// Adds fixed entries keyed to main-board row IDs rather than to the rows' settings. Row 1
       /// adds a summary-fault entry on input DIGITAL_NO_CONTROL_2 in fire zone 1. Row 0, only when
       /// PlytkaDodatkowa_5 is set, adds sensor-active entries on input DIGITAL_NO_CONTROL_1 for as
       /// many ventilation zones as TYP_KONFIGURACJI selects.
       /// </summary>
       private static void INPUT_NO_CONTROL_1_3(ds.InputRow item)
       {
           // Added once per matching row; Init calls this for every main-table row, so each row
           // whose ID is 1 contributes one entry.
           if (item.ID == 1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_2, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_SUMMARY_FAULT));
           }

           if (_SR300.PlytkaDodatkowa_5)
           {
               if (item.ID == 0)
               {
                   // TYP_KONFIGURACJI 1-2 covers ventilation zone 1, 3-6 covers zones 1-2, 7
                   // covers zones 1-3, and 8-9 covers zones 1-4; any other value adds nothing. For
                   // example, type 7 yields three entries, for zones 1, 2 and 3.
                   if (_SR300.TYP_KONFIGURACJI == 1 || _SR300.TYP_KONFIGURACJI == 2)
                   {
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                   }
                   else if (_SR300.TYP_KONFIGURACJI == 3
                       || _SR300.TYP_KONFIGURACJI == 4
                       || _SR300.TYP_KONFIGURACJI == 5
                       || _SR300.TYP_KONFIGURACJI == 6)
                   {
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                   }
                   else if (_SR300.TYP_KONFIGURACJI == 7)
                   {
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_3, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                   }
                   else if (_SR300.TYP_KONFIGURACJI == 8
                       || _SR300.TYP_KONFIGURACJI == 9)
                   {
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_3, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_4, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
                   }
               }
           }
       }

       /// <summary>
       /// Typ 4 inputs handle only ventilation open (FunkcjaID 6) and close (7) here; 4 and 5 are
       /// left to INPUT_RELATION_AND, and other values add nothing.
       /// </summary>
       private static void INPUT_DIGITAL_NO_CONTROL(ds.InputRow item)
       {
           if (item.Typ == 4)
               switch (item.FunkcjaID)
               {
                   case 6:
                       INPUT_DIGITAL_NO_CONTROL_STREFA_BYTOWA(item, true);
                       break;
                   case 7:
                       INPUT_DIGITAL_NO_CONTROL_STREFA_BYTOWA(item, false);
                       break;
               }
       }

       /// <summary>
       /// For the same row and start flag, gives the same entries as
       /// INPUT_DIGITAL_CONTROL_STREFA_BYTOWA: one RELATION_OR entry per set ventilation zone, with
       /// the state taken from Inwersja.
       /// </summary>
       private static void INPUT_DIGITAL_NO_CONTROL_STREFA_BYTOWA(ds.InputRow item, bool start)
       {
           if (item.StrefaBytowa1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
           if (item.StrefaBytowa2)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
           if (item.StrefaBytowa3)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_3, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
           if (item.StrefaBytowa4)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_4, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, start ? TEventId.EV_ID_VENTILATION_OPEN : TEventId.EV_ID_VENTILATION_CLOSE));
           }
       }

       /// <summary>
       /// Fire-zone counterpart for Typ 4 rows. It is reached only from INPUT_RELATION_AND with
       /// EV_ID_WORK_CONFIRMATION, so every entry it adds uses RELATION_AND.
       /// </summary>
       private static void INPUT_DIGITAL_NO_CONTROL_STREFA_POZAROWA(ds.InputRow item, TEventId EVENT)
       {
           if (item.StrefaPozarowa1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
           if (item.StrefaPozarowa2)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
           if (item.StrefaPozarowa3)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_3, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
           if (item.StrefaPozarowa4)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_4, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), (EVENT == TEventId.EV_ID_WORK_CONFIRMATION) ? TInputsRelation.RELATION_AND : TInputsRelation.RELATION_OR, EVENT));
           }
       }

       /// <summary>
       /// Typ 5 inputs: FunkcjaID 3 adds a reset entry on ZONE_ID_FIRE_1 only. FunkcjaID 1, 2 and 8
       /// all map to the same EV_ID_ALARM_2 OR entries per assigned fire zone. Any other value adds
       /// nothing.
       /// </summary>
       private static void INPUT_RPO(ds.InputRow item)
       {
           if (item.Typ == 5)
               switch (item.FunkcjaID)
               {
                   case 3:
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET)); break;
                   case 1:
                       INPUT_RPO_STREFA_POZAROWA(item, TEventId.EV_ID_ALARM_2, TInputsRelation.RELATION_OR);
                       break;
                   case 2:
                       INPUT_RPO_STREFA_POZAROWA(item, TEventId.EV_ID_ALARM_2, TInputsRelation.RELATION_OR);
                       break;
                   case 8:
                       INPUT_RPO_STREFA_POZAROWA(item, TEventId.EV_ID_ALARM_2, TInputsRelation.RELATION_OR);
                       break;
               }
       }

       /// <summary>
       /// The relation is passed in rather than derived: INPUT_RPO passes RELATION_OR and
       /// INPUT_RELATION_AND passes RELATION_AND. Adds one entry per set fire-zone flag.
       /// </summary>
       private static void INPUT_RPO_STREFA_POZAROWA(ds.InputRow item, TEventId EVENT, TInputsRelation relation)
       {
           if (item.StrefaPozarowa1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), relation, EVENT));
           }
           if (item.StrefaPozarowa2)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), relation, EVENT));
           }
           if (item.StrefaPozarowa3)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_3, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), relation, EVENT));
           }
           if (item.StrefaPozarowa4)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_4, GetInput(item.ID), (item.Inwersja ? EInputState.InputStateWorkingCD : EInputState.InputStateIdle), relation, EVENT));
           }
       }

       /// <summary>
       /// For each main-table row with ID 2, adds EV_ID_VENTILATION_BLOCKED entries on input
       /// DIGITAL_NO_CONTROL_3, state Idle, for ventilation zones 1 up to StrefyBytowe. For
       /// example, StrefyBytowe 3 gives zones 1, 2 and 3; values outside 1-4 add nothing. Only the
       /// row's ID is read, not its other settings.
       /// </summary>
       private static void INPUT_ZASILACZ_ZANIK_SIECI()
       {
           foreach (ds.InputRow item in Input.table)
           {
               if (item.ID == 2)
               switch (_SR300.StrefyBytowe)
               {
                       
                   case (1):
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED)); break;
                   case (2):
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       break;
                   case (3):
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_3, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       break;
                   case (4):
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_3, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_4, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3, EInputState.InputStateIdle, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_BLOCKED));
                       break;
               }
           }
       }

       /// <summary>
       /// Adds a single sensor-active entry for ventilation zone 1 on input DIGITAL_NO_CONTROL_1
       /// when PlytkaDodatkowa_5 is set. It is identical to the first entry INPUT_NO_CONTROL_1_3
       /// adds for row 0 under TYP_KONFIGURACJI 1 to 9.
       /// </summary>
       private static void INPUT_STACJA_POGODY()
       {
           if (_SR300.PlytkaDodatkowa_5)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_VENTILATION_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_VENTILATION_SENSOR_ACTIVE));
           }
       }

       /// <summary>
       /// Maps Output.table rows to work-confirmation inputs: IDs 36, 37, 38 and 39 give X1 to X4,
       /// and IDs 33 and 34 give X5 and X6. Other IDs are ignored. Rows are visited in table order,
       /// so the entries follow the output table order, not X1..X6 order.
       /// </summary>
       private static void INPUT_OUTPUT_X_WORK_CONFIRMATION()
       {
           foreach (ds.OutputRow item in Output.table)
           {
               if (item.ID == 36)
               {
                   X_Work_Confirmation(item, TInputsId.ID_INPUT_OUTPUT_X1_WORK_CONFIRMATION);
               }
               if (item.ID == 37)
               {
                   X_Work_Confirmation(item, TInputsId.ID_INPUT_OUTPUT_X2_WORK_CONFIRMATION);
               }
               if (item.ID == 38)
               {
                   X_Work_Confirmation(item, TInputsId.ID_INPUT_OUTPUT_X3_WORK_CONFIRMATION);
               }
               if (item.ID == 39)
               {
                   X_Work_Confirmation(item, TInputsId.ID_INPUT_OUTPUT_X4_WORK_CONFIRMATION);
               }
               if (item.ID == 33)
               {
                   X_Work_Confirmation(item, TInputsId.ID_INPUT_OUTPUT_X5_WORK_CONFIRMATION);
               }
               if (item.ID == 34)
               {
                   X_Work_Confirmation(item, TInputsId.ID_INPUT_OUTPUT_X6_WORK_CONFIRMATION);
               }
           }
       }

       /// <summary>
       /// For each fire zone the output row belongs to, adds an entry that needs the confirmation
       /// input in state Working, joined with RELATION_AND, for EV_ID_WORK_CONFIRMATION.
       /// </summary>
       private static void X_Work_Confirmation(ds.OutputRow item, TInputsId X_WORK_CONFIRMATION)
       {
           if (item.StrefaPozarowa1)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, X_WORK_CONFIRMATION, EInputState.InputStateWorking, TInputsRelation.RELATION_AND, TEventId.EV_ID_WORK_CONFIRMATION));
           }
           if (item.StrefaPozarowa2)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, X_WORK_CONFIRMATION, EInputState.InputStateWorking, TInputsRelation.RELATION_AND, TEventId.EV_ID_WORK_CONFIRMATION));
           }
           if (item.StrefaPozarowa3)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_3, X_WORK_CONFIRMATION, EInputState.InputStateWorking, TInputsRelation.RELATION_AND, TEventId.EV_ID_WORK_CONFIRMATION));
           }
           if (item.StrefaPozarowa4)
           {
               outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_4, X_WORK_CONFIRMATION, EInputState.InputStateWorking, TInputsRelation.RELATION_AND, TEventId.EV_ID_WORK_CONFIRMATION));
           }
       }

       /// <summary>
       /// Adds EV_ID_RESET_BUZZER entries on the RESET_ACC input, state Working, for fire zones 1
       /// up to StrefyPozarowe; e.g. 2 gives zones 1 and 2. Values outside 1-4 add nothing. It runs
       /// once per Init and reads no row.
       /// </summary>
       private static void INPUT_RESET()
       {
           switch (_SR300.StrefyPozarowe)
           {
               case (1):
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER)); break;
               case (2):
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   break;
               case (3):
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_3, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   break;
               case (4):
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_1, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_2, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_3, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   outputText.AppendLine(AddInput(TZoneId.ZONE_ID_FIRE_4, TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_RESET_BUZZER));
                   break;
           }
       }

       /// <summary>
       /// Turns the buffered detectors into alarm entries per fire zone. Zn counts rows in zone n
       /// with Koicydencja set, and ZnK counts rows without it. A zone with two or more coincidence
       /// rows gets ANY_TWO entries, a zone with exactly one is handled by StrefaJedna, and any
       /// non-coincidence row also triggers StrefaJedna. The OR entries for zones with two or more
       /// coincidence rows come last, after all four zones have been handled.
       /// </summary>
       private static void INPUT_CZUJKI_DYMU()
       {
           int count_czujki_dymow_Z1 = 0, count_czujki_dymow_Z2 = 0, count_czujki_dymow_Z3 = 0, count_czujki_dymow_Z4 = 0,
               count_czujki_dymow_Z1K = 0, count_czujki_dymow_Z2K = 0, count_czujki_dymow_Z3K = 0, count_czujki_dymow_Z4K = 0;

           // A row assigned to several fire zones is counted in each of them.
           foreach (ds.KoicydencjaCDRow row in tableCD)
           {
               if (row.StrefaPozarowa1 && row.Koicydencja)
                   count_czujki_dymow_Z1++;
               if (row.StrefaPozarowa1 && !row.Koicydencja)
                   count_czujki_dymow_Z1K++;

               if (row.StrefaPozarowa2 && row.Koicydencja)
                   count_czujki_dymow_Z2++;
               if (row.StrefaPozarowa2 && !row.Koicydencja)
                   count_czujki_dymow_Z2K++;

               if (row.StrefaPozarowa3 && row.Koicydencja)
                   count_czujki_dymow_Z3++;
               if (row.StrefaPozarowa3 && !row.Koicydencja)
                   count_czujki_dymow_Z3K++;

               if (row.StrefaPozarowa4 && row.Koicydencja)
                   count_czujki_dymow_Z4++;
               if (row.StrefaPozarowa4 && !row.Koicydencja)
                   count_czujki_dymow_Z4K++;
           }

           // Worked example: detectors 21 and 22 are both in zone 1 with coincidence, and the zone
           // has no rows without it, so Z1 = 2. ANY_TWO adds two Working/ANY_TWO/ALARM_2 rows
           // here, and the final pass adds WorkingCD/OR/ALARM_2 plus Working/OR/ALARM_1 for each
           // detector: six rows in all.
           if (count_czujki_dymow_Z1 > 1)
               CD_ZONE_KOINCYDENCJA_ANY_TWO(TZoneId.ZONE_ID_FIRE_1);
           else if (count_czujki_dymow_Z1 == 1)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_1);
           // StrefaJedna covers every buffered row of the zone, with or without coincidence. For
           // example, a single row without coincidence gives Z1K = 1 and, through CD_ZONE, two
           // rows: Working/OR/ALARM_2 and WorkingCD/OR/ALARM_2.
           if (count_czujki_dymow_Z1K > 0)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_1);

           if (count_czujki_dymow_Z2 > 1)
               CD_ZONE_KOINCYDENCJA_ANY_TWO(TZoneId.ZONE_ID_FIRE_2);
           else if (count_czujki_dymow_Z2 == 1)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_2);
           if (count_czujki_dymow_Z2K > 0)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_2);

           if (count_czujki_dymow_Z3 > 1)
               CD_ZONE_KOINCYDENCJA_ANY_TWO(TZoneId.ZONE_ID_FIRE_3);
           else if (count_czujki_dymow_Z3 == 1)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_3);
           if (count_czujki_dymow_Z3K > 0)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_3);

           if (count_czujki_dymow_Z4 > 1)
               CD_ZONE_KOINCYDENCJA_ANY_TWO(TZoneId.ZONE_ID_FIRE_4);
           else if (count_czujki_dymow_Z4 == 1)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_4);
           if (count_czujki_dymow_Z4K > 0)
               StrefaJedna(TZoneId.ZONE_ID_FIRE_4);

           // Second pass, only for zones that took the ANY_TWO branch above; its rows follow the
           // first-pass rows of all four zones.
           if (count_czujki_dymow_Z1 > 1)
               CD_ZONE_KOINCYDENCJA_OR(TZoneId.ZONE_ID_FIRE_1);
           if (count_czujki_dymow_Z2 > 1)
               CD_ZONE_KOINCYDENCJA_OR(TZoneId.ZONE_ID_FIRE_2);
           if (count_czujki_dymow_Z3 > 1)
               CD_ZONE_KOINCYDENCJA_OR(TZoneId.ZONE_ID_FIRE_3);
           if (count_czujki_dymow_Z4 > 1)
               CD_ZONE_KOINCYDENCJA_OR(TZoneId.ZONE_ID_FIRE_4);
       }


       /// <summary>
       /// Calls CD_ZONE for every buffered row whose zone flag matches zoneID, in tableCD order;
       /// the switch only chooses which StrefaPozarowa flag to test. Zone IDs other than FIRE_1 to
       /// FIRE_4 match nothing.
       /// </summary>
       private static void StrefaJedna(TZoneId zoneID)
       {
           foreach (ds.KoicydencjaCDRow row in tableCD)
           {
               switch (zoneID)
               {
                   case TZoneId.ZONE_ID_FIRE_1:
                       if (row.StrefaPozarowa1)
                       {
                           CD_ZONE(row, TZoneId.ZONE_ID_FIRE_1);
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_2:
                       if (row.StrefaPozarowa2)
                       {
                           CD_ZONE(row, TZoneId.ZONE_ID_FIRE_2);
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_3:
                       if (row.StrefaPozarowa3)
                       {
                           CD_ZONE(row, TZoneId.ZONE_ID_FIRE_3);
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_4:
                       if (row.StrefaPozarowa4)
                       {
                           CD_ZONE(row, TZoneId.ZONE_ID_FIRE_4);
                       }
                       break;
               }
           }
       }

       /// <summary>
       /// Adds one Working/ANY_TWO/EV_ID_ALARM_2 entry per coincidence row in the zone; rows
       /// without coincidence are skipped here and are covered by StrefaJedna.
       /// </summary>
       private static void CD_ZONE_KOINCYDENCJA_ANY_TWO(TZoneId zoneID)
       {
           foreach (ds.KoicydencjaCDRow row in tableCD)
           {
               switch (zoneID)
               {
                   case TZoneId.ZONE_ID_FIRE_1:
                       if (row.StrefaPozarowa1)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_ANY_TWO, TEventId.EV_ID_ALARM_2));
                           }
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_2:
                       if (row.StrefaPozarowa2)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_ANY_TWO, TEventId.EV_ID_ALARM_2));
                           }
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_3:
                       if (row.StrefaPozarowa3)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_ANY_TWO, TEventId.EV_ID_ALARM_2));
                           }
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_4:
                       if (row.StrefaPozarowa4)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_ANY_TWO, TEventId.EV_ID_ALARM_2));
                           }
                       }
                       break;
               }
           }
       }
       /// <summary>
       /// For each coincidence row in the zone, adds two OR entries in a fixed order: WorkingCD
       /// triggering EV_ID_ALARM_2, then Working triggering EV_ID_ALARM_1.
       /// </summary>
       private static void CD_ZONE_KOINCYDENCJA_OR(TZoneId zoneID)
       {
           foreach (ds.KoicydencjaCDRow row in tableCD)
           {
               switch (zoneID)
               {
                   case TZoneId.ZONE_ID_FIRE_1:
                       if (row.StrefaPozarowa1)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorkingCD, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_2));
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_1));
                           }
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_2:
                       if (row.StrefaPozarowa2)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorkingCD, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_2));
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_1));
                           }
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_3:
                       if (row.StrefaPozarowa3)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorkingCD, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_2));
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_1));
                           }
                       }
                       break;
                   case TZoneId.ZONE_ID_FIRE_4:
                       if (row.StrefaPozarowa4)
                       {
                           if (row.Koicydencja)
                           {
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorkingCD, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_2));
                               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_1));
                           }
                       }
                       break;
               }
           }
       }

       /// <summary>
       /// Adds two OR entries per detector. The first is state Working and raises EV_ID_ALARM_2
       /// when Koicydencja is false, or EV_ID_ALARM_1 when it is true. The second is always
       /// WorkingCD with EV_ID_ALARM_2.
       /// </summary>
       private static void CD_ZONE(ds.KoicydencjaCDRow row, TZoneId zoneID)
       {
           if (!row.Koicydencja)
           {
               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_2));
           }
           else
           {
               outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorking, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_1));
           }
           outputText.AppendLine(AddInput(zoneID, GetInput(row.ID), EInputState.InputStateWorkingCD, TInputsRelation.RELATION_OR, TEventId.EV_ID_ALARM_2));
       }

       /// <summary>
       /// Copies a detector's ID, its four fire-zone flags and Koincydencja into tableCD. Init
       /// clears tableCD on entry, so rows added before an Init call are discarded, while rows
       /// added afterwards stay until the next Init. Duplicates are not checked, so the same
       /// detector added twice is counted twice by INPUT_CZUJKI_DYMU.
       /// </summary>
       public static void AddKoincydencjaCD(ds.InputRow input)
       {
           ds.KoicydencjaCDRow row = tableCD.NewKoicydencjaCDRow();
           row.ID = input.ID;
           row.StrefaPozarowa1 = input.StrefaPozarowa1;
           row.StrefaPozarowa2 = input.StrefaPozarowa2;
           row.StrefaPozarowa3 = input.StrefaPozarowa3;
           row.StrefaPozarowa4 = input.StrefaPozarowa4;
           row.Koicydencja = input.Koincydencja;
           tableCD.AddKoicydencjaCDRow(row);
       }
    }
}
