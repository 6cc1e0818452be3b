/*
 * Loads the memo rows tied to one print flow id from cybr_net_u_orderdish_memos, using a
 * short-lived data context and returning a list materialized before the context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PrinterMOD;
using CalleZa.Linq.LinqSample;

namespace DRAVAREX.BLL
{
    public class PrintSheetTaskDetailMemo : AccessorBase<cybr_net_u_orderdish_memo,PirnterTaskDataContext>
    {
        /// <summary>
        /// 取得口味数据
        /// </summary>
        /// <param name="IntFlowID">菜品流水</param>
        /// <returns></returns>
       public List<cybr_net_u_orderdish_memo> GetCpDetailList(int IntFlowID)
       {
           using (PirnterTaskDataContext pdc = new PirnterTaskDataContext())
           {
               // Rows are matched on int_printid, and an id with no match gives an empty list, not
               // null.
               List<cybr_net_u_orderdish_memo> dataList = pdc.cybr_net_u_orderdish_memos.
                   Where(query => query.int_printid == IntFlowID).ToList();
               return dataList;
           }
       }

    }
}
