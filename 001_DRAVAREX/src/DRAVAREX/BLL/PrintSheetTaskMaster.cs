/*
 * Returns the cybr_net_u_master rows whose ch_printflag is 'N', read into a list before the data
 * context it opens is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PrinterMOD;
using CalleZa.Linq.LinqSample;

namespace DRAVAREX.BLL
{
    public class PrintSheetTaskMaster : AccessorBase<cybr_net_u_master,PirnterTaskDataContext>
    {
       public List<cybr_net_u_master> GetCpList(double TimeSpan)
       {
           using (PirnterTaskDataContext pdc = new PirnterTaskDataContext())
           {
               // When no row carries that flag, the result is an empty list.
               List<cybr_net_u_master> dataList = pdc.cybr_net_u_masters
                   .Where(query => query.ch_printflag=='N').ToList();
               return dataList;
           }
       }

        
    }
}
