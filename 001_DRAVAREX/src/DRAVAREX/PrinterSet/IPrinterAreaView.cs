using System.Collections.Generic;
using System.ComponentModel;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    public interface IPrinterAreaView : IView<PrinterAreaPresenter>
    {
        void SetDataList(BindingList<cybr_cp_area> DataList);
        void SetNewData();
        void SetCanCelEdit();
        void SetDelData(int point);
        void SetErrorInfo(string errorInfo);
        /// <summary>
        /// The printer projects, headed by a blank one with id 0.
        /// </summary>
        void SetProjectDataList(IList<cybr_cp_project> Projects);
        /// <summary>
        /// Every table zone; those outside the area have int_areaid 0.
        /// </summary>
        void SetDetailData(IList<cybr_cp_area_detail> Details);
    }
}
