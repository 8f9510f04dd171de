namespace IMGManager.Properties
{
    /// <summary>
    /// The user's settings, kept across runs. Written as the Visual Studio settings designer writes
    /// user-scoped settings.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isFirstTime
        {
            get { return ((bool)(this["isFirstTime"])); }
            set { this["isFirstTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnExport
        {
            get { return ((bool)(this["OnExport"])); }
            set { this["OnExport"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnImport
        {
            get { return ((bool)(this["OnImport"])); }
            set { this["OnImport"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnRebuild
        {
            get { return ((bool)(this["OnRebuild"])); }
            set { this["OnRebuild"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoUpdate
        {
            get { return ((bool)(this["autoUpdate"])); }
            set { this["autoUpdate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string path_dff
        {
            get { return ((string)(this["path_dff"])); }
            set { this["path_dff"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string path_txd
        {
            get { return ((string)(this["path_txd"])); }
            set { this["path_txd"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string path_col
        {
            get { return ((string)(this["path_col"])); }
            set { this["path_col"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string path_ifp
        {
            get { return ((string)(this["path_ifp"])); }
            set { this["path_ifp"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string path_ipl
        {
            get { return ((string)(this["path_ipl"])); }
            set { this["path_ipl"] = value; }
        }
    }
}
