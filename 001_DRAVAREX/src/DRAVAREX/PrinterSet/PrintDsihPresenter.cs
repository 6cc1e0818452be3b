/*
 * Fills a dish print settings view with its project and area choices, and saves dish print
 * records. A record is saved either on its own or for every dish matched by series, type and name
 * filters. Success is reported to the view only after the record is written.
 */
using DRAVAREX.Common;
using PrinterMOD;
using Printer;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 菜单打印类型presenter
    /// </summary>
    public  class PrintDsihPresenter
    {
        IPrintrDishView view;

        public PrintDsihPresenter(IPrintrDishView view)
        {
            this.view = view;
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        public void  InitForm()
        {
            ProjectSet projectFrom=new ProjectSet();
            view.SetPrinterProject(projectFrom.All().Select(query => new initData(query.int_id, query.vch_name)).ToList());
            DRAVAREX.BLL.ProjectAreaSet areaFrom = new DRAVAREX.BLL.ProjectAreaSet();
            view.SetPrinterAreaProject(areaFrom.All().Select(query => new initData(query.int_areaid, query.vch_name)).ToList());
        }
        /// <summary>
        /// 保存单笔记录
        /// </summary>
        public void  SaveOneData(cybr_cp_dish_print DishPrint)
        {
            // A null record returns without saving and without telling the view.
            if(DishPrint==null)
                return ;
            ProjectDishSet dishFrom=new ProjectDishSet();
            dishFrom.InsertOrUpdate(DishPrint);
            view.Sussccess();
        }

        /// <summary>
        /// 保存一组数据：系列、类型、名称选出的全部菜品
        /// </summary>
        public void SaveAllData(cybr_cp_dish_print DishPrint, string ClassNo, string TypeNo, string DishName)
        {
            if (DishPrint == null)
                return;
            // Only the dish numbers of the filtered dishes are kept, and they are passed with the
            // record to the store.
            var dishnos = PrinterDishSetPresenter.Dishes(ClassNo, TypeNo, DishName).Select(query => query.ch_dishno).ToList();
            // As with tables, success is reported only when some dish was chosen.
            if (dishnos.Count == 0)
                return;
            // The kind is set on the caller's own record object, so the caller sees the change
            // after the call.
            DishPrint.ch_kind = '1';
            new ProjectDishSet().InsertOrUpdate(DishPrint, dishnos);
            view.Sussccess();
        }
    }
}
