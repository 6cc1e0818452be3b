/*
 * PrinterTableSetPresenter drives its screen through these members: bind the table print rows,
 * report an error, and supply table types and table areas.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    public interface IPrinterTableSetView : IView<PrinterTableSetPresenter>
    {
        void SetDataList(BindingList<cybr_cp_table_print> DataList);
        void SetErrorInfo(string errorInfo);
        void SetClassData(IList<cybr_bt_table_type> Types);
        void SetAreaData(IList<cybr_bt_table_area> Areas);
    }
}
