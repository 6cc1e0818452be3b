/*
 * Shows printer projects in a grid bound to a BindingList handed over by the presenter, with the
 * current project's settings in the controls below. Load asks the presenter to fill the lists and
 * fetch the projects, and the presenter's results reach the form through the IPrinterSetView
 * methods at the end. editState is shared by the buttons, the selection handler and ReadData: new
 * and edit select a row and lock the grid, and save copies the controls into that list item via
 * ReadData before calling EndNewData or EndEditData. Keeping the grid locked while editing keeps
 * CurrentPoint on the row being saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVAREX.Common;
using DRAVAREX.StateOperation;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 基本厨打方案: the printer projects (cybr_cp_project) in a grid, and the settings of the
    /// current one below it, edited after 新增 or 修改 and written by 保存.
    /// </summary>
    public partial class PrinterSetForm : Form, IPrinterSetView
    {
        PrinterSetPresenter mPresenter;
        /// <summary>
        /// The same object is the grid's DataSource, so a grid row index is also an index into this
        /// list; it is null until SetDataList runs, and ShowData returns early in that case.
        /// </summary>
        BindingList<cybr_cp_project> dataList;
        /// <summary>0 browsing, 1 a new project, 2 editing the current one.</summary>
        int editState = 0;

        public PrinterSetForm()
        {
            InitializeComponent();
            mPresenter = new PrinterSetPresenter(this);
            new DataGridViewColumnSelector(dataGridView1);
        }

        private void PrinterSetForm_Load(object sender, EventArgs e)
        {
            // The combo lists are filled before the projects are fetched, because SetKey can only
            // select a key that is already among a box's items and clears the box otherwise.
            mPresenter.InitForms();
            mPresenter.BeginGetDataList();
            SetEditState(0);
        }

        int CurrentPoint
        {
            get { return dataGridView1.CurrentRow == null ? -1 : dataGridView1.CurrentRow.Index; }
        }

        /// <summary>
        /// State 0 enables only the grid and new, edit and delete; states 1 and 2 enable only the
        /// settings box, save and cancel. numId is editable only for a new project, so an existing
        /// id is never changed. The closing ShowData reloads the controls from the row, which drops
        /// unsaved input when returning to 0.
        /// </summary>
        void SetEditState(int state)
        {
            editState = state;
            groupBox1.Enabled = state != 0;
            numId.Enabled = state == 1;
            btnNew.Enabled = btnEdit.Enabled = btnDel.Enabled = dataGridView1.Enabled = state == 0;
            btnSave.Enabled = btnCancel.Enabled = state != 0;
            ShowData(CurrentPoint);
        }

        void SelectRow(int point)
        {
            // Out-of-range points are ignored, for example -1 after the last project is deleted.
            if (point >= 0 && point < dataGridView1.Rows.Count)
            {
                // Moving the current cell raises SelectionChanged.
                dataGridView1.CurrentCell = dataGridView1.Rows[point].Cells[0];
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // While editing, selection changes do not reload the controls, so typed values are not
            // overwritten.
            if (editState == 0)
            {
                ShowData(CurrentPoint);
            }
        }

        /// <summary>
        /// Assigning SelectedValue picks the item whose value equals the key; if none matches, the
        /// old selection can remain, so the check clears it. Equals also compares types, so an int
        /// key never matches a string value. A null key is tried as "" but never passes the check,
        /// so the box ends empty.
        /// </summary>
        static void SetKey(ComboBox box, object key)
        {
            box.SelectedValue = key ?? "";
            if (box.SelectedValue == null || !box.SelectedValue.Equals(key))
            {
                box.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Gives the fallback when nothing is selected; the cast needs the list's DataKey values to
        /// be ints.
        /// </summary>
        static int IntKey(ComboBox box, int empty)
        {
            return box.SelectedValue == null ? empty : (int)box.SelectedValue;
        }

        /// <summary>
        /// Only the first character of the selected value's text is kept.
        /// </summary>
        static char? CharKey(ComboBox box)
        {
            return box.SelectedValue == null ? (char?)null : box.SelectedValue.ToString()[0];
        }

        /// <summary>
        /// A digit becomes its number, so '2' gives 2; letters and null give null, which SetKey
        /// turns into an empty selection.
        /// </summary>
        static int? IntOf(char? c)
        {
            return c.HasValue && char.IsDigit(c.Value) ? (int?)(c.Value - '0') : null;
        }

        /// <summary>
        /// " 9600 " gives 9600; null, empty or non-numeric text gives null.
        /// </summary>
        static int? IntOf(string s)
        {
            int i;
            return int.TryParse((s ?? "").Trim(), out i) ? (int?)i : null;
        }

        /// <summary>Puts one project's settings into the controls.</summary>
        void ShowData(int point)
        {
            if (dataList == null || point < 0 || point >= dataList.Count || dataList[point] == null)
            {
                return;
            }
            cybr_cp_project p = dataList[point];
            // NumericUpDown throws if Value is outside Minimum..Maximum, so stored values are
            // clamped first; an id of 0 shows as 1.
            numId.Value = Math.Max(numId.Minimum, Math.Min(numId.Maximum, p.int_id));
            txtName.Text = p.vch_name;
            SetKey(cmbBillType, IntOf(p.ch_bill_type));
            SetKey(cmbComType, IntOf(p.ch_printer_mode));
            SetKey(cmbCom, IntOf(p.vch_port));
            SetKey(cmbBaud, IntOf(p.vch_sheep));
            SetKey(cmbHandshake, p.handshaking);
            txtIp.Text = p.ch_ipaddress;
            // cmbPrinter is an editable DropDown, so a printer name not among the installed ones
            // still shows as text.
            cmbPrinter.Text = p.vch_printer1;
            txtTrueName.Text = p.vch_printtruename;
            // A null cutter or barcode flag is shown as 'N', passed as a one-character string.
            SetKey(cmbCutter, (p.ch_printcut ?? 'N').ToString());
            SetKey(cmbBarCode, (p.ch_cp_code ?? 'N').ToString());
            chkCp.Checked = p.ch_cp_print == 'Y';
            SetKey(cmbCpNum, p.int_cpnum);
            SetKey(cmbCpSheet, p.ch_repno);
            chkOut.Checked = p.ch_out_print == 'Y';
            SetKey(cmbOutNum, p.int_outnum);
            SetKey(cmbOutSheet, p.ch_repno1);
            chkBp.Checked = p.ch_bp_print == 'Y';
            SetKey(cmbBpNum, p.int_bpnum);
            SetKey(cmbBpSheet, p.ch_repno2);
            chkAp.Checked = p.ch_ap_print == 'Y';
            SetKey(cmbApNum, p.int_apnum);
            SetKey(cmbApSheet, p.ch_repno3);
            chkWm.Checked = p.ch_wm_print == 'Y';
            SetKey(cmbWmNum, p.int_wmnum);
            SetKey(cmbWmSheet, p.ch_repno4);
            chkAlarm.Checked = p.ch_alarm == 'Y';
            txtAlarmOrder.Text = p.vch_alarmorder;
            chkGsorder.Checked = p.ch_gsorder == 'Y';
            chkColor.Checked = p.ch_color == 'Y';
            chkPrintName.Checked = p.ch_print_name == 'Y';
            // Null values show as spacing 0, font 1, speed 50 and backup 0, each clamped into its
            // control's range.
            numSpace.Value = Math.Max(0, Math.Min(numSpace.Maximum, p.int_space ?? 0));
            numFont.Value = Math.Max(1, Math.Min(numFont.Maximum, p.int_font ?? 1));
            numSpeed.Value = Math.Max(0, Math.Min(numSpeed.Maximum, p.prn_speed ?? 50));
            numBak.Value = Math.Max(0, Math.Min(numBak.Maximum, p.int_baksolu ?? 0));
        }

        /// <summary>Writes the controls back into the project being edited.</summary>
        void ReadData(cybr_cp_project p)
        {
            // Only a new project takes the id from the form; an edited one keeps its stored id.
            if (editState == 1)
            {
                p.int_id = (int)numId.Value;
            }
            p.vch_name = txtName.Text.Trim();
            // An empty box keeps the stored value; otherwise only the first character of the key's
            // text is stored, so key 2 gives '2'.
            p.ch_bill_type = cmbBillType.SelectedValue == null ? p.ch_bill_type : IntKey(cmbBillType, 0).ToString()[0];
            p.ch_printer_mode = cmbComType.SelectedValue == null ? p.ch_printer_mode : IntKey(cmbComType, 0).ToString()[0];
            p.vch_port = cmbCom.SelectedValue == null ? p.vch_port : IntKey(cmbCom, 0).ToString();
            p.vch_sheep = cmbBaud.SelectedValue == null ? p.vch_sheep : IntKey(cmbBaud, 0).ToString();
            // Keeps the stored handshake when nothing is selected, and 0 if that is also null.
            p.handshaking = IntKey(cmbHandshake, p.handshaking ?? 0);
            p.ch_ipaddress = txtIp.Text.Trim();
            p.vch_printer1 = cmbPrinter.Text.Trim();
            p.vch_printtruename = txtTrueName.Text.Trim();
            p.ch_printcut = CharKey(cmbCutter) ?? p.ch_printcut;
            p.ch_cp_code = CharKey(cmbBarCode) ?? p.ch_cp_code;
            // Each ticket kind is written as 'Y' or 'N'; copies fall back to the stored count,
            // then to 1.
            p.ch_cp_print = chkCp.Checked ? 'Y' : 'N';
            p.int_cpnum = IntKey(cmbCpNum, p.int_cpnum ?? 1);
            // The cast needs the format keys (Ft_no) to be strings; an empty box keeps the stored
            // format.
            p.ch_repno = (string)cmbCpSheet.SelectedValue ?? p.ch_repno;
            p.ch_out_print = chkOut.Checked ? 'Y' : 'N';
            p.int_outnum = IntKey(cmbOutNum, p.int_outnum ?? 1);
            p.ch_repno1 = (string)cmbOutSheet.SelectedValue ?? p.ch_repno1;
            p.ch_bp_print = chkBp.Checked ? 'Y' : 'N';
            p.int_bpnum = IntKey(cmbBpNum, p.int_bpnum ?? 1);
            p.ch_repno2 = (string)cmbBpSheet.SelectedValue ?? p.ch_repno2;
            p.ch_ap_print = chkAp.Checked ? 'Y' : 'N';
            p.int_apnum = IntKey(cmbApNum, p.int_apnum ?? 1);
            p.ch_repno3 = (string)cmbApSheet.SelectedValue ?? p.ch_repno3;
            p.ch_wm_print = chkWm.Checked ? 'Y' : 'N';
            p.int_wmnum = IntKey(cmbWmNum, p.int_wmnum ?? 1);
            p.ch_repno4 = (string)cmbWmSheet.SelectedValue ?? p.ch_repno4;
            p.ch_alarm = chkAlarm.Checked ? 'Y' : 'N';
            p.vch_alarmorder = txtAlarmOrder.Text.Trim();
            p.ch_gsorder = chkGsorder.Checked ? 'Y' : 'N';
            p.ch_color = chkColor.Checked ? 'Y' : 'N';
            p.ch_print_name = chkPrintName.Checked ? 'Y' : 'N';
            // The numeric controls always hold in-range values, so they are written without
            // checks.
            p.int_space = (int)numSpace.Value;
            p.int_font = (int)numFont.Value;
            p.prn_speed = (int)numSpeed.Value;
            p.int_baksolu = (int)numBak.Value;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            mPresenter.BeginGetNewData();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (CurrentPoint >= 0)
            {
                mPresenter.BeginGetEditData(CurrentPoint);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            int point = CurrentPoint;
            if (editState == 1)
            {
                // The new project is not stored yet: it leaves the list, and the id a failed save
                // gave it is taken back so that no stored project is deleted with it.
                editState = 0;
                dataList[point].int_id = 0;
                mPresenter.DelDataByPoint(point);
            }
            else
            {
                // editState is not reset here; the form returns to browsing when SetCanCelEdit or
                // another view method is called.
                mPresenter.CancelEditData(point);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int point = CurrentPoint;
            try
            {
                // The controls are copied into the list item before the presenter stores it, so
                // EndNewData and EndEditData see the new values.
                ReadData(dataList[point]);
                if (editState == 1)
                {
                    mPresenter.EndNewData();
                }
                else
                {
                    mPresenter.EndEditData(point);
                }
                // Reached only if storing succeeded; on an exception the form stays in edit mode
                // with the input kept, so it can be corrected and saved again.
                SetEditState(0);
            }
            catch (Exception ex)
            {
                SetErrorInfo("保存失败!原因:" + ex.Message);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // The confirmation names the project about to be deleted.
            if (CurrentPoint >= 0 && MessageBox.Show("确定删除方案 " + dataList[CurrentPoint].vch_name + "?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    mPresenter.DelDataByPoint(CurrentPoint);
                }
                catch (Exception ex)
                {
                    SetErrorInfo("删除失败!原因:" + ex.Message);
                }
            }
        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            using (frmSetOrder orderForm = new frmSetOrder())
            {
                // A command picked from the buzzer command sets fills the command box and also
                // ticks the buzzer checkbox.
                orderForm.SetList(new 打印机蜂鸣器指令集合().打印机基本信息);
                if (orderForm.ShowDialog(this) == DialogResult.OK)
                {
                    txtAlarmOrder.Text = orderForm.SelectedOrder;
                    chkAlarm.Checked = true;
                }
            }
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            using (frmDetailInfo info = new frmDetailInfo())
            {
                info.StartPosition = FormStartPosition.CenterParent;
                info.ShowDialog(this);
            }
        }

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource, so the binding uses them from
        /// the start.
        /// </summary>
        static void SetList(ComboBox box, object list, string display, string value)
        {
            box.DisplayMember = display;
            box.ValueMember = value;
            box.DataSource = list;
        }

        #region IPrinterSetView

        public PrinterSetPresenter Presenter
        {
            get { return mPresenter; }
            set { mPresenter = value; }
        }

        public void SetDataList(BindingList<cybr_cp_project> DataList)
        {
            dataList = DataList;
            // Binding the grid to the same list keeps row indices and list indices equal.
            dataGridView1.DataSource = DataList;
        }

        public void SetNewData()
        {
            // The last row is treated as the new project and becomes the one edited.
            SelectRow(dataList.Count - 1);
            SetEditState(1);
        }

        public void SetEditData(int point)
        {
            SelectRow(point);
            SetEditState(2);
        }

        public void SetCanCelEdit()
        {
            SetEditState(0);
        }

        public void SetDelData(int point)
        {
            // Selects the row that took the deleted one's place, or the new last row; an empty
            // list gives -1, which SelectRow ignores.
            SelectRow(Math.Min(point, dataList.Count - 1));
            SetEditState(0);
        }

        public void SetErrorInfo(string errorInfo)
        {
            MessageBox.Show(errorInfo);
        }

        public void SetInitBillType(IList<initData> BillTypes)
        {
            SetList(cmbBillType, BillTypes, "DataShow", "DataKey");
        }

        public void SetInitPrintBaudRates(IList<initData> BaudRates)
        {
            SetList(cmbBaud, BaudRates, "DataShow", "DataKey");
        }

        public void SetInitPrintComs(IList<initData> Coms)
        {
            SetList(cmbCom, Coms, "DataShow", "DataKey");
        }

        public void SetInitPrintHandshake(IList<initData> Handshakes)
        {
            SetList(cmbHandshake, Handshakes, "DataShow", "DataKey");
        }

        /// <summary>The copies of every ticket kind come from the same list.</summary>
        public void SetInitPrintNums(IList<initData> Nums)
        {
            foreach (ComboBox box in new[] { cmbCpNum, cmbOutNum, cmbBpNum, cmbApNum, cmbWmNum })
            {
                // Each box gets its own copy, because boxes bound to one list object share a
                // CurrencyManager and would all change together.
                SetList(box, new List<initData>(Nums), "DataShow", "DataKey");
            }
        }

        public void SetPrintComTypes(IList<initData> ComTypes)
        {
            SetList(cmbComType, ComTypes, "DataShow", "DataKey");
        }

        public void SetPrintCutterTypes(IList<initData1> CutterTypes)
        {
            SetList(cmbCutter, CutterTypes, "DataShow", "DataKey");
        }

        public void SetPrintBarCodeTypes(IList<initData1> BarCodeTypes)
        {
            SetList(cmbBarCode, BarCodeTypes, "DataShow", "DataKey");
        }

        public void SetInitCDSheetTypes(IList<cybr_pr_format> SheetTypes)
        {
            // Formats are shown by Ft_name and keyed by Ft_no, the value ReadData stores in
            // ch_repno.
            SetList(cmbCpSheet, SheetTypes, "Ft_name", "Ft_no");
        }

        public void SetInitCPSheetTypes(IList<cybr_pr_format> SheetTypes)
        {
            SetList(cmbOutSheet, SheetTypes, "Ft_name", "Ft_no");
        }

        public void SetInitCBSheetTypes(IList<cybr_pr_format> SheetTypes)
        {
            SetList(cmbBpSheet, SheetTypes, "Ft_name", "Ft_no");
        }

        public void SetInitAPSheetTypes(IList<cybr_pr_format> SheetTypes)
        {
            SetList(cmbApSheet, SheetTypes, "Ft_name", "Ft_no");
        }

        public void SetInitWMSheetTypes(IList<cybr_pr_format> SheetTypes)
        {
            SetList(cmbWmSheet, SheetTypes, "Ft_name", "Ft_no");
        }

        public void SetPrinterInfo(IList<string> Printers)
        {
            // Printers are added as plain items without binding, so cmbPrinter.Text can hold any
            // name.
            cmbPrinter.Items.Clear();
            foreach (string printer in Printers)
            {
                cmbPrinter.Items.Add(printer);
            }
        }

        #endregion
    }
}
