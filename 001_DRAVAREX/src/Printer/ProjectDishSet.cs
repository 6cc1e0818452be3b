using System;
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using DRAVAREX;
using PrinterMOD;

namespace Printer
{
    /// <summary>
    /// Dish-to-printer settings, keyed by dish number ch_dishno and kind ch_kind ('1' dish, '2' add-on).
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
                query => query.ch_dishno == currentData.ch_dishno && query.ch_kind == currentData.ch_kind);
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
            // One setting per dish number and kind: an existing one is overwritten, otherwise added.
            cybr_cp_dish_print Target = this.FirstOrDefault(
                query => query.ch_dishno == currentData.ch_dishno && query.ch_kind == currentData.ch_kind);
            if (Target == null)
            {
                Add(currentData);
                return;
            }
            Update(currentData, Target);
        }

        /// <summary>
        /// 一组编码写成同一设置
        /// </summary>
        public void InsertOrUpdate(cybr_cp_dish_print p, IList<string> dishnos)
        {
            // Each code gets its own copy of the setting, of p's kind.
            foreach (string dishno in dishnos)
            {
                InsertOrUpdate(new cybr_cp_dish_print() { ch_dishno = dishno, ch_kind = p.ch_kind, ch_cpmode = p.ch_cpmode, int_id = p.int_id, int_id2 = p.int_id2, int_id3 = p.int_id3, int_areaid = p.int_areaid, int_areaid2 = p.int_areaid2, int_areaid3 = p.int_areaid3, ch_outmode = p.ch_outmode, int_outid1 = p.int_outid1, int_outid2 = p.int_outid2, int_outid3 = p.int_outid3, int_areaout1 = p.int_areaout1, int_areaout2 = p.int_areaout2, int_areaout3 = p.int_areaout3, ch_outflag = p.ch_outflag });
            }
        }
    }
}
