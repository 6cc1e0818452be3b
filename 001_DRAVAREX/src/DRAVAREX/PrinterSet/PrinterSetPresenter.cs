/*
 * Drives the printer-settings form. It keeps the cybr_cp_project rows in one BindingList shared
 * with the view, and writes adds, edits and deletes back through a new ProjectSet on each call. A
 * new row enters the list with default values and is stored only by EndNewData, which expects it
 * to be the last row. CancelEditData reloads a stored row. DelDataByPoint either drops an
 * uncommitted new row or deletes the stored one. InitForms fills the form's choice lists,
 * including the installed Windows printers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrinterMOD;
using Printer;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVAREX.Common;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 打印机设置presenter
    /// </summary>
    public class PrinterSetPresenter
    {
        IPrinterSetView view;
        /// <summary>
        /// The same list object goes to view.SetDataList, so changes made here appear in the view.
        /// The list is cleared and refilled, but never replaced.
        /// </summary>
        BindingList<cybr_cp_project> currentBindData;
        public PrinterSetPresenter(IPrinterSetView view)
        {
            this.view = view;
            this.currentBindData=new BindingList<cybr_cp_project>();
        }
        /// <summary>
        /// 获取打印机列表数据
        /// </summary>
        public void BeginGetDataList()
        {
            ProjectSet ms = new ProjectSet();
            SetDataList(ms.All());
        }
        private void SetDataList(IList<cybr_cp_project> datalist)
        {
            // Clearing first lets a reload drop rows the store no longer returns, including
            // unsaved new rows.
            currentBindData.Clear();
            foreach (var item in datalist)
            {
                currentBindData.Add(item);
            }
            view.SetDataList(currentBindData);
        }
       public void BeginGetNewData()
        {
            // This row exists only in the list until EndNewData stores it.
            cybr_cp_project t = new cybr_cp_project();
            //虚拟数据
			t.comm_parm="n,8,1";
			t.ch_printer_mode = '1';
			// "3001" and "4001" match the Ft_no of the first 厨打单 and 出品单 entries that InitForms
			// offers.
			t.ch_repno = "3001";
			t.ch_repno1 = "4001";
			t.ch_bill_type = '1';
			t.int_cpnum = 1;
			t.int_outnum = 1;
			t.vch_port = "1";
			t.handshaking=0;
			t.prn_speed = 500;
			t.vch_sheep = "9600";
			t.vch_printer1="";
			t.ch_printcut='S';
			t.int_outtime= 5;
			t.ch_dot = '0';
			t.ch_cp_print = 'N';
			t.int_printer = 1;
			t.ch_out_print = 'N';
			t.int_space = 0;
			t.vch_alarmorder= "";
			t.ch_color = 'N';
			t.solu_valid = 1; 
			t.ch_cp_code = 'N';
            t.int_font = 1;
            currentBindData.Add(t);
            view.SetNewData(); 
        }
      /// <summary>
      /// 找到当前编辑的节点信息
      /// </summary>
       public void BeginGetEditData(Int32 point)
        {
            view.SetEditData(point);
        }
        public void CancelEditData(Int32 point)
        {
            // An int_id above 0 marks a row already in the store, so its stored copy replaces the
            // edited one. A row with int_id 0 or below keeps its edits in the list.
            if (this.currentBindData[point].int_id > 0)
            {
                ProjectSet ms = new ProjectSet();
                cybr_cp_project t = ms.FirstOrDefault(query => query.int_id == this.currentBindData[point].int_id);
                currentBindData[point] = t;
            }
            view.SetCanCelEdit();
        }
        /// <summary>
        /// 结束Editdate
        /// </summary>
        public void EndEditData(int point)
        {
            ProjectSet ms = new ProjectSet();
            // Only the store is written here; the list already holds the edited values.
            ms.MyUpdate(currentBindData[point]); 
        }
        /// <summary>
        /// 结束Newdate
        /// </summary>
        public void EndNewData()
        {
            // EndNew commits the pending new item only if it sits at this index. The last row is
            // then stored, so the row from BeginGetNewData must still be last.
            currentBindData.EndNew(currentBindData.Count - 1);
            ProjectSet ms = new ProjectSet();
            //添加到数据
            ms.Add(currentBindData[currentBindData.Count - 1]);
        }
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <param name="point">行数</param>
        public void DelDataByPoint(int point)
        {
            // A true result means an uncommitted new row was removed; it was never stored, so
            // nothing is deleted from the store. Otherwise the stored row with the same int_id is
            // deleted and removed from the list. The view is told in both cases.
            if (!CancelNew())
            {
                ProjectSet ms = new ProjectSet();
                ms.Delete(query => query.int_id == currentBindData[point].int_id);
                currentBindData.RemoveAt(point);
            }
            SetDelData(point);
            

        }
        /// <summary>
        /// 取消 添加操作
        /// </summary>
        /// <returns></returns>
        private bool CancelNew()
        {
            //先判断集合中最后一行是否是 EndNew()不为真 能调用  是真运行则抛错
            int n = currentBindData.Count;
            // BindingList.CancelNew removes the item only when it is the pending new item at that
            // index; otherwise the count stays the same.
            currentBindData.CancelNew(currentBindData.Count - 1);
            //如果数据只有点击添加生成模拟数据在点击取消的情况下,需要再生成一次新数据方法
            if (currentBindData.Count == 0)
            {
                // BeginGetDataList then clears the list, including the row just added, and reloads
                // the store. The result compares n with the count after that reload: with n at 1
                // and an empty store, it is true.
                BeginGetNewData();
                BeginGetDataList();
            } return !(n == currentBindData.Count);
        }

       
        public void SetDelData(int point)
        {
            view.SetDelData(point);
            
        }

        /// <summary>
        /// 初始化表单数据
        /// </summary>
        public void InitForms()
        {
            try {
                view.SetInitBillType(Common.CommonData.ProjectType);
                view.SetInitPrintBaudRates(Common.CommonData.PrintBaudRate);
                view.SetInitPrintComs(Common.CommonData.PrintCom); 
                view.SetInitPrintHandshake(Common.CommonData.PrintHandshake);
                view.SetInitPrintNums(Common.CommonData.PrintNums);
                view.SetPrintComTypes(Common.CommonData.PrintComType);
                view.SetPrintCutterTypes(Common.CommonData.PrintCutterType);
                view.SetPrintBarCodeTypes(Common.CommonData.PrintBarCodeType); 
                #region 设置打印格式
                // Each kind gets widths 58, 76 and 80, with its own Ft_no series: 3001–3003,
                // 4001–4003, 5001–5003, 6001–6003 and 7001–7003.
                IList<cybr_pr_format> sheetTypeSource1 = new List<cybr_pr_format>();
                sheetTypeSource1.Add(new cybr_pr_format() { Ft_name = "厨打单(58)", Ft_no = "3001" });
                sheetTypeSource1.Add(new cybr_pr_format() { Ft_name = "厨打单(76)", Ft_no = "3002" });
                sheetTypeSource1.Add(new cybr_pr_format() { Ft_name = "厨打单(80)", Ft_no = "3003" }); 
                view.SetInitCDSheetTypes(sheetTypeSource1);

                IList<cybr_pr_format> sheetTypeSource2 = new List<cybr_pr_format>();
                sheetTypeSource2.Add(new cybr_pr_format() { Ft_name = "出品单(58)", Ft_no = "4001" });
                sheetTypeSource2.Add(new cybr_pr_format() { Ft_name = "出品单(76)", Ft_no = "4002" });
                sheetTypeSource2.Add(new cybr_pr_format() { Ft_name = "出品单(80)", Ft_no = "4003" });
                view.SetInitCPSheetTypes(sheetTypeSource2);

                IList<cybr_pr_format> sheetTypeSource3 = new List<cybr_pr_format>();
                sheetTypeSource3.Add(new cybr_pr_format() { Ft_name = "预打帐单(58)", Ft_no = "5001" });
                sheetTypeSource3.Add(new cybr_pr_format() { Ft_name = "预打帐单(76)", Ft_no = "5002" });
                sheetTypeSource3.Add(new cybr_pr_format() { Ft_name = "预打帐单(80)", Ft_no = "5003" });
                view.SetInitCBSheetTypes(sheetTypeSource3);


                IList<cybr_pr_format> sheetTypeSource4 = new List<cybr_pr_format>();
                sheetTypeSource4.Add(new cybr_pr_format() { Ft_name = "总单(58)", Ft_no = "6001" });
                sheetTypeSource4.Add(new cybr_pr_format() { Ft_name = "总单(76)", Ft_no = "6002" });
                sheetTypeSource4.Add(new cybr_pr_format() { Ft_name = "总单(80)", Ft_no = "6003" });
                view.SetInitAPSheetTypes(sheetTypeSource4);

                IList<cybr_pr_format> sheetTypeSource5 = new List<cybr_pr_format>();
                sheetTypeSource5.Add(new cybr_pr_format() { Ft_name = "外卖单(58)", Ft_no = "7001" });
                sheetTypeSource5.Add(new cybr_pr_format() { Ft_name = "外卖单(76)", Ft_no = "7002" });
                sheetTypeSource5.Add(new cybr_pr_format() { Ft_name = "外卖单(80)", Ft_no = "7003" });
                view.SetInitWMSheetTypes(sheetTypeSource5);
                #endregion
                #region 打印机设备名
                string[] printersInstalled = null; ;
                try {
                     // Any failure while listing printers falls back to an empty array.
                     printersInstalled = new string[System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count];
                     System.Drawing.Printing.PrinterSettings.InstalledPrinters.CopyTo(printersInstalled, 0);
                } catch (Exception) {
                    printersInstalled = new string[0];
                }
                if (printersInstalled.Length == 0)
                {
                    // With no installed printer, the view still receives one entry, "无驱动".
                    Array.Resize<string>(ref printersInstalled,1 );
                    printersInstalled[0] = "无驱动";
                }
                view.SetPrinterInfo(printersInstalled.ToList<string>());
                #endregion
            }
            catch (Exception ex) {
                // A failure at any step stops the rest and shows the exception text; lists already
                // set stay set.
                view.SetErrorInfo( "初始化数据失败!原因:"+ex.ToString());
            }
        }
    }
}
