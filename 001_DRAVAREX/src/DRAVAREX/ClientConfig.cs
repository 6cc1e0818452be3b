/*
 * Holds client-wide settings in one static instance created when the type loads. Its constructor
 * copies the named connection string from the application config and leaves ConnectStr null when
 * that entry is absent, while the task flags and PrinterManager keep their defaults until set.
 */
using System.Windows.Forms;
using System.Configuration;
using DRAVAREX.Printer;

namespace DRAVAREX
{
    public class ClientConfig
    {
        public string ConnectStr { get; set; }
        public bool IsCreateTaskWork { get; set; }
        public bool IsPrintTaskWork { get; set; }

        public PrinterManager PrinterManager { get; set; }

        public static ClientConfig Instance = new ClientConfig();

        ClientConfig()
        {
            if (ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"] != null)
            {
                ConnectStr = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString;
            }
        }


    }
}
