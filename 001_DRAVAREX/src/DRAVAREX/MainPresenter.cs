using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DRAVAREX.BLL;
using DRAVAREX.Printer;
using Evmetor.Util;
using PrinterMOD;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX
{
    /// <summary>
    /// The main window's presenter: loads the printer projects and, while printing runs, passes
    /// the bills pipeline and the kitchen pipeline once a cycle, lets the printers print what
    /// waits, and sends the printers' states and the task counts to the window.
    /// </summary>
    public class MainPresenter
    {
        /// <summary>Milliseconds between two passes of the pipelines.</summary>
        const int 周期 = 1000;

        IMainView view;
        PrinterManager currentManager;
        Thread workThread;
        readonly AutoResetEvent wake = new AutoResetEvent(false);
        int waitSheets;
        int finishSheets;

        public MainPresenter(IMainView view)
        {
            this.view = view;
        }

        /// <summary>All printer projects, to the window's buttons and its project count.</summary>
        public void GetProjects()
        {
            IList<cybr_cp_project> projects = new global::Printer.ProjectSet().All();
            view.SetProjects(projects);
            view.SetProjectNum(projects.Count);
        }

        public void StatPrintWork(IList<cybr_cp_project> projects)
        {
            ExitPrint();
            currentManager = new PrinterManager();
            currentManager.PrinterSet = projects ?? new List<cybr_cp_project>();
            currentManager.NotifyHandler += view.SetState;
            ClientConfig.Instance.PrinterManager = currentManager;
            finishSheets = 0;
            ClientConfig.Instance.IsCreateTaskWork = true;
            ClientConfig.Instance.IsPrintTaskWork = true;
            IList<cybr_cp_project> printerSet = currentManager.PrinterSet;
            workThread = new Thread(() => Work(printerSet)) { IsBackground = true };
            workThread.Start();
        }

        void Work(IList<cybr_cp_project> printerSet)
        {
            PrinterSheetTaskManager sheetTasks = new PrinterSheetTaskManager();
            PrinterTaskManager kitchenTasks = new PrinterTaskManager();
            PrinterManager manager = currentManager;
            while (ClientConfig.Instance.IsCreateTaskWork)
            {
                try
                {
                    waitSheets = 0;
                    new SysParames().FlushTime();
                    sheetTasks.定时加载数据(PipelineNotify, printerSet);
                    kitchenTasks.定时加载数据(PipelineNotify, printerSet);
                    view.SetTaskInfos(waitSheets.ToString(), finishSheets.ToString());
                    // Tasks left from an earlier pass (a printer that was off) are tried again.
                    if (ClientConfig.Instance.IsPrintTaskWork)
                    {
                        manager.定时打开打印机("定时");
                    }
                }
                catch (Exception ex)
                {
                    EvmetorFileAccess.WriteErrorFile(ex);
                    view.SetState(new PrintMsgArgs { CurrentState = ex.Message, CommandName = ex.Message, ArgsType = PrintMsgType.SystemError, PrintName = "", ExecteTime = DateTime.Now });
                }
                wake.WaitOne(周期);
            }
        }

        /// <summary>
        /// A pipeline's pass reports its pending tasks in CommandName and the tasks found printed
        /// in CommandContent; everything else it reports goes to the window's log.
        /// </summary>
        void PipelineNotify(PrintMsgArgs args)
        {
            int count;
            if (args.ArgsType == PrintMsgType.Msg)
            {
                if (int.TryParse(args.CommandName, out count)) waitSheets += count;
                if (int.TryParse(args.CommandContent, out count)) finishSheets += count;
                return;
            }
            view.SetState(args);
        }

        /// <summary>Ends the cycle and stops the printers.</summary>
        public void ExitPrint()
        {
            ClientConfig.Instance.IsCreateTaskWork = false;
            ClientConfig.Instance.IsPrintTaskWork = false;
            if (workThread != null)
            {
                wake.Set();
                workThread.Join();
                workThread = null;
            }
            StopTest();
        }

        public void StopTest()
        {
            if (currentManager != null)
            {
                currentManager.StopTest();
            }
        }

        /// <summary>Keeps the printer's state in its project row: 1 when it prints, 0 when not.</summary>
        public void ReSetPrintState(int printid, bool state)
        {
            new global::Printer.ProjectSet().ReSetPrintState(printid, state ? 1 : 0);
        }

        /// <summary>
        /// Turns 一票一控 on at one project's printer (the projects listed in printlist.xml) and
        /// feeds the paper, while printing is stopped.
        /// </summary>
        public void StatOnePrintOne(cybr_cp_project project)
        {
            if (project == null) return;
            string config = ConfigerPrinter.CreatePrinterConfig(project);
            DRAVAREX.Printer.Printer printer = project.ch_printer_mode == '1'
                ? PrinterFactory.CreateComPrinter(config, project.vch_printtruename ?? "", project.int_id.ToString())
                : PrinterFactory.CreateSocketPrinter(config, project.vch_printtruename ?? "", project.int_id.ToString());
            printer.StateDel += view.SetState;
            try
            {
                printer.Open();
                printer.Print(new List<PirntCommands>
                {
                    new PirntCommands { Command = "一票一控开启", CommandDesc = "一票一控", IsContent = false },
                    new PirntCommands { Command = "进纸N行", CommandDesc = "3", IsContent = false },
                });
            }
            finally
            {
                printer.Close();
            }
        }
    }
}
