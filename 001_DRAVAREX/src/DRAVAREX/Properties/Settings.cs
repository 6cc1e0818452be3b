using System.Configuration;

namespace DRAVAREX.Properties
{
    /// <summary>
    /// Connection strings of the DataContexts, from the connectionStrings section of the program's
    /// .config under the names that ClientConfig and Gfunc read as well.
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string issrestv6ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString; }
        }

        public string issrestv5ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv5ConnectionString"].ConnectionString; }
        }
    }
}
