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
            // Clearing and refilling keeps the same BindingList instance that the view is bound
            // to, so the view always sees one list and each change raises list-change
            // notifications.
            currentBindData.Clear();

            foreach (cybr_cp_dish_print item in datalist)
            {
                currentBindData.Add(item);
            }

            view.SetDataList(currentBindData);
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
                    // Both queries are materialized with ToList inside the using block, because
                    // the context is disposed before the view reads the data.
                    var ser = context.cybr_bt_dish_series.ToList();
                    var type = context.cybr_bt_dish_type.ToList();
                    view.SetClassData(ser, type);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a database connection error, is caught here and reported
                // to the view instead of propagating.
                view.SetErrorInfo("初始化数据失败!原因:" + ex.ToString());
            }
        }
    }
}
