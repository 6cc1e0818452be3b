/*
 * Loads the cybr_net_u_orderdish rows whose int_printid equals the given flow id. It opens its own
 * data context and materializes the list with ToList before that context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    public class PrintSheetTaskOrderDish:AccessorBase<cybr_net_u_orderdish,PirnterTaskDataContext>
    {
        /// <summary>
        /// 取得结账打印的菜品数据
        /// </summary>
        /// <param name="IntFlowID">结账打印流水</param>
        /// <returns></returns>
       public List<cybr_net_u_orderdish> GetCpDetailList(int IntFlowID)
       {
           using (PirnterTaskDataContext pdc = new PirnterTaskDataContext())
           {
               // An id with no rows gives an empty list rather than null.
               List<cybr_net_u_orderdish> dataList = pdc.cybr_net_u_orderdishs
                   .Where(query => query.int_printid == IntFlowID).ToList();
               return dataList;
           }
       }

    }
}
