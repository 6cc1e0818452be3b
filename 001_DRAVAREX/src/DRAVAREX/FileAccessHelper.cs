/*
 * Reads print layout XML files as text, choosing a named file or falling back to a default one
 * under the print style folder.
 */
using DRAVAREX.Printer;
using System.Data.SqlClient;
using System.Text;
using DRAVAREX.BLL;
using System.IO;

namespace DRAVAREX
{
    public class FileAccessHelper
    {

        /// <summary>
        /// 从路径中读取xml
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static string ReadStringFromPath(string FileName)
        {
            string filecontent = "";
            StreamReader sr = null;
            try
            {
                // A missing file returns an empty string rather than failing. Only an error while
                // reading becomes a FileNotFoundException, whose message adds ".xml" to the given
                // name.
                if (System.IO.File.Exists(FileName))
                {
                    sr = new StreamReader(FileName, Encoding.UTF8);
                    filecontent = sr.ReadToEnd();
                }
            }
            catch
            {
                throw new FileNotFoundException(string.Format("程序不完整,缺少{0}", FileName + ".xml"));
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }
            return filecontent;
        }

        public static string RSFPathDefaultValue(string FileName, string DefaultFileName)
        {
            // Example: FileName "A" and DefaultFileName "B" read A.xml if it exists, otherwise
            // B.xml, and give an empty string when neither exists.
            var path = UTILS.打印内容样式路径 + "\\" + FileName + ".xml";
            if (!System.IO.File.Exists(path))
            {
                path = UTILS.打印内容样式路径 + "\\" + DefaultFileName + ".xml";
            }
            return ReadStringFromPath(path);
        }
    }
}
