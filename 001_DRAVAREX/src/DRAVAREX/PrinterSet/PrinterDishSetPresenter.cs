/*
 * Loads dishes filtered by series, type and name, pairs each with its saved kind '1' print setting
 * or a new default one, and shows the result in the view through one binding list that is reused
 * for every load. InitForms fills the view's series and type data and reports any exception to the
 * view as text. Each query opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DRAVAREX.PrinterSet;
using PrinterMOD;
using System.Linq;

namespace DRAVAREX.PrinterSet
{
    public class PrinterDishSetPresenter
    {
        IPrinterDishSetView view;
        /// <summary>
        /// Created once in the constructor; SetDataList clears and refills it, so the view is
        /// always handed the same list instance.
        /// </summary>
        BindingList<cybr_cp_dish_print> currentBindData;
        bool isNew = false;
        #region 构造&属性&验证

        public PrinterDishSetPresenter(IPrinterDishSetView view)
        {
            this.view = view;
            currentBindData = new BindingList<cybr_cp_dish_print>();
        }

        public bool IsNew
        {
            get { return this.isNew; }
        }
        #endregion
        /// <summary>
        /// 设置数据列表
        /// </summary>
        /// <param name="datalist"></param>
        private void SetDataList(IList<cybr_cp_dish_print> datalist)
        {
            // Clearing first makes a reload replace the rows instead of appending to them.
            currentBindData.Clear();

            foreach (cybr_cp_dish_print item in datalist)
            {
                currentBindData.Add(item);
            }

            view.SetDataList(currentBindData);
        }
        /// <summary>
        /// 按系列、类型、名称取菜品(空的不过滤)
        /// </summary>
        public static List<cybr_bt_dish> Dishes(string SeriesNo, string TypeNo, string DishName)
        {
            using (PrinterSetContext context = new PrinterSetContext())
            {
                // ToList loads the whole dish table, so the filtering runs in memory. A null or
                // blank series or type matches every dish. A null name becomes "", and
                // Contains("") is true, so every dish passes. Example: SeriesNo " 01 " matches
                // ch_seriesno "01 ".
                return context.cybr_bt_dish.ToList().Where(d => ((SeriesNo ?? "").Trim().Length == 0 || (d.ch_seriesno ?? "").Trim() == SeriesNo.Trim())
                    && ((TypeNo ?? "").Trim().Length == 0 || (d.ch_typeno ?? "").Trim() == TypeNo.Trim())
                    && (d.vch_dishname ?? "").Contains((DishName ?? "").Trim())).ToList();
            }
        }

        /// <summary>
        /// 组织菜品送厨单设置数据
        /// </summary>
        public void InitPrintData(string SeriesNo, string TypeNo, string DishName)
        {
            IList<cybr_cp_dish_print> datalist = new List<cybr_cp_dish_print>();
            List<cybr_cp_dish_print> prints;
            using (PrinterSetContext context = new PrinterSetContext())
            {
                // Settings of kind '1' are read once here, then matched to each dish in memory by
                // trimmed dish number.
                prints = context.cybr_cp_dish_print.Where(query => query.ch_kind == '1').ToList();
            }
            foreach (cybr_bt_dish dish in Dishes(SeriesNo, TypeNo, DishName))
            {
                // A dish with no saved setting gets print mode '0', as add-ons do.
                cybr_cp_dish_print item = prints.FirstOrDefault(query => query.ch_dishno.Trim() == dish.ch_dishno.Trim())
                    ?? new cybr_cp_dish_print() { ch_dishno = dish.ch_dishno, ch_kind = '1', ch_cpmode = '0' };
                // The dish name is copied onto the setting so the grid can display it.
                item.dishname = dish.vch_dishname;
                datalist.Add(item);
            }
            SetDataList(datalist);
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        public void InitForms()
        {
            try
            {
                using (PrinterSetContext context = new PrinterSetContext())
                {
                    var ser = context.cybr_bt_dish_series.ToList();
                    var type = context.cybr_bt_dish_type.ToList();
                    view.SetClassData(ser, type);
                }

            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the error
                // text.
                view.SetErrorInfo("初始化数据失败!原因:" + ex.ToString());
            }
        }
    }
}
