/*
 * Returns the order-dish memo rows of one print flow, filtered with LINQ on a fresh
 * PirnterTaskDataContext.
 */
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    public class PrintTaskDetailMemo : AccessorBase<cybr_cp_orderdish_memo, PirnterTaskDataContext>
    {
        /// <summary>
        /// 获取cpdetail列表数据
        /// </summary>
        public IList<cybr_cp_orderdish_memo> GetCpDetailList(int IntFlowID)
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                // ToList runs the query while the context is still open.
                return newDb.cybr_cp_orderdish_memo.Where(query => query.int_flowid == IntFlowID).ToList();
            }
        }
    }
}
