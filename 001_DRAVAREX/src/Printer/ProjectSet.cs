/*
 * Maintains kitchen-print project rows in cybr_cp_project, keyed by int_id. MyUpdate and
 * InsertOrUpdate look the row up through the accessor. ReSetPrintState and IsExistProject each
 * open their own PrinterSetContext, one to write the print state and the other to test whether a
 * project exists.
 */
using System;
using System.Linq;
using CalleZa.Linq.LinqSample;
using DRAVAREX;
using PrinterMOD;

namespace Printer
{
    /// <summary>
    /// 餐厅厨打方案表
    /// </summary>
    public class ProjectSet : AccessorBase<cybr_cp_project, PrinterSetContext>
    {

        /// <summary>
        /// 更改内容，顺便验证主键是否已经设置
        /// </summary>
        /// <param name="currentData"></param>
        /// <returns></returns>
        public void MyUpdate(cybr_cp_project currentData)
        {
            cybr_cp_project Target = this.FirstOrDefault(
                query => query.int_id == currentData.int_id);
            if (Target == null)
            {
                // An unknown id is reported with ArgumentNullException instead of being added.
                throw new ArgumentNullException("不存在此记录");
            }
            Update(currentData, Target);
        }

        /// <summary>
        /// 添加或更新记录
        /// </summary>
        public void InsertOrUpdate(cybr_cp_project currentData)
        {
            cybr_cp_project Target = this.FirstOrDefault(
                query => query.int_id == currentData.int_id);
            if (Target == null)
            {
                // An absent id is added, and the method returns before Update.
                Add(currentData);
                return;
            }
            Update(currentData, Target);
        }

        /// <summary>
        /// 重置指定id的打印状态
        /// </summary>
        public void ReSetPrintState(int printid, int printstate)
        {
            using (PrinterSetContext newDb = new PrinterSetContext())
            {
                // {0} and {1} are passed as command parameters: printstate goes into ch_prnstate
                // and printid selects int_id. An id with no matching row changes nothing.
                string cmd = @"update cybr_cp_project set ch_prnstate={0} where int_id={1}";
                newDb.ExecuteCommand(cmd, printstate, printid);
            }
        }

        /// <summary>
        /// 判断方案存不存在
        /// </summary>
        /// <returns></returns>
        public bool IsExistProject(int projectid)
        {
            using (PrinterSetContext newDb = new PrinterSetContext())
            {
                // True when any row has this id.
                return newDb.cybr_cp_project.FirstOrDefault(query => query.int_id == projectid) != null;
            }
        }
    }
}
