/*
 * Runs a timed test over the printers listed in a project set, collects the messages the printer
 * manager raises, and gives per-printer statistics to the view once every project has reported a
 * stop. StatTest loads the project list, stops any running test, hands the list to the manager and
 * starts it. Each manager notification arrives in currnetManager_NotifyHandler, which logs it and,
 * under a lock, records accepted messages in TestLines and forwards them to the view. sumTestLines
 * groups the recorded messages by printer, counts commands and replies, turns the counts into
 * ratios, clears TestLines and sends the results to view.TestResult.
 */
using DRAVAREX.Printer;
using static DRAVAREX.Printer.Printer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVAREX
{
    public class TestPrinterPresenter
    {
        ITestPrinterView view;
        /// <summary>
        /// Its notifications are the only source of the data that TestLines collects.
        /// </summary>
        PrinterManager currnetManager;
        /// <summary>
        /// Filled once by BindData; its Count is compared with the number of recorded stop messages
        /// to decide when the run is finished.
        /// </summary>
        private IList<PrinterMOD.cybr_cp_project> currentProjectList;
        /// <summary>
        /// Holds the messages accepted during the current run; it is cleared after summarizing, so
        /// the next run starts empty.
        /// </summary>
        List<PrintMsgArgs> TestLines = new List<PrintMsgArgs>();
        private object lockoutargs = new object();

        public TestPrinterPresenter(ITestPrinterView view)
        { 
            this.view = view;
            currnetManager = new PrinterManager();
            // Subscribing here means messages from the first test run are already caught.
            currnetManager.NotifyHandler += new PrinterStateDel(currnetManager_NotifyHandler);
        }

        /// <summary>
        /// Returns without starting anything when no project passes the filter in BindData.
        /// </summary>
        public void StatTest(int testTimeSpan)
        {
            BindData();
            if (currentProjectList == null || currentProjectList.Count == 0)
            {
                return;
            }
            // A running test is stopped before PrinterSet is replaced.
            if (currnetManager.HavePrinter)
            {
                currnetManager.StopTest();
            }
            currnetManager.PrinterSet = currentProjectList;
            currnetManager.测试指定打印机(testTimeSpan*1.0);
        }

        private void BindData()
        {
            // The list is only loaded while it is null or empty, so later calls keep the cached
            // list.
            if (currentProjectList == null || currentProjectList.Count == 0) {
                global::Printer.ProjectSet pSet = new global::Printer.ProjectSet();
                // Keeps projects whose non-null ch_printer_mode value is contained in "12".
                currentProjectList = pSet.Where(query => query.ch_printer_mode != null && ("12").Contains(query.ch_printer_mode.Value));
            }
        }

        void currnetManager_NotifyHandler(PrintMsgArgs args)
        { 
            lock (lockoutargs)
            {
                BindData();
                // Every message is logged under its printer name, including ones that are not
                // added to TestLines.
                DRAVAREX.Printer.EvmetorFileAccess.PrintLogWriteErrorFile("打印机:" + args.PrintName + "命令:" + args.CommandName + 
                    "命令内容:" + args.CommandContent + "状态:" + args.CurrentState + "时间:" + args.ExecteTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), args.PrintName);
                var current = TestLines.Where(query => query.PrintName == args.PrintName);
                // A printer's messages are accepted only while its first recorded message is the
                // "开始打印机测试" command, or when this message is that command and nothing is recorded
                // yet.
                if ((current.Count() == 0 && args.CommandName == "开始打印机测试") || (current.Count() > 0 && current.ElementAt(0).CommandName == "开始打印机测试"))
                {
                    // Once a "停止打印机测试" message is recorded for a printer, later messages from that
                    // printer are dropped; the stop message itself is still added.
                    if (current.FirstOrDefault(query => query.PrintName == args.PrintName && query.CommandName == "停止打印机测试") == null)
                    {
                        TestLines.Add(args);
                        view.SetState(args);
                    }
                } 
                var joinCount = TestLines.Where(query => query.CommandName == "停止打印机测试").Count();
                // Example: with 3 projects, the system stop message that brings the recorded stop
                // count to 3 triggers the summary.
                if ((current.Count() > 0 && current.ElementAt(0).CommandName == "开始打印机测试") && (args.ArgsType == PrintMsgType.SystemMsg )
                    && args.CommandName == "停止打印机测试" && currentProjectList.Count == joinCount)
                {
                    //显示结果
                     sumTestLines(TestLines);
                } 
            }
        }

        public void StopTest()
        {
            currnetManager.StopTest();
        }

        private void sumTestLines(List<PrintMsgArgs> currentArgs)
        {
            var grps = from query in currentArgs
                       group query by query.PrintName into m
                       select m;
           // Set by a SendMsg and cleared by the next reply, so only the first reply after each
           // send is counted.
           Boolean joinTest = false;
           List<TestLine> source = new List<TestLine>();
            foreach (var grp in grps)
            {
               TestLine eachResult = new TestLine();
                eachResult.打印机名 = grp.Key;
                // A printer that lacks either a system start or a system stop message is left out
                // of the results.
                var beginTime=grp.FirstOrDefault(query=>query.CommandName=="开始打印机测试" && query.ArgsType==PrintMsgType.SystemMsg);
                var endTime = grp.FirstOrDefault(query => query.CommandName == "停止打印机测试" && query.ArgsType == PrintMsgType.SystemMsg);
               if (beginTime != null && endTime != null)
               {
                   var time = endTime.ExecteTime - beginTime.ExecteTime;
                   // Example: a gap of 1 minute and 5.4 seconds gives 65.
                   eachResult.时长 = time.Hours*3600 + time.Minutes * 60 + time.Seconds;
                   foreach (var listen in grp)
                    {
                        // Send, content, system and connect-error messages are skipped here, so
                        // only replies reach the counters.
                        if (listen.ArgsType != PrintMsgType.SendMsg && listen.ArgsType != PrintMsgType.SendContent && listen.ArgsType != PrintMsgType.Content
                            && listen.ArgsType != PrintMsgType.SystemMsg && listen.ArgsType != PrintMsgType.ConnectErrorMsg)
                        {
                            if (joinTest)
                            {
                                eachResult.返回状态数 += 1;
                            }
                            #region 监听每一次的状态 
                            if (joinTest && listen.ArgsType == PrintMsgType.ErrorMsg)
                            {
                                eachResult.错误状态 += 1;
                            }
                            else if (joinTest && listen.ArgsType == PrintMsgType.Msg)
                            {
                                eachResult.正常状态 += 1;
                            } 
                            #endregion
                            joinTest = false;
                        }
                        
                        #region 监听发送命令次数
                        if (listen.ArgsType == PrintMsgType.SendMsg)
                        {
                            joinTest = true;
                            eachResult.发送指令数 += 1;
                        }
                        #endregion
                    }
                   source.Add(eachResult);
               }
            }
            { 
                 for (var i = 0; i < source.Count; i++)
                    {
                        // With zero sends the divisor is 1; example: 10 sends, 8 replies, 6 normal
                        // and 2 error give ratios 0.8, 0.6 and 0.2.
                        var divisor = source[i].发送指令数 == 0 ? 1 : source[i].发送指令数;
                        source[i].返回占比 = source[i].返回状态数 * 1.0 / divisor * 1.0;
                        source[i].正常状态占比 = source[i].正常状态 * 1.0 / divisor * 1.0;
                        source[i].错误状态占比 = source[i].错误状态 * 1.0 / divisor * 1.0;
                    }
                    // Cleared before the view is called, so the next run's messages start from an
                    // empty list.
                    TestLines.Clear();
                 view.TestResult(source);
            } 
        }
    }
}
