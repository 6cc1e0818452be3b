using System.Linq;
using DRAVAREX;
using DRAVAREX.BLL;
using DRAVAREX.Common;
using PrinterMOD;
namespace PrintServer.PrinterSet.PrinterMaterialSet
{
    public class PrintMaterialPresenter
    {
        private IPrinterMaterialView view;

        public PrintMaterialPresenter(IPrinterMaterialView view)
        {
            this.view = view;
        }

        public void InitForm()
        {
            var projectSet = new Printer.ProjectSet();
            // Each scheme becomes an initData of its id and name for the view's selection list.
            view.SetPrinterProject(projectSet.All().Select(query => new initData(query.int_id, query.vch_name)).ToList());
            ProjectAreaSet projectAreaSet = new ProjectAreaSet();
            view.SetPrinterAreaProject(projectAreaSet.All().Select(query => new initData(query.int_areaid, query.vch_name)).ToList());
        }

        public void SaveOneData(cybr_cp_dish_print DishPrint)
        {
            // A null item is ignored silently: nothing is saved and no success is reported.
            if (DishPrint == null)
            {
                return;
            }
            Printer.ProjectDishSet projectDishSet=new Printer.ProjectDishSet();
            // Success is reported only if InsertOrUpdate returns without throwing; exceptions are
            // not caught here.
            projectDishSet.InsertOrUpdate(DishPrint);
            view.Sussccess();

        }
    }
}
