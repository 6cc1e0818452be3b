/*
 * Fits the shared dish-print screen of DishPrintFormBase to add-on materials. Two presenters work
 * on the same form: the set presenter fills the series and type filters and loads the printer
 * data, and the material presenter initialises the form and saves rows. The base class hooks
 * QueryList, SaveOne and SaveAll pass straight through to them. The constructor's order matters:
 * both presenters must exist before InitForm, which calls mPresenter, and the filters are set up
 * before the first list is loaded.
 */
using System.Collections.Generic;
using System.Linq;
using DRAVAREX.Common;
using DRAVAREX.PrinterSet;
using PrinterMOD;

namespace PrintServer.PrinterSet.PrinterMaterialSet
{
    /// <summary>
    /// 加料厨打关联: every add-on material, and the kitchen printers, areas and dispatch printers
    /// of one add-on or of all add-ons of the series, type and name filter (cybr_cp_dish_print,
    /// kind '2').
    /// </summary>
    public class PrinterMaterialForm : DishPrintFormBase, IPrinterMaterialSetView, IPrinterMaterialView
    {
        /// <summary>
        /// This is an explicit interface member, so it is reached only through a cast to
        /// IPrinterMaterialSetView, as in the constructor and QueryList.
        /// </summary>
        PrinterMaterialSetPresenter DRAVAREX.IView<PrinterMaterialSetPresenter>.Presenter { get; set; }
        private PrintMaterialPresenter mPresenter;

        public PrinterMaterialForm()
        {
            this.Text = "加料厨打关联";
            IPrinterMaterialSetView setView = this;
            setView.Presenter = new PrinterMaterialSetPresenter(this);
            // This must be assigned before InitForm below, which calls into it.
            mPresenter = new PrintMaterialPresenter(this);
            InitForm();
            // This fills the series and type filters through SetClassData before the first query
            // runs.
            setView.Presenter.InitForms();
            QueryList();
        }

        public void SetClassData(IList<cybr_stbr_material_series> Series, IList<cybr_stbr_material_type> Types)
        {
            // Turns each series and type row into a number-and-name pair for the base class filter
            // lists.
            SetClasses(Series.Select(query => new initData1(query.ch_material_seriesno, query.vch_material_seriesname)),
                Types.Select(query => new initData1(query.ch_material_typeno, query.vch_material_typename)));
        }

        public void InitForm()
        {
            mPresenter.InitForm();
        }

        public void SaveOneData(cybr_cp_dish_print DishPrint)
        {
            mPresenter.SaveOneData(DishPrint);
        }

        public void SaveAllData(cybr_cp_dish_print DishPrint, string ClassNo, string TypeNo, string DishName)
        {
            mPresenter.SaveAllData(DishPrint, ClassNo, TypeNo, DishName);
        }

        public void ErrorInfo(string errorInfo)
        {
            SetErrorInfo(errorInfo);
        }

        /// <summary>The presenter loads every add-on; the filter chooses those saved all at once.</summary>
        protected override void QueryList(string SeriesNo, string TypeNo, string Name)
        {
            ((IPrinterMaterialSetView)this).Presenter.InitPrintData();
        }

        protected override void SaveOne(cybr_cp_dish_print row)
        {
            SaveOneData(row);
        }

        protected override void SaveAll(cybr_cp_dish_print row, string SeriesNo, string TypeNo, string Name)
        {
            SaveAllData(row, SeriesNo, TypeNo, Name);
        }
    }
}
