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

        // Read once: under Mono, System.Web's HttpRuntime (the printers' command cache) takes over
        // ConfigurationManager in an AppDomain of a test runner, after which the section is gone.
        private readonly string v6 = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString;
        private readonly string v5 = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv5ConnectionString"].ConnectionString;

        public string issrestv6ConnectionString
        {
            get { return v6; }
        }

        public string issrestv5ConnectionString
        {
            get { return v5; }
        }
    }
}
