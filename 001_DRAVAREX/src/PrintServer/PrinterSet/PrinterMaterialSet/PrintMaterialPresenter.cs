/*
 * Fills a printer-material view with project and area choices, and saves print routing rows either
 * for one item or for every stock add-on matched by series, type and name filters. InitForm loads
 * both lookup lists into the view. SaveOneData writes the row it is given. SaveAllData first
 * collects matching material numbers and then writes the row for all of them as kind '2'.
 * Sussccess is reported to the view only after a write.
 */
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
            // Each project becomes an initData pairing int_id with its name; the area list below
            // pairs int_areaid with its name instead.
            view.SetPrinterProject(projectSet.All().Select(query => new initData(query.int_id, query.vch_name)).ToList());
            ProjectAreaSet projectAreaSet = new ProjectAreaSet();
            view.SetPrinterAreaProject(projectAreaSet.All().Select(query => new initData(query.int_areaid, query.vch_name)).ToList());
        }

        public void SaveOneData(cybr_cp_dish_print DishPrint)
        {
            if (DishPrint == null)
            {
                return;
            }
            Printer.ProjectDishSet projectDishSet=new Printer.ProjectDishSet();
            projectDishSet.InsertOrUpdate(DishPrint);
            view.Sussccess();

        }

        /// <summary>
        /// 保存一组数据：系列、类型、名称选出的全部加料
        /// </summary>
        public void SaveAllData(cybr_cp_dish_print DishPrint, string ClassNo, string TypeNo, string DishName)
        {
            if (DishPrint == null)
                return;
            System.Collections.Generic.List<string> materialnos;
            using (PrinterSetContext db = new PrinterSetContext())
            {
                // ToList loads every material row before filtering, so the test runs in memory. A
                // blank or null ClassNo or TypeNo skips that test, and a null DishName trims to
                // empty, which Contains matches against every name. For example, ClassNo "01" with
                // TypeNo and DishName null picks every material of series "01".
                materialnos = db.cybr_stbr_material.ToList().Where(m => ((ClassNo ?? "").Trim().Length == 0 || m.ch_material_seriesno.Trim() == ClassNo.Trim())
                    && ((TypeNo ?? "").Trim().Length == 0 || m.ch_material_typeno.Trim() == TypeNo.Trim())
                    && m.vch_materialname.Contains((DishName ?? "").Trim())).Select(m => m.ch_materialno).ToList();
            }
            // As with dishes, success is reported only when some add-on was chosen.
            if (materialnos.Count == 0)
                return;
            // Marks the row as an add-on routing row, the same kind InitPrintData in the set
            // presenter filters on.
            DishPrint.ch_kind = '2';
            new Printer.ProjectDishSet().InsertOrUpdate(DishPrint, materialnos);
            view.Sussccess();
        }
    }
}
