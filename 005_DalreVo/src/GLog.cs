using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DalreVo
{
    public class GLog
    {
        private static object obLock = new object();
        /// <summary>
        /// Thread-safe append to a daily file named WxLog\WxLogyyyyMMdd.txt beside the assembly,
        /// for example WxLog\WxLog20240105.txt. Any error is swallowed, so logging never throws to
        /// the caller.
        /// </summary>
        public static void WLog(string strLog)
        {
            lock (obLock)
            {
                try
                {
                    string exepath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    // The file name uses the date at the time of writing, so entries after
                    // midnight go into the next day's file.
                    string pathFormat = exepath + @"\WxLog\WxLog" + System.DateTime.Today.ToString("yyyyMMdd") + ".txt";
                    string saveDir = pathFormat.Substring(0, pathFormat.LastIndexOf("\\"));
                    if (!Directory.Exists(saveDir))
                    {
                        Directory.CreateDirectory(saveDir);
                    }
                    FileStream myFileStream = new FileStream(pathFormat, FileMode.Append, FileAccess.Write);
                    StreamWriter mySteamWriter = new StreamWriter(myFileStream);
                    mySteamWriter.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                    mySteamWriter.Close();
                    myFileStream.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes a reply or message as text (UTF-8) to fileName beside the exe, replacing the
        /// file, so the till or a person can read the last one back. Errors are swallowed.
        /// </summary>
        public static void WTxtByControl(string content, string fileName)
        {
            WTxt(content, fileName, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// As WTxtByControl, in ASCII (the QR text files the till exchanges).
        /// </summary>
        public static void WTxtASCII(string content, string fileName)
        {
            WTxt(content, fileName, System.Text.Encoding.ASCII);
        }

        private static void WTxt(string content, string fileName, System.Text.Encoding enc)
        {
            lock (obLock)
            {
                try
                {
                    File.WriteAllText(Path.Combine(Application.StartupPath, fileName), content ?? "", enc);
                }
                catch
                {
                }
            }
        }
    }
}
