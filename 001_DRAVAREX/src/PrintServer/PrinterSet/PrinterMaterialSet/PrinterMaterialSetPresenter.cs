/*
 * Drives the add-on print settings grid. InitForms hands the view the material series and type
 * lookup lists. InitPrintData builds one print row for each stock material, merged with that
 * material's kind '2' routing row where one exists, and pushes the rows to the view through a
 * single BindingList. The same BindingList instance is refilled on each load, so the view stays
 * bound to one object. Failures in InitForms are reported through SetErrorInfo, while
 * InitPrintData lets exceptions propagate to its caller.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using DRAVAREX;
using DRAVAREX.BLL;
using DRAVAREX.Common;
using PrinterMOD;

#endregion

namespace PrintServer.PrinterSet.PrinterMaterialSet
{
    public class PrinterMaterialSetPresenter
    {
        private IPrinterMaterialSetView view;
        /// <summary>
        /// Created once in the constructor and never replaced; SetDataList only clears and refills
        /// it, so anything bound to it sees each reload.
        /// </summary>
        private BindingList<cybr_cp_dish_print> currentBindData;
        private bool isNew;


        public PrinterMaterialSetPresenter(IPrinterMaterialSetView view)
        {
            this.view = view;
            currentBindData = new BindingList<cybr_cp_dish_print>();
        }

        public bool IsNew
        {
            get { return isNew; }
        }

        /// <summary>
        /// Clearing first makes repeated loads replace the rows instead of appending them; the view
        /// receives the same list instance every time.
        /// </summary>
        private void SetDataList(IList<cybr_cp_dish_print> datalist)
        {
            currentBindData.Clear();
            foreach (cybr_cp_dish_print data in datalist)
            {
                currentBindData.Add(data);
            }
            view.SetDataList(currentBindData);
        }

        public void InitForms()
        {
            try
            {
                using (var db = new PrinterSetContext())
                {
                    // Both lookup tables are materialised before the context is disposed, so the
                    // view gets in-memory lists.
                    var list = db.cybr_stbr_material_series.ToList();
                    var listtype = db.cybr_stbr_material_type.ToList();
                    view.SetClassData(list, listtype);
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes to the view and nothing is
                // rethrown.
                view.SetErrorInfo("初始化数据失败!原因:" + ex.ToString());
            }
        }

        /// <summary>
        /// 组织物料送厨单设置默认数据
        /// </summary>
        public void InitPrintData()
        {
            IList< cybr_cp_dish_print> datalist = new List<cybr_cp_dish_print>();
            using (PrinterSetContext db = new PrinterSetContext())
            {
                // A left join on the add-on rows (kind '2') keeps every stock material, even ones
                // with no routing row yet; for those, all joined fields come back null.
                var dishlist = (from query in db.cybr_stbr_material
                               join bo in db.cybr_cp_dish_print.Where(p => p.ch_kind == '2') on query.ch_materialno equals bo.ch_dishno into tb
                               from k in tb.DefaultIfEmpty()
                               select
                                   new
                                       {
                                           dishname = query.vch_materialname,
                                           ch_dishno = query.ch_materialno,
                                           k.ch_cpmode,
                                           k.ch_outflag,
                                           k.ch_outmode,
                                           k.int_areaid,
                                           k.int_areaid2,
                                           k.int_areaid3,
                                           k.int_areaout1,
                                           k.int_areaout2,
                                           k.int_areaout3,
                                           k.int_id,
                                           k.int_id2,
                                           k.int_id3,
                                           k.int_outid1,
                                           k.int_outid2,
                                           k.int_outid3
                                       }).ToList();
                foreach (var item in dishlist)
                {
                    // Joined fields are copied as they come, except ch_cpmode, which falls back to
                    // '0' when the material has no routing row. For example, a material with no
                    // row gets ch_cpmode '0' and null int_id and area fields. ch_kind is always
                    // '2', so saving these rows stores add-on routing.
                    datalist.Add( new cybr_cp_dish_print() { dishname = item.dishname, ch_dishno = item.ch_dishno, ch_cpmode = item.ch_cpmode ?? '0', ch_outflag = item.ch_outflag, ch_outmode = item.ch_outmode, int_areaid2 = item.int_areaid2, int_areaid3 = item.int_areaid3, int_areaout1 = item.int_areaout1, int_areaout2 = item.int_areaout2, int_areaout3 = item.int_areaout3, int_id2 = item.int_id2, int_id3 = item.int_id3, int_outid1 = item.int_outid1, int_outid2 = item.int_outid2, int_outid3 = item.int_outid3, int_areaid = item.int_areaid, int_id = item.int_id ,ch_kind='2'});
                }
             }
            // datalist is never null here; with no materials the method returns before
            // SetDataList, so the grid keeps whatever rows it already showed.
            if (datalist == null || datalist.Count == 0)
            {
                return;
            }
            SetDataList(datalist);
        }
    }
}
