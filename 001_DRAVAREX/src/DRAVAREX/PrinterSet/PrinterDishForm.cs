/*
 * Binds the shared dish-print form to two presenters. PrinterDishSetPresenter lists dishes for a
 * series, type and name, and PrintDsihPresenter saves one row or the same settings for every dish
 * of the filter. Each interface has its own Presenter property, so each presenter is reached
 * through a cast to its interface.
 */
using System.Collections.Generic;
using System.Linq;
using DRAVAREX.Common;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 菜品厨打关联: the dishes of a series and type, and the kitchen printers, areas and dispatch
    /// printers of one dish or of all dishes of the filter (cybr_cp_dish_print, kind '1').
    /// </summary>
    public class PrinterDishForm : DishPrintFormBase, IPrinterDishSetView, IPrintrDishView
    {
        PrinterDishSetPresenter IView<PrinterDishSetPresenter>.Presenter { get; set; }
        PrintDsihPresenter IView<PrintDsihPresenter>.Presenter { get; set; }

        public PrinterDishForm()
        {
            this.Text = "菜品厨打关联";
            // Both presenters exist before either init call, and the first QueryList runs after
            // both.
            IPrinterDishSetView setView = this;
            IPrintrDishView dishView = this;
            setView.Presenter = new PrinterDishSetPresenter(this);
            dishView.Presenter = new PrintDsihPresenter(this);
            dishView.Presenter.InitForm();
            setView.Presenter.InitForms();
            QueryList();
        }

        public void SetClassData(IList<cybr_bt_dish_series> Series, IList<cybr_bt_dish_type> Types)
        {
            // Series and types become code-and-name pairs for the base form's filters.
            SetClasses(Series.Select(query => new initData1(query.ch_seriesno, query.vch_seriesname)),
                Types.Select(query => new initData1(query.ch_typeno, query.vch_typename)));
        }

        protected override void QueryList(string SeriesNo, string TypeNo, string Name)
        {
            ((IPrinterDishSetView)this).Presenter.InitPrintData(SeriesNo, TypeNo, Name);
        }

        protected override void SaveOne(cybr_cp_dish_print row)
        {
            ((IPrintrDishView)this).Presenter.SaveOneData(row);
        }

        protected override void SaveAll(cybr_cp_dish_print row, string SeriesNo, string TypeNo, string Name)
        {
            ((IPrintrDishView)this).Presenter.SaveAllData(row, SeriesNo, TypeNo, Name);
        }
    }
}
