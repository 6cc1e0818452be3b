/*
 * Manages the print area list a view shows: areas load into one shared binding list, rows are
 * added, cancelled, saved and deleted by index, and one area's zone links can be loaded. The view
 * binds to currentBindData, so rows added or removed there reach it, and it is also told after
 * each step. A row from BeginGetNewData stays pending until EndEditData saves it, and
 * DelDataByPoint uses that to tell an unsaved row, which is only dropped, from a stored one, which
 * is deleted.
 */
using Printer;
using PrinterMOD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 打印区域presenter
    /// </summary>
    public class PrinterAreaPresenter
    {
        IPrinterAreaView view;
        /// <summary>
        /// Created once and refilled on each load, so the view keeps the same bound list object.
        /// </summary>
        BindingList<cybr_cp_area> currentBindData;
        public PrinterAreaPresenter(IPrinterAreaView view)
        {
            this.view = view;
            currentBindData = new BindingList<cybr_cp_area>();
        }
        /// <summary>
        /// 开始获取数据列表
        /// </summary>
        public void BeginGetDataList()
        {
            DRAVAREX.BLL.ProjectAreaSet areaSet = new DRAVAREX.BLL.ProjectAreaSet();
            SetDataList(areaSet.All());
        }

        private void SetDataList(IList<cybr_cp_area> datalist )
        {
            currentBindData.Clear();
            foreach (var item in datalist)
            {
                currentBindData.Add(item);
            }
            view.SetDataList(currentBindData);
        }

        /// <summary>
        /// 开始获取新增数据
        /// </summary>
        public void BeginGetNewData()
        {
            // AddNew appends a row and marks it as the pending new row until EndNew or CancelNew.
            cybr_cp_area areadata = currentBindData.AddNew();
            areadata.vch_name = "";
            view.SetNewData();
        }
        /// <summary>
        /// 取消新增
        /// </summary>
        private bool CancelNew(int point)
        {
            int oldCount = currentBindData.Count;
            // Only a pending new row at point is cancelled. If the count does not change, the row
            // at point was not a new one.
            currentBindData.CancelNew(point);
            if (currentBindData.Count == 0)
            {
                BeginGetNewData();
                BeginGetDataList();
            }
            // True when a row was removed, for example a count of 5 falling to 4, and false when
            // it stays 5.
            return oldCount == currentBindData.Count ? false : true;
        }
        /// <summary>
        /// 取消修改
        /// </summary>
        public void CancelEditData(int point)
        {
            if (currentBindData[point].int_areaid > 0)//防止在现有数据上作了修改操作
            {
                DRAVAREX.BLL.ProjectAreaSet areaSet = new DRAVAREX.BLL.ProjectAreaSet();
                // Reloads the stored row by id over the edited one, dropping unsaved changes; an
                // id of 0 was never saved, so there is nothing to reload.
                cybr_cp_area area = areaSet.FirstOrDefault(query => query.int_areaid == currentBindData[point].int_areaid);
                currentBindData[point] = area;
            }
            view.SetCanCelEdit();
        }
        /// <summary>
        /// 结束修改
        /// </summary>
        public void EndEditData(int point, IList<cybr_cp_area_detail> details)
        {
            using (PrinterSetContext context = new PrinterSetContext())
            {
                // The delete and the inserts are one transaction, so a failed save leaves the
                // stored area and its zone links as they were.
                context.Connection.Open();
                context.Transaction = context.Connection.BeginTransaction();
                // A new area has no id yet: it takes the next one, before the id is read.
                if (currentBindData[point].int_areaid == 0)
                {
                    // Example: stored ids 3 and 7 give 8; with no rows Max gives null, so the
                    // first id is 1.
                    currentBindData[point].int_areaid = (context.cybr_cp_area.Max(query => (int?)query.int_areaid) ?? 0) + 1;
                }
                int id = currentBindData[point].int_areaid;
                // The area and its detail rows for this id are removed and inserted again, so one
                // path serves both a new area and an edited one.
                context.ExecuteCommand("delete from  cybr_cp_area where int_areaid={0}\r\n                delete from cybr_cp_area_detail where int_areaid={0}", id);
                context.cybr_cp_area.InsertOnSubmit(currentBindData[point]);
                foreach (cybr_cp_area_detail detail in details)
                {
                    detail.int_areaid = id;
                }
                context.cybr_cp_area_detail.InsertAllOnSubmit(details);
                context.SubmitChanges();
                context.Transaction.Commit();
            }
            // A saved new row is no longer pending, so a later delete removes it from the store.
            currentBindData.EndNew(point);
        }
        /// <summary>
        /// 依据行号删除数据
        /// </summary>
        public void DelDataByPoint(int point)
        {
            // A pending row was never saved, so cancelling it is enough; only a stored row is
            // deleted from the store and then removed from the list.
            if (!CancelNew(point))
            {
                DRAVAREX.BLL.ProjectAreaSet areaSet = new DRAVAREX.BLL.ProjectAreaSet();
                areaSet.Delete(query => query.int_areaid == currentBindData[point].int_areaid);
                currentBindData.RemoveAt(point);
            }
            view.SetDelData(point);
        }
        /// <summary>
        /// 初始化窗口
        /// </summary>
        public void InitForms()
        {
            try
            {
                ProjectSet projectFrom = new ProjectSet();
                IList<cybr_cp_project> listinfo = projectFrom.All();
                // An entry with id 0 and an empty name goes ahead of the loaded projects, so it is
                // the first one the view receives.
                listinfo.Insert(0, new cybr_cp_project {int_id=0,vch_name="" });
                view.SetProjectDataList(listinfo);
            }
            catch (Exception e)
            {
                // A failed load reaches the view as a message with the full exception text instead
                // of being thrown.
                view.SetErrorInfo("初始化数据失败!原因:" + e.ToString());
            }
        }
        /// <summary>
        /// 开始获取备菜分单细节
        /// </summary>
        public void BeginGetDetailById(int area_Id)
        {
            using (PrinterSetContext context = new PrinterSetContext())
            {
                List<cybr_cp_area_detail> detaillist = new List<cybr_cp_area_detail>();
                // All table areas but only this area's details are loaded, and the join below runs
                // in memory on the two lists.
                List<cybr_bt_table_area> query1 = (from query in context.cybr_bt_table_area select query).ToList();
                List<cybr_cp_area_detail> query2 = (from query in context.cybr_cp_area_detail where query.int_areaid == area_Id select query).ToList();
                // Left join: each table area appears with each matching detail of this area, or
                // once with int_areaid and int_id of 0 if it has none. Example: if area 5 links
                // only zone B, zone A gets 0 and 0 and zone B gets 5 and its detail id.
                var finaldata = ((from query1detail in query1
                                  join query2detail in query2 on query1detail.ch_areano equals query2detail.ch_areano into query12
                                  from bo in query12.DefaultIfEmpty()
                                  select new { areaname = query1detail.vch_areaname, ch_areano = query1detail.ch_areano, int_areaid = bo != null ? bo.int_areaid : 0, int_id = bo != null ? bo.int_id : 0 })
                                     .ToList());
                foreach (var o in finaldata)
                {
                    detaillist.Add(new cybr_cp_area_detail { areaname = o.areaname, ch_areano = o.ch_areano,int_areaid=o.int_areaid,int_id=o.int_id});
                }
                view.SetDetailData(detaillist);
            }
        }
    }
}
