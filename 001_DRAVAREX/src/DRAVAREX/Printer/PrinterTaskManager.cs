/*
 * Each timed pass over the kitchen task folder first settles finished work and then queues new
 * work. Files with head F are matched back to their flow ID, the ticket row is flagged as printed,
 * and the file is deleted; the names of the task files still present give the flow IDs that are
 * already queued. A pending ticket that has no file yet, has a printer project and passes the
 * take-out check gets commands built from that project's format, written as one N file.
 * GetTaskById hands out the first unfinished file of a project, ReSetFFile renames a file to head
 * F so the next pass settles it, and ReSetRFile moves a file to another project under head R.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using DRAVAREX.BLL;
using DRAVAREX.Common;
using DRAVAREX.PrintSheetCreate;
using PrinterMOD;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// The kitchen pipeline, the counterpart of PrinterSheetTaskManager for cybr_u_cp: each pass
    /// marks the tickets whose task files were printed (head F) and builds a task file under
    /// PrintTaskDir for every pending ticket that has none yet. Task files are named like the bill
    /// ones (head_projectid_flowid).
    /// </summary>
    public class PrinterTaskManager
    {
        /// <summary>
        /// Shared by the pass and the static file helpers. File names are concatenated straight
        /// onto it with no separator added.
        /// </summary>
        static string currentPath = UTILS.打印任务路径;

        /// <summary>
        /// Ticket types printed as 出品单 (dispatch tickets, templates sheetstyle\default4_*); all
        /// others are 厨打单 (kitchen tickets, default3_*).
        /// </summary>
        const string 出品类型 = ",7,8,Z,E,X,";
        /// <summary>Take-out tickets, whose check text is verified before printing.</summary>
        const string 外卖类型 = "G";

        public void 定时加载数据(PrinterStateDel SendDataFlushHandler, IList<cybr_cp_project> PrinterSet)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(currentPath);
                // Creating the folder means the GetFiles calls below find an empty folder rather
                // than throw.
                if (!dir.Exists)
                {
                    dir.Create();
                }
                // F files are handled before the waiting list is taken, so deleted ones never
                // count as queued.
                FileInfo[] finished = dir.GetFiles("F_*");
                foreach (FileInfo file in finished)
                {
                    TaskInfo info = TaskInfo.CreateTaskInfo(file.Name);
                    int flowid;
                    // A file whose name doesn't parse, or whose task ID isn't an integer, is still
                    // deleted, and the database is not touched.
                    if (info != null && int.TryParse(info.TaskId, out flowid))
                    {
                        UpdateFTask(flowid);
                    }
                    file.Delete();
                }
                // Task IDs, as strings, of every file left after the F files are gone (heads N or
                // R). A ticket whose flow ID is in this list already has a file and is skipped
                // below.
                List<string> waiting = dir.GetFiles("*_*").Select(query => TaskInfo.CreateTaskInfo(query.Name)).Where(query => query != null).Select(query => query.TaskId).ToList();

                PrintTaskMaster bllMaster = new PrintTaskMaster();
                PrintTaskDetail bllDetail = new PrintTaskDetail();
                PrintTaskDetailMemo bllDetailMemo = new PrintTaskDetailMemo();
                IList<cybr_u_cp> masterTask = bllMaster.GetCpList(Settings.Instance.DishPrintTimeSpan);
                // CommandName carries the number of pending tickets and CommandContent the number
                // of finished files handled in this pass.
                SendDataFlushHandler?.Invoke(new PrintMsgArgs { CommandName = masterTask.Count.ToString(), CommandContent = finished.Length.ToString(), ArgsType = PrintMsgType.Msg, PrintName = "厨打", ExecteTime = DateTime.Now });
                foreach (cybr_u_cp task in masterTask)
                {
                    if (waiting.Contains(task.int_flowID.ToString()))
                    {
                        continue;
                    }
                    cybr_cp_project project = PrinterSet.FirstOrDefault(query => query.int_id == task.int_print_id);
                    if (project == null)
                    {
                        continue;
                    }
                    // A take-out ticket that fails the check gets no file, so it is absent from
                    // the waiting list on the next pass and is checked again then.
                    if (task.vch_type_show == 外卖类型 && !bllMaster.VildDecodeString(task.int_flowID))
                    {
                        continue;
                    }
                    // The commas keep the match whole. "Z" finds ",Z,", while a null or empty type
                    // gives ",," which isn't in the list, so that ticket is treated as a kitchen
                    // ticket.
                    bool 出品 = 出品类型.IndexOf("," + task.vch_type_show + ",") >= 0;
                    // ch_repno/ch_repno1 end in 1, 2 or 3 for 58, 76 or 80 mm paper.
                    string repno = (出品 ? project.ch_repno1 : project.ch_repno) ?? "";
                    // For example, repno "B3" gives 80 and "2" gives 76, while "", null or any
                    // other last character gives 58.
                    int pageId = repno.EndsWith("3") ? 80 : repno.EndsWith("2") ? 76 : 58;
                    int fontWidth;
                    List<cybr_pr_format_detail> formats = PrintSheetStyleBLL.GetData(pageId, 出品 ? 4 : 3, out fontWidth);
                    if (formats == null)
                    {
                        // The message names the missing template as type_page, e.g. "3_58". No
                        // file is written, so the ticket is tried again on the next pass.
                        SendDataFlushHandler?.Invoke(new PrintMsgArgs { CurrentState = "打印格式文件不存在:" + (出品 ? 4 : 3) + "_" + pageId, CommandName = "厨打", ArgsType = PrintMsgType.SystemError, PrintName = "厨打", ExecteTime = DateTime.Now });
                        continue;
                    }
                    IList<cybr_u_cp_detail> details = bllDetail.GetCpDetailList(task.int_flowID);
                    IList<cybr_cp_orderdish_memo> memos = bllDetailMemo.GetCpDetailList(task.int_flowID);
                    List<Printer.PirntCommands> commands = new List<Printer.PirntCommands>();
                    // A zero or negative count from the project still gives one copy. Every copy
                    // goes into the same command list and so into one task file.
                    int copies = Math.Max(1, 出品 ? project.out_num : project.cp_num);
                    for (int i = 0; i < copies; i++)
                    {
                        // Unset code and cut flags default to 'N'. The buzzer is passed only when
                        // ch_alarm is 'Y' and an alarm order is given, and the project name only
                        // when ch_print_name is 'Y'.
                        DrawFontSheet.CreateSheet(formats, task, details, commands, fontWidth, project.ch_cp_code ?? 'N', project.ch_printcut ?? 'N',
                            project.ch_alarm == 'Y' && (project.vch_alarmorder ?? "").Trim().Length > 0, project.ch_bill_type.ToString(),
                            project.ch_color == 'Y' ? Color.Red : Color.Black, project.int_space ?? 0, project.ch_print_name == 'Y' ? (project.vch_name ?? "") : "",
                            (project.vch_alarmorder ?? "").Trim(), "", memos);
                    }
                    // The file is named N_printid_flowid, so GetTaskById for this project will
                    // find it.
                    CreateTask(task.int_flowID, task.int_print_id, commands);
                    EvmetorFileAccess2.WriteTaskLogs(commands);
                    // One thread is started for each ticket built. A null PrinterManager makes the
                    // thread do nothing.
                    new Thread(() => ClientConfig.Instance.PrinterManager?.定时打开打印机("打印")).Start();
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole pass. Tickets not yet reached have no file, so they
                // are picked up on a later pass.
                EvmetorFileAccess.WriteErrorFile(ex);
                SendDataFlushHandler?.Invoke(new PrintMsgArgs() { CurrentState = ex.Message + ex.ToString(), CommandName = ex.Message, CommandContent = ex.ToString(), ArgsType = PrintMsgType.SystemError, PrintName = "厨打", ExecteTime = DateTime.Now });
            }
        }

        /// <summary>Marks a kitchen ticket printed.</summary>
        public void UpdateFTask(int flowid)
        {
            using (PirnterTaskDataContext context = new PirnterTaskDataContext())
            {
                // ExecuteCommand sends {0} as a query parameter. The row is also stamped with the
                // database server's time as its print date.
                context.ExecuteCommand("update cybr_u_cp set ch_flag = 'Y', dt_printdate = getdate() where int_flowID = {0}", flowid);
            }
        }

        #region task files under PrintTaskDir, as EvmetorFileAccess2 keeps them under PrintTaskDir2

        public static void CreateTask(int taskId, int printId, List<Printer.PirntCommands> commands)
        {
            // FileMode.Create replaces any existing file of the same name.
            using (FileStream stream = new FileStream(currentPath + "N_" + printId.ToString() + "_" + taskId.ToString(), FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(stream, commands);
            }
        }

        /// <summary>The first unfinished task file of a printer project, or null.</summary>
        public static List<Printer.PirntCommands> GetTaskById(int PrintId, out string fileName)
        {
            fileName = null;
            DirectoryInfo dir = new DirectoryInfo(currentPath);
            if (!dir.Exists)
            {
                return null;
            }
            // "?" matches any one-character head, so this project's N, R and F files all match; F
            // files are dropped after sorting.
            FileInfo[] infos = dir.GetFiles("?_" + PrintId.ToString() + "_*");
            Array.Sort(infos, new TextFileSort());
            // Which unfinished file counts as first is decided by TextFileSort.
            FileInfo file = infos.FirstOrDefault(query => !query.Name.StartsWith("F"));
            if (file == null)
            {
                return null;
            }
            fileName = file.Name;
            using (FileStream stream = new FileStream(file.FullName, FileMode.Open))
            {
                // "as" yields null if the file holds some other type; the stream is closed on
                // return.
                return new BinaryFormatter().Deserialize(stream) as List<Printer.PirntCommands>;
            }
        }

        public static void ReSetFFile(string oldFileName)
        {
            TaskInfo info = TaskInfo.CreateTaskInfo(oldFileName);
            // Nothing happens when the name doesn't parse or the file is already gone.
            if (info != null && File.Exists(currentPath + oldFileName))
            {
                // Head F makes the next 定时加载数据 pass flag the ticket as printed and delete the
                // file.
                info.Head = "F";
                File.Move(currentPath + oldFileName, currentPath + info.CreateTaskInfoName());
            }
        }

        public static void ReSetRFile(string oldFileName, int newprintId, string OldPrintName)
        {
            TaskInfo info = TaskInfo.CreateTaskInfo(oldFileName);
            if (info != null && File.Exists(currentPath + oldFileName))
            {
                // With head R and the new project ID, the file now matches GetTaskById for that
                // project, and the old printer name is carried in its name.
                info.Head = "R";
                info.PrintId = newprintId.ToString();
                info.OldPrintName = OldPrintName;
                File.Move(currentPath + oldFileName, currentPath + info.CreateTaskInfoName());
            }
        }

        #endregion
    }
}
