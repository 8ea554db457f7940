namespace Formatic.UserInterface.Properties {


    /// <summary>
    /// The user's settings that ApplicationProfile loads and saves. Lengths are in dots unless
    /// named otherwise: GridSize and LiftHeadLength are in mm.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MM")]
        public string Units {
            get {
                return ((string)(this["Units"]));
            }
            set {
                this["Units"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Ruler {
            get {
                return ((bool)(this["Ruler"]));
            }
            set {
                this["Ruler"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GridDraw {
            get {
                return ((bool)(this["GridDraw"]));
            }
            set {
                this["GridDraw"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Snapping {
            get {
                return ((bool)(this["Snapping"]));
            }
            set {
                this["Snapping"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int GridSize {
            get {
                return ((int)(this["GridSize"]));
            }
            set {
                this["GridSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoHideLayerWindow {
            get {
                return ((bool)(this["AutoHideLayerWindow"]));
            }
            set {
                this["AutoHideLayerWindow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MaterialTexture {
            get {
                return ((bool)(this["MaterialTexture"]));
            }
            set {
                this["MaterialTexture"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PreHeat {
            get {
                return ((bool)(this["PreHeat"]));
            }
            set {
                this["PreHeat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseRValue {
            get {
                return ((bool)(this["UseRValue"]));
            }
            set {
                this["UseRValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DummyMode {
            get {
                return ((bool)(this["DummyMode"]));
            }
            set {
                this["DummyMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DummyCompactMode {
            get {
                return ((bool)(this["DummyCompactMode"]));
            }
            set {
                this["DummyCompactMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EdgeSensorEnabled {
            get {
                return ((bool)(this["EdgeSensorEnabled"]));
            }
            set {
                this["EdgeSensorEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PartialLiftEnabled {
            get {
                return ((bool)(this["PartialLiftEnabled"]));
            }
            set {
                this["PartialLiftEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int LiftHeadLength {
            get {
                return ((int)(this["LiftHeadLength"]));
            }
            set {
                this["LiftHeadLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3543")]
        public int MaxObjectLength {
            get {
                return ((int)(this["MaxObjectLength"]));
            }
            set {
                this["MaxObjectLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("59")]
        public int MaxGapLength {
            get {
                return ((int)(this["MaxGapLength"]));
            }
            set {
                this["MaxGapLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("512")]
        public int EdgeThreshold {
            get {
                return ((int)(this["EdgeThreshold"]));
            }
            set {
                this["EdgeThreshold"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("672")]
        public int PrintHeadHeight {
            get {
                return ((int)(this["PrintHeadHeight"]));
            }
            set {
                this["PrintHeadHeight"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("672")]
        public int PrintAreaHeight {
            get {
                return ((int)(this["PrintAreaHeight"]));
            }
            set {
                this["PrintAreaHeight"] = value;
            }
        }
    }
}
