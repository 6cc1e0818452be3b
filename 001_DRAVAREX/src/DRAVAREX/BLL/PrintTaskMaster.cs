/*
 * Queries the cybr_u_cp print-task headers: recent unprinted tasks, the distinct task types, old
 * tasks matched by table and bill, and recent finished take-away tasks. Each method opens and
 * disposes its own PirnterTaskDataContext and returns a list filled before disposal.
 * VildDecodeString checks a delivery task by decoding its detail check text with the database
 * function f_wm_den and comparing the result with the detail's order time. On most failures it
 * logs the flow id and sets that header's ch_flag to 'W'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    public class PrintTaskMaster : AccessorBase<cybr_u_cp, PirnterTaskDataContext>
    {
        /// <summary>
        /// 获取最近指定分钟之内的数据
        /// </summary>
        /// <param name="TimeSpan"></param>
        /// <returns></returns>
        public IList<cybr_u_cp> GetCpList(double TimeSpan)
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                // Only tasks with ch_flag '0' and dt_operdate within the last TimeSpan minutes are
                // returned; for example, TimeSpan 5 at 12:00 keeps rows from 11:55 on.
                return newDb.cybr_u_cp.Where(query => query.ch_flag == '0' && query.dt_operdate >= DateTime.Now.AddMinutes(-1 * TimeSpan)).ToList();
            }
        }

        /// <summary>
        /// 获取缩写，返回分类的list
        /// </summary>
        public List<string> GetDistinctType()
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                return (from x in newDb.cybr_u_cp select x.vch_type).Distinct().ToList();
            }
        }

        /// <summary>
        /// 加载旧数据用：获取桌号、账单号、handtag、dish_flag
        /// </summary>
        /// <param name="TableNo">桌号</param>
        /// <param name="orderbillNo">账单号或opno</param>
        /// <param name="ch_flag">分单号</param>
        /// <returns></returns>
        public IList<cybr_u_cp> GetOldCpList(string TableNo, string orderbillNo, string ch_flag)
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                // An empty or blank TableNo or orderbillNo drops that filter. The bill number
                // matches as a substring, while the table number must match exactly. ch_flag "A"
                // accepts any flag; otherwise only its first character is compared, so it must not
                // be empty.
                return newDb.cybr_u_cp.Where(query => ((TableNo ?? "").Trim().Length > 0 ? query.ch_tableno == (TableNo ?? "") : true)
                                                     && ((orderbillNo ?? "").Trim().Length > 0 ? query.ch_billno.Contains(orderbillNo ?? "") : true)
                                                     && (ch_flag == "A" ? true : query.ch_flag == ch_flag[0])).ToList();
            }
        }

        /// <summary>
        /// 获取指定分钟之内的外带外卖数据(优先级外卖、大厅、排队、外带)
        /// </summary>
        /// <param name="TimeSpan"></param>
        /// <returns></returns>
        public IList<cybr_u_cp> GetTakeAwayCpList(double TimeSpan)
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                // Takes tasks with ch_flag '0' or 'F', vch_type G, O, P or T, ch_finishflag 'Y'
                // and dt_operdate within the last TimeSpan minutes.
                IEnumerable<cybr_u_cp> result =
                       newDb.ExecuteQuery<cybr_u_cp>(
                       string.Format("select * from cybr_u_cp where (ch_flag = '0' or ch_flag = 'F') and (vch_type = 'G' or vch_type ='O' or vch_type = 'P' or  vch_type = 'T') " +
                                     "and (ch_finishflag is not null and ch_finishflag = 'Y') and (dt_operdate>= '{0}')", DateTime.Now.AddMinutes(-1 * TimeSpan)),
                        0);
                List<cybr_u_cp> ret = result.ToList();
                return ret;
            }
        }

        /// <summary>
        /// 外送验证内容是否正确
        /// </summary>
        /// <returns></returns>
        public bool VildDecodeString(int IntFlowID)
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                List<string> encodeString = newDb.ExecuteQuery<string>(string.Format("SELECT top 1 vch_chktext,dt_orderdate from cybr_u_cp_detail where int_flowID = {0}", IntFlowID), 0).ToList();
                // When there is no detail row, or the check text is under 16 characters, the task
                // cannot be verified. It is logged and flagged 'W'.
                if (encodeString == null || encodeString.Count() == 0 || encodeString.FirstOrDefault().ToString().Length < 16)
                {
                    DateTime now = DateTime.Now; 
                    DRAVAREX.Printer.EvmetorFileAccess2.WriteLogs(now.ToString("yyyy-MM-dd HH:mm:ss") + "     未找到对应的外送打印明细，序号：" + IntFlowID.ToString());
                    string str_update = string.Format(" update cybr_u_cp set ch_flag = 'W' where int_flowID = {0}", IntFlowID);
                    newDb.ExecuteCommand(str_update);
                    return false;
                }
                // Only the first 16 characters of the check text are passed to f_wm_den.
                List<string> result = newDb.ExecuteQuery<string>("SELECT dbo.f_wm_den({0})", encodeString.FirstOrDefault().ToString().Substring(0, 16)).ToList();
                if (result == null || result.Count() == 0)
                {
                    DateTime now = DateTime.Now; 
                    DRAVAREX.Printer.EvmetorFileAccess2.WriteLogs(now.ToString("yyyy-MM-dd HH:mm:ss") + "     外送明细解密失败，序号：" + IntFlowID.ToString());
                    string str_update = string.Format(" update cybr_u_cp set ch_flag = 'W' where int_flowID = {0}", IntFlowID);
                    newDb.ExecuteCommand(str_update);
                    return false;
                }
                string decode = result.ToList()[0];
                // A decoded value shorter than 13 characters returns false without logging or
                // flagging.
                if (decode == null || decode.Length < 13)
                {
                    return false;
                }
                List<DateTime> orderdate =  newDb.ExecuteQuery<DateTime>(string.Format("SELECT top 1 dt_orderdate from cybr_u_cp_detail where int_flowID = {0}", IntFlowID), 0).ToList();
                DateTime dtorderdate = DateTime.Parse(orderdate[0].ToString());
                // The decoded text must hold the order date as yyyyMMdd in its first 8 characters,
                // followed by the time as HH:mm in the next 5. For example, an order at 09:05
                // needs characters 8 to 12 to read "09:05".
                if ((decode.Substring(0, 8) == dtorderdate.ToString("yyyyMMdd")) && (decode.Substring(8, 5) == dtorderdate.ToString("HH:mm")))
                {
                    return true;
                }
                else
                {
                    DRAVAREX.Printer.EvmetorFileAccess2.WriteLogs("外送明细解密验证失败，序号：" + IntFlowID.ToString() + ",解密后字符：" + decode); 
                    string str_update = string.Format(" update cybr_u_cp set ch_flag = 'W' where int_flowID = {0}", IntFlowID);
                    newDb.ExecuteCommand(str_update);
                    return false;
                }
            }
        }
    }
}
