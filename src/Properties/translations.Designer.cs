namespace SR300.Properties {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu fortyfikowanego typu itp.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana za pomocą klasy StronglyTypedResourceBuilder
    // klasa została za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć element składowy, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie uruchom narzędzie Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class translations {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal translations() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SR300.Properties.translations", typeof(translations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów, korzystając z tej fortyfikowanej klasy zasobu typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _0_FRIDAY {
            get {
                return ResourceManager.GetString("_0_FRIDAY", resourceCulture);
            }
        }
        
        public static string _0_MONDAY {
            get {
                return ResourceManager.GetString("_0_MONDAY", resourceCulture);
            }
        }
        
        public static string _0_SATURDAY {
            get {
                return ResourceManager.GetString("_0_SATURDAY", resourceCulture);
            }
        }
        
        public static string _0_SUNDAY {
            get {
                return ResourceManager.GetString("_0_SUNDAY", resourceCulture);
            }
        }
        
        public static string _0_THURSDAY {
            get {
                return ResourceManager.GetString("_0_THURSDAY", resourceCulture);
            }
        }
        
        public static string _0_TUESDAY {
            get {
                return ResourceManager.GetString("_0_TUESDAY", resourceCulture);
            }
        }
        
        public static string _0_WEDNESDAY {
            get {
                return ResourceManager.GetString("_0_WEDNESDAY", resourceCulture);
            }
        }
        
        public static string _2_SMOKE_DETECTORS_ACTIVE {
            get {
                return ResourceManager.GetString("_2_SMOKE_DETECTORS_ACTIVE", resourceCulture);
            }
        }
        
        public static string AcousticSignalReset {
            get {
                return ResourceManager.GetString("AcousticSignalReset", resourceCulture);
            }
        }
        
        public static string ACTIVE {
            get {
                return ResourceManager.GetString("ACTIVE", resourceCulture);
            }
        }
        
        public static string ACTIVE_2 {
            get {
                return ResourceManager.GetString("ACTIVE_2", resourceCulture);
            }
        }
        
        public static string ACTIVE_STATE {
            get {
                return ResourceManager.GetString("ACTIVE_STATE", resourceCulture);
            }
        }
        
        public static string ACTUATOR {
            get {
                return ResourceManager.GetString("ACTUATOR", resourceCulture);
            }
        }
        
        public static string ACTUATOR_1 {
            get {
                return ResourceManager.GetString("ACTUATOR_1", resourceCulture);
            }
        }
        
        public static string ACTUATOR_2 {
            get {
                return ResourceManager.GetString("ACTUATOR_2", resourceCulture);
            }
        }
        
        public static string ACTUATOR_3 {
            get {
                return ResourceManager.GetString("ACTUATOR_3", resourceCulture);
            }
        }
        
        public static string ACTUATOR_4 {
            get {
                return ResourceManager.GetString("ACTUATOR_4", resourceCulture);
            }
        }
        
        public static string ACTUATOR_CLOSING_TIME_IN_SECONDS {
            get {
                return ResourceManager.GetString("ACTUATOR_CLOSING_TIME_IN_SECONDS", resourceCulture);
            }
        }
        
        public static string ACTUATOR_IS_CLOSING {
            get {
                return ResourceManager.GetString("ACTUATOR_IS_CLOSING", resourceCulture);
            }
        }
        
        public static string ACTUATOR_IS_OPENING {
            get {
                return ResourceManager.GetString("ACTUATOR_IS_OPENING", resourceCulture);
            }
        }
        
        public static string ACTUATOR_STOPPED {
            get {
                return ResourceManager.GetString("ACTUATOR_STOPPED", resourceCulture);
            }
        }
        
        public static string actuator1 {
            get {
                return ResourceManager.GetString("actuator1", resourceCulture);
            }
        }
        
        public static string actuator2 {
            get {
                return ResourceManager.GetString("actuator2", resourceCulture);
            }
        }
        
        public static string actuator3 {
            get {
                return ResourceManager.GetString("actuator3", resourceCulture);
            }
        }
        
        public static string actuator4 {
            get {
                return ResourceManager.GetString("actuator4", resourceCulture);
            }
        }
        
        public static string ActuatorOutput {
            get {
                return ResourceManager.GetString("ActuatorOutput", resourceCulture);
            }
        }
        
        public static string ActuatorOutput0 {
            get {
                return ResourceManager.GetString("ActuatorOutput0", resourceCulture);
            }
        }
        
        public static string ACTUATORS_SERVICE_MODE {
            get {
                return ResourceManager.GetString("ACTUATORS_SERVICE_MODE", resourceCulture);
            }
        }
        
        public static string ALARM_ACTIVE {
            get {
                return ResourceManager.GetString("ALARM_ACTIVE", resourceCulture);
            }
        }
        
        public static string ALL_FAULTS {
            get {
                return ResourceManager.GetString("ALL_FAULTS", resourceCulture);
            }
        }
        
        public static string ALL_LOGS {
            get {
                return ResourceManager.GetString("ALL_LOGS", resourceCulture);
            }
        }
        
        public static string ARE_YOU_SHURE_YOU_WANT_TO_CLOSE_THE_PROGRAM {
            get {
                return ResourceManager.GetString("ARE_YOU_SHURE_YOU_WANT_TO_CLOSE_THE_PROGRAM", resourceCulture);
            }
        }
        
        public static string ARE_YOU_SURE_TO_CLOSE {
            get {
                return ResourceManager.GetString("ARE_YOU_SURE_TO_CLOSE", resourceCulture);
            }
        }
        
        public static string ARE_YOU_SURE_TO_DELETE0 {
            get {
                return ResourceManager.GetString("ARE_YOU_SURE_TO_DELETE0", resourceCulture);
            }
        }
        
        public static string AreYouSureToDeleteIt {
            get {
                return ResourceManager.GetString("AreYouSureToDeleteIt", resourceCulture);
            }
        }
        
        public static string CAN_CONNECT_WITH_PORT {
            get {
                return ResourceManager.GetString("CAN_CONNECT_WITH_PORT", resourceCulture);
            }
        }
        
        public static string CANNOT_READ_CONFIGURATION_FROM_FILE_INCOMPATIBLE_CONFIGURATOR_VERSION {
            get {
                return ResourceManager.GetString("CANNOT_READ_CONFIGURATION_FROM_FILE_INCOMPATIBLE_CONFIGURATOR_VERSION", resourceCulture);
            }
        }
        
        public static string CHANGES_TO_THE_LANGUAGE_SETTING_WILL_NOT_TAKE_EFFECT_UNTIL_THE_PROGRAM_IS_RESTARDE {
            get {
                return ResourceManager.GetString("CHANGES_TO_THE_LANGUAGE_SETTING_WILL_NOT_TAKE_EFFECT_UNTIL_THE_PROGRAM_IS_RESTARDE", resourceCulture);
            }
        }
        
        public static string CHOOSE_COM_PORT {
            get {
                return ResourceManager.GetString("CHOOSE_COM_PORT", resourceCulture);
            }
        }
        
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        public static string CONFIGURATION_CANNOT_BE_SAVED {
            get {
                return ResourceManager.GetString("CONFIGURATION_CANNOT_BE_SAVED", resourceCulture);
            }
        }
        
        public static string CONFIGURATION_NOT_SAVED_IN_THE_CONTROLLER_TRY_TO_WRITE_AGAIN {
            get {
                return ResourceManager.GetString("CONFIGURATION_NOT_SAVED_IN_THE_CONTROLLER_TRY_TO_WRITE_AGAIN", resourceCulture);
            }
        }
        
        public static string CONFIGURATION_READ_CORRECTLY_FROM_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("CONFIGURATION_READ_CORRECTLY_FROM_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string CONFIGURATION_SAVED {
            get {
                return ResourceManager.GetString("CONFIGURATION_SAVED", resourceCulture);
            }
        }
        
        public static string CONFIGURATOR_VERSION_INCOMPATIBLE_WITH_THE_PROGRAM_VERSION_IN_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("CONFIGURATOR_VERSION_INCOMPATIBLE_WITH_THE_PROGRAM_VERSION_IN_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string CONNECT_TO_THE_PANEL {
            get {
                return ResourceManager.GetString("CONNECT_TO_THE_PANEL", resourceCulture);
            }
        }
        
        public static string CONNECTED_TO_A_COM_PORT_THAT_IS_NOT_RESPONDING {
            get {
                return ResourceManager.GetString("CONNECTED_TO_A_COM_PORT_THAT_IS_NOT_RESPONDING", resourceCulture);
            }
        }
        
        public static string CONTROLLER_CONFIGURATION_NOT_READ_RETRY_READ {
            get {
                return ResourceManager.GetString("CONTROLLER_CONFIGURATION_NOT_READ_RETRY_READ", resourceCulture);
            }
        }
        
        public static string DAMAGED_FUSE {
            get {
                return ResourceManager.GetString("DAMAGED_FUSE", resourceCulture);
            }
        }
        
        public static string DATE_AND_TIME {
            get {
                return ResourceManager.GetString("DATE_AND_TIME", resourceCulture);
            }
        }
        
        public static string DeactivatingSmokeDetectors {
            get {
                return ResourceManager.GetString("DeactivatingSmokeDetectors", resourceCulture);
            }
        }
        
        public static string DeactivatingSmokeDetectors1 {
            get {
                return ResourceManager.GetString("DeactivatingSmokeDetectors1", resourceCulture);
            }
        }
        
        public static string DeactivatingSmokeDetectors2 {
            get {
                return ResourceManager.GetString("DeactivatingSmokeDetectors2", resourceCulture);
            }
        }
        
        public static string DELAY {
            get {
                return ResourceManager.GetString("DELAY", resourceCulture);
            }
        }
        
        public static string Delay060Sec {
            get {
                return ResourceManager.GetString("Delay060Sec", resourceCulture);
            }
        }
        
        public static string DELETE {
            get {
                return ResourceManager.GetString("DELETE", resourceCulture);
            }
        }
        
        public static string DELETE_CONFIGURATION_FROM_THE_PANEL {
            get {
                return ResourceManager.GetString("DELETE_CONFIGURATION_FROM_THE_PANEL", resourceCulture);
            }
        }
        
        public static string DELETE_LOGS_FROM_THE_PANEL {
            get {
                return ResourceManager.GetString("DELETE_LOGS_FROM_THE_PANEL", resourceCulture);
            }
        }
        
        public static string DIGITAL_CARD_NOT_FOUND {
            get {
                return ResourceManager.GetString("DIGITAL_CARD_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string digital10Monitored {
            get {
                return ResourceManager.GetString("digital10Monitored", resourceCulture);
            }
        }
        
        public static string digital11Monitored {
            get {
                return ResourceManager.GetString("digital11Monitored", resourceCulture);
            }
        }
        
        public static string digital12NotMonitored {
            get {
                return ResourceManager.GetString("digital12NotMonitored", resourceCulture);
            }
        }
        
        public static string digital13NotMonitored {
            get {
                return ResourceManager.GetString("digital13NotMonitored", resourceCulture);
            }
        }
        
        public static string digital1NotMonitored {
            get {
                return ResourceManager.GetString("digital1NotMonitored", resourceCulture);
            }
        }
        
        public static string digital2NotMonitored {
            get {
                return ResourceManager.GetString("digital2NotMonitored", resourceCulture);
            }
        }
        
        public static string digital3NotMonitored {
            get {
                return ResourceManager.GetString("digital3NotMonitored", resourceCulture);
            }
        }
        
        public static string digital4Monitored {
            get {
                return ResourceManager.GetString("digital4Monitored", resourceCulture);
            }
        }
        
        public static string digital5Monitored {
            get {
                return ResourceManager.GetString("digital5Monitored", resourceCulture);
            }
        }
        
        public static string digital6Monitored {
            get {
                return ResourceManager.GetString("digital6Monitored", resourceCulture);
            }
        }
        
        public static string digital7Monitored {
            get {
                return ResourceManager.GetString("digital7Monitored", resourceCulture);
            }
        }
        
        public static string digital8NotMonitoredMcpVentilation {
            get {
                return ResourceManager.GetString("digital8NotMonitoredMcpVentilation", resourceCulture);
            }
        }
        
        public static string digital9NotMonitoredMcpVentilation {
            get {
                return ResourceManager.GetString("digital9NotMonitoredMcpVentilation", resourceCulture);
            }
        }
        
        public static string digitalInput0Monitored {
            get {
                return ResourceManager.GetString("digitalInput0Monitored", resourceCulture);
            }
        }
        
        public static string digitalInput0NotMonitored {
            get {
                return ResourceManager.GetString("digitalInput0NotMonitored", resourceCulture);
            }
        }
        
        public static string digitalInput0NotMonitoredMcpVentilation {
            get {
                return ResourceManager.GetString("digitalInput0NotMonitoredMcpVentilation", resourceCulture);
            }
        }
        
        public static string DISCONNECT_WITH_THE_PANEL {
            get {
                return ResourceManager.GetString("DISCONNECT_WITH_THE_PANEL", resourceCulture);
            }
        }
        
        public static string DocumentationPdf {
            get {
                return ResourceManager.GetString("DocumentationPdf", resourceCulture);
            }
        }
        
        public static string DownloadingTheProgramVersion {
            get {
                return ResourceManager.GetString("DownloadingTheProgramVersion", resourceCulture);
            }
        }
        
        public static string EEPROM_MEMORY_FAULT {
            get {
                return ResourceManager.GetString("EEPROM_MEMORY_FAULT", resourceCulture);
            }
        }
        
        public static string ELECTRIC_STRIKE {
            get {
                return ResourceManager.GetString("ELECTRIC_STRIKE", resourceCulture);
            }
        }
        
        public static string ElectricStrikeX0Output {
            get {
                return ResourceManager.GetString("ElectricStrikeX0Output", resourceCulture);
            }
        }
        
        public static string electricStrikeX5 {
            get {
                return ResourceManager.GetString("electricStrikeX5", resourceCulture);
            }
        }
        
        public static string electricStrikeX6 {
            get {
                return ResourceManager.GetString("electricStrikeX6", resourceCulture);
            }
        }
        
        public static string EMPTY_CONFIGURATION_IN_PANEL_CREATE_AND_SAVE_CONFIGURATION_FIRST {
            get {
                return ResourceManager.GetString("EMPTY_CONFIGURATION_IN_PANEL_CREATE_AND_SAVE_CONFIGURATION_FIRST", resourceCulture);
            }
        }
        
        public static string END {
            get {
                return ResourceManager.GetString("END", resourceCulture);
            }
        }
        
        public static string ENTER_DATE_AND_TIME {
            get {
                return ResourceManager.GetString("ENTER_DATE_AND_TIME", resourceCulture);
            }
        }
        
        public static string ErasingFlashMemory {
            get {
                return ResourceManager.GetString("ErasingFlashMemory", resourceCulture);
            }
        }
        
        public static string EXTERNAL_QUARTZ_FAULT {
            get {
                return ResourceManager.GetString("EXTERNAL_QUARTZ_FAULT", resourceCulture);
            }
        }
        
        public static string Failure {
            get {
                return ResourceManager.GetString("Failure", resourceCulture);
            }
        }
        
        public static string FAILURE_ACTIVE {
            get {
                return ResourceManager.GetString("FAILURE_ACTIVE", resourceCulture);
            }
        }
        
        public static string FAILURE_NOT_ACTIVE {
            get {
                return ResourceManager.GetString("FAILURE_NOT_ACTIVE", resourceCulture);
            }
        }
        
        public static string FAILURE_RESET_END {
            get {
                return ResourceManager.GetString("FAILURE_RESET_END", resourceCulture);
            }
        }
        
        public static string FAILURE_RESET_START {
            get {
                return ResourceManager.GetString("FAILURE_RESET_START", resourceCulture);
            }
        }
        
        public static string FAS {
            get {
                return ResourceManager.GetString("FAS", resourceCulture);
            }
        }
        
        public static string FAULT_INDICATOR {
            get {
                return ResourceManager.GetString("FAULT_INDICATOR", resourceCulture);
            }
        }
        
        public static string FAULT_TO_FAS {
            get {
                return ResourceManager.GetString("FAULT_TO_FAS", resourceCulture);
            }
        }
        
        public static string FaultInStructure0Implementation {
            get {
                return ResourceManager.GetString("FaultInStructure0Implementation", resourceCulture);
            }
        }
        
        public static string FaultMemorySpaceExceededConfigurationTakesUpTooMuchSpace {
            get {
                return ResourceManager.GetString("FaultMemorySpaceExceededConfigurationTakesUpTooMuchSpace", resourceCulture);
            }
        }
        
        public static string FaultZeroSizeOfStructure0 {
            get {
                return ResourceManager.GetString("FaultZeroSizeOfStructure0", resourceCulture);
            }
        }
        
        public static string FIRE {
            get {
                return ResourceManager.GetString("FIRE", resourceCulture);
            }
        }
        
        public static string FIRE_INDICATOR {
            get {
                return ResourceManager.GetString("FIRE_INDICATOR", resourceCulture);
            }
        }
        
        public static string FIRE_MCP {
            get {
                return ResourceManager.GetString("FIRE_MCP", resourceCulture);
            }
        }
        
        public static string FIRE_TO_FAS {
            get {
                return ResourceManager.GetString("FIRE_TO_FAS", resourceCulture);
            }
        }
        
        public static string FIRE_TO_POWER_SUPPLY {
            get {
                return ResourceManager.GetString("FIRE_TO_POWER_SUPPLY", resourceCulture);
            }
        }
        
        public static string FIRE_ZONE {
            get {
                return ResourceManager.GetString("FIRE_ZONE", resourceCulture);
            }
        }
        
        public static string FIRE_ZONE_WORK_CONFIRMATION {
            get {
                return ResourceManager.GetString("FIRE_ZONE_WORK_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string FLASH_MEMORY_FAULT {
            get {
                return ResourceManager.GetString("FLASH_MEMORY_FAULT", resourceCulture);
            }
        }
        
        public static string FUNCTION {
            get {
                return ResourceManager.GetString("FUNCTION", resourceCulture);
            }
        }
        
        public static string FUSE_DAMAGE {
            get {
                return ResourceManager.GetString("FUSE_DAMAGE", resourceCulture);
            }
        }
        
        public static string FuseX5Damage {
            get {
                return ResourceManager.GetString("FuseX5Damage", resourceCulture);
            }
        }
        
        public static string FuseX6Damage {
            get {
                return ResourceManager.GetString("FuseX6Damage", resourceCulture);
            }
        }
        
        public static string HIDE {
            get {
                return ResourceManager.GetString("HIDE", resourceCulture);
            }
        }
        
        public static string HideSmall {
            get {
                return ResourceManager.GetString("HideSmall", resourceCulture);
            }
        }
        
        public static string HOUR_FROM_WHEN_VENTILATION_WILL_BE_STARTED {
            get {
                return ResourceManager.GetString("HOUR_FROM_WHEN_VENTILATION_WILL_BE_STARTED", resourceCulture);
            }
        }
        
        public static string INCORRECT_DATA_THE_CONFIGURATION_HAS_NOT_BEEN_SAVED {
            get {
                return ResourceManager.GetString("INCORRECT_DATA_THE_CONFIGURATION_HAS_NOT_BEEN_SAVED", resourceCulture);
            }
        }
        
        public static string INCORRECT_STRUCTURES {
            get {
                return ResourceManager.GetString("INCORRECT_STRUCTURES", resourceCulture);
            }
        }
        
        public static string INDEFINITE_STATE {
            get {
                return ResourceManager.GetString("INDEFINITE_STATE", resourceCulture);
            }
        }
        
        public static string INPUT {
            get {
                return ResourceManager.GetString("INPUT", resourceCulture);
            }
        }
        
        public static string INPUT_STATE {
            get {
                return ResourceManager.GetString("INPUT_STATE", resourceCulture);
            }
        }
        
        public static string INPUTS {
            get {
                return ResourceManager.GetString("INPUTS", resourceCulture);
            }
        }
        
        public static string IS_CLOSING {
            get {
                return ResourceManager.GetString("IS_CLOSING", resourceCulture);
            }
        }
        
        public static string IS_OPENING {
            get {
                return ResourceManager.GetString("IS_OPENING", resourceCulture);
            }
        }
        
        public static string LIGHT_BEACON {
            get {
                return ResourceManager.GetString("LIGHT_BEACON", resourceCulture);
            }
        }
        
        public static string LIGHT_BEACON_1 {
            get {
                return ResourceManager.GetString("LIGHT_BEACON_1", resourceCulture);
            }
        }
        
        public static string LIGHT_BEACON_2 {
            get {
                return ResourceManager.GetString("LIGHT_BEACON_2", resourceCulture);
            }
        }
        
        public static string LightBeacon0Output {
            get {
                return ResourceManager.GetString("LightBeacon0Output", resourceCulture);
            }
        }
        
        public static string lightBeacon1 {
            get {
                return ResourceManager.GetString("lightBeacon1", resourceCulture);
            }
        }
        
        public static string lightBeacon2 {
            get {
                return ResourceManager.GetString("lightBeacon2", resourceCulture);
            }
        }
        
        public static string LightBeaconOutput {
            get {
                return ResourceManager.GetString("LightBeaconOutput", resourceCulture);
            }
        }
        
        public static string LIMIT_SWITCH {
            get {
                return ResourceManager.GetString("LIMIT_SWITCH", resourceCulture);
            }
        }
        
        public static string LOAD_CONFIGURATION_FROM_THE_PANEL {
            get {
                return ResourceManager.GetString("LOAD_CONFIGURATION_FROM_THE_PANEL", resourceCulture);
            }
        }
        
        public static string LOG_DESCRIPTION {
            get {
                return ResourceManager.GetString("LOG_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string LOG_RECORD_READ_FROM_PANEL_MEMORY {
            get {
                return ResourceManager.GetString("LOG_RECORD_READ_FROM_PANEL_MEMORY", resourceCulture);
            }
        }
        
        public static string LOG_TYPE {
            get {
                return ResourceManager.GetString("LOG_TYPE", resourceCulture);
            }
        }
        
        public static string Logs {
            get {
                return ResourceManager.GetString("Logs", resourceCulture);
            }
        }
        
        public static string LOGS_DELETED {
            get {
                return ResourceManager.GetString("LOGS_DELETED", resourceCulture);
            }
        }
        
        public static string LOGS_DELETED_DONE {
            get {
                return ResourceManager.GetString("LOGS_DELETED_DONE", resourceCulture);
            }
        }
        
        public static string MCP {
            get {
                return ResourceManager.GetString("MCP", resourceCulture);
            }
        }
        
        public static string mcp1Monitored {
            get {
                return ResourceManager.GetString("mcp1Monitored", resourceCulture);
            }
        }
        
        public static string mcp2Monitored {
            get {
                return ResourceManager.GetString("mcp2Monitored", resourceCulture);
            }
        }
        
        public static string mcp3Monitored {
            get {
                return ResourceManager.GetString("mcp3Monitored", resourceCulture);
            }
        }
        
        public static string mcp4Monitored {
            get {
                return ResourceManager.GetString("mcp4Monitored", resourceCulture);
            }
        }
        
        public static string mcp5Monitored {
            get {
                return ResourceManager.GetString("mcp5Monitored", resourceCulture);
            }
        }
        
        public static string mcp6Monitored {
            get {
                return ResourceManager.GetString("mcp6Monitored", resourceCulture);
            }
        }
        
        public static string McpIndicator0Output {
            get {
                return ResourceManager.GetString("McpIndicator0Output", resourceCulture);
            }
        }
        
        public static string mcpIndicator1 {
            get {
                return ResourceManager.GetString("mcpIndicator1", resourceCulture);
            }
        }
        
        public static string mcpIndicator10 {
            get {
                return ResourceManager.GetString("mcpIndicator10", resourceCulture);
            }
        }
        
        public static string mcpIndicator2 {
            get {
                return ResourceManager.GetString("mcpIndicator2", resourceCulture);
            }
        }
        
        public static string mcpIndicator3 {
            get {
                return ResourceManager.GetString("mcpIndicator3", resourceCulture);
            }
        }
        
        public static string mcpIndicator4 {
            get {
                return ResourceManager.GetString("mcpIndicator4", resourceCulture);
            }
        }
        
        public static string mcpIndicator5 {
            get {
                return ResourceManager.GetString("mcpIndicator5", resourceCulture);
            }
        }
        
        public static string mcpIndicator6 {
            get {
                return ResourceManager.GetString("mcpIndicator6", resourceCulture);
            }
        }
        
        public static string mcpIndicator7 {
            get {
                return ResourceManager.GetString("mcpIndicator7", resourceCulture);
            }
        }
        
        public static string mcpIndicator8 {
            get {
                return ResourceManager.GetString("mcpIndicator8", resourceCulture);
            }
        }
        
        public static string mcpIndicator9 {
            get {
                return ResourceManager.GetString("mcpIndicator9", resourceCulture);
            }
        }
        
        public static string McpIndicatorOutput {
            get {
                return ResourceManager.GetString("McpIndicatorOutput", resourceCulture);
            }
        }
        
        public static string mcpInput0Monitored {
            get {
                return ResourceManager.GetString("mcpInput0Monitored", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NO_COMMUNICATION_CHECK_THE_COM_PORT {
            get {
                return ResourceManager.GetString("NO_COMMUNICATION_CHECK_THE_COM_PORT", resourceCulture);
            }
        }
        
        public static string NO_COMMUNICATION_WITH_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("NO_COMMUNICATION_WITH_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string NO_CONFIGURATION_FILE_0Xml {
            get {
                return ResourceManager.GetString("NO_CONFIGURATION_FILE_0Xml", resourceCulture);
            }
        }
        
        public static string NO_CONFIGURATION_FILE0 {
            get {
                return ResourceManager.GetString("NO_CONFIGURATION_FILE0", resourceCulture);
            }
        }
        
        public static string NO_CONFIGURATION_LOAD_THE_CONFIGURATION_TO_EDIT_ADDITIONAL_MODULES {
            get {
                return ResourceManager.GetString("NO_CONFIGURATION_LOAD_THE_CONFIGURATION_TO_EDIT_ADDITIONAL_MODULES", resourceCulture);
            }
        }
        
        public static string NO_CONFIGURATION_LOADED_IN_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("NO_CONFIGURATION_LOADED_IN_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string NO_CONFIRMATION_OF_WORK {
            get {
                return ResourceManager.GetString("NO_CONFIRMATION_OF_WORK", resourceCulture);
            }
        }
        
        public static string NO_CONNECTION_TO_DEVICE {
            get {
                return ResourceManager.GetString("NO_CONNECTION_TO_DEVICE", resourceCulture);
            }
        }
        
        public static string NO_DOCUMENTATION_FILE {
            get {
                return ResourceManager.GetString("NO_DOCUMENTATION_FILE", resourceCulture);
            }
        }
        
        public static string NO_PCB_WITH_MONITORING {
            get {
                return ResourceManager.GetString("NO_PCB_WITH_MONITORING", resourceCulture);
            }
        }
        
        public static string NO_SCHEDULES_CONFIGURATION {
            get {
                return ResourceManager.GetString("NO_SCHEDULES_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string NO_ZONE {
            get {
                return ResourceManager.GetString("NO_ZONE", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NOT_ACTIVE {
            get {
                return ResourceManager.GetString("NOT_ACTIVE", resourceCulture);
            }
        }
        
        public static string NOT_ACTIVE_STATE {
            get {
                return ResourceManager.GetString("NOT_ACTIVE_STATE", resourceCulture);
            }
        }
        
        public static string notSelected {
            get {
                return ResourceManager.GetString("notSelected", resourceCulture);
            }
        }
        
        public static string NUMBER {
            get {
                return ResourceManager.GetString("NUMBER", resourceCulture);
            }
        }
        
        public static string OPEN_CIRCUIT {
            get {
                return ResourceManager.GetString("OPEN_CIRCUIT", resourceCulture);
            }
        }
        
        public static string OPEN_CIRCUIT_ON_OUTPUT {
            get {
                return ResourceManager.GetString("OPEN_CIRCUIT_ON_OUTPUT", resourceCulture);
            }
        }
        
        public static string OpenCircuitOnX5Output {
            get {
                return ResourceManager.GetString("OpenCircuitOnX5Output", resourceCulture);
            }
        }
        
        public static string OpenCircuitOnX6Output {
            get {
                return ResourceManager.GetString("OpenCircuitOnX6Output", resourceCulture);
            }
        }
        
        public static string OPENING_DELAY {
            get {
                return ResourceManager.GetString("OPENING_DELAY", resourceCulture);
            }
        }
        
        public static string OPENING_TIME_IN_ALARM_AFTER_THIS_TIME_THERE_WILL_BE_SHORT_CLOSING_AND_REOPENING {
            get {
                return ResourceManager.GetString("OPENING_TIME_IN_ALARM_AFTER_THIS_TIME_THERE_WILL_BE_SHORT_CLOSING_AND_REOPENING", resourceCulture);
            }
        }
        
        public static string OperatingTime060Min {
            get {
                return ResourceManager.GetString("OperatingTime060Min", resourceCulture);
            }
        }
        
        public static string OUTPUT {
            get {
                return ResourceManager.GetString("OUTPUT", resourceCulture);
            }
        }
        
        public static string OUTPUT_ACTIVE {
            get {
                return ResourceManager.GetString("OUTPUT_ACTIVE", resourceCulture);
            }
        }
        
        public static string OUTPUT_NOT_ACTIVE {
            get {
                return ResourceManager.GetString("OUTPUT_NOT_ACTIVE", resourceCulture);
            }
        }
        
        public static string OUTPUT_STATE {
            get {
                return ResourceManager.GetString("OUTPUT_STATE", resourceCulture);
            }
        }
        
        public static string OUTPUTS {
            get {
                return ResourceManager.GetString("OUTPUTS", resourceCulture);
            }
        }
        
        public static string PANEL_WORK_CONFIRMATION {
            get {
                return ResourceManager.GetString("PANEL_WORK_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string potentialFree1 {
            get {
                return ResourceManager.GetString("potentialFree1", resourceCulture);
            }
        }
        
        public static string potentialFree2 {
            get {
                return ResourceManager.GetString("potentialFree2", resourceCulture);
            }
        }
        
        public static string potentialFree3 {
            get {
                return ResourceManager.GetString("potentialFree3", resourceCulture);
            }
        }
        
        public static string potentialFree4 {
            get {
                return ResourceManager.GetString("potentialFree4", resourceCulture);
            }
        }
        
        public static string potentialFree5 {
            get {
                return ResourceManager.GetString("potentialFree5", resourceCulture);
            }
        }
        
        public static string potentialFree6 {
            get {
                return ResourceManager.GetString("potentialFree6", resourceCulture);
            }
        }
        
        public static string potentialFree7 {
            get {
                return ResourceManager.GetString("potentialFree7", resourceCulture);
            }
        }
        
        public static string PotentialFreeOutput {
            get {
                return ResourceManager.GetString("PotentialFreeOutput", resourceCulture);
            }
        }
        
        public static string POWER_FROM_BATERIES_END {
            get {
                return ResourceManager.GetString("POWER_FROM_BATERIES_END", resourceCulture);
            }
        }
        
        public static string POWER_FROM_BATTERIES {
            get {
                return ResourceManager.GetString("POWER_FROM_BATTERIES", resourceCulture);
            }
        }
        
        public static string POWER_FROM_BATTERIES_START {
            get {
                return ResourceManager.GetString("POWER_FROM_BATTERIES_START", resourceCulture);
            }
        }
        
        public static string POWER_SUPPLY_FAULT_GENERAL_FAULT {
            get {
                return ResourceManager.GetString("POWER_SUPPLY_FAULT_GENERAL_FAULT", resourceCulture);
            }
        }
        
        public static string POWER_SUPPLY_GENERAL_FAULT {
            get {
                return ResourceManager.GetString("POWER_SUPPLY_GENERAL_FAULT", resourceCulture);
            }
        }
        
        public static string POWER_SUPPLY_MAINS_LOSS {
            get {
                return ResourceManager.GetString("POWER_SUPPLY_MAINS_LOSS", resourceCulture);
            }
        }
        
        public static string PREALARM {
            get {
                return ResourceManager.GetString("PREALARM", resourceCulture);
            }
        }
        
        public static string PREALARM_ACTIVE {
            get {
                return ResourceManager.GetString("PREALARM_ACTIVE", resourceCulture);
            }
        }
        
        public static string PREVIOUS {
            get {
                return ResourceManager.GetString("PREVIOUS", resourceCulture);
            }
        }
        
        public static string PROGRAM_START {
            get {
                return ResourceManager.GetString("PROGRAM_START", resourceCulture);
            }
        }
        
        public static string READ_INPUT_OUTPUT_STATES {
            get {
                return ResourceManager.GetString("READ_INPUT_OUTPUT_STATES", resourceCulture);
            }
        }
        
        public static string READ_STATES_IN_OUT {
            get {
                return ResourceManager.GetString("READ_STATES_IN_OUT", resourceCulture);
            }
        }
        
        public static string READ_THE_CONFIGURATION_FROM_THE_CONTROLLER_AND_TURN_ON_THE_STATE_READING {
            get {
                return ResourceManager.GetString("READ_THE_CONFIGURATION_FROM_THE_CONTROLLER_AND_TURN_ON_THE_STATE_READING", resourceCulture);
            }
        }
        
        public static string ReadingDateAndTimeD {
            get {
                return ResourceManager.GetString("ReadingDateAndTimeD", resourceCulture);
            }
        }
        
        public static string ReadingInputsD {
            get {
                return ResourceManager.GetString("ReadingInputsD", resourceCulture);
            }
        }
        
        public static string ReadingOutputsD {
            get {
                return ResourceManager.GetString("ReadingOutputsD", resourceCulture);
            }
        }
        
        public static string ReadingProgramSettingsD {
            get {
                return ResourceManager.GetString("ReadingProgramSettingsD", resourceCulture);
            }
        }
        
        public static string ReadingShedule {
            get {
                return ResourceManager.GetString("ReadingShedule", resourceCulture);
            }
        }
        
        public static string RESERVED {
            get {
                return ResourceManager.GetString("RESERVED", resourceCulture);
            }
        }
        
        public static string RESET {
            get {
                return ResourceManager.GetString("RESET", resourceCulture);
            }
        }
        
        public static string RESET_ACTIVE {
            get {
                return ResourceManager.GetString("RESET_ACTIVE", resourceCulture);
            }
        }
        
        public static string ResetOnPCBBoard {
            get {
                return ResourceManager.GetString("ResetOnPCBBoard", resourceCulture);
            }
        }
        
        public static string REVERSIBLE {
            get {
                return ResourceManager.GetString("REVERSIBLE", resourceCulture);
            }
        }
        
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        
        public static string SAVE_ADDITIONAL_MODULES {
            get {
                return ResourceManager.GetString("SAVE_ADDITIONAL_MODULES", resourceCulture);
            }
        }
        
        public static string SAVE_CONFIGURATION {
            get {
                return ResourceManager.GetString("SAVE_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string SAVE_CONFIGURATION_IN_THE_PANEL {
            get {
                return ResourceManager.GetString("SAVE_CONFIGURATION_IN_THE_PANEL", resourceCulture);
            }
        }
        
        public static string SAVE_INPUT {
            get {
                return ResourceManager.GetString("SAVE_INPUT", resourceCulture);
            }
        }
        
        public static string SAVE_SCHEDULE {
            get {
                return ResourceManager.GetString("SAVE_SCHEDULE", resourceCulture);
            }
        }
        
        public static string SAVE_THE_CONFIGURATION_UNDER_THE_SAME_NAME {
            get {
                return ResourceManager.GetString("SAVE_THE_CONFIGURATION_UNDER_THE_SAME_NAME", resourceCulture);
            }
        }
        
        public static string SavingDateAndTimeD {
            get {
                return ResourceManager.GetString("SavingDateAndTimeD", resourceCulture);
            }
        }
        
        public static string SavingInputsD {
            get {
                return ResourceManager.GetString("SavingInputsD", resourceCulture);
            }
        }
        
        public static string SavingOutputsD {
            get {
                return ResourceManager.GetString("SavingOutputsD", resourceCulture);
            }
        }
        
        public static string SavingProgramSettingsD {
            get {
                return ResourceManager.GetString("SavingProgramSettingsD", resourceCulture);
            }
        }
        
        public static string SavingShedule {
            get {
                return ResourceManager.GetString("SavingShedule", resourceCulture);
            }
        }
        
        public static string SCHEDULE_CANNOT_BE_SAVED_THE_HOUR_OF_THE_END_OF_VENTILATION_CANNOT_BE_LESS_THAN_THE_HOUR_OF_THE_START {
            get {
                return ResourceManager.GetString("SCHEDULE_CANNOT_BE_SAVED_THE_HOUR_OF_THE_END_OF_VENTILATION_CANNOT_BE_LESS_THAN_THE_HOUR_OF_THE_START", resourceCulture);
            }
        }
        
        public static string SELECT_CONFIGURATION_TO_ENTER_SCHEDULE_SETTINGS {
            get {
                return ResourceManager.GetString("SELECT_CONFIGURATION_TO_ENTER_SCHEDULE_SETTINGS", resourceCulture);
            }
        }
        
        public static string SELECT_CONFIGURATION_TO_ENTER_THE_PROGRAM_SETTINGS {
            get {
                return ResourceManager.GetString("SELECT_CONFIGURATION_TO_ENTER_THE_PROGRAM_SETTINGS", resourceCulture);
            }
        }
        
        public static string SELECT_CONFIGURATIONS_TO_SAVE_IT_IN_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("SELECT_CONFIGURATIONS_TO_SAVE_IT_IN_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string SELECT_THE_ZONE {
            get {
                return ResourceManager.GetString("SELECT_THE_ZONE", resourceCulture);
            }
        }
        
        public static string SELECTED_LOG_HAS_BEEN_DELETED {
            get {
                return ResourceManager.GetString("SELECTED_LOG_HAS_BEEN_DELETED", resourceCulture);
            }
        }
        
        public static string SelectedRowWasPreviouslyDeletedFromTheDatabase {
            get {
                return ResourceManager.GetString("SelectedRowWasPreviouslyDeletedFromTheDatabase", resourceCulture);
            }
        }
        
        public static string SERVICE_MODE_END {
            get {
                return ResourceManager.GetString("SERVICE_MODE_END", resourceCulture);
            }
        }
        
        public static string SERVICE_MODE_START {
            get {
                return ResourceManager.GetString("SERVICE_MODE_START", resourceCulture);
            }
        }
        
        public static string SHEDULE {
            get {
                return ResourceManager.GetString("SHEDULE", resourceCulture);
            }
        }
        
        public static string SHORT_CIRCUIT {
            get {
                return ResourceManager.GetString("SHORT_CIRCUIT", resourceCulture);
            }
        }
        
        public static string SHORT_CIRCUIT_ON_OUTPUT {
            get {
                return ResourceManager.GetString("SHORT_CIRCUIT_ON_OUTPUT", resourceCulture);
            }
        }
        
        public static string SHOW {
            get {
                return ResourceManager.GetString("SHOW", resourceCulture);
            }
        }
        
        public static string ShowSmall {
            get {
                return ResourceManager.GetString("ShowSmall", resourceCulture);
            }
        }
        
        public static string SMOKE_DETECTOR_ACTIVE {
            get {
                return ResourceManager.GetString("SMOKE_DETECTOR_ACTIVE", resourceCulture);
            }
        }
        
        public static string smokeDetectors1 {
            get {
                return ResourceManager.GetString("smokeDetectors1", resourceCulture);
            }
        }
        
        public static string smokeDetectors2 {
            get {
                return ResourceManager.GetString("smokeDetectors2", resourceCulture);
            }
        }
        
        public static string smokeDetectors3 {
            get {
                return ResourceManager.GetString("smokeDetectors3", resourceCulture);
            }
        }
        
        public static string smokeDetectors4 {
            get {
                return ResourceManager.GetString("smokeDetectors4", resourceCulture);
            }
        }
        
        public static string SmokeDetectorsDeactivationInput0 {
            get {
                return ResourceManager.GetString("SmokeDetectorsDeactivationInput0", resourceCulture);
            }
        }
        
        public static string smokeDetectorsInput0 {
            get {
                return ResourceManager.GetString("smokeDetectorsInput0", resourceCulture);
            }
        }
        
        public static string SOUNDER_BEACON {
            get {
                return ResourceManager.GetString("SOUNDER_BEACON", resourceCulture);
            }
        }
        
        public static string SOUNDER_BEACON_1 {
            get {
                return ResourceManager.GetString("SOUNDER_BEACON_1", resourceCulture);
            }
        }
        
        public static string SOUNDER_BEACON_2 {
            get {
                return ResourceManager.GetString("SOUNDER_BEACON_2", resourceCulture);
            }
        }
        
        public static string SounderBeacon0Output {
            get {
                return ResourceManager.GetString("SounderBeacon0Output", resourceCulture);
            }
        }
        
        public static string sounderBeacon1 {
            get {
                return ResourceManager.GetString("sounderBeacon1", resourceCulture);
            }
        }
        
        public static string sounderBeacon2 {
            get {
                return ResourceManager.GetString("sounderBeacon2", resourceCulture);
            }
        }
        
        public static string SounderBeaconOutput {
            get {
                return ResourceManager.GetString("SounderBeaconOutput", resourceCulture);
            }
        }
        
        public static string STANDARD {
            get {
                return ResourceManager.GetString("STANDARD", resourceCulture);
            }
        }
        
        public static string STANDBY_INDICATOR {
            get {
                return ResourceManager.GetString("STANDBY_INDICATOR", resourceCulture);
            }
        }
        
        public static string START {
            get {
                return ResourceManager.GetString("START", resourceCulture);
            }
        }
        
        public static string START_VENTILATION {
            get {
                return ResourceManager.GetString("START_VENTILATION", resourceCulture);
            }
        }
        
        public static string STATE {
            get {
                return ResourceManager.GetString("STATE", resourceCulture);
            }
        }
        
        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }
        
        public static string STOP {
            get {
                return ResourceManager.GetString("STOP", resourceCulture);
            }
        }
        
        public static string STOP_READING_INPUT_OUTPUT_STATES {
            get {
                return ResourceManager.GetString("STOP_READING_INPUT_OUTPUT_STATES", resourceCulture);
            }
        }
        
        public static string STOP_VENTILATION {
            get {
                return ResourceManager.GetString("STOP_VENTILATION", resourceCulture);
            }
        }
        
        public static string STOPPED {
            get {
                return ResourceManager.GetString("STOPPED", resourceCulture);
            }
        }
        
        public static string SUPERVISION {
            get {
                return ResourceManager.GetString("SUPERVISION", resourceCulture);
            }
        }
        
        public static string SUPERVISION_DEFAULT {
            get {
                return ResourceManager.GetString("SUPERVISION_DEFAULT", resourceCulture);
            }
        }
        
        public static string THE_CONFIGURATION_HAS_BEEN_CORRECTLY_SAVED_IN_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("THE_CONFIGURATION_HAS_BEEN_CORRECTLY_SAVED_IN_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string THE_DATE_AND_TIME_HAVE_BEEN_SAVED_IN_THE_CONTROLLER {
            get {
                return ResourceManager.GetString("THE_DATE_AND_TIME_HAVE_BEEN_SAVED_IN_THE_CONTROLLER", resourceCulture);
            }
        }
        
        public static string THE_OPENING_TIME_IN_THE_ALARM_MUST_BE_LESS_OR_EQUAL_TO_THE_ACTUATORS_CLOSING_TIME {
            get {
                return ResourceManager.GetString("THE_OPENING_TIME_IN_THE_ALARM_MUST_BE_LESS_OR_EQUAL_TO_THE_ACTUATORS_CLOSING_TIME", resourceCulture);
            }
        }
        
        public static string THE_SPECIFIED_FILE_CANNOT_BE_FOUND {
            get {
                return ResourceManager.GetString("THE_SPECIFIED_FILE_CANNOT_BE_FOUND", resourceCulture);
            }
        }
        
        public static string THE_TIME_UNTIL_WHEN_THE_VENTILATION_IS_TO_RUN {
            get {
                return ResourceManager.GetString("THE_TIME_UNTIL_WHEN_THE_VENTILATION_IS_TO_RUN", resourceCulture);
            }
        }
        
        public static string theCollectionWasModifiedAfterCreatingTheSpeechOfTheCalculatingModule {
            get {
                return ResourceManager.GetString("theCollectionWasModifiedAfterCreatingTheSpeechOfTheCalculatingModule", resourceCulture);
            }
        }
        
        public static string TheConfigurationFileCouldNotBeLoadedChooseTheCorrectFile {
            get {
                return ResourceManager.GetString("TheConfigurationFileCouldNotBeLoadedChooseTheCorrectFile", resourceCulture);
            }
        }
        
        public static string TIME_IN_MINUTES_BETWEEN_STARTS_OF_VENTILATION {
            get {
                return ResourceManager.GetString("TIME_IN_MINUTES_BETWEEN_STARTS_OF_VENTILATION", resourceCulture);
            }
        }
        
        public static string TIME_IN_MINUTES_DEFINING_HOW_LONG_VENTILATION_IS_TO_BE_ACTIVE_IN_A_GIVEN_ZONE {
            get {
                return ResourceManager.GetString("TIME_IN_MINUTES_DEFINING_HOW_LONG_VENTILATION_IS_TO_BE_ACTIVE_IN_A_GIVEN_ZONE", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string VENTILATION {
            get {
                return ResourceManager.GetString("VENTILATION", resourceCulture);
            }
        }
        
        public static string VENTILATION_CANNOT_BE_SELECTED_BECAUSE_IT_HAS_BEEN_USED_ON_OUTPUT0 {
            get {
                return ResourceManager.GetString("VENTILATION_CANNOT_BE_SELECTED_BECAUSE_IT_HAS_BEEN_USED_ON_OUTPUT0", resourceCulture);
            }
        }
        
        public static string VENTILATION_INDICATOR {
            get {
                return ResourceManager.GetString("VENTILATION_INDICATOR", resourceCulture);
            }
        }
        
        public static string VENTILATION_ZONE {
            get {
                return ResourceManager.GetString("VENTILATION_ZONE", resourceCulture);
            }
        }
        
        public static string VentilationOpeningTimeInSeconds {
            get {
                return ResourceManager.GetString("VentilationOpeningTimeInSeconds", resourceCulture);
            }
        }
        
        public static string VentilationTimeInMinutes {
            get {
                return ResourceManager.GetString("VentilationTimeInMinutes", resourceCulture);
            }
        }
        
        public static string WHEATHER_STATION {
            get {
                return ResourceManager.GetString("WHEATHER_STATION", resourceCulture);
            }
        }
        
        public static string WORK_CONFIRMATION {
            get {
                return ResourceManager.GetString("WORK_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string WORK_CONFIRMATION_CANNOT_BE_SELECTED_BECAUSE_IT_HAS_BEEN_USED_ON_OUTPUT0 {
            get {
                return ResourceManager.GetString("WORK_CONFIRMATION_CANNOT_BE_SELECTED_BECAUSE_IT_HAS_BEEN_USED_ON_OUTPUT0", resourceCulture);
            }
        }
            
        public static string COINCIDENCE {
            get {
                return ResourceManager.GetString("COINCIDENCE", resourceCulture);
            }
        }
        
        public static string DEMO_CONFIGURATION {
            get {
                return ResourceManager.GetString("DEMO_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string EXTENSION_BOARD {
            get {
                return ResourceManager.GetString("EXTENSION_BOARD", resourceCulture);
            }
        }
        
        public static string FRAMES {
            get {
                return ResourceManager.GetString("FRAMES", resourceCulture);
            }
        }
        
        public static string GENERAL_FAILURE {
            get {
                return ResourceManager.GetString("GENERAL_FAILURE", resourceCulture);
            }
        }
        
        public static string HOLDERS_TYPE {
            get {
                return ResourceManager.GetString("HOLDERS_TYPE", resourceCulture);
            }
        }
        
        public static string INVERSION {
            get {
                return ResourceManager.GetString("INVERSION", resourceCulture);
            }
        }
        
        public static string NEW_CONFIGURATION {
            get {
                return ResourceManager.GetString("NEW_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string OPEN_CONFIGURATION_FILE {
            get {
                return ResourceManager.GetString("OPEN_CONFIGURATION_FILE", resourceCulture);
            }
        }
        
        public static string PANEL {
            get {
                return ResourceManager.GetString("PANEL", resourceCulture);
            }
        }
        
        public static string PROGRAM_SETTINGS {
            get {
                return ResourceManager.GetString("PROGRAM_SETTINGS", resourceCulture);
            }
        }
        
        public static string READ {
            get {
                return ResourceManager.GetString("READ", resourceCulture);
            }
        }
        
        public static string RECORD_OK {
            get {
                return ResourceManager.GetString("RECORD_OK", resourceCulture);
            }
        }
        
        public static string REVERSE_POLARITY {
            get {
                return ResourceManager.GetString("REVERSE_POLARITY", resourceCulture);
            }
        }
        
        public static string VERSION {
            get {
                return ResourceManager.GetString("VERSION", resourceCulture);
            }
        }
    }
}
