/*
 * This is what PrinterDishSetPresenter needs from its screen: show the dish print rows, show an
 * error, and take dish series and types.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    public interface IPrinterDishSetView : IView<PrinterDishSetPresenter>
    {
        void SetDataList(BindingList<cybr_cp_dish_print> DataList);
        void SetErrorInfo(string errorInfo);
        void SetClassData(IList<cybr_bt_dish_series> Series, IList<cybr_bt_dish_type> Types);
    }
}
