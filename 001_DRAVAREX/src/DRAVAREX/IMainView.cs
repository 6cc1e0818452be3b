using System.Collections.Generic;
using DRAVAREX.Printer;
using PrinterMOD;

namespace DRAVAREX
{
    /// <summary>
    /// The main window as its presenter sees it.
    /// </summary>
    public interface IMainView : IView<MainPresenter>
    {
        void SetProjects(IList<cybr_cp_project> Projects);
        void SetProjectNum(int Num);
        void SetState(PrintMsgArgs args);
        void SetTaskInfos(string WaitePrint, string FinishPrint);
    }
}
