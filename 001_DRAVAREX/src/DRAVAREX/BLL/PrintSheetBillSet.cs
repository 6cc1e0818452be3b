/*
 * Reads rows of the cybr_net_u_set settings table and resets flags in it. Each method opens its
 * own PirnterTaskDataContext and disposes it before returning, so lists are materialized with
 * ToList while the context is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;
using System.Linq.Expressions;
namespace DRAVAREX.BLL
{
    public class PrintSheetBillSet:AccessorBase<cybr_net_u_set,PirnterTaskDataContext>
    {
        /// <summary>
        /// 取得编码设置
        /// </summary>
        /// <returns></returns>
        public List<cybr_net_u_set> GetSetList(string type_no)
        {
            using (PirnterTaskDataContext pdc = new PirnterTaskDataContext())
            {
                // Only the first character of type_no takes part in the filter, so "12" and "1"
                // select the same rows.
                List<cybr_net_u_set> dataList = pdc.cybr_net_u_sets
                    .Where(query => query.var_type == type_no[0]).ToList();
                return dataList;
            }
        }
        /// <summary>
        /// 取得编码设置
        /// </summary>
        /// <returns></returns>
        public List<cybr_net_u_set> GetSetList()
        {
            using (PirnterTaskDataContext pdc = new PirnterTaskDataContext())
            {
                // Returns every settings row, with no filter on type.
                List<cybr_net_u_set> dataList = pdc.cybr_net_u_sets.ToList();
               
                return dataList;
            }
        }

        /// <summary>
        /// 重设英文名
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool ReSetPrintEName(int type)
        {
            try
            {
                using (PirnterTaskDataContext pdc = new PirnterTaskDataContext())
                {
                    // The type code picks which value column is set to 'N' for the onlyclassflag
                    // and dishename rows of var_type 1 and 2: 5001 writes var_value, 5002
                    // var_value1 and 5003 var_value2, while any other code runs no update.
                    if (type == 5001)
                    {
                        string strupstate = string.Format("{0}", "UPDATE  cybr_net_u_set SET var_value = 'N' WHERE var_name IN ('onlyclassflag','dishename') AND var_type in ( '1','2')");
                        pdc.ExecuteCommand(strupstate, new object[0]);
                    }
                    else
                        if (type == 5002)
                        {
                            string strupstate = string.Format("{0}", "UPDATE  cybr_net_u_set SET var_value1 = 'N' WHERE var_name IN ('onlyclassflag','dishename') AND var_type in ( '1','2')");
                            pdc.ExecuteCommand(strupstate, new object[0]);
                        }
                        else
                            if (type == 5003)
                            {
                                string strupstate = string.Format("{0}", "UPDATE  cybr_net_u_set SET var_value2 = 'N' WHERE var_name IN ('onlyclassflag','dishename') AND var_type in ( '1','2')");
                                pdc.ExecuteCommand(strupstate, new object[0]);
                            }
                    // True comes back whether or not an update ran, and the catch below also
                    // returns true, so this method never returns false.
                    return true;
                }
            }
            catch (Exception)
            {
                return true;//修改失败  打印机硬件其实已经修改成功
            }
        }
    }
}
