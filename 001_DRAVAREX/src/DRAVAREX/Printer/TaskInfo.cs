/*
 * Converts between a name of the form Head_PrintId_TaskId or Head_PrintId_TaskId_OldPrintName and
 * a TaskInfo object. For example, "A_12_345" gives an empty OldPrintName, and CreateTaskInfoName
 * builds the same string back.
 */
using System;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// 任务信息项目
    /// </summary>
    public class TaskInfo
    {
        /// <summary>
        /// 文件名称头
        /// </summary>
        public string Head { get; set; }
        /// <summary>
        /// 打印项目ID
        /// </summary>
        public string PrintId { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public string TaskId { get; set; }

        public string OldPrintName { get; set; }

        /// <summary>
        /// 通过具体名字解析文件夹名称
        /// </summary>
        /// <param name="ParsefileName"></param>
        public static TaskInfo CreateTaskInfo(string ParsefileName)
        {
            // The name is trimmed and split on '_'. Only 3 or 4 parts produce a TaskInfo, so
            // "A_12" and "A_1_2_3_4" both give null.
            string[] childfilejump = (ParsefileName??"").Trim().Split(new char[] { '_' });
            if (childfilejump.Length == 0)
            {
                return null;
            }
            //解析文件夹名称
            if (childfilejump.Length == 3)
            {
                return new TaskInfo() { Head = childfilejump[0], PrintId = childfilejump[1], TaskId = childfilejump[2], OldPrintName = "" };
            }
            else if (childfilejump.Length == 4)
            {
                return new TaskInfo() { Head = childfilejump[0], PrintId = childfilejump[1], TaskId = childfilejump[2], OldPrintName = childfilejump[3] };
            }

            return null;
        }

        public string CreateTaskInfoName()
        {
            // An OldPrintName that is null or only whitespace is left out, so the result has three
            // parts.
            if ((this.OldPrintName ?? "").Trim().Length == 0)
            {
                return this.Head + "_" + this.PrintId + "_" + this.TaskId;
            }
            else
            {
                return this.Head + "_" + this.PrintId + "_" + this.TaskId + "_" + this.OldPrintName;
            }
        }

    }
}
