namespace TextRegionUtilities {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ICSharpCode.SettingsEditor.SettingsCodeGeneratorTool", "5.1.0.5134")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SearchVersion {
            get {
                return ((string)(this["SearchVersion"]));
            }
            set {
                this["SearchVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ReplaceVersion {
            get {
                return ((string)(this["ReplaceVersion"]));
            }
            set {
                this["ReplaceVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchRegEx {
            get {
                return ((bool)(this["SearchRegEx"]));
            }
            set {
                this["SearchRegEx"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceRegEx {
            get {
                return ((bool)(this["ReplaceRegEx"]));
            }
            set {
                this["ReplaceRegEx"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMatchCase {
            get {
                return ((bool)(this["SearchMatchCase"]));
            }
            set {
                this["SearchMatchCase"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMatchCase {
            get {
                return ((bool)(this["ReplaceMatchCase"]));
            }
            set {
                this["ReplaceMatchCase"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMatchWholeWord {
            get {
                return ((bool)(this["SearchMatchWholeWord"]));
            }
            set {
                this["SearchMatchWholeWord"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMatchWholeWord {
            get {
                return ((bool)(this["ReplaceMatchWholeWord"]));
            }
            set {
                this["ReplaceMatchWholeWord"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchTextRegions {
            get {
                return ((bool)(this["SearchTextRegions"]));
            }
            set {
                this["SearchTextRegions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceTextRegions {
            get {
                return ((bool)(this["ReplaceTextRegions"]));
            }
            set {
                this["ReplaceTextRegions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchDisabled {
            get {
                return ((bool)(this["SearchDisabled"]));
            }
            set {
                this["SearchDisabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceDisabled {
            get {
                return ((bool)(this["ReplaceDisabled"]));
            }
            set {
                this["ReplaceDisabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchCollapsedArea {
            get {
                return ((bool)(this["SearchCollapsedArea"]));
            }
            set {
                this["SearchCollapsedArea"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceCollapsedArea {
            get {
                return ((bool)(this["ReplaceCollapsedArea"]));
            }
            set {
                this["ReplaceCollapsedArea"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchHiddenInputData {
            get {
                return ((bool)(this["SearchHiddenInputData"]));
            }
            set {
                this["SearchHiddenInputData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceHiddenInputData {
            get {
                return ((bool)(this["ReplaceHiddenInputData"]));
            }
            set {
                this["ReplaceHiddenInputData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMathFunctions {
            get {
                return ((bool)(this["SearchMathFunctions"]));
            }
            set {
                this["SearchMathFunctions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMathFunctions {
            get {
                return ((bool)(this["ReplaceMathFunctions"]));
            }
            set {
                this["ReplaceMathFunctions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMathNumbers {
            get {
                return ((bool)(this["SearchMathNumbers"]));
            }
            set {
                this["SearchMathNumbers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMathNumbers {
            get {
                return ((bool)(this["ReplaceMathNumbers"]));
            }
            set {
                this["ReplaceMathNumbers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMathStrings {
            get {
                return ((bool)(this["SearchMathStrings"]));
            }
            set {
                this["SearchMathStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMathStrings {
            get {
                return ((bool)(this["ReplaceMathStrings"]));
            }
            set {
                this["ReplaceMathStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMathUnits {
            get {
                return ((bool)(this["SearchMathUnits"]));
            }
            set {
                this["SearchMathUnits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMathUnits {
            get {
                return ((bool)(this["ReplaceMathUnits"]));
            }
            set {
                this["ReplaceMathUnits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SearchMathVariables {
            get {
                return ((bool)(this["SearchMathVariables"]));
            }
            set {
                this["SearchMathVariables"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ReplaceMathVariables {
            get {
                return ((bool)(this["ReplaceMathVariables"]));
            }
            set {
                this["ReplaceMathVariables"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string[] SearchTargets {
            get {
                return ((string[])(this["SearchTargets"]));
            }
            set {
                this["SearchTargets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string[] ReplaceTargets {
            get {
                return ((string[])(this["ReplaceTargets"]));
            }
            set {
                this["ReplaceTargets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string[] ReplaceReplacements {
            get {
                return ((string[])(this["ReplaceReplacements"]));
            }
            set {
                this["ReplaceReplacements"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int OptimizationIndex {
            get {
                return ((int)(this["OptimizationIndex"]));
            }
            set {
                this["OptimizationIndex"] = value;
            }
        }
    }
}
