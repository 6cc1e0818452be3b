/*
 * Declares what the material-set form exposes to PrinterMaterialSetPresenter: a bindable dish
 * print list, an error message, and material series and type lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PrinterMOD;

namespace PrintServer.PrinterSet.PrinterMaterialSet
{
    public interface IPrinterMaterialSetView:DRAVAREX.IView<PrinterMaterialSetPresenter>
    {
        void SetDataList(BindingList<cybr_cp_dish_print> DataList);
        void SetErrorInfo(string errorInfo);

        void SetClassData(IList<cybr_stbr_material_series> Series, IList<cybr_stbr_material_type> Types);
    }
}
