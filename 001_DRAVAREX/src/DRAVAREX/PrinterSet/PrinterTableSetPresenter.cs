/*
 * Builds the per-table print-setting rows a view displays and loads the type and area lists that
 * feed its filters. Both list methods read every table and print-setting row through one context
 * and every project name through another, left-join them in memory on the trimmed table number,
 * filter, and turn three project ids per row into names. The results go through SetDataList, which
 * refills the one shared BindingList the view is given each time. ClassTypes and ClassAreas each
 * open their own context and send any exception's text to the view rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVAREX.PrinterSet;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    public class PrinterTableSetPresenter
    {
        private IPrinterTableSetView view;
        private bool isNew = false;
        /// <summary>
        /// Created once and never replaced: every refresh clears and refills this same instance, so
        /// a control bound to it follows the changes.
        /// </summary>
        private BindingList<cybr_cp_table_print> currentBindData;
        public PrinterTableSetPresenter(IPrinterTableSetView view)
        {
            this.view = view;
            this.currentBindData = new BindingList<cybr_cp_table_print>();
        }
        public bool IsNew
        {
            get { return this.isNew; }
        }

        /// <summary>
        /// Matches tables whose area number or name contains CodeOrName, but only while seriersno
        /// is blank; otherwise only tables whose type number equals seriersno pass. Example: ("A",
        /// "") keeps tables with "A" in ch_areano or vch_tablename, while ("A", "03") keeps only
        /// type "03". A null CodeOrName is treated as empty in the area test, which every non-null
        /// area number contains.
        /// </summary>
        public void BeginGetAreaDataList(string CodeOrName,string seriersno)
        {
            List<cybr_bt_table> tableinfolist = new List<cybr_bt_table>();
            List<cybr_cp_table_print> tableprintlist = new List<cybr_cp_table_print>();

            // Both tables are read fully into lists before the context is disposed, so the join
            // below runs in memory on the local data.
            using (PirnterTaskDataContext m = new PirnterTaskDataContext())
            {
                tableinfolist = m.cybr_bt_table.ToList();
                tableprintlist = m.cybr_cp_table_prints.ToList();
            }
            //初始化托数据
            Dictionary<int, string> dic = new Dictionary<int, string>();
            // Key 0 maps to an empty name, so rows with no print setting (ids forced to 0) or null
            // ids resolve to "".
            dic.Add(0, "");
            using (PrinterSetContext db = new PrinterSetContext())
            { 
                var projectQuery = from p in db.cybr_cp_project select p;
                //初始化托数据
                var prolst = projectQuery.ToDictionary((o) => { return o.int_id; }, (o) => { return (o.vch_name ?? ""); });
                foreach (var e in prolst)
                {
                    dic.Add(e.Key, e.Value);
                }
            }

            // The group join with DefaultIfEmpty keeps tables that have no print row (tpg is null,
            // so all three ids become 0). A table matching several print rows appears once per
            // row. Trimming lets " T01 " and "T01" match.
            var query = from tableinfo in tableinfolist
                        join t in tableprintlist on (tableinfo.ch_tableno ?? "").Trim() equals (t.ch_tableno ?? "").Trim() into tableprintgroup
                        from tpg in tableprintgroup.DefaultIfEmpty()
                        where ((tableinfo.ch_areano.Contains(CodeOrName ?? "") || tableinfo.vch_tablename.Contains(CodeOrName)) && (seriersno ?? "").Trim().Length == 0) || tableinfo.ch_typeno == seriersno
                        select new
                        {
                            tableinfo.vch_tablename,
                            tableinfo.ch_tableno,
                            int_id = tpg == null ? 0 : tpg.int_id,
                            int_id2 = tpg == null ? 0 : tpg.int_id2,
                            int_id3 = tpg == null ? 0 : tpg.int_id3,

                            hasdatabase = (tpg != null)
                        };
                List<cybr_cp_table_print> alist = new List<cybr_cp_table_print>();

                foreach (var t in query)//将匿名查询结果集数据加载到对象中
                {
                    alist.Add(new cybr_cp_table_print()
                    {
                        ch_tablenname = t.vch_tablename,
                        ch_tableno = t.ch_tableno,
                        int_id2name = "", int_id3name = "", int_idname = "",
                        int_id2 = t.int_id2,
                        int_id3 = t.int_id3,
                        int_id = t.int_id
                    });
                }

                string areaname = "";

                foreach (cybr_cp_table_print alist1 in alist)
                {
                    // An id missing from the dictionary makes TryGetValue set areaname to null, so
                    // that name becomes null, not "". Example: int_id2 = 7 with no project 7 gives
                    // int_id2name null.
                    dic.TryGetValue(alist1.int_id2 ?? 0, out areaname);
                    alist1.int_id2name = areaname ;

                    dic.TryGetValue(alist1.int_id3 ?? 0, out areaname);
                    alist1.int_id3name = areaname;

                    dic.TryGetValue(alist1.int_id ?? 0, out areaname);
                    alist1.int_idname = areaname;
                }
                this.SetDataList(alist);
        }

        /// <summary>
        /// 开始获取类型数据
        /// </summary>
        public void BeginGetClassDataList(string CodeOrName, string seriersno)
        {
            List<cybr_bt_table> tableinfolist = new List<cybr_bt_table>();
            List<cybr_cp_table_print> tableprintlist = new List<cybr_cp_table_print>();

            using (PirnterTaskDataContext m = new PirnterTaskDataContext())
            {
                tableinfolist = m.cybr_bt_table.ToList();
                tableprintlist = m.cybr_cp_table_prints.ToList();
            }
            //初始化托数据
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add(0, "");
            using (PrinterSetContext db = new PrinterSetContext())
            {
                var projectQuery = from p in db.cybr_cp_project select p;
                //初始化托数据
                var prolst = projectQuery.ToDictionary((o) => { return o.int_id; }, (o) => { return (o.vch_name ?? ""); });
                foreach (var e in prolst)
                {
                    dic.Add(e.Key, e.Value);
                }
            }

            // With seriersno blank, tables whose type number equals that blank value also pass
            // through the right side of the OR.
            var query = from tableinfo in tableinfolist
                        join t in tableprintlist on (tableinfo.ch_tableno ?? "").Trim() equals (t.ch_tableno ?? "").Trim() into tableprintgroup
                        from tpg in tableprintgroup.DefaultIfEmpty()
                        where ((tableinfo.ch_tableno.Contains(CodeOrName ?? "") || tableinfo.vch_tablename.Contains(CodeOrName)) && (seriersno ?? "").Trim().Length == 0) || tableinfo.ch_typeno == seriersno
                        select new
                        {
                            tableinfo.vch_tablename,
                            tableinfo.ch_tableno,
                            int_id = tpg == null ? 0 : tpg.int_id,
                            int_id2 = tpg == null ? 0 : tpg.int_id2,
                            int_id3 = tpg == null ? 0 : tpg.int_id3,

                            hasdatabase = (tpg != null)
                        };
            List<cybr_cp_table_print> alist = new List<cybr_cp_table_print>();

            foreach (var t in query)//将匿名查询结果集数据加载到对象中
            {
                alist.Add(new cybr_cp_table_print()
                {
                    ch_tablenname = t.vch_tablename,
                    ch_tableno = t.ch_tableno,
                    int_id2name = "",
                    int_id3name = "",
                    int_idname = "",
                    int_id2 = t.int_id2,
                    int_id3 = t.int_id3,
                    int_id = t.int_id
                });
            }

            string areaname = "";

            foreach (cybr_cp_table_print alist1 in alist)
            {
                dic.TryGetValue(alist1.int_id2 ?? 0, out areaname);
                alist1.int_id2name = areaname;

                dic.TryGetValue(alist1.int_id3 ?? 0, out areaname);
                alist1.int_id3name = areaname;

                dic.TryGetValue(alist1.int_id ?? 0, out areaname);
                alist1.int_idname = areaname;
            }
            this.SetDataList(alist);
        }
        /// <summary>
        /// 设置数据集
        /// </summary>
        /// <param name="datalist"></param>
        private void SetDataList(IList<cybr_cp_table_print> datalist)
        {
            this.currentBindData.Clear();
            foreach (cybr_cp_table_print item in datalist)
            {
                this.currentBindData.Add(item);
            }
            this.view.SetDataList(this.currentBindData);
        }
        /// <summary>
        /// Only the type list is loaded here; ClassTypes catches its own exceptions, so this catch
        /// sees only what escapes that handler.
        /// </summary>
        public void InitForms()
        {
            try
            {
                this.ClassTypes();
                
            }
            catch (Exception ex)
            {
                this.view.SetErrorInfo("初始化数据失败!原因:" + ex.ToString());
            }
        }

        //初始化类型树数据
        public void ClassTypes()
        {
            try
            {
                using (PrinterSetContext db = new PrinterSetContext())
                {
                    // Only three columns are selected, then copied into new type objects, so the
                    // view gets plain instances that hold just those fields.
                    var query = from d in db.cybr_bt_table_type
                                select new { d.ch_typeno, d.vch_typename, d.vch_picname };

                    List<cybr_bt_table_type> alist = new List<cybr_bt_table_type>();

                    foreach (var t in query.ToList())//将查询结果集数据加载到类型对象中
                    {
                        alist.Add(new cybr_bt_table_type()
                        {
                            ch_typeno = t.ch_typeno ,
                            
                            vch_typename = t.vch_typename ,
                            
                            vch_picname = t.vch_picname 

                        });
                    }

                    this.view.SetClassData(alist);
               }
            }
            catch (Exception ex)
            {
                this.view.SetErrorInfo("初始化数据失败!原因:" + ex.ToString());
            }
        }
        
        //获取区域设置
        public void ClassAreas()
        {
            try
            {
                using (PrinterSetContext db = new PrinterSetContext())
                {
                    // The area rows are read into a list while the context is still open, before
                    // it is disposed.
                    var query2 = from d in db.cybr_bt_table_area
                                 select d;
                    //查询出所有区域
                    var allareas = query2.ToList();

                    this.view.SetAreaData(allareas);
                }
            }
            catch (Exception ex)
            {
                this.view.SetErrorInfo("初始化数据失败!原因:" + ex.ToString());
            }
        }
    }
}
