/*
 * PrintDsihPresenter hands the screen its printer projects and area projects as initData lists and
 * calls Sussccess.
 */
using System.Collections.Generic;
using DRAVAREX.Common;

namespace DRAVAREX.PrinterSet
{
    public interface IPrintrDishView : IView<PrintDsihPresenter>
    {
        void SetPrinterProject(IList<initData> CurrentProjects);
        void SetPrinterAreaProject(IList<initData> AreaProjects);
        void Sussccess();
    }
}
