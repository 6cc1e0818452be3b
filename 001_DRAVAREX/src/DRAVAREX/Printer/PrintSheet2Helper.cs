/*
 * Builds a printable receipt (printusheet) from an order's master record, its dish rows, its memo
 * rows and a list of print settings. CreateNewPrintSheet picks the settings for the sheet type and
 * printer class and keeps them in one dictionary that every helper reads. It then passes the data
 * through ReSetMaster, ReSetOrders and ReSetMemos. These default nullable values and, when returns
 * are shown, split rows that have a returned quantity into a kept row and a returned row with a
 * negated int_id. printDetails then decorates dish names and attaches memos by matching int_id.
 * numZero stands apart: it reads system parameters and returns the amount written off when a bill
 * total is rounded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVAREX.BLL;

using PrinterMOD;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// 新的类库
    /// </summary>
    public class PrintSheet2Helper
    {
        /// <summary>
        /// 创建新的打印单据
        /// </summary>
        /// <param name="netSet">参数</param>
        /// <param name="netMaster">主表</param>
        /// <param name="netOrderDishs">菜品</param>
        /// <param name="netMemos">做法</param>
        /// <param name="printclass">打印机类别</param>
        /// <returns></returns>
        public static printusheet CreateNewPrintSheet(List<cybr_net_u_set> netSet, cybr_net_u_master netMaster, List<cybr_net_u_orderdish> netOrderDishs, List<cybr_net_u_orderdish_memo> netMemos, string printclass)
        {
            #region 计算参数
            // Maps each trimmed setting name to its value for one sheet type and printer class.
            // ToDictionary throws if two rows trim to the same name, and Trim throws on a null
            // name or value. Every key later read through the indexer must be present, or a
            // KeyNotFoundException is thrown.
            Dictionary<string, string> getSets = null;
            // Maps the master's sheet type onto the settings type: '4' reads the '3' settings and
            // '1' reads '2'. The next check sends '6' to '1', and any other type reads its own
            // settings.
            char chtype = netMaster.ch_type == '4' ? '3' : netMaster.ch_type == '1' ? '2' : netMaster.ch_type;

            if (netMaster.ch_type == '6') { chtype = '1'; }

            // printclass picks the value column of the matching settings rows: var_value for "1",
            // var_value1 for "2", and var_value2 for anything else, null included.
            if (printclass == "1")
            {
                getSets = netSet.Where(query => query.var_type == chtype).ToDictionary(query => query.var_name.Trim(), query => query.var_value.Trim());
            }
            else if (printclass == "2")
            {
                getSets = netSet.Where(query => query.var_type == chtype).ToDictionary(query => query.var_name.Trim(), query => query.var_value1.Trim());
            }
            else
            {
                getSets = netSet.Where(query => query.var_type == chtype).ToDictionary(query => query.var_name.Trim(), query => query.var_value2.Trim());
            }
            #endregion

            printusheet printSheet = new printusheet();
            // ReSetMaster returns a new master whose num_cost is never null, so num_cost.Value
            // below cannot throw. On a return sheet that cost is already negated.
            printSheet.u_master = ReSetMaster(netMaster, getSets);

            #region 构造明细

            List<cybr_net_u_orderdish> PriViorders = netOrderDishs.Where(query => query.ch_presentflag == 'Y').ToList();
            //当赠菜的时候，他的金额就为0,但是加料下在赠菜上的遮罩金额还会累加
            //为了解决这个问题，从赠菜上面找到加料金额，然后减去，就得到合理的小票
            decimal memomoney = 0;
            // For each given dish, adds up the money of its method (type '1') and add-on (type
            // '2') memos, matched to the dish by int_id.
            foreach (var oneitem in PriViorders)
            {
                List<cybr_net_u_orderdish_memo> oneitemmemos = netMemos.Where(query => (query.ch_type == '1' || query.ch_type == '2') && query.int_id == oneitem.int_id).ToList();
                memomoney += oneitemmemos.Sum(query => query.moneny);
            }

            if (PriViorders.Count > 0)
            {
                // Example: num_cost 100 and one given dish with allmoneya 20 and memos on it
                // totalling 5 give zMoney 100 - 20 - 5 = 75.
                printSheet.u_master.zMoney = printSheet.u_master.num_cost.Value - PriViorders.Sum(query => query.allmoneya) - memomoney;
            }
            else
            {
                printSheet.u_master.zMoney = printSheet.u_master.num_cost.Value;
            }

            // ReSetOrders clears two price-name fields on the caller's dish objects; all other
            // changes are made on clones.
            List<cybr_net_u_orderdish> fixorders = ReSetOrders(netOrderDishs, getSets, netMaster.ch_type.ToString());
            // ReSetMemos splits memos that have a returned quantity whenever backflag is Y,
            // without looking at the sheet type. The returned parts carry a negated int_id so that
            // they match the negated returned dish rows.
            List<cybr_net_u_orderdish_memo> fixmemos = ReSetMemos(netMemos, getSets);
            // A return slip keeps its dishes unsplit under their own ids, so only the returned
            // part of each split memo is kept, under the dish's id.
            if (netMaster.ch_type == '4' && getSets["backflag"] == "Y")
            {
                // Only memos that had a return are removed here; memos with no returned quantity
                // keep their positive id and stay in the list.
                fixmemos.RemoveAll(query => query.int_id > 0 && query.num_back != null && query.num_back > 0);
                fixmemos.ForEach(query => { if (query.int_id < 0) { query.int_id = query.int_id * (-1); } });
            }
            #endregion

            #region 构造分类汇总
            // Groups the rebuilt rows by series name. Split returned rows are renamed 退菜, so they
            // form their own class with a negative total. A null series name makes Trim throw.
            if ((getSets["classnumflag"] == "Y" || getSets["onlyclassflag"] == "Y"))
            {
                var printFixOrders = from query in fixorders group query by query.ch_seriesname;
                List<cybr_net_u_class> addClass = new List<cybr_net_u_class>();
                foreach (var item in printFixOrders)
                {
                    addClass.Add(new cybr_net_u_class { classname = item.Key.Trim(), classmoney = item.Sum(query => query.allmoney) });
                }

                printSheet.classlist = addClass;
            }
            #endregion

            // Detail lists are built only when onlyclassflag is exactly "N"; any other value
            // leaves both detail lists unset.
            if (getSets["onlyclassflag"] == "N")
            {
                List<cybr_net_u_orderdish> printDetailorders = printDetails(fixorders, fixmemos, getSets);
                // On a normal sheet, rows with allnum >= 0 go to the main list and the negative
                // returned copies go to the return list. A return sheet prints only its negative
                // rows, which ReSetOrders gave allnum = -num_back.
                if (netMaster.ch_type != '4')
                {
                    printSheet.u_details = printDetailorders.Where(query => query.allnum.Value >= 0).ToList();
                }
                else
                {
                    printSheet.u_details = printDetailorders.Where(query => query.allnum.Value < 0).ToList();
                }

                if (netMaster.ch_type != '4')
                {
                    printSheet.u_detailbacks = printDetailorders.Where(query => query.allnum.Value < 0).ToList();
                    if (printSheet.u_detailbacks.Count > 0)
                    {
                        printSheet.u_master.backdishname = "退菜";
                    }
                }
            }

            return printSheet;
        }

        #region 处理菜品
        /// <summary>
        /// 处理菜品
        /// </summary>
        /// <param name="netOrderDishs"></param>
        /// <param name="getSets"></param>
        /// <param name="sheetType">单据类型(4为退菜单)</param>
        /// <returns></returns>
        private static List<cybr_net_u_orderdish> ReSetOrders(List<cybr_net_u_orderdish> netOrderDishs, Dictionary<string, string> getSets, string sheetType)
        {
            // tempOrders collects normal and kept rows, and tempOrders2 collects returned rows.
            // The returned rows are appended at the end, so they print after all other rows.
            List<cybr_net_u_orderdish> tempOrders = new List<cybr_net_u_orderdish>();
            List<cybr_net_u_orderdish> tempOrders2 = new List<cybr_net_u_orderdish>();

            foreach (cybr_net_u_orderdish one in netOrderDishs)
            {
                // These two fields are cleared on the caller's object, not on a clone, before the
                // row is copied.
                one.num_price_org_name = null;
                one.plus_price_name = null;

                // Splitting happens only on non-return sheets with backflag Y and a positive
                // returned quantity. The returned copy is built first and is added even when the
                // kept part is skipped below.
                if (sheetType != "4" && getSets["backflag"] == "Y" && one.num_back != null && one.num_back > 0)
                {
                    cybr_net_u_orderdish orderH = one.Clone() as cybr_net_u_orderdish;
                    orderH.ch_seriesname = "退菜";
                    // Example: num_back 2, allmoneyback 30 and int_id 7 give a returned row with
                    // allnum -2, allmoney -30 and int_id -7 under series 退菜.
                    orderH.allnum = orderH.num_back * (-1);
                    // Formatting with "0.##" and parsing back keeps at most two decimal places;
                    // both steps use the current culture.
                    orderH.allmoney = decimal.Parse(orderH.allmoneyback.ToString("0.##")) * (-1);
                    orderH.int_id = orderH.int_id * (-1);

                    tempOrders2.Add(orderH);

                    cybr_net_u_orderdish orderL = one.Clone() as cybr_net_u_orderdish;
                    //这道菜品已经整个退了
                    if (orderL.num_num == 0 && orderL.num_num != null) { continue; }
                    // The kept row takes its quantity and amounts from num_num, allmoney1,
                    // org_price_money1 and plus_price1; a null org_price_money1 counts as 0.
                    orderL.allnum = orderL.num_num;
                    orderL.allmoney = decimal.Parse(orderL.allmoney1.ToString("0.##"));
                    orderL.org_price_money = decimal.Parse((orderL.org_price_money1 == null ? 0 : orderL.org_price_money1.Value).ToString("0.##"));

                    orderL.plus_price = decimal.Parse(orderL.plus_price1.ToString("0.##"));


                    // Original-price and surcharge labels are set only on rows that are not suit
                    // children or seat 'B'/'S' rows, and only when the value is non-zero;
                    // otherwise they are null.
                    if (orderL.ch_suitflag != 'Y' && orderL.ch_seat != 'B' && orderL.ch_seat != 'S')
                    {
                        if (orderL.org_price_money != null && orderL.org_price_money != 0)
                        {
                            orderL.num_price_org_name = orderL.org_price_money.Value;
                        }
                        else { orderL.num_price_org_name = null; }

                        if (orderL.plus_price != null && orderL.plus_price != 0)
                        {
                            orderL.plus_price_name = orderL.plus_price.Value;
                        }
                        else { orderL.plus_price_name = null; }
                    }
                    else
                    {
                        orderL.num_price_org_name = null;
                        orderL.plus_price_name = null;
                    }
                    tempOrders.Add(orderL);
                    continue;
                }

                cybr_net_u_orderdish order = one.Clone() as cybr_net_u_orderdish;

                // On a return sheet the name gets a [退] prefix and num_num is zeroed, so allnum
                // becomes the negated returned quantity. A non-blank vch_reason becomes a 原因:
                // memo.
                if (sheetType == "4")
                {
                    order.ch_dishname = "[退]" + order.ch_dishname;
                    order.num_num = 0;
                    if ((order.vch_reason != null) && (order.vch_reason.Trim().ToString() != ""))
                    {
                        order.memo = new List<printmemo>();
                        order.memo.Add(new printmemo() { other = "原因:", memo = order.vch_reason.Trim() });
                    }
                }

                // Example: num_num 3 and num_back 1 give allnum 2, and a null num_back counts as
                // 0. On a return sheet num_num is 0, so num_back 2 gives -2.
                order.allnum = order.num_num - (order.num_back == null ? 0 : order.num_back.Value);

                order.allmoney = decimal.Parse(order.allmoneya.ToString("0.##"));

                order.org_price_money = decimal.Parse((order.org_price_moneya == null ? 0 : order.org_price_moneya.Value).ToString("0.##"));

                order.plus_price = decimal.Parse(order.plus_pricea.ToString("0.##"));


                if (order.ch_suitflag != 'Y' && order.ch_seat != 'B' && order.ch_seat != 'S')
                {
                    if (order.org_price_money != null && order.org_price_money != 0)
                    {
                        order.num_price_org_name = order.org_price_money.Value;
                    }
                    else { order.num_price_org_name = null; }

                    if (order.plus_price != null && order.plus_price != 0)
                    {
                        order.plus_price_name = order.plus_price.Value;
                    }
                    else { order.plus_price_name = null; }
                }
                else
                {
                    order.num_price_org_name = null;
                    order.plus_price_name = null;
                }

                // Rows that net to zero, such as fully returned dishes when no split is done, are
                // dropped; a null allnum keeps the row.
                if (order.allnum != 0 || order.allnum == null)
                {
                    tempOrders.Add(order);
                }


            }

            tempOrders.AddRange(tempOrders2);

            return tempOrders;
        } 
        #endregion

        /// <summary>
        /// 处理做法
        /// </summary>
        /// <param name="netOrderDishs"></param>
        /// <param name="getSets"></param>
        /// <returns></returns>
        private static List<cybr_net_u_orderdish_memo> ReSetMemos(List<cybr_net_u_orderdish_memo> netOrderDishs, Dictionary<string, string> getSets)
        {
            // As in ReSetOrders, returned memo rows are gathered on their own and appended after
            // all other rows.
            List<cybr_net_u_orderdish_memo> tempOrders = new List<cybr_net_u_orderdish_memo>();
            List<cybr_net_u_orderdish_memo> tempOrders2 = new List<cybr_net_u_orderdish_memo>();

            foreach (cybr_net_u_orderdish_memo one in netOrderDishs)
            {
                // Unlike ReSetOrders, this split does not check the sheet type; the caller turns
                // the ids back for return sheets.
                if (getSets["backflag"] == "Y" && one.num_back != null && one.num_back > 0)
                {
                    cybr_net_u_orderdish_memo orderH = one.Clone() as cybr_net_u_orderdish_memo;
                    orderH.allnum = decimal.Parse((orderH.num_back == null ? 0 : (orderH.num_back.Value * (-1))).ToString("0.##")); ;


                    // Example: num_back 2 and num_price_add 3 give allnum -2 and allmoneny -6. The
                    // "0.00##" format keeps at most four decimal places.
                    orderH.allmoneny = decimal.Parse((orderH.allnum * orderH.num_price_add).ToString("0.00##")); ;


                    // The negated int_id ties this returned memo to the returned dish row that
                    // ReSetOrders gave the same negated id, because printDetails matches memos by
                    // int_id. num_num is negated as well.
                    orderH.int_id = orderH.int_id * (-1);
                    orderH.num_num = decimal.Parse((orderH.num_back == null ? orderH.num_num : (orderH.num_num * (-1))).ToString("0.##"));

                    tempOrders2.Add(orderH);

                    cybr_net_u_orderdish_memo orderL = one.Clone() as cybr_net_u_orderdish_memo;
                    // The kept part keeps num_num unchanged as its quantity.
                    orderL.allnum = orderL.num_num;


                    orderL.allmoneny = decimal.Parse((orderL.allnum * orderL.num_price_add).ToString("0.00##"));

                    tempOrders.Add(orderL);
                    continue;
                }

                cybr_net_u_orderdish_memo order = one.Clone() as cybr_net_u_orderdish_memo;

                // Without a split, the quantity is num_num less num_back, with null counting as 0.
                // Example: num_num 2, no num_back and num_price_add 1.5 give allnum 2 and
                // allmoneny 3. Rows that net to zero are dropped.
                order.allnum = decimal.Parse((order.num_num - (order.num_back == null ? 0 : order.num_back.Value)).ToString("0.00##")); ;
                order.allmoneny = decimal.Parse((order.allnum * order.num_price_add).ToString("0.00##")); ;

                if (order.allnum != 0)
                {
                    tempOrders.Add(order);
                }


            }
            tempOrders.AddRange(tempOrders2);

            return tempOrders;
        }

        /// <summary>
        /// 明细小票
        /// </summary>
        /// <param name="netOrderDishs"></param>
        /// <returns></returns>
        private static List<cybr_net_u_orderdish> printDetails(List<cybr_net_u_orderdish> netOrderDishs, List<cybr_net_u_orderdish_memo> netMemos, Dictionary<string, string> getSets)
        {
            // xuhao numbers only top-level rows. isSpcome turns true at the first numbered row and
            // is never reset, so the special, discount and voucher markers below apply to every
            // later row, numbered or not.
            int xuhao = 1;
            bool isSpcome = false;
            // With suitprintType "1", suit child rows (ch_suitflag 'Y') are left out of the
            // details entirely.
            bool SuitChildPrintType = getSets["suitprintType"] == "1";
            bool isExitsMemo = netMemos != null && netMemos.Count > 0;

            List<cybr_net_u_orderdish> Details = new List<cybr_net_u_orderdish>();

            foreach (cybr_net_u_orderdish o in netOrderDishs)
            {
                if (SuitChildPrintType && o.ch_suitflag == 'Y')
                {
                    continue;
                }

                // The row is cloned so that the name edits below stay off the rows in the list
                // passed in.
                cybr_net_u_orderdish item = o.Clone() as cybr_net_u_orderdish;
                Details.Add(item);

                // A non-blank spec becomes "(spec)" and a blank one becomes an empty string, so it
                // can be appended to any name.
                item.vch_spec = (item.vch_spec ?? "").Trim().Length > 0 ? "(" + (item.vch_spec ?? "").Trim() + ")" : "";

                // With dishename Y, a non-blank English name is used as it is; when it is blank,
                // the dish number plus spec is printed instead.
                if (getSets["dishename"] == "Y")
                {
                    if ((item.vch_english ?? "").Trim().Length == 0)
                    {
                        item.ch_dishname = (item.ch_dishno ?? "").Trim() + item.vch_spec;
                    }
                    else
                    {
                        item.ch_dishname = item.vch_english.Trim();
                    }
                }
                else
                {
                    item.ch_dishname = (item.ch_dishname ?? "").Trim() + item.vch_spec;
                }


                // The {0} placeholder marks where type markers go. "(主){0}" and "(套){0}" keep the
                // placeholder, so later markers can still follow. The other markers consume it, so
                // at most one of 吃, 拼, 特, 折, 券 and 赠 appears, the first one in that order.
                item.ch_dishname = "{0}" + item.ch_dishname;
                //类型标志
                if (item.ch_hungflag != null && item.ch_hungflag.ToString() == "Y")
                {
                    // [挂起] is prepended before the sequence number is, so the number ends up in
                    // front of it.
                    item.ch_dishname = "[挂起]" + item.ch_dishname;
                }
                //序号
                if (item.ch_suitflag != 'Y' && item.ch_seat != 'B' && item.ch_seat != 'S')
                {
                    // Example: dish Rice as the first numbered row, suitflag setting Y,
                    // ch_suitflag 'P' and a given dish. {0}Rice becomes 1.{0}Rice, then
                    // 1.(主){0}Rice, then 1.(主)(赠)Rice.
                    item.ch_dishname = xuhao + "." + item.ch_dishname;
                    xuhao++;
                    isSpcome = true;
                }

                //主
                if (getSets["suitflag"] == "Y" && item.ch_suitflag == 'P')
                {
                    item.ch_dishname = string.Format(item.ch_dishname, "(主){0}");
                }
                //套
                if (getSets["suitflag"] == "Y" && item.ch_suitflag == 'Y')
                {
                    item.ch_dishname = string.Format(item.ch_dishname, "(套){0}");
                }
                //吃
                if (item.ch_seat == 'S')
                {
                    item.ch_dishname = string.Format(item.ch_dishname, "(吃)");
                }
                //拼
                if (item.ch_seat == 'B')
                {
                    item.ch_dishname = string.Format(item.ch_dishname, "(拼)");
                }
                if (isSpcome)
                {
                    //特价
                    if (getSets["specflag"] == "Y" && item.ch_consult == '3')
                    {
                        item.ch_dishname = string.Format(item.ch_dishname, "(特)");
                    }
                    //本单折扣
                    if (getSets["disflag"] == "Y" && item.int_discount != null && item.int_discount > 0)
                    {

                        // Only a discount above 0 and below 100 marks the row; 100 or more prints
                        // no marker.
                        if (item.int_discount.Value < 100)
                        {
                            item.ch_dishname = string.Format(item.ch_dishname, "(折)");
                        }
                    }
                    //券
                    if (getSets["voucherflag"] == "Y" && item.ch_consult == '4')
                    {
                        item.ch_dishname = string.Format(item.ch_dishname, "(券)");
                    }
                }
                //赠
                if (getSets["presentflag"] == "Y" && item.ch_presentflag == 'Y')
                {
                    item.ch_dishname = string.Format(item.ch_dishname, "(赠)");
                }

                // Removes a placeholder that no marker consumed.
                item.ch_dishname = item.ch_dishname.Replace("{0}", "");

                #region 菜品做法
                if (getSets["memoflag"] == "Y")
                {
                    if (isExitsMemo)
                    {
                        // Method memos (type '1') on the same int_id are joined with ';', with a
                        // null print text counting as empty.
                        string strM = string.Join(";", netMemos.Where(query => query.int_id == item.int_id && query.ch_type == '1').Select(query => (query.vch_print_memo ?? "").Trim()).ToArray());
                        if (strM == null) strM = "";
                        if (strM.Trim().Length > 0)
                        {
                            // Assigning a new list replaces any memo already on the row, such as
                            // the 原因: memo that ReSetOrders adds on return sheets.
                            item.memo = new List<printmemo>();
                            item.memo.Add(new printmemo() { other = "做法:", memo = strM.Trim() });
                        }
                    }
                }
                #endregion

                #region 菜品加料
                if (getSets["addflag"] == "Y")
                {
                    if (isExitsMemo)
                    {
                        // Add-on memos (type '2') are not cloned, so fixName, vch_unitname and
                        // printNum are set on the shared memo objects. Each one gets the [span]
                        // filler, and only the first is labelled 加料:.
                        List<cybr_net_u_orderdish_memo> addMemos = netMemos.Where(query => query.int_id == item.int_id && query.ch_type == '2').ToList();

                        foreach (cybr_net_u_orderdish_memo oneaddmemo in addMemos)
                        {
                            oneaddmemo.fixName = "[span]";
                            if ((oneaddmemo.vch_unitname ?? "").Trim().Length == 0)
                            {
                                oneaddmemo.vch_unitname = "[span]";
                            }

                            oneaddmemo.printNum = "";
                        }

                        if (addMemos.Count > 0)
                        {
                            addMemos[0].fixName = "加料:";
                        }

                        item.addmemos = addMemos;
                    }
                }
                #endregion
            }
            return Details;
        }

        /// <summary>
        /// Returns currentmoney minus its rounded value, which is the amount to write off. The
        /// rounding follows the blotout_mode, blotout_round and round_mode system parameters; a
        /// missing or non-integer parameter keeps its default of 2, 2 and 3.
        /// </summary>
        public static decimal numZero(decimal currentmoney)
        {
            //计算抹零
            decimal numberZero = 0;

            SysParames sparams = new SysParames();

            cybr_sys_parameter blotout_mode = sparams.FirstOrDefault(query => query.vch_parameter == "blotout_mode");
            cybr_sys_parameter blotout_round = sparams.FirstOrDefault(query => query.vch_parameter == "blotout_round");
            cybr_sys_parameter round_mode = sparams.FirstOrDefault(query => query.vch_parameter == "round_mode");

            int blotout_mode_p = 2;
            int blotout_round_p = 2;
            int round_mode_p = 3;

            int tempv = 0;

            if (blotout_mode != null)
            {
                if (int.TryParse((blotout_mode.vch_value ?? "").Trim(), out tempv))
                {
                    blotout_mode_p = tempv;
                }
            }

            if (blotout_round != null)
            {
                if (int.TryParse((blotout_round.vch_value ?? "").Trim(), out tempv))
                {
                    blotout_round_p = tempv;
                }
            }

            if (round_mode != null)
            {
                if (int.TryParse((round_mode.vch_value ?? "").Trim(), out tempv))
                {
                    round_mode_p = tempv;
                }
            }

            // blotout_round 1 drops digits: mode 2 writes off the fraction, mode 3 the part below
            // ten, and mode 4 the part below a hundred. Example: 123.45 gives 0.45, 3.45 and
            // 23.45. Decimal % keeps the sign, so -12.3 in mode 2 gives -0.3.
            if (blotout_round_p == 1)
            {
                switch (blotout_mode_p)
                {
                    case 2:
                        numberZero = currentmoney % 1;
                        break;
                    case 3:
                        numberZero = currentmoney % 10;
                        break;
                    case 4:
                        numberZero = currentmoney % 100;
                        break;
                    default:
                        numberZero = 0;
                        break;
                }
            }
            else if (blotout_round_p == 2)
            {
                // blotout_round 2 rounds to the nearest step: mode 1 leaves the amount as it is, 2
                // rounds to one decimal, 3 to whole units and 4 to tens. Rounding up therefore
                // gives a negative write-off.
                switch (round_mode_p)
                {
                    case 1:
                        numberZero = currentmoney;
                        break;
                    case 2:
                        // Example: 123.45 rounds to 123.5, so -0.05 is returned.
                        numberZero = Math.Round(currentmoney, 1, MidpointRounding.AwayFromZero);
                        break;
                    case 3:
                        // Mode 3 treats amounts between -1 and 0.5 as 0, so the whole amount is
                        // removed. Any other amount rounds to whole units.
                        if (currentmoney > -1 && currentmoney < 0.5m)
                        {
                            numberZero = 0;
                        }
                        else
                        {
                            // Example: 0.3 gives 0 and a write-off of 0.3, and 2.5 rounds away
                            // from zero to 3, so the write-off is -0.5.
                            numberZero = Math.Round(currentmoney, 0, MidpointRounding.AwayFromZero);
                        }
                        break;
                    case 4:
                        //先取抹零整数
                        numberZero = currentmoney - (currentmoney % 10);


                        // Example: 123.45 has remainder 3.45, so it becomes 120 with write-off
                        // 3.45. 127 has remainder 7 and goes up to 130, write-off -3. For negative
                        // amounts the remainder is negative, so -127 becomes -120.
                        if (currentmoney % 10 >= 5)
                        {
                            numberZero += 10;
                        }
                        break;
                    default:
                        numberZero = currentmoney;
                        break;
                }

                numberZero = currentmoney - numberZero;
            }
            else
            {
                // Any other blotout_round value rounds away from zero to the round_mode step: 2
                // gives one decimal, 3 whole units and 4 tens. Amounts already on the step are
                // kept, and negative amounts closer to zero than one step become 0.
                switch (round_mode_p)
                {
                    case 1:
                        numberZero = currentmoney;
                        break;
                    case 2:
                        if (currentmoney * 10 != decimal.Truncate(currentmoney * 10))
                        {
                            if (currentmoney >= 0)
                            {
                                // Adding 0.05 and then rounding to one decimal moves an amount
                                // that is off the 0.1 step up to the next step. Example: 12.31
                                // gives 12.4, write-off -0.09.
                                numberZero = Math.Round((currentmoney + 0.05m), 1, MidpointRounding.AwayFromZero);
                            }
                            else if (currentmoney < 0 && currentmoney > -0.1m)
                            {
                                numberZero = 0;
                            }
                            else
                            {
                                numberZero = (-1) * Math.Round((Math.Abs(currentmoney) + 0.05m), 1, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            numberZero = currentmoney;
                        }
                        break;
                    case 3:
                        if (currentmoney != decimal.Truncate(currentmoney))
                        {
                            if (currentmoney >= 0)
                            {
                                // Example: 12.01 becomes 12.51 and rounds to 13, so the write-off
                                // is -0.99.
                                numberZero = Math.Round((currentmoney + 0.5m), 0, MidpointRounding.AwayFromZero);
                            }
                            else if (currentmoney < 0 && currentmoney > -1)
                            {
                                numberZero = 0;
                            }
                            else
                            {
                                numberZero = (-1) * Math.Round((Math.Abs(currentmoney) + 0.5m), 0, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            numberZero = currentmoney;
                        }
                        break;
                    case 4:
                        if (currentmoney / 10 != decimal.Truncate(currentmoney / 10))
                        {
                            if (currentmoney >= 0)
                            {
                                // Example: 123.45 becomes 120 + 10 = 130, so the write-off is
                                // -6.55.
                                numberZero = currentmoney - (currentmoney % 10) + 10;
                            }
                            else if (currentmoney < 0 && currentmoney > -10)
                            {
                                numberZero = 0;
                            }
                            else
                            {
                                numberZero = (-1) * (Math.Abs(currentmoney) - (Math.Abs(currentmoney) % 10) + 10);
                            }
                        }
                        else
                        {
                            numberZero = currentmoney;
                        }
                        break;
                    default:
                        numberZero = currentmoney;
                        break;
                }
                numberZero = currentmoney - numberZero;
            }

            return numberZero;
        }

        #region 处理主表
        /// <summary>
        /// Builds a fresh master with nullable counts and amounts defaulted to 0 and strings to
        /// empty, so later code can read them without null checks. On a return sheet (ch_type '4')
        /// num_cost is negated.
        /// </summary>
        private static cybr_net_u_master ReSetMaster(cybr_net_u_master netMaster, Dictionary<string, string> getSets)
        {
            cybr_net_u_master master = new cybr_net_u_master
            {
                ch_billno = netMaster.ch_billno ?? "",
                ch_hqflag = netMaster.ch_hqflag == null ? 'N' : netMaster.ch_hqflag.Value,
                ch_payno = netMaster.ch_payno ?? "",
                ch_printflag = netMaster.ch_printflag,
                ch_tableno = netMaster.ch_tableno ?? "",
                ch_type = netMaster.ch_type,
                dt_bill_operdate = netMaster.dt_bill_operdate,
                dt_pay_operdate = netMaster.dt_pay_operdate,
                endTitle1 = netMaster.endTitle1 ?? "",
                endTitle2 = netMaster.endTitle2 ?? "",
                endTitle3 = netMaster.endTitle3 ?? "",
                endTitle4 = netMaster.endTitle4 ?? "",
                favor_total = netMaster.favor_total == null ? 0 : netMaster.favor_total.Value,
                int_flowid = netMaster.int_flowid,
                int_person = netMaster.int_person == null ? 0 : netMaster.int_person.Value,
                int_print = netMaster.int_print == null ? 0 : netMaster.int_print.Value,
                int_print_projectid = netMaster.int_print_projectid,
                int_printid = netMaster.int_printid,
                num_cost = netMaster.ch_type == '4' ? ((netMaster.num_cost == null ? 0 : netMaster.num_cost.Value) * (-1)) : netMaster.num_cost == null ? 0 : netMaster.num_cost.Value,
                num_cost_org = netMaster.num_cost_org == null ? 0 : netMaster.num_cost_org.Value,
                num_deposit = netMaster.num_deposit == null ? 0 : netMaster.num_deposit.Value,
                num_discount = netMaster.num_discount == null ? 0 : netMaster.num_discount.Value,
                num_gift = netMaster.num_gift,
                num_invoice = netMaster.num_invoice == null ? 0 : netMaster.num_invoice.Value,
                num_low = netMaster.num_low == null ? 0 : netMaster.num_low.Value,
                num_pay_discount = netMaster.num_pay_discount == null ? 0 : netMaster.num_pay_discount.Value,
                num_point = netMaster.num_point == null ? 0 : netMaster.num_point.Value,
                num_point_remain = netMaster.num_point_remain == null ? 0 : netMaster.num_point_remain.Value,
                num_present = netMaster.num_present == null ? 0 : netMaster.num_present.Value,
                num_service = netMaster.num_service == null ? 0 : netMaster.num_service.Value,
                num_zero = netMaster.num_zero ?? "",
                paymoney = netMaster.paymoney,
                printclos = netMaster.printclos ?? "",
                saletime = netMaster.saletime ?? "",
                serverName = netMaster.serverName ?? "",
                sheetTitle = netMaster.sheetTitle ?? "",
                sheetType = netMaster.sheetType ?? "",
                singlename = netMaster.singlename ?? "",
                softerwarename = netMaster.softerwarename ?? "",
                softinfo1 = netMaster.softinfo1 ?? "",
                softinfo2 = netMaster.softinfo2 ?? "",
                softinfoAll = (netMaster.softinfo1 ?? "").Trim() + (netMaster.softinfo2 ?? "").Trim(),
                togo_address = netMaster.togo_address ?? "",
                togo_linkman = netMaster.togo_linkman ?? "",
                togo_tel = netMaster.togo_tel ?? "",
                vch_carid = netMaster.vch_carid ?? "",
                vch_markid = netMaster.vch_markid ?? "",
                vch_markname = netMaster.vch_markname ?? "",
                vch_membername = netMaster.vch_membername ?? "",
                vch_memberno = netMaster.vch_memberno ?? "",
                vch_memeberid = netMaster.vch_memeberid ?? "",
                vch_memo = netMaster.vch_memo ?? "",
                vch_operID = netMaster.vch_operID ?? "",
                vch_opername = netMaster.vch_opername ?? "",
                vch_pay_operID = netMaster.vch_pay_operID ?? "",
                vch_pay_opername = netMaster.vch_pay_opername ?? "",
                vch_tablename = netMaster.vch_tablename ?? "",
                vch_tablename_other = netMaster.vch_tablename_other ?? "",
                vch_waiterid = netMaster.vch_waiterid ?? "",
                vch_waitername = netMaster.vch_waitername ?? "",
                ch_getfoodno = netMaster.ch_getfoodno,
                num_totalname = netMaster.num_totalname,
                vch_totalname = netMaster.vch_totalname,
                dt_deliver = netMaster.dt_deliver,
                togo_send_operid = netMaster.togo_send_operid,
                togo_send_opername = netMaster.togo_send_opername
            };

            // The other table name is appended to the table name, and the signature label is set
            // to a fixed text.
            master.vch_tablename = master.vch_tablename + master.vch_tablename_other;
            master.singlename = "签名";

            // A favour total of zero or less, and a zero discount or gift amount, are set to null
            // after being defaulted.
            if (master.favor_total <= 0 && master.favor_total != null)
            {
                master.favor_total = null;
            }

            if (master.num_discount == 0 && master.num_discount != null)
            {
                master.num_discount = null;
            }


            if (master.num_present == 0 && master.num_present != null)
            {
                master.num_present = null;
            }

           

            // Settings override the copied values only when at least one setting exists for this
            // type; an empty dictionary keeps the copied values.
            if (getSets.Count > 0)
            {
                master.sheetTitle = getSets["sheetTitle"];
                master.sheetType = getSets["sheetType"] == "Y" ? netMaster.sheetType : "";

                // With the ch_payno setting Y, ch_payno5 is printed instead of ch_payno.
                master.ch_payno = getSets["ch_payno"] == "Y" ? netMaster.ch_payno5 : netMaster.ch_payno;
                //点单人
                string wname = getSets["vch_waitername"] == "Y" ? (netMaster.vch_waitername ?? "").Trim() : "";
                string winame = getSets["vch_waiterid"] == "Y" ? (netMaster.vch_waiterid ?? "").Trim() : "";
                // When both waiter parts are enabled and non-blank the result is "name(id)". When
                // only one is, that part is used alone. When neither is, the vch_waitername copied
                // from the source master stays.
                if (wname.Length > 0 && winame.Length > 0)
                {
                    master.vch_waitername = wname + "(" + winame + ")";
                }
                if (wname.Length > 0 && winame.Length == 0)
                {
                    master.vch_waitername = wname;
                }
                if (wname.Length == 0 && winame.Length > 0)
                {
                    master.vch_waitername = winame;
                }
                //收银员
                string wname1 = getSets["vch_pay_opername"] == "Y" ? (netMaster.vch_opername ?? "").Trim() : "";
                string winame1 = getSets["vch_pay_operID"] == "Y" ? (netMaster.vch_operID ?? "").Trim() : "";
                // The cashier text is built from vch_opername and vch_operID, under the
                // vch_pay_opername and vch_pay_operID setting names. When neither part is used,
                // the copied vch_pay_opername stays.
                if (wname1.Length > 0 && winame1.Length > 0)
                {
                    master.vch_pay_opername = wname1 + "(" + winame1 + ")";
                }
                if (wname1.Length > 0 && winame1.Length == 0)
                {
                    master.vch_pay_opername = wname1;
                }
                if (wname1.Length == 0 && winame1.Length > 0)
                {
                    master.vch_pay_opername = winame1;
                }

                master.printclos = getSets["printclos"];

                master.endTitle1 = getSets["endTitle1"];
                master.endTitle2 = getSets["endTitle2"];
                master.endTitle3 = getSets["endTitle3"];
                master.endTitle4 = getSets["endTitle4"];

                // softinfoAll was built from the source master's softinfo1 and softinfo2 and is
                // not rebuilt from these setting values.
                master.softinfo1 = getSets["softinfo1"];
                master.softinfo2 = getSets["softinfo2"];

                master.softerwarename = getSets["softerwarename"];
                master.serverName = getSets["servername"];

            }

            //位号流水单号
            if (!string.IsNullOrEmpty(master.ch_billno) && master.ch_billno.Length > 13)
            {
                // A bill number longer than 13 characters gives characters 1 and 2, a dash and the
                // last five characters, so AB1234567890123 gives B1-90123. Shorter numbers leave
                // ch_flowNo unset.
                master.ch_flowNo = master.ch_billno.Substring(1, 2) + "-" + master.ch_billno.Substring(master.ch_billno.Length - 5, 5);
            }

            return master;
        }
        #endregion
    }
}
