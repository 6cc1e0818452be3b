using System.Collections.Generic;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// The reprint screen.
    /// </summary>
    public interface IPrinterDataSet : IView<PrinterDataSetPresenter>
    {
        void SetTableInfos(IList<cybr_bt_table> Tables);
        /// <summary>
        /// The bill types that occur in the kitchen tasks.
        /// </summary>
        void SetSheetTypes(IList<cybr_bt_cp> SheetTypes);
        void SetTaskInfos(IList<cybr_u_cp> Tasks, IList<cybr_cp_project> Projects);
        void SetTaskDetailInfos(IList<cybr_u_cp_detail> Details);
    }
}
