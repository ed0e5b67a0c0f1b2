namespace FENVAVEL.Desktop.Modules.Configuration.Resources {
    using System;
    
    
    /// <summary>
    ///   Strongly-typed resource class for the configuration module's strings (its .resx is absent: the strings are not in this build).
    /// </summary>
    public class ConfigurationStringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ConfigurationStringResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("FENVAVEL.Desktop.Modules.Configuration.Resources.ConfigurationStringResources", typeof(ConfigurationStringResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddEdidExecutionError_Body {
            get {
                return ResourceManager.GetString("AddEdidExecutionError_Body", resourceCulture);
            }
        }
        
        public static string AddEdidExecutionError_Title {
            get {
                return ResourceManager.GetString("AddEdidExecutionError_Title", resourceCulture);
            }
        }
        
        public static string AddEdidInvalidData_Body {
            get {
                return ResourceManager.GetString("AddEdidInvalidData_Body", resourceCulture);
            }
        }
        
        public static string AddEdidInvalidData_Title {
            get {
                return ResourceManager.GetString("AddEdidInvalidData_Title", resourceCulture);
            }
        }
        
        public static string AddEdidMaxUserEntriesReached_Body {
            get {
                return ResourceManager.GetString("AddEdidMaxUserEntriesReached_Body", resourceCulture);
            }
        }
        
        public static string AddEdidMaxUserEntriesReached_Title {
            get {
                return ResourceManager.GetString("AddEdidMaxUserEntriesReached_Title", resourceCulture);
            }
        }
        
        public static string AddEdidMissingIDs_Body {
            get {
                return ResourceManager.GetString("AddEdidMissingIDs_Body", resourceCulture);
            }
        }
        
        public static string AddEdidMissingIDs_Title {
            get {
                return ResourceManager.GetString("AddEdidMissingIDs_Title", resourceCulture);
            }
        }
        
        public static string AdvancedTimingWarning_Body {
            get {
                return ResourceManager.GetString("AdvancedTimingWarning_Body", resourceCulture);
            }
        }
        
        public static string AdvancedTimingWarning_Title {
            get {
                return ResourceManager.GetString("AdvancedTimingWarning_Title", resourceCulture);
            }
        }
        
        public static string ApplyConfigurationError {
            get {
                return ResourceManager.GetString("ApplyConfigurationError", resourceCulture);
            }
        }
        
        public static string ApplyEdid_Body {
            get {
                return ResourceManager.GetString("ApplyEdid_Body", resourceCulture);
            }
        }
        
        public static string ApplyEdid_Title {
            get {
                return ResourceManager.GetString("ApplyEdid_Title", resourceCulture);
            }
        }
        
        public static string ConfigurationManagerApplyConfigurationTabTitle {
            get {
                return ResourceManager.GetString("ConfigurationManagerApplyConfigurationTabTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationManagerCanvasSetupTabTitle {
            get {
                return ResourceManager.GetString("ConfigurationManagerCanvasSetupTabTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationManagerDataInitializationTabTitle {
            get {
                return ResourceManager.GetString("ConfigurationManagerDataInitializationTabTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationManagerFrameSetupTabTitle {
            get {
                return ResourceManager.GetString("ConfigurationManagerFrameSetupTabTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationManagerStartTabTitle {
            get {
                return ResourceManager.GetString("ConfigurationManagerStartTabTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationModuleLoadingMessage {
            get {
                return ResourceManager.GetString("ConfigurationModuleLoadingMessage", resourceCulture);
            }
        }
        
        public static string EdidManagerMenuText {
            get {
                return ResourceManager.GetString("EdidManagerMenuText", resourceCulture);
            }
        }
        
        public static string EdidStatusChanged {
            get {
                return ResourceManager.GetString("EdidStatusChanged", resourceCulture);
            }
        }
        
        public static string FileNewMenuItem {
            get {
                return ResourceManager.GetString("FileNewMenuItem", resourceCulture);
            }
        }
        
        public static string MultiviewerErrorLoadingOpMon {
            get {
                return ResourceManager.GetString("MultiviewerErrorLoadingOpMon", resourceCulture);
            }
        }
        
        public static string MultiviewerErrorLoadingOpMonHeader {
            get {
                return ResourceManager.GetString("MultiviewerErrorLoadingOpMonHeader", resourceCulture);
            }
        }
        
        public static string NeedOneMultiviewerCoachNote {
            get {
                return ResourceManager.GetString("NeedOneMultiviewerCoachNote", resourceCulture);
            }
        }
        
        public static string NeedOneOpMonCoachNote {
            get {
                return ResourceManager.GetString("NeedOneOpMonCoachNote", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string OpMonConfigurationPaneTitle {
            get {
                return ResourceManager.GetString("OpMonConfigurationPaneTitle", resourceCulture);
            }
        }
        
        public static string PresetMenuDeleteHeading {
            get {
                return ResourceManager.GetString("PresetMenuDeleteHeading", resourceCulture);
            }
        }
        
        public static string PresetMenuDeletePromptContent {
            get {
                return ResourceManager.GetString("PresetMenuDeletePromptContent", resourceCulture);
            }
        }
        
        public static string PresetMenuDeletePromptHeader {
            get {
                return ResourceManager.GetString("PresetMenuDeletePromptHeader", resourceCulture);
            }
        }
        
        public static string PresetMenuEditNameHeading {
            get {
                return ResourceManager.GetString("PresetMenuEditNameHeading", resourceCulture);
            }
        }
        
        public static string PresetMenuLoadHeading {
            get {
                return ResourceManager.GetString("PresetMenuLoadHeading", resourceCulture);
            }
        }
        
        public static string PresetMenuLoadOpMon {
            get {
                return ResourceManager.GetString("PresetMenuLoadOpMon", resourceCulture);
            }
        }
        
        public static string PresetMenuLoadSourceMon {
            get {
                return ResourceManager.GetString("PresetMenuLoadSourceMon", resourceCulture);
            }
        }
        
        public static string PresetMenuNamePromptContent {
            get {
                return ResourceManager.GetString("PresetMenuNamePromptContent", resourceCulture);
            }
        }
        
        public static string PresetMenuNamePromptHeader {
            get {
                return ResourceManager.GetString("PresetMenuNamePromptHeader", resourceCulture);
            }
        }
        
        public static string PresetMenuNamePromptNoDuplicateContent {
            get {
                return ResourceManager.GetString("PresetMenuNamePromptNoDuplicateContent", resourceCulture);
            }
        }
        
        public static string PresetMenuNamePromptNoEmptyContent {
            get {
                return ResourceManager.GetString("PresetMenuNamePromptNoEmptyContent", resourceCulture);
            }
        }
        
        public static string PresetMenuUpdateHeading {
            get {
                return ResourceManager.GetString("PresetMenuUpdateHeading", resourceCulture);
            }
        }
        
        public static string RemoveBlockWarningContent {
            get {
                return ResourceManager.GetString("RemoveBlockWarningContent", resourceCulture);
            }
        }
        
        public static string RemoveBlockWarningTitle {
            get {
                return ResourceManager.GetString("RemoveBlockWarningTitle", resourceCulture);
            }
        }
        
        public static string RemoveEdidConfirmation_Body {
            get {
                return ResourceManager.GetString("RemoveEdidConfirmation_Body", resourceCulture);
            }
        }
        
        public static string RemoveEdidConfirmation_Body_AssociatedInputsExist {
            get {
                return ResourceManager.GetString("RemoveEdidConfirmation_Body_AssociatedInputsExist", resourceCulture);
            }
        }
        
        public static string RemoveEdidConfirmation_Title {
            get {
                return ResourceManager.GetString("RemoveEdidConfirmation_Title", resourceCulture);
            }
        }
        
        public static string SaveAsPreset {
            get {
                return ResourceManager.GetString("SaveAsPreset", resourceCulture);
            }
        }
        
        public static string SecurityMenuText {
            get {
                return ResourceManager.GetString("SecurityMenuText", resourceCulture);
            }
        }
        
        public static string TileConfigurationPaneTitle {
            get {
                return ResourceManager.GetString("TileConfigurationPaneTitle", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
