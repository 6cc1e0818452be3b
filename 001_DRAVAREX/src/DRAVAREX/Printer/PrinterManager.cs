using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Evmetor.Util;
using PrinterMOD;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// Runs the printers of the printer projects (PrinterSet), one thread a project: prints the
    /// task files waiting for it (bills under PrintTaskDir2, kitchen tickets under PrintTaskDir),
    /// marks each printed file finished or hands it to the project's backup printer, and reports
    /// every state through NotifyHandler with PrintName set to the project id.
    /// </summary>
    public class PrinterManager
    {
        public event PrinterStateDel NotifyHandler;

        public IList<cybr_cp_project> PrinterSet { get; set; }

        class Worker
        {
            public Thread Thread;
            public bool Again;
        }

        readonly Dictionary<int, Worker> workers = new Dictionary<int, Worker>();
        volatile bool stop;

        /// <summary>True while a printer thread (printing or line test) is running.</summary>
        public bool HavePrinter
        {
            get
            {
                lock (workers)
                {
                    return workers.Values.Any(query => query.Thread.IsAlive);
                }
            }
        }

        /// <summary>
        /// Prints what waits for every project. A project whose printer is already printing
        /// looks for new files once more when it is done. A stopped manager prints no more (each
        /// start of printing makes a new one), so a pass that ends after the stop starts nothing.
        /// </summary>
        public void 定时打开打印机(string reason)
        {
            foreach (cybr_cp_project project in (PrinterSet ?? new List<cybr_cp_project>()).ToList())
            {
                Start(project, () => PrintTasks(project));
            }
        }

        /// <summary>
        /// Line test: each project's printer is asked for its state over and over for the given
        /// seconds, between a 开始打印机测试 and a 停止打印机测试 message.
        /// </summary>
        public void 测试指定打印机(double seconds)
        {
            stop = false;
            foreach (cybr_cp_project project in (PrinterSet ?? new List<cybr_cp_project>()).ToList())
            {
                Start(project, () => Test(project, seconds));
            }
        }

        /// <summary>Stops the running threads and waits for them.</summary>
        public void StopTest()
        {
            Worker[] running;
            lock (workers)
            {
                stop = true;
                running = workers.Values.ToArray();
            }
            foreach (Worker worker in running)
            {
                worker.Thread.Join();
            }
        }

        void Start(cybr_cp_project project, Action work)
        {
            lock (workers)
            {
                if (stop) return;
                Worker worker;
                if (workers.TryGetValue(project.int_id, out worker) && worker.Thread.IsAlive)
                {
                    worker.Again = true;
                    return;
                }
                worker = new Worker();
                worker.Thread = new Thread(() =>
                {
                    do
                    {
                        lock (workers) { worker.Again = false; }
                        work();
                    } while (!stop && worker.Again);
                }) { IsBackground = true };
                workers[project.int_id] = worker;
                worker.Thread.Start();
            }
        }

        void Notify(PrintMsgArgs args)
        {
            PrinterStateDel handler = NotifyHandler;
            if (handler != null)
            {
                handler(args);
            }
        }

        void Notify(cybr_cp_project project, string commandName, string state, PrintMsgType type)
        {
            Notify(new PrintMsgArgs() { PrintName = project.int_id.ToString(), CommandName = commandName, CommandContent = "", CurrentState = state, ArgsType = type, ExecteTime = DateTime.Now });
        }

        Printer CreatePrinter(cybr_cp_project project)
        {
            string config = ConfigerPrinter.CreatePrinterConfig(project);
            string id = project.int_id.ToString();
            Printer printer;
            switch (project.ch_printer_mode)
            {
                case '1':
                    printer = PrinterFactory.CreateComPrinter(config, project.vch_printtruename ?? "", id);
                    break;
                case '3':
                    printer = PrinterFactory.CreateDevicePrinter(config, id);
                    break;
                default:
                    printer = PrinterFactory.CreateSocketPrinter(config, project.vch_printtruename ?? "", id);
                    break;
            }
            printer.StateDel += Notify;
            return printer;
        }

        /// <summary>The next unfinished task of a project: bills first, then kitchen tickets.</summary>
        static List<Printer.PirntCommands> NextTask(int projectId, out string fileName, out bool kitchen)
        {
            kitchen = false;
            var commands = EvmetorFileAccess2.GetTaskById(projectId, out fileName) as List<Printer.PirntCommands>;
            if (commands == null)
            {
                kitchen = true;
                commands = PrinterTaskManager.GetTaskById(projectId, out fileName);
            }
            return commands;
        }

        void PrintTasks(cybr_cp_project project)
        {
            Printer printer = null;
            bool opened = false;
            try
            {
                string fileName;
                bool kitchen;
                List<Printer.PirntCommands> commands;
                while (!stop && (commands = NextTask(project.int_id, out fileName, out kitchen)) != null)
                {
                    if (printer == null)
                    {
                        printer = CreatePrinter(project);
                        printer.Open();
                        opened = true;
                    }
                    if (printer.Print(commands))
                    {
                        if (kitchen) PrinterTaskManager.ReSetFFile(fileName); else EvmetorFileAccess2.ReSetFFile(fileName);
                        Notify(project, "打印", "正常", PrintMsgType.Msg);
                        continue;
                    }
                    Notify(project, "打印", "打印失败", PrintMsgType.ErrorMsg);
                    HandOn(project, fileName, kitchen);
                    break;
                }
            }
            catch (Exception ex)
            {
                EvmetorFileAccess.WriteErrorFile(ex);
                Notify(project, ex.Message, (opened ? "" : "连接失败:") + ex.Message, opened ? PrintMsgType.SystemError : PrintMsgType.ConnectErrorMsg);
                string fileName;
                bool kitchen;
                if (NextTask(project.int_id, out fileName, out kitchen) != null)
                {
                    HandOn(project, fileName, kitchen);
                }
            }
            finally
            {
                if (printer != null)
                {
                    printer.Close();
                }
            }
        }

        /// <summary>
        /// A task its printer could not print goes to the project's backup printer (int_baksolu),
        /// when there is one; otherwise it waits for the next pass.
        /// </summary>
        void HandOn(cybr_cp_project project, string fileName, bool kitchen)
        {
            cybr_cp_project backup = (PrinterSet ?? new List<cybr_cp_project>()).FirstOrDefault(query => query.int_id == (project.int_baksolu ?? 0) && query.int_id != project.int_id);
            if (backup == null)
            {
                return;
            }
            if (kitchen) PrinterTaskManager.ReSetRFile(fileName, backup.int_id, project.int_id.ToString());
            else EvmetorFileAccess2.ReSetRFile(fileName, backup.int_id, project.int_id.ToString());
            Notify(project, "转打", "转到" + backup.int_id + " " + backup.vch_name, PrintMsgType.SystemMsg);
            Start(backup, () => PrintTasks(backup));
        }

        void Test(cybr_cp_project project, double seconds)
        {
            Notify(project, "开始打印机测试", "开始", PrintMsgType.SystemMsg);
            DateTime end = DateTime.Now.AddSeconds(seconds);
            Printer printer = null;
            try
            {
                printer = CreatePrinter(project);
                printer.Open();
                while (!stop && DateTime.Now < end)
                {
                    if (printer.IsPrint())
                    {
                        Notify(project, "检测", "正常", PrintMsgType.Msg);
                    }
                    else
                    {
                        Notify(project, "检测", "不能打印", PrintMsgType.ErrorMsg);
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Notify(project, ex.Message, "连接失败:" + ex.Message, PrintMsgType.ConnectErrorMsg);
            }
            finally
            {
                if (printer != null)
                {
                    printer.Close();
                }
                Notify(project, "停止打印机测试", "停止", PrintMsgType.SystemMsg);
            }
        }
    }
}
