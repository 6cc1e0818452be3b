using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PrinterMOD;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// Error and printer logs beside the program, one file a day, and the kitchen template files.
    /// Task files and the bill log are in EvmetorFileAccess2.
    /// </summary>
    public static class EvmetorFileAccess
    {
        private static readonly object lockfile = new object();

        private static void AppendLine(string name, string text)
        {
            lock (lockfile)
            {
                string file = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, name + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "   " + text + Environment.NewLine, Encoding.UTF8);
            }
        }

        public static void WriteErrorFile(Exception ex)
        {
            AppendLine("错误日志", ex == null ? "" : ex.ToString());
        }

        public static void WriteErrorFile2(string title, Exception ex)
        {
            AppendLine("错误日志", title + (ex == null ? "" : "\r\n" + ex.ToString()));
        }

        public static void Error(string msg)
        {
            AppendLine("错误日志", msg);
        }

        /// <summary>
        /// One log per printer (PrintName holds the project id) for the line test.
        /// </summary>
        public static void PrintLogWriteErrorFile(string msg, string printName)
        {
            AppendLine("打印机日志" + printName + "_", msg);
        }

        /// <summary>
        /// Writes the given text (a log line chosen in the main window) to the file the user picked.
        /// </summary>
        public static void SaveFiles(string content, string fileName)
        {
            File.WriteAllText(fileName, content ?? "", Encoding.UTF8);
        }

        /// <summary>
        /// Reads a kitchen template file as its list of format items.
        /// </summary>
        public static List<cybr_pr_format_detail> GetSheetStyleFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return (List<cybr_pr_format_detail>)new XmlSerializer(typeof(List<cybr_pr_format_detail>)).Deserialize(fs);
            }
        }
    }
}
