/*
 * Turns pending print tasks from the database into command lists, writes each list to a task file
 * and starts a thread that opens the printer. Each call of 定时加载数据 first closes out finished task
 * files: UpdateFTask sets ch_printflag to 'Y' for their flow ids, and then the files are deleted.
 * It then reads the master tasks, skips any flow id that already has a task file, and picks a
 * template from mdetailstyle by receipt number. Column widths, payment lines and numbered copies
 * are then worked into the commands before CreateTask writes them. The templates are loaded once,
 * in the constructor, and every later call reuses the same instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Data.Linq;
using DRAVAREX.BLL;
using DRAVAREX.DAL;
using Printer;
using PrinterMOD;
using System.Threading;
using DRAVAREX.Common;
using Evmetor.Util;
using static DRAVAREX.Printer.Printer;
namespace DRAVAREX.Printer
{
    /// <summary>
    /// Holds the receipt templates and the regexes used to read flow ids back out of task file
    /// paths.
    /// </summary>
    public class PrinterSheetTaskManager
    {
        /// <summary>
        /// Matches a PrintTaskDir2 folder followed by one or more slashes and an
        /// F_&lt;number&gt;_&lt;number&gt; name; UpdateFTask uses the last such match in a path.
        /// </summary>
        Regex _regPath = new Regex(@"PrintTaskDir2[\\/]+F_\d+_\d+");
        Regex _regFileName = new Regex(@"F_\d+_\d+");

        /// <summary>
        /// Scratch fields that both methods overwrite on each use; they hold no state between
        /// calls.
        /// </summary>
        MatchCollection mc;
        Match mh;
        string[] sTemp;

        /// <summary>
        /// Loads the nine templates up front, so mdetailstyle is filled before any task is parsed.
        /// </summary>
        public PrinterSheetTaskManager()
        {
            初始化打印格式();
        }

        /// <summary>
        /// 存储任务数据。。然后解析。
        /// </summary>
        public void 定时加载数据(PrinterStateDel SendDataFlushHandler, IList<cybr_cp_project> PrinterSet)
        {
            // A single outer catch guards the whole run: an exception inside one task ends the
            // loop, so tasks after it wait until the next call.
            try
            {
                #region 生成文件夹

                // Entries are '!'-separated records whose first field is the task file path;
                // UpdateFTask only reads that field.
                string[] updateIds = EvmetorFileAccess2.GetFinishFilesName();//id!文件名！打印构架！时间！IP地址
                if (updateIds != null && updateIds.Length > 0)
                {
                    try
                    {
                        // The flags are set before the files are deleted, so a failed update
                        // leaves the files in place and they are retried on the next call.
                        UpdateFTask(updateIds);
                        EvmetorFileAccess2.DelFiles(updateIds);
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        EvmetorFileAccess.WriteErrorFile(ex);
                        SendDataFlushHandler(new PrintMsgArgs() { CurrentState = ex.Message + ex.ToString(), CommandName = ex.Message, CommandContent = ex.ToString(), ArgsType = PrintMsgType.SystemError, PrintName = "帐单" });
                    }
                    catch (Exception ex)
                    {
                        EvmetorFileAccess.WriteErrorFile(ex);
                        SendDataFlushHandler(new PrintMsgArgs() { CurrentState = ex.Message + ex.ToString(), CommandName = ex.Message, CommandContent = ex.ToString(), ArgsType = PrintMsgType.SystemError, PrintName = "帐单" });
                    }
                }
                #endregion
                // Task files still on disk at this point are the ones not yet finished; their
                // names are used below to avoid writing a second file for the same flow id.
                string[] filespath = EvmetorFileAccess2.GetAllFilesName();
                {
                    {
                        PrintSheetTaskMaster bllMaster = new PrintSheetTaskMaster();
                        PrintSheetTaskOrderDish bllDetail = new PrintSheetTaskOrderDish();
                        PrintSheetTaskDetailMemo bllDetailMemo = new PrintSheetTaskDetailMemo();
                        var dal = new PrintSheetBillSet();
                        var dishSet = dal.GetSetList();
                        // Settings.Instance.DishPrintTimeSpan is passed as the only filter on
                        // which master tasks come back.
                        var masterTask = bllMaster.GetCpList(Settings.Instance.DishPrintTimeSpan);
                        // Reports the number of pending tasks and the number of finished files as
                        // a plain message. updateIds is read here without a null check, so a null
                        // result would end up in the outer catch.
                        SendDataFlushHandler?.Invoke(new PrintMsgArgs { CommandName = masterTask.Count.ToString(), CommandContent = updateIds.Length.ToString(), ArgsType = PrintMsgType.Msg, PrintName = "帐单" });
                        // comm is "1" by default and stays "1" when there are no tasks or when the
                        // parameter query throws. It turns to "0" only when the query succeeds and
                        // its first value is not "1", and that includes an empty result. comm
                        // later decides whether num_gift is kept.
                        string comm = "1";
                        if (masterTask.Count > 0)
                        {
                            using (PirnterTaskDataContext context = new PirnterTaskDataContext())
                            {
                                try
                                {
                                    // Reads the net_cp_token_fix system parameter; only its first
                                    // row is looked at.
                                    string vchvale = "SELECT vch_value FROM cybr_sys_parameter WHERE vch_parameter = 'net_cp_token_fix'";
                                    var vchvaleval = context.ExecuteQuery<string>(vchvale,0);
                                    if (vchvaleval != null && vchvaleval.FirstOrDefault() != "1")
                                    {
                                        comm = "0";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed lookup falls back to "1", the same as the default.
                                    comm = "1";
                                }
                            }
                        }
                        // Tasks are handled one at a time, in the order GetCpList returns them;
                        // each one that is handled gets its own task file and printer thread.
                        for (int printIndex = 0; printIndex < masterTask.Count; printIndex++)
                        {
                            // Takes the file name after the last backslash, splits it on '_' and
                            // compares the third part with int_flowid. For F_12_345 that part is
                            // "345". This is the same part UpdateFTask parses, so a flow id that
                            // still has a file on disk is skipped.
                            if (filespath.FirstOrDefault(query => query.Substring(query.LastIndexOf(@"\") + 1).Split('_')[2] == masterTask[printIndex].int_flowid.ToString()) == null)
                            {
                                // A task whose print project has no matching printer in PrinterSet
                                // is skipped silently and checked again on the next call.
                                var Drinter = PrinterSet.FirstOrDefault(query => query.int_id == masterTask[printIndex].int_print_projectid);            //打印机设备名字==
                                if (Drinter != null)
                                {
                                    // Defaults the takeaway copy count to 1. The bill and summary
                                    // counts get no default here, so a null count gives a single
                                    // copy in the loop further down.
                                    if (Drinter.int_wmnum == null)
                                    {
                                        Drinter.int_wmnum = 1;
                                    }
                                    var commandlist = new List<PirntCommands>();
                                    var dishlist = bllDetail.GetCpDetailList(masterTask[printIndex].int_flowid);
                                    // style stays 'x' unless the task type is '1', '2' or '6';
                                    // only '1' and '2' change the pay and service parts of the
                                    // template.
                                    char style = 'x';
                                    string repno = "5001";
                                    // Types '3' and '4' use the printer's ch_repno3 or "6001",
                                    // type '6' uses ch_repno4 or "7001" with style '1', and types
                                    // '1' and '2' use ch_repno2 or "5001" with style equal to the
                                    // type. Any other type keeps "5001".
                                    if (masterTask[printIndex].ch_type == '3' || masterTask[printIndex].ch_type == '4')
                                    {
                                        repno = string.IsNullOrEmpty(Drinter.ch_repno3) ? "6001" : Drinter.ch_repno3;
                                    }
                                    else if (masterTask[printIndex].ch_type == '6')
                                    {
                                        repno = string.IsNullOrEmpty(Drinter.ch_repno4) ? "7001" : Drinter.ch_repno4;
                                        style = '1';
                                    }
                                    else if (masterTask[printIndex].ch_type == '2' || masterTask[printIndex].ch_type == '1')
                                    {
                                        repno = string.IsNullOrEmpty(Drinter.ch_repno2) ? "5001" : Drinter.ch_repno2;
                                        style = masterTask[printIndex].ch_type;
                                    }
                                    XElement element = null;
                                    // A repno that is not one of the nine keys makes no file, so
                                    // the task stays pending and is tried again on every call.
                                    if (mdetailstyle.TryGetValue(repno, out element))
                                    {
                                        List<cybr_net_u_pay_detail> payList = null;
                                        // element is the instance stored in mdetailstyle, not a
                                        // copy. Whatever the Replace and dynamicXElement2 calls do
                                        // to it therefore stays in place for later tasks that use
                                        // the same repno.
                                        if (style == '1')
                                        {
                                            using (PirnterTaskDataContext context = new PirnterTaskDataContext())
                                            {
                                                try
                                                {
                                                    // The pay detail rows are looked up by int_printid,
                                                    // not by flow id; if the query fails, payList is
                                                    // null and the commands keep their original payment
                                                    // lines.
                                                    string sql = "select ch_paymodeno,num_change,num_payamount,vch_paymode,num_realamount from cybr_net_u_pay_detail where int_printid = {0}";
                                                    payList = context.ExecuteQuery<cybr_net_u_pay_detail>(sql, masterTask[printIndex].int_printid).ToList();
                                                }
                                                catch (Exception ex)
                                                {
                                                    payList = null;
                                                }
                                            }
                                            ReplaceXElement.ReplaceRealPay(element, true);
                                        }
                                        else if (style == '2')
                                        {
                                            ReplaceXElement.ReplaceRealPay(element, false);
                                        }


                                        // Memos, like dishes, are fetched by int_flowid.
                                        var memoList = bllDetailMemo.GetCpDetailList(masterTask[printIndex].int_flowid);
                                        var set = dishSet.ToList();
                                        // Takeaway tasks (type '6') only see dish settings whose
                                        // var_type is '1'; every other type gets the full list.
                                        if (masterTask[printIndex].ch_type == '6')
                                        {
                                            set = dishSet.Where(query => query.var_type == '1').ToList();
                                        }
                                        // repno.Substring(3) passes the last digit of the
                                        // four-character key, so "5002" passes "2" and "7001"
                                        // passes "1".
                                        var info = PrintSheet2Helper.CreateNewPrintSheet(set, masterTask[printIndex], dishlist, memoList, repno.Substring(3));

                                        // For bill (5xxx) and takeaway (7xxx) receipts, num_gift
                                        // is kept only when comm is "1" and the value is non-null
                                        // and non-zero. Otherwise it is set to null, so a zero
                                        // gift and a gift with comm "0" are treated the same.
                                        if (repno.StartsWith("5") || repno.StartsWith("7"))
                                        {
                                            if (comm != "1" || info.u_master.num_gift == 0 || info.u_master.num_gift == null)
                                            {
                                                info.u_master.num_gift = null;
                                            }
                                        }
                                        // For takeaway memos that contain '#' and one of the three
                                        // platform names, the text before the first comma goes to
                                        // vch_memobak and the rest stays in vch_memo. For "A,B"
                                        // that gives vch_memobak "A" and vch_memo "B".
                                        if (info.u_master.ch_type == '6' && info.u_master.vch_memo.Contains("#"))
                                        {
                                            if (info.u_master.vch_memo.Contains("美团")
                                                || info.u_master.vch_memo.Contains("饿了么")
                                                || info.u_master.vch_memo.Contains("百度"))
                                            {
                                                // The comma index comes from info's memo, but the
                                                // substrings are cut from the master task's memo.
                                                int dot = info.u_master.vch_memo.IndexOf(',');
                                                if (info.u_master.vch_memo.IndexOf(',') > 0)
                                                {
                                                    info.u_master.vch_memobak = masterTask[printIndex].vch_memo.Substring(0, dot);
                                                    info.u_master.vch_memo = masterTask[printIndex].vch_memo.Substring(dot + 1);
                                                }
                                                else
                                                {
                                                    info.u_master.vch_memobak = masterTask[printIndex].vch_memo;
                                                    info.u_master.vch_memo = string.Empty;
                                                }
                                            }
                                        }
                                        // The service-charge part is switched on only when
                                        // num_service has a value above zero, and only for styles
                                        // '1' and '2'.
                                        if (style == '1' || style == '2')
                                        {
                                            if (info!=null&&info.u_master!=null&&info.u_master.num_service.HasValue&&info.u_master.num_service>0)
                                            {
                                                    ReplaceXElement.ReplaceNumService(element, true);
                                            }
                                            else
                                                ReplaceXElement.ReplaceNumService(element, false);
                                        }
                                        // The widths below size four columns: quantity, unit name,
                                        // unit price and line amount. Each width is the longest
                                        // text found across the detail rows and, where present,
                                        // their add-memo rows.
                                        if (info.u_details != null && info.u_details.Count > 0)
                                        {
                                            var details = info.u_details;
                                            var orderaddmemos = details.Where(query => query.addmemos != null && query.addmemos.Count > 0);

                                            int addmemomaxnum = orderaddmemos.Count() > 0 ? orderaddmemos.Max(query => query.addmemos.Max(query1 => string.Format("{0:0.00}", query1.num_num)).Length) : 0;
                                            // Quantities are measured as formatted "0.00", with a
                                            // null count read as 0, so 3 gives "3.00", which is
                                            // width 4.
                                            int num1 = details.Max(query => (query.allnum == null ? 0 : query.allnum.Value).ToString("0.00").Length);
                                            num1 = num1 > addmemomaxnum ? num1 : addmemomaxnum;
                                            int tempcount = 0;
                                            int num2 = 0;
                                            if (orderaddmemos != null && orderaddmemos.Count() > 0)
                                            {
                                                foreach (var item2 in orderaddmemos)
                                                {
                                                    if (item2.addmemos != null)
                                                    {
                                                        foreach (var item3 in item2.addmemos)
                                                        {
                                                            if (item3.vch_unitname != "[span]")
                                                            {
                                                                // The "[span]" unit is left out here and in num3, so
                                                                // it never widens the unit column.
                                                                tempcount = TextHelper.Text_Length((item3.vch_unitname ?? "").Trim());
                                                                num2 = tempcount > num2 ? tempcount : num2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }


                                            // Text_Length is used here rather than string length,
                                            // so the unit column width comes from TextHelper's own
                                            // measure of the text.
                                            int num3 = details.Where(query => query.vch_unitname != "[span]").Max(query => TextHelper.Text_Length((query.vch_unitname ?? "").Trim()));
                                            num3 = num3 > num2 ? num3 : num2;

                                            // Detail prices are measured with plain ToString,
                                            // while add-memo prices are measured after formatting
                                            // with "0.00".
                                            int num4 = details.Max(query => (query.num_price == null ? 0 : query.num_price.Value).ToString().Trim().Length);
                                            int addmemomaxprice = orderaddmemos.Count() > 0 ? orderaddmemos.Max(query => query.addmemos.Max(query1 => string.Format("{0:0.00}", query1.num_price_add)).Length) : 0;
                                            num4 = num4 > addmemomaxprice ? num4 : addmemomaxprice;

                                            var detailaddmemos = details.Where(query => query.addmemos != null && query.addmemos.Count > 0);
                                            // maxnum11 stays 0 when no detail has add-memos, so
                                            // num5 alone sets the amount width.
                                            int maxnum11 = 0;
                                            if (detailaddmemos.Count() > 0)
                                            {
                                                maxnum11 = details.Count() > 0 ? details.Where(query => query.addmemos != null && query.addmemos.Count > 0).Max(query => query.addmemos.Max(query1 => string.Format("{0:0.00}", query1.allmoneny).Length)) : 0;
                                            }
                                            // Line amounts are measured as "0.00"; for example
                                            // 128.5 gives "128.50", which is width 6.
                                            int num5 = details.Max(query => query.allmoney.ToString("0.00").Length);
                                            int maxnum = num5 > maxnum11 ? num5 : maxnum11;
                                            // PriceSpilt is added as a gap to the price and amount
                                            // widths when it is between 1 and 5, and 2 is used
                                            // otherwise. PriceSpilt 0 and price width 5 give 7;
                                            // PriceSpilt 3 gives 8.
                                            TaskStyleParser.dynamicXElement2(element, new int[] { num1, num3, num4 + (Settings.Instance.PriceSpilt < 1 || Settings.Instance.PriceSpilt > 5 ? 2 : Settings.Instance.PriceSpilt), maxnum + (Settings.Instance.PriceSpilt < 1 || Settings.Instance.PriceSpilt > 5 ? 2 : Settings.Instance.PriceSpilt) });
                                        }

                                        // Null printer settings fall back to spacing 0, no alarm
                                        // text, cut flag 'N' and font 1; the printer name is
                                        // passed only when ch_print_name is 'Y'.
                                        var commands = TaskStyleParser.getCommands(info, element, Drinter.int_space ?? 0, Drinter.vch_alarmorder ?? "", Drinter.ch_printcut ?? 'N', Drinter.ch_print_name == 'Y' ? (Drinter.vch_name ?? "") : "", Drinter.int_font ?? 1);

                                        bool ishavenum = false;
                                        // && binds tighter than ||, so this reads as three pairs:
                                        // bill with ch_bp_print, summary with ch_ap_print,
                                        // takeaway with ch_wm_print. Any one of them set to 'Y'
                                        // turns on copy numbering.
                                        if (repno.IndexOf("5") == 0 && (Drinter.ch_bp_print ?? 'N') == 'Y' || (repno.IndexOf("6") == 0) && (Drinter.ch_ap_print ?? 'N') == 'Y' || (repno.IndexOf("7") == 0) && (Drinter.ch_wm_print ?? 'N') == 'Y')
                                        {
                                            // The copy label always sits at index 3, which the
                                            // copy loop relies on when it rewrites commands[3];
                                            // commands needs at least three entries for this
                                            // insert.
                                            commands.Insert(3, new PirntCommands() { Command = "第N份", CommandDesc = "", IsContent = true });
                                            ishavenum = true;
                                        }
                                        // Each command that contains "现金" is replaced by one line
                                        // per pay detail row, with the row's pay mode name and
                                        // real amount. Cash rows (ch_paymodeno "00") get an extra
                                        // line for the paid amount and the change. For example, a
                                        // row with pay amount 100 and change 12 adds "付款：100.00
                                        // 找零:12.00".
                                        if (payList != null && payList.Count > 0)
                                        {
                                            var newcommands = new List<PirntCommands>();
                                            // '.' here matches any character, so the first
                                            // "digits, any one character, digits" run in the
                                            // command is taken as the amount to replace.
                                            Regex _regNum = new Regex(@"\d+.\d+");
                                            var ischange = true;
                                            foreach (var item in commands)
                                            {
                                                if (item.Command.Contains("现金"))
                                                {
                                                    foreach (var item2 in payList)
                                                    {
                                                        var newitem = new PirntCommands();
                                                        newitem.IsContent = item.IsContent;
                                                        newitem.CommandDesc = item.CommandDesc;
                                                        newitem.Command = item.Command.Replace("现金", item2.vch_paymode);
                                                        // The first such match in Command is replaced by
                                                        // num_realamount as "0.00". For "现金 58.00" and a
                                                        // card row of 30, the line becomes "card 30.00".
                                                        mh = _regNum.Match(newitem.Command);
                                                        if (mh != null && mh.Success)
                                                        {
                                                            newitem.Command = newitem.Command.Replace(mh.Value, item2.num_realamount.ToString("0.00"));
                                                        }
                                                        else
                                                        {
                                                            // If a line has no amount to replace, ischange is
                                                            // set to false and the rewritten list is thrown
                                                            // away, so the original commands print unchanged.
                                                            ischange = false;
                                                            break;
                                                        }
                                                        newitem.CommandStyle = item.CommandStyle.Replace("现金", item2.vch_paymode);
                                                        mh = _regNum.Match(newitem.CommandStyle);
                                                        if (mh != null && mh.Success)
                                                        {
                                                            newitem.CommandStyle = newitem.CommandStyle.Replace(mh.Value, item2.num_realamount.ToString("0.00"));
                                                        }
                                                        else
                                                        {
                                                            ischange = false;
                                                            break;
                                                        }
                                                        newcommands.Add(newitem);
                                                        // Only the "00" pay mode gets the paid/change line;
                                                        // change is shown only when it is above zero.
                                                        if (item2.ch_paymodeno == "00")
                                                        {
                                                            newitem = new PirntCommands();
                                                            newitem.IsContent = item.IsContent;
                                                            newitem.CommandDesc = item.CommandDesc;
                                                            newitem.Command = "  付款：" + item2.num_payamount.ToString("0.00");
                                                            if (item2.num_change > 0)
                                                            {
                                                                newitem.Command += "    找零:" + item2.num_change.ToString("0.00");
                                                            }
                                                            newitem.CommandStyle = newitem.Command;
                                                            newcommands.Add(newitem);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    newcommands.Add(item);
                                                }
                                            }
                                            // newcommands is used only if every pay row found an
                                            // amount in both Command and CommandStyle.
                                            if (ischange)
                                            {
                                                commands = newcommands;
                                            }
                                        }
                                        // destCommands1 collects all copies one after another into
                                        // a single task.
                                        var destCommands1 = new List<PirntCommands>();
                                        int printnumber = 1;
                                        while (true)
                                        {
                                            if (ishavenum)
                                            {
                                                // Each copy rewrites the label before it is cloned;
                                                // the clone below is a new object, so copy 1 keeps
                                                // "第1份" after the label becomes "第2份".
                                                commands[3].Command = "第" + printnumber.ToString() + "份";
                                            }
                                            foreach (var item in commands)
                                            {
                                                destCommands1.Add(new PirntCommands() { Command = item.Command, CommandDesc = item.CommandDesc, IsContent = item.IsContent, CommandStyle = item.CommandStyle });
                                            }
                                            ++printnumber;
                                            // printnumber is checked after the increment, so a
                                            // count of 3 gives copies 1, 2 and 3 and then stops at
                                            // 4. A null count compares false and gives one copy.
                                            if (repno.IndexOf("5") == 0 && printnumber <= Drinter.int_bpnum) { continue; }
                                            if (repno.IndexOf("6") == 0 && printnumber <= Drinter.int_apnum) { continue; }
                                            if (repno.IndexOf("7") == 0 && printnumber <= Drinter.int_wmnum) { continue; }
                                            // Only reached when commands is empty, since the loop
                                            // above always appends at least once otherwise.
                                            if (destCommands1.Count == 0)
                                            {
                                                destCommands1.AddRange(commands);
                                            }
                                            break;
                                        }

                                        // The task file is keyed by flow id and print project id;
                                        // once it exists, the name check at the top of the loop
                                        // keeps this task from being built again.
                                        EvmetorFileAccess2.CreateTask(int.Parse(masterTask[printIndex].int_flowid.ToString()), int.Parse(masterTask[printIndex].int_print_projectid.ToString()), destCommands1);
                                        // A new thread is started for every task written in this
                                        // call, and each one asks the shared PrinterManager to
                                        // open the printer.
                                        Thread td = new Thread(new ParameterizedThreadStart((obj) => ClientConfig.Instance.PrinterManager.定时打开打印机("打印")));
                                        td.Start();
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged to the error file and reported with the print name "帐单",
                // whatever task was being handled.
                EvmetorFileAccess.WriteErrorFile(ex);
                SendDataFlushHandler?.Invoke(new PrintMsgArgs() { CurrentState = ex.Message + ex.ToString(), CommandName = ex.Message, CommandContent = ex.ToString(), ArgsType = PrintMsgType.SystemError, PrintName = "帐单" });
            }
        }
        /// <summary>
        /// fromdb
        /// </summary>
        /// <param name="updateIds"></param>
        public void UpdateFTask(string[] updateIds)
        {
            // Runs one UPDATE per usable entry on the same context.
            using (PrinterSetContext context = new PrinterSetContext())
            {
                // {0} is filled by ExecuteCommand as a parameter, so the flow id is not pasted
                // into the SQL text.
                string sql = @"
update cybr_net_u_master
set
ch_printflag = 'Y'
where int_flowID={0}";

                List<string> sqlList = new List<string>();
                for (int i = 0; i < updateIds.Length; i++)
                {
                    // Null entries are skipped, and so are paths with no PrintTaskDir2 match; no
                    // row is updated for them.
                    if (updateIds[i] != null)
                    {
                        // Only the part before the first '!' is searched; RemoveEmptyEntries means
                        // that a leading '!' makes the next non-empty field the one searched.
                        mc = _regPath.Matches(updateIds[i].Split(new char[] { '!' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                        if (mc != null && mc.Count > 0)
                        {
                            // Takes the last PrintTaskDir2 match, so the flow id comes from the
                            // innermost matching folder or file name.
                            mh = _regFileName.Match(mc[mc.Count - 1].Value);
                            if (mh != null && mh.Success)
                            {
                                // The third '_' part is the flow id: F_12_345 gives 345. int.Parse
                                // throws on a value too large for int.
                                sTemp = mh.Value.Split('_');
                                context.ExecuteCommand(sql, int.Parse(sTemp[2]));                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a four-character receipt number to its template: 5xxx for bills, 6xxx for summaries
        /// and 7xxx for takeaway orders, with the last digit picking the 58, 76 or 80 size.
        /// </summary>
        Dictionary<string, XElement> mdetailstyle = new Dictionary<string, XElement>();
        void 初始化打印格式()
        {
            // Clear runs first because Add throws on a key that is already present, so a second
            // call would otherwise fail.
            mdetailstyle.Clear();
            // Each template is fetched once here and then shared by every task that uses the same
            // key.
            mdetailstyle.Add("5001", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.帐单58));
            mdetailstyle.Add("5002", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.帐单76));
            mdetailstyle.Add("5003", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.帐单80));

            mdetailstyle.Add("6001", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.总单58));
            mdetailstyle.Add("6002", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.总单76));
            mdetailstyle.Add("6003", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.总单80));

            mdetailstyle.Add("7001", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.外卖单58));
            mdetailstyle.Add("7002", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.外卖单76));
            mdetailstyle.Add("7003", PrintSheetStyleBLL2.GetElementByType(DRAVAREX.DAL.单据规格2.外卖单80));

        }

    }
}
