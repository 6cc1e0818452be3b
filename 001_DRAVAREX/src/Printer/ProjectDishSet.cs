using System;
using System.Linq;
using CalleZa.Linq.LinqSample;
using DRAVAREX;
using PrinterMOD;

namespace Printer
{
    /// <summary>
    /// Dish-to-printer settings, keyed by dish number ch_dishno.
    /// </summary>
    public class ProjectDishSet : AccessorBase<cybr_cp_dish_print, PrinterSetContext>
    {
        /// <summary>
        /// 更改内容，顺便验证主键是否已经设置
        /// </summary>
        /// <param name="currentData"></param>
        /// <returns></returns>
        public void MyUpdate(cybr_cp_dish_print currentData)
        {
            // An unknown dish number throws rather than adding a setting.
            cybr_cp_dish_print Target = this.FirstOrDefault(
                query => query.ch_dishno == currentData.ch_dishno);
            if (Target == null)
            {
                throw new ArgumentNullException("不存在此记录");
            }
            Update(currentData, Target);
        }

        /// <summary>
        /// 添加或更新记录
        /// </summary>
        public void InsertOrUpdate(cybr_cp_dish_print currentData)
        {
            // One setting per dish number: an existing one is overwritten, otherwise added.
            cybr_cp_dish_print Target = this.FirstOrDefault(
                query => query.ch_dishno == currentData.ch_dishno);
            if (Target == null)
            {
                Add(currentData);
                return;
            }
            Update(currentData, Target);
        }
    }
}
