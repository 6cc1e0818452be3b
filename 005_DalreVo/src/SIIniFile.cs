/*
 * Reads and writes Windows ini values through the kernel32 private profile functions, addressed by
 * section, key and file path.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
namespace DalreVo
{
    public class SIIniFile
    {
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(
            string strSection,
            string strKey,
            string strVal,
            string strFilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(
             string strSection,
             string strKey,
             string strDef,
             StringBuilder retVal,
             int intSize,
             string strfilePath);

        public static Int64 SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // The API's result is returned unchanged.
            return WritePrivateProfileString(section, key, value, filePath);
        }


        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            StringBuilder buf = new StringBuilder(255);
            // The buffer holds 255 characters including the terminator, so longer values come back
            // cut short. When the key is missing, def is copied in instead.
            GetPrivateProfileString(section, key, def, buf, 255, filePath);
            return buf.ToString();
        }
    }
}
