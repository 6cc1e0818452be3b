/*
 * Saves restaurant area rows keyed by int_areaid alone. MyUpdate requires the area to exist and
 * throws otherwise, while InsertOrUpdate adds the area when absent and updates it when present.
 */
using System;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    /// <summary>
    /// 餐厅区域设置
    /// </summary>
    public class ProjectAreaSet : AccessorBase<cybr_cp_area, PrinterSetContext>
    {
        /// <summary>
        /// 更改内容，顺便验证主键是否已经设置
        /// </summary>
        /// <param name="currentData"></param>
        /// <returns></returns>
        public void MyUpdate(cybr_cp_area currentData)
        {
            cybr_cp_area Target = this.FirstOrDefault(
                query => query.int_areaid == currentData.int_areaid);
            if (Target == null)
            {
                throw new ArgumentNullException("不存在此记录");
            }
            Update(currentData, Target);
        }

        /// <summary>
        /// 添加或更新记录
        /// </summary>
        public void InsertOrUpdate(cybr_cp_area currentData)
        {
            cybr_cp_area Target = this.FirstOrDefault(
                query => query.int_areaid == currentData.int_areaid);
            // With no row for this id, the record is added and the method returns, so Update is
            // only reached with a found target.
            if (Target == null)
            {
                Add(currentData);
                return;
            }
            Update(currentData, Target);
        }
    }
}
