/*
 * Fills an IPrinterPageSetEditView-like view (IPrinterDataSet) with table and sheet-type lists,
 * queries print tasks by filters, shows a task's details, and resets chosen tasks with a direct
 * SQL update. Every method reads from BLL or context objects it creates per call, and sends
 * results only through the shared view reference set in the constructor.
 */
using PrinterMOD;
using DRAVAREX.BLL;
using System.Collections.Generic;
using System;
using System.Linq;
using Printer;

namespace DRAVAREX.PrinterSet
{
    public class PrinterDataSetPresenter
    {
        IPrinterDataSet view;
        /// <summary>
        /// Indexed by the printtype argument of GetData, so printtype 2 sends code "0" to
        /// GetOldCpList; values outside 0 to 5 throw IndexOutOfRangeException.
        /// </summary>
        private string[] printtypes = new string[] { "A", "1", "0","B","F","Y" };

        public PrinterDataSetPresenter(IPrinterDataSet view)
        {
            this.view = view;
        }

        public void InitData()
        {
            GetData();
            PrintTaskMaster printtaskcore = new PrintTaskMaster();
            var tlist = printtaskcore.GetDistinctType();
            BtCpParames sheet = new BtCpParames();
            // Keeps only sheet parameters whose vch_typeno appears among the distinct task types,
            // so the view lists only types with tasks.
            var sheettypelist = sheet.All().ToList().FindAll(x => tlist.Contains(x.vch_typeno));
            view.SetSheetTypes(sheettypelist);
        }

        private void GetData()
        {
            TableInfo tab = new TableInfo();
            view.SetTableInfos(tab.All());
        }



        public void GetData(string tableno, string billtypeno, int printtype, string orderbillno, string projectid = "")
        {
           PrintTaskMaster core = new PrintTaskMaster();
           global::Printer.ProjectSet project = new global::Printer.ProjectSet();
            // An empty or "0" projectid keeps every project; otherwise int_id must match its
            // string form.
            var plist = project.All().ToList().FindAll(x=>projectid=="" || projectid=="0" || x.int_id.ToString()==projectid);
            // A billtypeno of "0" disables the bill type filter.
            var list = core.GetOldCpList(tableno,orderbillno, printtypes[printtype]).ToList().FindAll(x => billtypeno == "0" || x.vch_type==billtypeno);
            view.SetTaskInfos(list, plist);
        }

        public void GetTaskDetailsInfoById(int taskid)
        {
             PrintTaskDetail taskdetailcore = new PrintTaskDetail();
            view.SetTaskDetailInfos(taskdetailcore.GetCpDetailList(taskid));
        }

        public void ResetTaskInfo(IList<int> flowid)
        {
            System.Text.StringBuilder ind = new System.Text.StringBuilder();
           // Joins ids into a comma list for the IN clause, e.g. [3, 7] gives "3,7".
           foreach (var cpf in flowid)
            {
                if (ind.Length > 0)
                {
                    ind.Append(",");
                }
                ind.Append(cpf);
            }
            using (var ctx = new PrinterSetContext())
            {
                ctx.ExecuteCommand(@"update cybr_u_cp
set ch_nocomplete='5',
ch_flag='0',
dt_operdate=getdate()
where int_flowID in (" + ind.ToString() + ")", 1);
            }
            // Calls the parameterless overload, which reloads only the table list, not the task
            // list.
            GetData();
        }
    }
}
