/*
 * Holds a set of configuration values as static fields and defines the numeric codes for events,
 * inputs, outputs, zones, states and log entries that the rest of the program uses. A caller first
 * stores a configuration number in TYP_KONFIGURACJI. UstalStrefy and UstalZasilacz then read that
 * number and fill in the name, the three counts and the Zasilacz flag. GetInput and GetOutput turn
 * a plain integer index into the enum member with the same numeric value. GetInputName and
 * GetOutputName turn the same index into a display string built from the translations resources.
 * Every field is static, so all callers share one copy of this state.
 */
using System;
using System.Windows.Forms;
using SR300.Properties;

namespace SR300
{
    /// <summary>
    /// Every member is static and no instance state exists, so the class is used only through its
    /// type name.
    /// </summary>
    class _SR300
    {
        #region Zmienne globalne
        /// <summary>
        /// Starts at 0 as a static Int32. No switch in UstalStrefy or UstalZasilacz has a case for
        /// 0, so calling them before a type is assigned leaves every derived field at its default.
        /// </summary>
        private static Int32 _TYP_KONFIGURACJI;
        /// <summary>
        /// Accepts any Int32 without a range check. Assigning it does not recompute anything, so
        /// UstalStrefy and UstalZasilacz must be called after each change to bring the derived
        /// fields in line.
        /// </summary>
        public static Int32 TYP_KONFIGURACJI
        {
            get { return _TYP_KONFIGURACJI; }
            set { _TYP_KONFIGURACJI = value; }
        }

        /// <summary>
        /// Stays null until UstalStrefy runs with a type from 1 to 9 or a caller assigns it, so
        /// readers must expect null.
        /// </summary>
        private static String _NAZWA_KONFIGURACJI;
        public static String NAZWA_KONFIGURACJI
        {
            get { return _NAZWA_KONFIGURACJI; }
            set { _NAZWA_KONFIGURACJI = value; }
        }

        /// <summary>
        /// Defaults to false and is written only by UstalZasilacz or through the property.
        /// </summary>
        private static Boolean _Zasilacz;
        public static Boolean Zasilacz
        {
            get { return _Zasilacz; }
            set { _Zasilacz = value; }
        }

        /// <summary>
        /// Defaults to 0. UstalStrefy writes it together with _StrefyBytowe and _LiczbaSilownikow.
        /// In every case there it is less than or equal to the other two.
        /// </summary>
        private static Int32 _StrefyPozarowe;
        public static Int32 StrefyPozarowe
        {
            get { return _StrefyPozarowe; }
            set { _StrefyPozarowe = value; }
        }

        /// <summary>
        /// In every case of UstalStrefy this count is set to the same value as _StrefyBytowe, from
        /// 1 up to 4.
        /// </summary>
        private static Int32 _LiczbaSilownikow;
        public static Int32 LiczbaSilownikow
        {
            get { return _LiczbaSilownikow; }
            set { _LiczbaSilownikow = value; }
        }

        /// <summary>
        /// Defaults to 0 until UstalStrefy matches a type from 1 to 9.
        /// </summary>
        private static Int32 _StrefyBytowe;
        public static Int32 StrefyBytowe
        {
            get { return _StrefyBytowe; }
            set { _StrefyBytowe = value; }
        }

        /// <summary>
        /// Nothing in this class assigns the five PlytkaDodatkowa flags. They stay false until a
        /// caller sets them through their properties.
        /// </summary>
        private static Boolean _PlytkaDodatkowa_1;
        public static Boolean PlytkaDodatkowa_1
        {
            get { return _PlytkaDodatkowa_1; }
            set { _PlytkaDodatkowa_1 = value; }
        }

        private static Boolean _PlytkaDodatkowa_2;
        public static Boolean PlytkaDodatkowa_2
        {
            get { return _PlytkaDodatkowa_2; }
            set { _PlytkaDodatkowa_2 = value; }
        }

        private static Boolean _PlytkaDodatkowa_3;
        public static Boolean PlytkaDodatkowa_3
        {
            get { return _PlytkaDodatkowa_3; }
            set { _PlytkaDodatkowa_3 = value; }
        }

        private static Boolean _PlytkaDodatkowa_4;
        public static Boolean PlytkaDodatkowa_4
        {
            get { return _PlytkaDodatkowa_4; }
            set { _PlytkaDodatkowa_4 = value; }
        }

        private static Boolean _PlytkaDodatkowa_5;
        public static Boolean PlytkaDodatkowa_5
        {
            get { return _PlytkaDodatkowa_5; }
            set { _PlytkaDodatkowa_5 = value; }
        }
        #endregion

        /// <summary>
        /// Members count up from 0, so EV_ID_LAST is 16 and EV_ID_SUMMARY_FAULT, declared after it,
        /// is 17. A loop bounded by EV_ID_LAST stops before EV_ID_SUMMARY_FAULT.
        /// </summary>
        public enum TEventId
        {
            EV_ID_ALARM_1 = 0,
            EV_ID_ALARM_2,
            EV_ID_RESET,
            EV_ID_RESET_BUZZER,
            EV_ID_CONFIRMATION,
            EV_ID_ALARM_BLOCKED,
            EV_ID_WORK_CONFIRMATION,
            EV_ID_WORK_CONFIRMATION_HELPER,
            EV_ID_VENTILATION_CLOSE,
            EV_ID_VENTILATION_CLOSE_REPETITION,
            EV_ID_VENTILATION_OPEN,
            EV_ID_VENTILATION_BLOCKED,
            EV_ID_VENTILATION_SENSOR_ACTIVE,
            EV_ID_SUPERVISION,
            EV_ID_FAULT,
            EV_ID_FAULT_POWER_SUPPLY,
            /// <summary>
            /// EV_ID_LAST has the value 16, and one member still follows it.
            /// </summary>
            EV_ID_LAST,
            EV_ID_SUMMARY_FAULT
        };

        /// <summary>
        /// Values run from 0 in declaration order. The INn label in each trailing comment is the
        /// value plus one. For example, ID_INPUT_CD_1 is 21 and is labelled IN22.
        /// </summary>
        public enum TInputsId
        {
            ID_INPUT_DIGITAL_NO_CONTROL_1 = 0,  // IN1: PT-1 , gdzie można podłączyć zewnętrzny przycisk SAP
            ID_INPUT_DIGITAL_NO_CONTROL_2,      // IN2: A2-1
            ID_INPUT_DIGITAL_NO_CONTROL_3,      // IN3: A2-2
            ID_INPUT_DIGITAL_NO_CONTROL_8,      // IN4: A2-3
            ID_INPUT_DIGITAL_NO_CONTROL_9,      // IN5: A2-4
            ID_INPUT_DIGITAL_NO_CONTROL_12,     // IN6: PT-2
            ID_INPUT_DIGITAL_NO_CONTROL_13,     // IN7: PT-3
            ID_INPUT_DIGITAL_NO_CONTROL_RESET,  // IN8: reset na płytce procesora
            ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC, // IN9: ACC - kasowanie sygn. akust.
            ID_INPUT_DIGITAL_CONTROL_4,         // IN10: A1-1
            ID_INPUT_DIGITAL_CONTROL_5,         // IN11: A1-2
            ID_INPUT_DIGITAL_CONTROL_6,         // IN12: A1-3
            ID_INPUT_DIGITAL_CONTROL_7,         // IN13: A1-4
            ID_INPUT_DIGITAL_CONTROL_10,        // IN14: PT-4
            ID_INPUT_DIGITAL_CONTROL_11,        // IN15: PT-5

            ID_INPUT_RPO_1,                     // IN16: IN-24
            ID_INPUT_RPO_2,                     // IN17: IN-25
            ID_INPUT_RPO_3,                     // IN18: IN-26
            ID_INPUT_RPO_4,                     // IN19: IN-27
            ID_INPUT_RPO_5,                     // IN20: IN-28
            ID_INPUT_RPO_6,                     // IN21: IN-29

            ID_INPUT_CD_1,          // IN22:CD-1
            ID_INPUT_CD_2,          // IN23:CD2
            ID_INPUT_CD_3,          // IN24:CD3
            ID_INPUT_CD_4,          // IN25:CD4

            /// <summary>
            /// These four deactivation members have the values 25 to 28. GetInput has no case for
            /// them, so GetInput(25) returns ID_INPUT_NONE, although GetInputName still gives those
            /// indexes a name.
            /// </summary>
            ID_INPUT_CD_1_DEACTIVATE,           // IN26: 
            ID_INPUT_CD_2_DEACTIVATE,           // IN27:
            ID_INPUT_CD_3_DEACTIVATE,           // IN28:
            ID_INPUT_CD_4_DEACTIVATE,           // IN29:

            ID_INPUT_OUTPUT_X1,                 // IN30:AVX1
            ID_INPUT_OUTPUT_X2,                 // IN31:AVX2
            ID_INPUT_OUTPUT_X3,                 // IN32:AVX3
            ID_INPUT_OUTPUT_X4,                 // IN33:AVX4
            ID_INPUT_OUTPUT_X5,                 // IN34:X5
            ID_INPUT_OUTPUT_X6,                 // IN35:X6

            ID_INPUT_OUTPUT_X5_FUSE,            // IN36:X5-Fuse
            ID_INPUT_OUTPUT_X5_BREAK,           // IN37:X5-Cut
            ID_INPUT_OUTPUT_X6_FUSE,            // IN38:X6-Fuse
            ID_INPUT_OUTPUT_X6_BREAK,           // IN39:X6-Cut

            ID_INPUT_OUTPUT_X1_WORK_CONFIRMATION,   // IN40:CPWE-X1
            ID_INPUT_OUTPUT_X2_WORK_CONFIRMATION,   // IN41:CPWE-X2
            ID_INPUT_OUTPUT_X3_WORK_CONFIRMATION,   // IN42:CPWE-X3
            ID_INPUT_OUTPUT_X4_WORK_CONFIRMATION,   // IN43:CPWE-X4
            ID_INPUT_OUTPUT_X5_WORK_CONFIRMATION,   // IN44:CPWE-X5
            ID_INPUT_OUTPUT_X6_WORK_CONFIRMATION,   // IN45:CPWE-X6
            /// <summary>
            /// ID_INPUT_NONE is 45. It is also the value GetInput returns for any index it does not
            /// map.
            /// </summary>
            ID_INPUT_NONE
        };

        /// <summary>
        /// The values are OR = 0, AND = 1 and ANY_TWO = 2, in that order.
        /// </summary>
        public enum TInputsRelation
        {
            RELATION_OR = 0,
            RELATION_AND,
            RELATION_ANY_TWO
        };

        /// <summary>
        /// There are no explicit initialisers, so ID_OUT_RELAY_1 is 0 and each later member is one
        /// higher. The OUTn labels in the comments are not consecutive. For example, ID_OUT_RELAY_5
        /// is 4 but is labelled OUT14, so a label cannot be derived from a value.
        /// </summary>
        public enum TOutputsId
        {
            ID_OUT_RELAY_1,                 //  OUT2:przekaźnik programowalny 1
            ID_OUT_RELAY_2,                 //  OUT3:przekaźnik programowalny 2
            ID_OUT_RELAY_3,                 //  OUT4:przekaźnik programowalny 3
            ID_OUT_RELAY_4,                 //  OUT5:przekaźnik programowalny 4
            ID_OUT_RELAY_5,                 //  OUT14:przekaźnik programowalny 5
            ID_OUT_RELAY_6,                 //  OUT15:przekaźnik programowalny 6
            ID_OUT_RELAY_7,                 //  OUT16:przekaźnik programowalny 7

            ID_OUT_ACOUSTIC_SIGNAL_1,       //  OUT6:sygnalizator akus-opt 1
            ID_OUT_ACOUSTIC_SIGNAL_2,       //  OUT7:sygnalizator akus-opt 2
            ID_OUT_VISUAL_SIGNAL_1,         //  OUT8:sygnalizator opt 1
            ID_OUT_VISUAL_SIGNAL_2,         //  OUT9:sygnalizator opt 2

            ID_OUT_RPO_1,                   //  OUT10:RPO 1
            ID_OUT_RPO_2,                   //  OUT11:RPO 2
            ID_OUT_RPO_3,                   //  OUT12:RPO 3
            ID_OUT_RPO_4,                   //  OUT13:RPO 4
            ID_OUT_RPO_5,                   //  OUT17:RPO 5
            ID_OUT_RPO_6,                   //  OUT18:RPO 6
            ID_OUT_RPO_7,                   //  OUT19:RPO 7
            ID_OUT_RPO_8,                   //  OUT20:RPO 8
            ID_OUT_RPO_9,                   //  OUT21:RPO 9
            ID_OUT_RPO_10,                  //  OUT22:RPO 10

            /// <summary>
            /// Each of the four actuators has three consecutive members. ID_OUT_X_n_CLOSE equals 21
            /// + 3 × (n − 1), so ID_OUT_X_4_CLOSE is 30.
            /// </summary>
            ID_OUT_X_1_CLOSE,               //  OUT23:AVX1 - Zamykanie
            ID_OUT_X_1_OPEN_ALARM,          //  OUT25:AVX1 - Alarm
            ID_OUT_X_1_OPEN_VENTILATION,        //  OUT26:AVX1 - Wentylacja

            ID_OUT_X_2_CLOSE,               //  OUT27:AVX2 - Zamykanie
            ID_OUT_X_2_OPEN_ALARM,          //  OUT29:AVX2 - Alarm
            ID_OUT_X_2_OPEN_VENTILATION,        //  OUT30:AVX2 - Wentylacja

            ID_OUT_X_3_CLOSE,               //  OUT31:AVX3 - Zamykanie
            ID_OUT_X_3_OPEN_ALARM,          //  OUT33:AVX3 - Alarm
            ID_OUT_X_3_OPEN_VENTILATION,        //  OUT34:AVX3 - Wentylacja

            ID_OUT_X_4_CLOSE,               //  OUT35:AVX4 - Zamykanie
            ID_OUT_X_4_OPEN_ALARM,          //  OUT37:AVX4 - Alarm
            ID_OUT_X_4_OPEN_VENTILATION,        //  OUT38:AVX4 - Wentylacja

            ID_OUT_X_5,                     //  OUT39:X5
            ID_OUT_X_6,                     //  OUT40:X6

            /// <summary>
            /// ID_OUT_LAST is 35 and is also the fallback result of GetOutput. The four ID_OUT_X_n
            /// members after it take the values 36 to 39.
            /// </summary>
            ID_OUT_LAST,

            ID_OUT_X_1,//dodane w celu obsługi silowników w zalezności od wymaganej dla nich konfiguracji
            ID_OUT_X_2,
            ID_OUT_X_3,
            ID_OUT_X_4
        };

        public enum TWorkState
        {
            WORK_IDLE = 0,
            WORK_INIT,
            WORK_UPDATE
        }

        /// <summary>
        /// The fire zones are 0 to 3, the ventilation zones are 4 to 7 and ZONE_ID_NONE is 8. Each
        /// ventilation zone therefore sits at its fire zone's value plus 4.
        /// </summary>
        public enum TZoneId
        {
            ZONE_ID_FIRE_1 = 0,
            ZONE_ID_FIRE_2,
            ZONE_ID_FIRE_3,
            ZONE_ID_FIRE_4,
            ZONE_ID_VENTILATION_1,
            ZONE_ID_VENTILATION_2,
            ZONE_ID_VENTILATION_3,
            ZONE_ID_VENTILATION_4,
            ZONE_ID_NONE

        };

        public enum TOutputSet
        {
            OUT_SET = 0,
            OUT_RESET,
            OUT_BLINK,
        }



        /// <summary>
        /// InputStateUnspecified is 0, so a default or zero-filled EInputState reads as
        /// unspecified.
        /// </summary>
        public enum EInputState
        {
            InputStateUnspecified = 0,
            InputStateShortCircuit,
            InputStateOpenCircuit,
            InputStateIdle,
            InputStateWorking,
            InputStateWorkingCD,
            InputStateBreakFuse
        };


        /// <summary>
        /// Brak is the first member and therefore 0, the value a default Typ takes.
        /// </summary>
        public enum Typ
        {
        Brak,
        StrefaPozarowa,
        WyjscieBezpotencjalowe,
        WejscieCyfroweNadzorowane,
        WejscieCyfroweNieNazorowane,
        WejscieRPO,
        CzujkiDymu,
        Silownik
        }

        /// <summary>
        /// Members are numbered implicitly from Brak = 0 up to Pozar = 8.
        /// </summary>
        public enum FunkcjaWejscia
        {
            Brak,
            SAP,
            RPO,
            Reset,
            Krancowka,
            PotwierdzenieUruchomienia,
            PrzewietrzanieStart,
            PrzewietrzanieStop,
            Pozar,
        }
        /// <summary>
        /// The explicit numbers keep every value fixed even if members are reordered. The values
        /// run from Brak = 0 to PozarZasilacz = 6.
        /// </summary>
        public enum FunkcjaWyjscia
        {
            Brak = 0,
            PozarCSP = 1,
            PotwierdzeniePracy =2,
            PotwierdzenieStrefaPozarowa = 3,
            Pozar = 4,
            Przewietrzanie = 5,
            PozarZasilacz = 6
        }

        /// <summary>
        /// The first nine members take 0 to 8. ENUM_LOG_TYPE_INPUT_FAULT is pinned to 10, so 9 is
        /// unused and the members after it follow from 10, ending with ENUM_LOG_CLEAR_LOGS at 15.
        /// </summary>
        public enum LogType
        {
            ENUM_LOG_TYPE_START_PROGRAM=0,
            ENUM_LOG_TYPE_CONFIGURATION_DOWNLOADED,
            ENUM_LOG_TYPE_FIRE_ACTIVE,
            ENUM_LOG_TYPE_PREALARM_ACTIVE,
            ENUM_LOG_TYPE_RESET_ACTIVE,
            ENUM_LOG_TYPE_FIRE_WORK_CONFIRMATION,
            ENUM_LOG_TYPE_ACTUATORS_SERVICE_MODE,
            ENUM_LOG_TYPE_POWER_SUPPLY_FAULT ,
            ENUM_LOG_TYPE_BATTERY_WORKING,
            ENUM_LOG_TYPE_INPUT_FAULT = 10,
            ENUM_LOG_TYPE_OUTPUT_FAULT,
            ENUM_LOG_TYPE_EEPROM_FAULT,
            ENUM_LOG_TYPE_FLASH_FAULT,
            ENUM_LOG_TYPE_QUARTZ_FAULT,
            ENUM_LOG_CLEAR_LOGS,
        }

        #region gettery
        /// <summary>
        /// Returns the TInputsId member whose numeric value equals ID for 0–24 and 29–45. The
        /// indexes 25–28, negatives and anything above 45 fall through to ID_INPUT_NONE. For
        /// example, GetInput(3) gives ID_INPUT_DIGITAL_NO_CONTROL_8, whose value is 3.
        /// </summary>
        public static _SR300.TInputsId GetInput(Int32 ID)
        {
            // Preset to the fallback, so unmatched indexes return ID_INPUT_NONE without needing a
            // default assignment.
            _SR300.TInputsId input = _SR300.TInputsId.ID_INPUT_NONE;

            switch (ID)
            {
                case 0:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_1;
                    break;
                case 1:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_2;
                    break;
                case 2:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_3;
                    break;
                case 3:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_8;
                    break;
                case 4:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_9;
                    break;
                case 5:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_12;
                    break;
                case 6:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_13;
                    break;
                case 7:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET;
                    break;
                case 8:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_NO_CONTROL_RESET_ACC;
                    break;
                case 9:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_CONTROL_4;
                    break;
                case 10:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_CONTROL_5;
                    break;
                case 11:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_CONTROL_6;
                    break;
                case 12:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_CONTROL_7;
                    break;
                case 13:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_CONTROL_10;
                    break;
                case 14:
                    input = _SR300.TInputsId.ID_INPUT_DIGITAL_CONTROL_11;
                    break;
                case 15:
                    input = _SR300.TInputsId.ID_INPUT_RPO_1;
                    break;
                case 16:
                    input = _SR300.TInputsId.ID_INPUT_RPO_2;
                    break;
                case 17:
                    input = _SR300.TInputsId.ID_INPUT_RPO_3;
                    break;
                case 18:
                    input = _SR300.TInputsId.ID_INPUT_RPO_4;
                    break;
                case 19:
                    input = _SR300.TInputsId.ID_INPUT_RPO_5;
                    break;
                case 20:
                    input = _SR300.TInputsId.ID_INPUT_RPO_6;
                    break;
                case 21:
                    input = _SR300.TInputsId.ID_INPUT_CD_1;
                    break;
                case 22:
                    input = _SR300.TInputsId.ID_INPUT_CD_2;
                    break;
                case 23:
                    input = _SR300.TInputsId.ID_INPUT_CD_3;
                    break;
                case 24:
                    input = _SR300.TInputsId.ID_INPUT_CD_4;
                    break;
                // The cases jump from 24 to 29. This skips the four CD deactivation members, which
                // can never be produced here.
                case 29:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X1;
                    break;
                case 30:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X2;
                    break;
                case 31:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X3;
                    break;
                case 32:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X4;
                    break;
                case 33:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X5;
                    break;
                case 34:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X6;
                    break;
                case 35:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X5_FUSE;
                    break;
                case 36:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X5_BREAK;
                    break;
                case 37:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X6_FUSE;
                    break;
                case 38:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X6_BREAK;
                    break;
                case 39:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X1_WORK_CONFIRMATION;
                    break;
                case 40:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X2_WORK_CONFIRMATION;
                    break;
                case 41:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X3_WORK_CONFIRMATION;
                    break;
                case 42:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X4_WORK_CONFIRMATION;
                    break;
                case 43:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X5_WORK_CONFIRMATION;
                    break;
                case 44:
                    input = _SR300.TInputsId.ID_INPUT_OUTPUT_X6_WORK_CONFIRMATION;
                    break;
                // Case 45 gives the same result as the fallback, so ID_INPUT_NONE cannot tell
                // index 45 apart from an unmapped index.
                case 45:
                    input = _SR300.TInputsId.ID_INPUT_NONE;
                    break;
                default:
                    break;
            }
            return input;
        }

        /// <summary>
        /// Maps each index from 0 to 39 to the TOutputsId member of the same numeric value. Any
        /// other index returns ID_OUT_LAST. For example, GetOutput(22) gives ID_OUT_X_1_OPEN_ALARM
        /// and GetOutput(40) gives ID_OUT_LAST.
        /// </summary>
        public static _SR300.TOutputsId GetOutput(Int32 ID)
        {
            // Preset to ID_OUT_LAST (35), which doubles as the "not found" result.
            _SR300.TOutputsId output = _SR300.TOutputsId.ID_OUT_LAST;

            switch (ID)
            {
                case 0:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_1;
                    break;
                case 1:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_2;
                    break;
                case 2:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_3;
                    break;
                case 3:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_4;
                    break;
                case 4:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_5;
                    break;
                case 5:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_6;
                    break;
                case 6:
                    output = _SR300.TOutputsId.ID_OUT_RELAY_7;
                    break;
                case 7:
                    output = _SR300.TOutputsId.ID_OUT_ACOUSTIC_SIGNAL_1;
                    break;
                case 8:
                    output = _SR300.TOutputsId.ID_OUT_ACOUSTIC_SIGNAL_2;
                    break;
                case 9:
                    output = _SR300.TOutputsId.ID_OUT_VISUAL_SIGNAL_1;
                    break;
                case 10:
                    output = _SR300.TOutputsId.ID_OUT_VISUAL_SIGNAL_2;
                    break;
                case 11:
                    output = _SR300.TOutputsId.ID_OUT_RPO_1;
                    break;
                case 12:
                    output = _SR300.TOutputsId.ID_OUT_RPO_2;
                    break;
                case 13:
                    output = _SR300.TOutputsId.ID_OUT_RPO_3;
                    break;
                case 14:
                    output = _SR300.TOutputsId.ID_OUT_RPO_4;
                    break;
                case 15:
                    output = _SR300.TOutputsId.ID_OUT_RPO_5;
                    break;
                case 16:
                    output = _SR300.TOutputsId.ID_OUT_RPO_6;
                    break;
                case 17:
                    output = _SR300.TOutputsId.ID_OUT_RPO_7;
                    break;
                case 18:
                    output = _SR300.TOutputsId.ID_OUT_RPO_8;
                    break;
                case 19:
                    output = _SR300.TOutputsId.ID_OUT_RPO_9;
                    break;
                case 20:
                    output = _SR300.TOutputsId.ID_OUT_RPO_10;
                    break;
                case 21:
                    output = _SR300.TOutputsId.ID_OUT_X_1_CLOSE;
                    break;
                case 22:
                    output = _SR300.TOutputsId.ID_OUT_X_1_OPEN_ALARM;
                    break;
                case 23:
                    output = _SR300.TOutputsId.ID_OUT_X_1_OPEN_VENTILATION;
                    break;
                case 24:
                    output = _SR300.TOutputsId.ID_OUT_X_2_CLOSE;
                    break;
                case 25:
                    output = _SR300.TOutputsId.ID_OUT_X_2_OPEN_ALARM;
                    break;
                case 26:
                    output = _SR300.TOutputsId.ID_OUT_X_2_OPEN_VENTILATION;
                    break;
                case 27:
                    output = _SR300.TOutputsId.ID_OUT_X_3_CLOSE;
                    break;
                case 28:
                    output = _SR300.TOutputsId.ID_OUT_X_3_OPEN_ALARM;
                    break;
                case 29:
                    output = _SR300.TOutputsId.ID_OUT_X_3_OPEN_VENTILATION;
                    break;
                case 30:
                    output = _SR300.TOutputsId.ID_OUT_X_4_CLOSE;
                    break;
                case 31:
                    output = _SR300.TOutputsId.ID_OUT_X_4_OPEN_ALARM;
                    break;
                case 32:
                    output = _SR300.TOutputsId.ID_OUT_X_4_OPEN_VENTILATION;
                    break;
                case 33:
                    output = _SR300.TOutputsId.ID_OUT_X_5;
                    break;
                case 34:
                    output = _SR300.TOutputsId.ID_OUT_X_6;
                    break;
                // Index 35 maps to ID_OUT_LAST, the same value the fallback gives. A result of
                // ID_OUT_LAST therefore does not show whether the index was valid.
                case 35:
                    output = _SR300.TOutputsId.ID_OUT_LAST;
                    break;
                // Indexes 36 to 39 map to the combined per-actuator members declared after
                // ID_OUT_LAST.
                case 36:
                    output = _SR300.TOutputsId.ID_OUT_X_1;
                    break;
                case 37:
                    output = _SR300.TOutputsId.ID_OUT_X_2;
                    break;
                case 38:
                    output = _SR300.TOutputsId.ID_OUT_X_3;
                    break;
                case 39:
                    output = _SR300.TOutputsId.ID_OUT_X_4;
                    break;
                default:
                    break;
            }
            return output;
        }
        #endregion
        #region nazwy wejść i wyjść
        /// <summary>
        /// Builds a display name for the same indexes GetInput uses. The number substituted into
        /// the resource format is the suffix of the matching TInputsId member, not the index plus
        /// one. For example, index 3 (ID_INPUT_DIGITAL_NO_CONTROL_8) is formatted with 8. The cases
        /// are not in index order, so look one up by its value.
        /// </summary>
        public static String GetInputName(Int32 ID)
        {
            // Indexes with no case return this empty string. These are 29–32, 39–45 and anything
            // out of range, so callers must handle an empty name.
            String inputNAme = String.Empty;
            switch (ID)
            {
                case 0:
                    inputNAme = String.Format(translations.digitalInput0NotMonitored, 1);
                    break;
                case 1:
                    inputNAme = String.Format(translations.digitalInput0NotMonitored, 2);
                    break;
                case 2:
                    inputNAme = String.Format(translations.digitalInput0NotMonitored, 3);
                    break;
                // Indexes 9–14 are the monitored digital inputs, named with the numbers 4, 5, 6,
                // 7, 10 and 11 from their enum suffixes.
                case 9:
                    inputNAme = String.Format(translations.digitalInput0Monitored, 4);
                    break;
                case 10:
                    inputNAme = String.Format(translations.digitalInput0Monitored, 5);
                    break;
                case 11:
                    inputNAme = String.Format(translations.digitalInput0Monitored, 6);
                    break;
                case 12:
                    inputNAme = String.Format(translations.digitalInput0Monitored, 7);
                    break;
                // Indexes 3 and 4 use a separate format from the other unmonitored inputs, with
                // the numbers 8 and 9.
                case 3:
                    inputNAme = String.Format(translations.digitalInput0NotMonitoredMcpVentilation, 8);
                    break;
                case 4:
                    inputNAme = String.Format(translations.digitalInput0NotMonitoredMcpVentilation, 9);
                    break;
                // Indexes 15–20 are formatted with index − 14, giving 1 to 6.
                case 15:
                    inputNAme = String.Format(translations.mcpInput0Monitored, 1);
                    break;
                case 16:
                    inputNAme = String.Format(translations.mcpInput0Monitored, 2);
                    break;
                case 17:
                    inputNAme = String.Format(translations.mcpInput0Monitored, 3);
                    break;
                // Indexes 21–24 are formatted with index − 20, giving 1 to 4.
                case 21:
                    inputNAme = String.Format(translations.smokeDetectorsInput0, 1);
                    break;
                case 22:
                    inputNAme = String.Format(translations.smokeDetectorsInput0, 2);
                    break;
                case 13:
                    inputNAme = String.Format(translations.digitalInput0Monitored, 10);
                    break;
                case 14:
                    inputNAme = String.Format(translations.digitalInput0Monitored, 11);
                    break;
                case 5:
                    inputNAme = String.Format(translations.digitalInput0NotMonitored, 12);
                    break;
                case 6:
                    inputNAme = String.Format(translations.digitalInput0NotMonitored, 13);
                    break;
                case 18:
                    inputNAme = String.Format(translations.mcpInput0Monitored, 4);
                    break;
                case 19:
                    inputNAme = String.Format(translations.mcpInput0Monitored, 5);
                    break;
                case 20:
                    inputNAme = String.Format(translations.mcpInput0Monitored, 6);
                    break;
                case 23:
                    inputNAme = String.Format(translations.smokeDetectorsInput0, 3);
                    break;
                case 24:
                    inputNAme = String.Format(translations.smokeDetectorsInput0, 4);
                    break;
                // Indexes 25–28 are formatted with index − 24, giving 1 to 4. These are the same
                // indexes that GetInput maps to ID_INPUT_NONE.
                case 25:
                    inputNAme = String.Format(translations.SmokeDetectorsDeactivationInput0, 1);
                    break;
                case 26:
                    inputNAme = String.Format(translations.SmokeDetectorsDeactivationInput0, 2);
                    break;
                case 27:
                    inputNAme = String.Format(translations.SmokeDetectorsDeactivationInput0, 3);
                    break;
                case 28:
                    inputNAme = String.Format(translations.SmokeDetectorsDeactivationInput0, 4);
                    break;
                // Indexes 7 and 8 take fixed resource strings with no number inserted.
                case 7:
                    inputNAme = translations.ResetOnPCBBoard;
                    break;
                case 8:
                    inputNAme = translations.AcousticSignalReset;
                    break;
                case 33:
                    inputNAme = translations.electricStrikeX5;
                    break;
                case 34:
                    inputNAme = translations.electricStrikeX6;
                    break;
                // Index 35 is the X5 fuse and 37 is the X6 fuse. The open-circuit entries 36 and
                // 38 are handled below, matching the X5_FUSE, X5_BREAK, X6_FUSE, X6_BREAK order in
                // TInputsId.
                case 35:
                    inputNAme = translations.FuseX5Damage;
                    break;
                case 37:
                    inputNAme = translations.FuseX6Damage;
                    break;
                case 36:
                    inputNAme = translations.OpenCircuitOnX5Output;
                    break;
                case 38:
                    inputNAme = translations.OpenCircuitOnX6Output;
                    break;

                default:
                    break;
            }
            return inputNAme;
        }
        /// <summary>
        /// Builds a display name for the same indexes GetOutput uses. Several indexes deliberately
        /// share one name, so the result cannot be used to tell outputs apart. For example, 21, 22,
        /// 23 and 36 all produce the actuator-1 name.
        /// </summary>
        public static string GetOutputName(Int32 ID)
        {
            String outputNAme = String.Empty;
            switch (ID)
            {
                // Each actuator n gets one name for its close, alarm and ventilation members (21 +
                // 3 × (n − 1) onward) and for its combined member (35 + n).
                case 36:
                   outputNAme = String.Format(translations.ActuatorOutput0, 1);
                   break;
                case 22:
                   outputNAme = String.Format(translations.ActuatorOutput0, 1);
                   break;
                case 23:
                   outputNAme = String.Format(translations.ActuatorOutput0, 1);
                   break;
                case 21:
                   outputNAme = String.Format(translations.ActuatorOutput0, 1);
                   break;

                case 37:
                   outputNAme = String.Format(translations.ActuatorOutput0, 2);
                   break;
                case 25:
                   outputNAme = String.Format(translations.ActuatorOutput0, 2);
                   break;
                case 26:
                   outputNAme = String.Format(translations.ActuatorOutput0, 2);
                   break;
                case 24:
                   outputNAme = String.Format(translations.ActuatorOutput0, 2);
                   break;

                case 38:
                   outputNAme = String.Format(translations.ActuatorOutput0, 3);
                   break;
                case 28:
                   outputNAme = String.Format(translations.ActuatorOutput0, 3);
                   break;
                case 29:
                   outputNAme = String.Format(translations.ActuatorOutput0, 3);
                   break;
                case 27:
                   outputNAme = String.Format(translations.ActuatorOutput0, 3);
                   break;

                case 39:
                   outputNAme = String.Format(translations.ActuatorOutput0, 4);
                   break;
                case 31:
                   outputNAme = String.Format(translations.ActuatorOutput0, 4);
                   break;
                case 32:
                   outputNAme = String.Format(translations.ActuatorOutput0, 4);
                   break;
                case 30:
                   outputNAme = String.Format(translations.ActuatorOutput0, 4);
                   break;

                // Indexes 33 and 34 are formatted with 5 and 6, matching X5 and X6.
                case 33:
                    outputNAme = String.Format(translations.ElectricStrikeX0Output, 5);
                    break;
                case 34:
                    outputNAme = String.Format(translations.ElectricStrikeX0Output, 6);
                    break;
                // The relay names are built by concatenating a space and index + 1, not through
                // String.Format. This covers 0–6, which give the numbers 1 to 7.
                case 0:
                    outputNAme = translations.PotentialFreeOutput + " 1";
                    break;
                case 1:
                    outputNAme = translations.PotentialFreeOutput + " 2";
                    break;
                case 2:
                    outputNAme = translations.PotentialFreeOutput + " 3";
                    break;
                case 3:
                    outputNAme = translations.PotentialFreeOutput + " 4";
                    break;
                case 4:
                    outputNAme = translations.PotentialFreeOutput + " 5";
                    break;
                // Indexes 11–20 are formatted with index − 10, giving 1 to 10.
                case 11:
                    outputNAme = String.Format(translations.McpIndicator0Output, 1);
                    break;
                case 12:
                    outputNAme = String.Format(translations.McpIndicator0Output, 2);
                    break;
                case 13:
                    outputNAme = String.Format(translations.McpIndicator0Output, 3);
                    break;
                case 14:
                    outputNAme = String.Format(translations.McpIndicator0Output, 4);
                    break;
                case 15:
                    outputNAme = String.Format(translations.McpIndicator0Output, 5);
                    break;
                case 5:
                    outputNAme = translations.PotentialFreeOutput + " 6";
                    break;
                case 6:
                    outputNAme = translations.PotentialFreeOutput + " 7";
                    break;
                case 16:
                    outputNAme = String.Format(translations.McpIndicator0Output, 6);
                    break;
                case 17:
                    outputNAme = String.Format(translations.McpIndicator0Output, 7);
                    break;
                case 18:
                    outputNAme = String.Format(translations.McpIndicator0Output, 8);
                    break;
                case 19:
                    outputNAme = String.Format(translations.McpIndicator0Output, 9);
                    break;
                case 20:
                    outputNAme = String.Format(translations.McpIndicator0Output, 10);
                    break;
                // Indexes 7 and 8 are formatted with 1 and 2 as sounder outputs. Indexes 9 and 10
                // are also formatted with 1 and 2, but as light outputs.
                case 7:
                    outputNAme = String.Format(translations.SounderBeacon0Output, 1);
                    break;
                case 8:
                    outputNAme = String.Format(translations.SounderBeacon0Output, 2);
                    break;
                case 9:
                    outputNAme = String.Format(translations.LightBeacon0Output, 1);
                    break;
                case 10:
                    outputNAme = String.Format(translations.LightBeacon0Output, 2);
                    break;

                // Index 35 (ID_OUT_LAST), anything above 39 and negatives fall here and return an
                // empty string.
                default:
                    break;
            }
            return outputNAme;
        }
#endregion
		
		/// <summary>
		/// Private and declared with distinct power-of-two values, so the flags can be combined
		/// with bitwise OR and tested with AND. For example, 1 | 2 | 4 = 7, and the values 8 to 64
		/// are left free.
		/// </summary>
		private enum TConfigurationStatusBits
        {
            ENUM_CSB_INPUTS				=1,
            ENUM_CSB_OUTPUTS			=2,
            ENUM_CSB_CONFIG				=4,
            ENUM_CSB_CONFIGURATION_EMPTY=128,
		}

        /// <summary>
        /// Reads TYP_KONFIGURACJI and writes the name and the three counts straight into the
        /// backing fields. For example, with type 7 it sets the name "2.29P pinout", StrefyPozarowe
        /// = 2, StrefyBytowe = 3 and LiczbaSilownikow = 3.
        /// </summary>
        public static void UstalStrefy()
        {
            switch (_SR300.TYP_KONFIGURACJI)
            {
                // Types 1 and 2 differ only in their name. Both give one of each count.
                case 1:
                    _NAZWA_KONFIGURACJI = "1.4 pinout";
                    _StrefyPozarowe = 1;
                    _StrefyBytowe = 1;
                    _LiczbaSilownikow = 1;
                    break;
                case 2:
                    _NAZWA_KONFIGURACJI = "1.8 pinout";
                    _StrefyPozarowe = 1;
                    _StrefyBytowe = 1;
                    _LiczbaSilownikow = 1;
                    break;
                // Type 3 is the first type where the second and third counts exceed
                // StrefyPozarowe.
                case 3:
                    _NAZWA_KONFIGURACJI = "1.8P pinout";
                    _StrefyPozarowe = 1;
                    _StrefyBytowe = 2;
                    _LiczbaSilownikow = 2;
                    break;
                case 4:
                    _NAZWA_KONFIGURACJI = "1.20P pinout";
                    _StrefyPozarowe = 1;
                    _StrefyBytowe = 2;
                    _LiczbaSilownikow = 2;
                    break;
                case 5:
                    _NAZWA_KONFIGURACJI = "2.8 pinout";
                    _StrefyPozarowe = 2;
                    _StrefyBytowe = 2;
                    _LiczbaSilownikow = 2;
                    break;
                case 6:
                    _NAZWA_KONFIGURACJI = "2.20 pinout";
                    _StrefyPozarowe = 2;
                    _StrefyBytowe = 2;
                    _LiczbaSilownikow = 2;
                    break;
                case 7:
                    _NAZWA_KONFIGURACJI = "2.29P pinout";
                    _StrefyPozarowe = 2;
                    _StrefyBytowe = 3;
                    _LiczbaSilownikow = 3;
                    break;
                case 8:
                    _NAZWA_KONFIGURACJI = "4.8 pinout";
                    _StrefyPozarowe = 4;
                    _StrefyBytowe = 4;
                    _LiczbaSilownikow = 4;
                    break;
                case 9:
                    _NAZWA_KONFIGURACJI = "4.20-4.29-4.39-4.48 pinout";
                    _StrefyPozarowe = 4;
                    _StrefyBytowe = 4;
                    _LiczbaSilownikow = 4;
                    break;

                // Any type outside 1–9 leaves all four fields as they were, so values from an
                // earlier type remain in place.
                default:
                    break;        
            }
        }

        /// <summary>
        /// Sets Zasilacz to true for types 4, 6, 7 and 9 and to false for 1, 2, 3, 5 and 8. Like
        /// UstalStrefy it only reads TYP_KONFIGURACJI, so the two can be called in either order.
        /// </summary>
        public static void UstalZasilacz()
        {
            switch (_SR300.TYP_KONFIGURACJI)
            {
                case 1:
                    _Zasilacz = false;
                    break;
                case 2:
                    _Zasilacz = false;
                    break;
                case 3:
                    _Zasilacz = false;
                    break;
                case 4:
                    _Zasilacz = true;
                    break;
                case 5:
                    _Zasilacz = false;
                    break;
                case 6:
                    _Zasilacz = true;
                    break;
                case 7:
                    _Zasilacz = true;
                    break;
                case 8:
                    _Zasilacz = false;
                    break;
                case 9:
                    _Zasilacz = true;
                    break;
                // For an unknown type, Zasilacz keeps its previous value instead of being reset to
                // false.
                default:
                    break;
            }
        }


    }
}
