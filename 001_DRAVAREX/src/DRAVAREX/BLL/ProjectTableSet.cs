/*
 * Keeps cybr_cp_table_print rows in step with an incoming record, matched by ch_tableno, through
 * the lookup, add, delete and update members of AccessorBase.
 */
using System;
using System.Linq;
using PrinterMOD;
using CalleZa.Linq.LinqSample;

namespace DRAVAREX.BLL
{
    public class ProjectTableSet : AccessorBase<cybr_cp_table_print,PirnterTaskDataContext>
    {
        //更新数据
        public new void MyUpdate(cybr_cp_table_print currentData)
        {
            // The match is on ch_tableno alone. When no row has it, an ArgumentNullException is
            // thrown and nothing is written.
            cybr_cp_table_print originalData = this.FirstOrDefault(query => query.ch_tableno == currentData.ch_tableno);

            if (originalData == null)
            {
                throw new ArgumentNullException("不存在此记录");
            }
            Update(currentData, originalData);
        }


        //更新或插入数据
        public void InsertOrUpdate(cybr_cp_table_print currentData)
        {
            cybr_cp_table_print originalData = this.FirstOrDefault(query => query.ch_tableno == currentData.ch_tableno);

            // isprint decides the outcome: an absent row with false does nothing, absent with true
            // adds, present with false deletes the stored row, and present with true updates it
            // from currentData.
            if (originalData == null && !currentData.isprint)
            {
                return;
            }
            else if (originalData == null && currentData.isprint)
            {
                Add(currentData);
            }
            else if (!currentData.isprint && originalData!=null)
            {
                Delete(originalData);
            }
            else
            {
                Update(currentData, originalData);
            }
        }
    }
}
