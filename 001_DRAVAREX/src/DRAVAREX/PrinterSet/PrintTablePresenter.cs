/*
 * Loads printer projects and print areas into the view's lists and saves table-to-printer
 * assignment rows, either one row at a time or for a whole group of tables chosen by table type or
 * by area. A group save reads every table and every existing assignment row into memory. It builds
 * one new row per matching table by copying the template row's print settings. It then deletes
 * that group's old rows with a raw SQL command and inserts the new rows in the same data context.
 * Output goes back through the view: list data at start-up, and a success call after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVAREX.Common;
using PrinterMOD;
using System.Data.Linq;
using DRAVAREX.BLL;
namespace DRAVAREX.PrinterSet
{
    public class PrintTablePresenter
    {
        /// <summary>
        /// Set once by the constructor; every result of this presenter is passed back through this
        /// view.
        /// </summary>
        IPrintrTableView view;//窗体界面
        public PrintTablePresenter( IPrintrTableView view)
        {
            this.view = view;
        }

        public void InitForm()
        {
            global::Printer.ProjectSet projectset = new global::Printer.ProjectSet();
            // Each printer project becomes an initData pair of its int_id and vch_name.
            view.SetPrinterProject(projectset.All().Select(query => new DRAVAREX.Common.initData(query.int_id, query.vch_name)).ToList());

           
            ProjectAreaSet areaset = new ProjectAreaSet();
            // Areas are paired the same way, keyed by int_areaid rather than int_id.
            view.SetPrinterAreaProject(areaset.All().Select(query => new DRAVAREX.Common.initData(query.int_areaid, query.vch_name)).ToList());
           
        }


        /// <summary>
        /// 保存一条桌打印数据
        /// </summary>
        /// <param name="DishPrint">对象</param>
        public void SaveOneData(cybr_cp_table_print DishPrint)
        {
            // A null row returns silently, so the view gets no success call.
            if (DishPrint == null)
                return;

            ProjectTableSet tableset = new ProjectTableSet();
            // Writes the single row through ProjectTableSet; the view is told of success only
            // after this call returns.
            tableset.InsertOrUpdate(DishPrint);
            view.Sussccess();
        }


        /// <summary>
        /// 保存一组数据
        /// </summary>
        /// <param name="DishPrint"></param>
        /// <param name="ClassNo"></param>
        public void SaveAllData(cybr_cp_table_print DishPrint,string ClassNo,bool TypeNo,string DishName)
        {

            List<cybr_bt_table> tables = new List<cybr_bt_table>();
            List<cybr_cp_table_print> types = new List<cybr_cp_table_print>();

            // Both lists are read in full and this context is disposed, so the joins in setType
            // and setArea run in memory, and those helpers open their own contexts for writing.
            using (PirnterTaskDataContext context = new PirnterTaskDataContext())
            {
                tables= context.cybr_bt_table.ToList<cybr_bt_table>();
                types = context.cybr_cp_table_prints.ToList();
            }
       

            IList<cybr_cp_table_print> datas = new List<cybr_cp_table_print>();

            // TypeNo picks which table column ClassNo is matched against: ch_typeno when true,
            // ch_areano when false.
            if(TypeNo)
            {
                //按类型选
                setType(DishPrint, ClassNo, tables, types, datas);
            }
            else
            {
                //按区域选
                setArea(DishPrint, ClassNo, tables, types, datas);
            
            }

            // By this point the helper has already run its delete, so a group with no matching
            // tables still has its old rows removed, but the view gets no success call.
            if (datas == null || datas.Count == 0)
                return;

            view.Sussccess();
        }

        /// <summary>
        /// 保存检查维护的类型数据
        /// </summary>
        /// <param name="DishPrint"></param>
        /// <param name="ClassNo"></param>
        /// <param name="tables"></param>
        /// <param name="types"></param>
        /// <param name="datas"></param>
        private static void setType(cybr_cp_table_print DishPrint, string ClassNo, List<cybr_bt_table> tables, List<cybr_cp_table_print> types, IList<cybr_cp_table_print> datas)
        {

            // A null or whitespace-only ClassNo counts as blank and selects every table.
            if ((ClassNo ?? "").Trim().Length > 0)
            {
                //按照桌台类型
                var ts = from query in tables
                         join query1 in types on query.ch_tableno equals query1.ch_tableno into bo
                         from query2 in bo.DefaultIfEmpty()
                         where query.ch_typeno == ClassNo
                         select new
                         {
                             tablename = query.vch_tablename,
                             tableno = query.ch_tableno,
                             id = (int?)(query2 == null ? 0 : query2.int_id),
                             id2 = (int?)(query2 == null ? 0 : query2.int_id2),
                             id3 = (int?)(query2 == null ? 0 : query2.int_id3),
                             isnull = query2 != null

                         };
                var lst = ts.ToList();

                foreach (var o in lst)
                {
                    // Only ch_tableno differs between the new rows; isprint and the three printer
                    // ids all come from the template DishPrint.
                    datas.Add(new cybr_cp_table_print
                    {
                        ch_tableno = o.tableno,
                        isprint = DishPrint.isprint,
                        int_id2 = DishPrint.int_id2,
                        int_id3 = DishPrint.int_id3,
                        int_id = DishPrint.int_id

                    });
                }
            }
            else
            {
                //如果是空的，取全部桌台
                var tsnull = tables.Select(query => query.ch_tableno).ToList();


                // One new row per table number in the whole table list.
                foreach (var o in tsnull)
                {
                    datas.Add(new cybr_cp_table_print
                    {
                        ch_tableno = o,
                        isprint = DishPrint.isprint,
                        int_id2 = DishPrint.int_id2,
                        int_id3 = DishPrint.int_id3,

                        int_id = DishPrint.int_id

                    });
                }

            }

            // The delete runs immediately through ExecuteCommand, while the inserts are only
            // queued until SubmitChanges, so old rows are gone before the new ones are written.
            using (PirnterTaskDataContext context = new PirnterTaskDataContext())
            {
                if ((ClassNo ?? "").Trim().Length > 0)
                {
                    // Removes rows whose table has this type; isnull maps a null ch_typeno to ''
                    // so it can match. ClassNo is passed as the {0} parameter, not spliced into
                    // the SQL text.
                    context.ExecuteCommand(@"delete  from cybr_cp_table_print
                                        where exists
                                        (
                                        select * from cybr_bt_table
                                        where cybr_bt_table.ch_tableno
                                        =cybr_cp_table_print.ch_tableno
                                        and isnull(ch_typeno,'') = {0})", ClassNo);

                }
                else
                {
                    // A blank ClassNo clears every assignment row, matching the all-tables list
                    // built above.
                    context.ExecuteCommand(@"delete  from cybr_cp_table_print", "");
                }
                context.cybr_cp_table_prints.InsertAllOnSubmit(datas);
                // Writes all queued rows; an empty datas list inserts nothing after the delete.
                context.SubmitChanges();
            }
        }

        /// <summary>
        /// 保存检查维护的区域性数据
        /// </summary>
        /// <param name="DishPrint"></param>
        /// <param name="ClassNo"></param>
        /// <param name="tables"></param>
        /// <param name="types"></param>
        /// <param name="datas"></param>
        private static void setArea(cybr_cp_table_print DishPrint, string ClassNo, List<cybr_bt_table> tables, List<cybr_cp_table_print> types, IList<cybr_cp_table_print> datas)
        {
            // Same steps as setType, but the group is defined by the table's ch_areano instead of
            // ch_typeno.
            if ((ClassNo ?? "").Trim().Length > 0)
            {
                //按照区域
                var ts = from query in tables
                         join query1 in types on query.ch_tableno equals query1.ch_tableno into bo
                         from query2 in bo.DefaultIfEmpty()
                         where query.ch_areano == ClassNo
                         select new
                         {
                             tablename = query.vch_tablename,
                             tableno = query.ch_tableno,
                             id = (int?)(query2 == null ? 0 : query2.int_id),
                             id2 = (int?)(query2 == null ? 0 : query2.int_id2),
                             id3 = (int?)(query2 == null ? 0 : query2.int_id3),
                             isnull = query2 != null

                         };
                var lst = ts.ToList();

                foreach (var o in lst)
                {
                    // Each matched table gets a copy of the template's isprint and printer ids
                    // under its own table number.
                    datas.Add(new cybr_cp_table_print
                    {
                        ch_tableno = o.tableno,
                        isprint = DishPrint.isprint,
                        int_id2 = DishPrint.int_id2,
                        int_id3 = DishPrint.int_id3,
                        int_id = DishPrint.int_id

                    });
                }
            }
            else
            {
                // A blank ClassNo takes every table number, whatever its area.
                var tsnull = tables.Select(query => query.ch_tableno).ToList();


                foreach (var o in tsnull)
                {
                    datas.Add(new cybr_cp_table_print
                    {
                        ch_tableno = o,
                        isprint = DishPrint.isprint,
                        int_id2 = DishPrint.int_id2,
                        int_id3 = DishPrint.int_id3,

                        int_id = DishPrint.int_id

                    });
                }

            }

            using (PirnterTaskDataContext context = new PirnterTaskDataContext())
            {
                if ((ClassNo ?? "").Trim().Length > 0)
                {
                    // Deletes rows for tables in this area, treating a null ch_areano as ''.
                    // Because this runs before the inserts, each table ends up with only the new
                    // rows.
                    context.ExecuteCommand(@"delete  from cybr_cp_table_print
                                        where exists
                                        (
                                        select * from cybr_bt_table
                                        where cybr_bt_table.ch_tableno
                                        =cybr_cp_table_print.ch_tableno
                                        and isnull(ch_areano,'') = {0})", ClassNo);

                }
                else
                {
                    // With no area given, every assignment row is deleted before one row per table
                    // is re-inserted.
                    context.ExecuteCommand(@"delete  from cybr_cp_table_print", "");
                }
                // Queued inserts are written together by the SubmitChanges call that follows.
                context.cybr_cp_table_prints.InsertAllOnSubmit(datas);
                context.SubmitChanges();
            }
        }
    }
}
