/*
 * Saves area detail rows keyed by area id together with area number. MyUpdate only changes an
 * existing row, while InsertOrUpdate adds the row when no match is found.
 */
using System;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    /// <summary>
    /// 区域从属表
    /// </summary>
    public class ProjectAreaDetailSet : AccessorBase<cybr_cp_area_detail, PrinterSetContext>
    {
        /// <summary>
        /// 更改内容，顺便验证主键是否已经设置
        /// </summary>
        /// <param name="currentData"></param>
        /// <returns></returns>
        public void MyUpdate(cybr_cp_area_detail currentData)
        {
            cybr_cp_area_detail Target = this.FirstOrDefault(
                query => query.int_areaid == currentData.int_areaid &&
                         query.ch_areano == currentData.ch_areano);
            if (Target == null)
            {
                // A missing row is reported with ArgumentNullException rather than inserted.
                throw new ArgumentNullException("不存在此记录");
            }
            Update(currentData, Target);
        }

        /// <summary>
        /// 添加或更新记录
        /// </summary>
        public void InsertOrUpdate(cybr_cp_area_detail currentData)
        {
            // This uses the same two-field lookup as MyUpdate, so both methods agree on which row
            // counts as the match; a row that differs only in ch_areano is treated as new.
            cybr_cp_area_detail Target = this.FirstOrDefault(
                query => query.int_areaid == currentData.int_areaid &&
                         query.ch_areano == currentData.ch_areano);
            if (Target == null)
            {
                Add(currentData);
                return;
            }
            Update(currentData, Target);
        }
    }
}
