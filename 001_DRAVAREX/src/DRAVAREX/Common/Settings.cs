using System;
using System.Globalization;
using Microsoft.Win32;

namespace DRAVAREX.Common
{
    /// <summary>
    /// The print server's own settings, kept in the machine registry under SOFTWARE\DRAVAREX.
    /// Opening the key for writing needs administrator rights, so a user without them gets an
    /// UnauthorizedAccessException from LoadSettings, which MainForm reports.
    /// </summary>
    public class Settings
    {
        public static readonly Settings Instance = new Settings();

        private const string KeyName = @"SOFTWARE\DRAVAREX";

        /// <summary>门店服务器名称; parts of it decide which menus MainForm shows.</summary>
        public string MainServerName { get; set; }
        /// <summary>Seconds between two polls of the auto-start timer.</summary>
        public int ServerTimeSpan { get; set; } = 5;
        /// <summary>Start printing by itself.</summary>
        public bool ServerStat { get; set; }
        /// <summary>Extra columns given to prices on bills (1 to 5; other values mean 2).</summary>
        public int PriceSpilt { get; set; } = 2;
        /// <summary>Minutes back that kitchen tasks are still printed.</summary>
        public double DishPrintTimeSpan { get; set; } = 30;
        /// <summary>1: serial ports keep their base stream from finalization.</summary>
        public int ComPrintMode { get; set; }
        /// <summary>1: serial ports are repaired before opening.</summary>
        public int ComPrintFixFlag { get; set; }
        /// <summary>Paper feed lines are also written as "." lines.</summary>
        public bool IsNewLineByPoint { get; set; }

        private Settings()
        {
        }

        /// <summary>
        /// False when the settings were never saved (first run) or a value cannot be read.
        /// </summary>
        public bool LoadSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                string name = key.GetValue("MainServerName") as string;
                if (name == null)
                {
                    return false;
                }
                try
                {
                    ServerTimeSpan = int.Parse((string)key.GetValue("ServerTimeSpan"), CultureInfo.InvariantCulture);
                    ServerStat = bool.Parse((string)key.GetValue("ServerStat"));
                    PriceSpilt = int.Parse((string)key.GetValue("PriceSpilt"), CultureInfo.InvariantCulture);
                    DishPrintTimeSpan = double.Parse((string)key.GetValue("DishPrintTimeSpan"), CultureInfo.InvariantCulture);
                    ComPrintMode = int.Parse((string)key.GetValue("ComPrintMode"), CultureInfo.InvariantCulture);
                    ComPrintFixFlag = int.Parse((string)key.GetValue("ComPrintFixFlag"), CultureInfo.InvariantCulture);
                    IsNewLineByPoint = bool.Parse((string)key.GetValue("IsNewLineByPoint"));
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentNullException || ex is InvalidCastException || ex is OverflowException)
                {
                    return false;
                }
                MainServerName = name;
                return true;
            }
        }

        public void SaveSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                key.SetValue("MainServerName", MainServerName ?? "");
                key.SetValue("ServerTimeSpan", ServerTimeSpan.ToString(CultureInfo.InvariantCulture));
                key.SetValue("ServerStat", ServerStat.ToString());
                key.SetValue("PriceSpilt", PriceSpilt.ToString(CultureInfo.InvariantCulture));
                key.SetValue("DishPrintTimeSpan", DishPrintTimeSpan.ToString(CultureInfo.InvariantCulture));
                key.SetValue("ComPrintMode", ComPrintMode.ToString(CultureInfo.InvariantCulture));
                key.SetValue("ComPrintFixFlag", ComPrintFixFlag.ToString(CultureInfo.InvariantCulture));
                key.SetValue("IsNewLineByPoint", IsNewLineByPoint.ToString());
            }
        }
    }
}
