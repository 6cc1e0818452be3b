namespace DRAVAREX.Properties
{
    /// <summary>
    /// Application settings of the DataContexts. The connection strings come from the
    /// connectionStrings section of the program's .config under the names
    /// DRAVAREX.Properties.Settings.issrestv6ConnectionString and ...issrestv5ConnectionString,
    /// which ClientConfig and Gfunc read as well.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1;Initial Catalog=issrestv6;User ID=sa;Password=sa")]
        public string issrestv6ConnectionString
        {
            get { return (string)this["issrestv6ConnectionString"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1;Initial Catalog=issrestv6;User ID=sa;Password=sa")]
        public string issrestv5ConnectionString
        {
            get { return (string)this["issrestv5ConnectionString"]; }
        }
    }
}
