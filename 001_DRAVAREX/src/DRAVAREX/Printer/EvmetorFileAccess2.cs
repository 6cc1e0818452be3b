/*
 * Keeps print tasks as binary-serialized command lists in a PrintTaskDir2 folder under the
 * application base, one file per task, named from a one-letter head, a print id and a task id.
 * CreateTask writes new tasks with head N, and GetTaskById loads the first non-F task for a
 * printer. The ReSet methods rename a task file through TaskInfo, either to change its printer or
 * to set its head to R or F. F files are listed by GetFinishFilesName and can be logged and
 * removed through DelFiles, while the remaining methods append lines to daily text logs in the
 * application base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
    public static class EvmetorFileAccess2
    {
        /// <summary>
        /// 当前文件路劲
        /// </summary>
        static string currentPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintTaskDir2\\";

        /// <summary>
        /// Shared by WriteLogs and WritePrintConnectLogs so their appends within this process run
        /// one at a time; WriteTaskLogs does not take it.
        /// </summary>
        private static readonly object lockprint = new object();
        #region 信息访问静态类
        /// <summary>
        /// 取得所有的已完成任务文件名
        /// </summary>
        /// <returns></returns>
        public static string[] GetFinishFilesName()
        {
            // A missing folder yields an empty array instead of the exception Directory.GetFiles
            // would throw.
            if (!Directory.Exists(currentPath))
            {
                return new string[0];
            }
            // Returns full paths, the form DelFiles opens and splits.
            return Directory.GetFiles(currentPath, "F_*");
        }
        /// <summary>
        /// 取得所有的任务文件名
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllFilesName()
        {
            if (!Directory.Exists(currentPath))
            {
                return new string[0];
            }
            // Matches any name containing an underscore, so files with every head letter (N, R, F)
            // are included.
            return Directory.GetFiles(currentPath, "*_*");
        }
        /// <summary>
        /// 取得指定id
        /// </summary>
        /// <param name="PrintId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static object GetTaskById(int PrintId, out string fileName)
        {
            DirectoryInfo Dir = new DirectoryInfo(currentPath);
            // The ? wildcard matches the single head letter, so for PrintId 5 the pattern ?_5_*
            // finds N_5_12 and F_5_3 but not N_51_2.
            FileInfo[] infos = Dir.GetFiles("?_" + PrintId.ToString() + "_*");
            // The order set by TextFileSort decides which pending task is picked below.
            Array.Sort(infos, new TextFileSort());
            string[] files = infos.Select(query => query.FullName).ToArray();

            fileName = null;
            if (files == null || files.Length == 0)
            {
                return null;
            }
            //取得排在第一位的非完成文件
            string[] fNames = new string[] { "F" };
            // Skips finished (F) files; N and R files are both eligible.
            string fname = files.FirstOrDefault(query => !(fNames.Contains(Path.GetFileName(query).Substring(0, 1))));
            if (fname == null)
            {
                return null;
            }
            // Only the bare name is handed back, which is the form the ReSet methods take as
            // oldFileName.
            fileName = Path.GetFileName(fname);
            try
            {
                using (FileStream writerFileStream = new FileStream(fname, FileMode.Open))
                {
                    var binaryFormat = new BinaryFormatter();
                    return binaryFormat.Deserialize(writerFileStream);
                }
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                // A file that cannot be deserialized is logged and deleted, so the next call moves
                // on to the following task, and the exception still reaches the caller.
                EvmetorFileAccess.WriteErrorFile(ex);
                File.Delete(fname);
                throw ex;//抛出异常
            }
        }
        /// <summary>
        /// 重新设定文件
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newprintId"></param>
        public static void ReSetFile(string oldFileName, int newprintId, string OldPrintName)
        {
            // A name that no longer exists is ignored silently.
            if (File.Exists(currentPath + oldFileName))
            {
                // TaskInfo parses the old name; only the print id and OldPrintName change and the
                // head is kept.
                TaskInfo info = TaskInfo.CreateTaskInfo(oldFileName);
                info.PrintId = newprintId.ToString();
                info.OldPrintName = OldPrintName;
                // File.Move throws if a file with the new name already exists.
                File.Move(currentPath + oldFileName, currentPath + info.CreateTaskInfoName());
            }
        }
        /// <summary>
        /// 重新设定文件||返回重设的文件名
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newprintId"></param>
        public static string ReSetRFile(string oldFileName, int newprintId, string OldPrintName)
        {
            if (File.Exists(currentPath + oldFileName))
            {
                TaskInfo info = TaskInfo.CreateTaskInfo(oldFileName);
                // Head R marks the reassigned task; it stays eligible for GetTaskById under the
                // new print id.
                info.Head = "R";
                info.PrintId = newprintId.ToString();
                info.OldPrintName = OldPrintName;
                string filename = info.CreateTaskInfoName();
                File.Move(currentPath + oldFileName, currentPath + filename);
                return filename;
            }
            // An empty string, not null, signals that the old file was missing.
            return "";
        }
        /// <summary>
        /// 重新设定文件
        /// </summary>
        /// <param name="oldFileName"></param>
        public static void ReSetFFile(string oldFileName)
        {
            if (File.Exists(currentPath + oldFileName))
            {
                TaskInfo info = TaskInfo.CreateTaskInfo(oldFileName);
                // Renaming to head F marks a task finished: GetTaskById then skips it and
                // GetFinishFilesName lists it.
                info.Head = "F";
                File.Move(currentPath + oldFileName, currentPath + info.CreateTaskInfoName());
            }
        }
        /// <summary>
        /// 删除完成任务
        /// </summary>
        public static void DelFiles(string[] FileIds)
        {
            // Each entry must be a full path, as GetFinishFilesName returns, since it is opened
            // directly and its directory part is inspected.
            for (int i = 0; i < FileIds.Length; i++)
            {
                using (FileStream fs = new FileStream(FileIds[i], FileMode.Open))
                {
                    var bf = new BinaryFormatter();
                    var tempCommand = bf.Deserialize(fs) as List<PirntCommands>;
                    // A path like ...\PrintTaskDir2\F_5_17 splits into [...\PrintTaskDir2\F, 5,
                    // 17], so temp[2] is the task id.
                    string[] temp = FileIds[i].Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp == null || temp.Length < 3)
                    {
                        // continue also skips the File.Delete below, so such a file stays on disk.
                        continue;
                    }
                    // True when the text before the first underscore ends in \F, meaning the
                    // file's head is F.
                    if (temp[0].LastIndexOf("\\F") == temp[0].Length - 2)
                    {
                        WriteLogs("方案编号:" + temp[2] + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    }
                    foreach (var command in tempCommand)
                    {
                        if (command.IsContent)
                            WriteLogs(command.Command);
                    }
                }
                // Deletion comes after the using block because the open stream would block it.
                File.Delete(FileIds[i]);
            }
        }
        #endregion

        #region 信息生成与改动静态类
        /// <summary>
        /// 生成新的任务文件
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="printId"></param>
        /// <param name="sersizelistobject"></param>
        public static void CreateTask(int taskId, int printId, List<PirntCommands> sersizelistobject)
        {
            // FileMode.Create overwrites an existing task with the same print and task ids; the
            // folder must already exist.
            using (FileStream writerFileStream = new FileStream(currentPath + "N_" + printId.ToString() + "_" + taskId.ToString(), FileMode.Create, FileAccess.Write))
            {
                var binaryFormat = new BinaryFormatter();
                binaryFormat.Serialize(writerFileStream, sersizelistobject);
            }
        }
        /// <summary>
        /// 用于向文件写log用
        /// </summary>
        /// <param name="strinput"></param>
        public static void WriteLogs(string strinput)
        {
            lock (lockprint)
            {
                // One log file per day, named with the current date; the appending StreamWriter
                // creates it when absent.
                string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\帐单打印日志" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(file, true, System.Text.Encoding.UTF8); //追加写入文件假尾部
                    sw.WriteLine(strinput);

                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
        }
        /// <summary>
        /// 用于写生成任务日志
        /// </summary>
        /// <param name="tempCommand"></param>
        /// <returns></returns>
        public static void WriteTaskLogs(List<PirntCommands> tempCommand)
        {
            // Task logging is switched on only by the presence of CreateLogs.txt in the
            // application base.
            if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\CreateLogs.txt"))
            {
                return;
            }
            StreamWriter sw = null;
            try
            {
                string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\生成任务" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                sw = new StreamWriter(file, true, System.Text.Encoding.UTF8);//追加写入文件假尾部
                foreach (var command in tempCommand)
                {
                    // Only commands flagged IsContent are written, the same filter DelFiles uses.
                    if (command.IsContent)
                        sw.WriteLine(command.Command);
                }

            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
        }
        /// <summary>
        /// 用于写打印机连接日志
        /// </summary>
        /// <param name="str"></param>
        public static void WritePrintConnectLogs(string str)
        {
            lock (lockprint)
            {
                // A daily file separate from WriteLogs, but guarded by the same lock.
                string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\打印机连接日志" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(file, true, System.Text.Encoding.UTF8); //追加写入文件假尾部
                    // Each line is prefixed with a millisecond timestamp.
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "   " + str);
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
        }
        #endregion
    }
}
