/*
 * Loads every cybr_u_cp_detail row of one print flow with a raw SQL query run on a fresh
 * PirnterTaskDataContext, alongside the inherited accessor members.
 */
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    public class PrintTaskDetail : AccessorBase<cybr_u_cp_detail, PirnterTaskDataContext>
    {
        /// <summary>
        /// 获取cpdetail列表数据
        /// </summary>
        public IList<cybr_u_cp_detail> GetCpDetailList(int IntFlowID)
        {
            using (PirnterTaskDataContext newDb = new PirnterTaskDataContext())
            {
                IEnumerable<cybr_u_cp_detail> result =
                  newDb.ExecuteQuery<cybr_u_cp_detail>(string.Format("select * from cybr_u_cp_detail where int_flowid = '{0}'", IntFlowID),0);
                // The rows are copied into a list before the using block disposes the context,
                // because the query result is read lazily.
                List<cybr_u_cp_detail> ret = result.ToList();
                return ret;
            }
        }
    }
}
