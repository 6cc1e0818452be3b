/*
 * Lets a user filter past kitchen print tasks and mark the ticked ones for printing again, through
 * PrinterDataSetPresenter, which gets this form as its view. Each filter combo has a parallel list
 * of values, index for index. Search sends the selected values plus the print-state index and the
 * bill number. Results come back in SetTaskInfos, which also fills the printer combo once, and
 * clicking a task row loads its dishes into the lower grid. Reprint gathers the ticked flow ids,
 * hands them to the presenter, then searches again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 重打单: finds old kitchen tasks by table, bill type, print state, bill number and printer,
    /// shows a task's dishes, and sets the ticked tasks back to print again (the running print
    /// service then prints them).
    /// </summary>
    public class PrinterDataSetForm : Form, IPrinterDataSet
    {
        private PrinterDataSetPresenter mPresenter;
        // Values behind the combo items, index for index; "" or "0" means every one.
        private readonly List<string> tableNos = new List<string>();
        private readonly List<string> sheetTypeNos = new List<string>();
        private readonly List<string> projectIds = new List<string>();

        private Panel panel1;
        private Label label1;
        private ComboBox cbTable;
        private Label label2;
        private ComboBox cbSheetType;
        private Label label3;
        private ComboBox cbPrintType;
        private Label label4;
        private TextBox txtBillNo;
        private Label label5;
        private ComboBox cbProject;
        private Button btnSearch;
        private Button btnReprint;
        private DataGridView dgvTasks;
        private DataGridView dgvDetails;
        private DataGridViewCheckBoxColumn colChoose;
        private DataGridViewTextBoxColumn colFlowId;
        private DataGridViewTextBoxColumn colBillNo;
        private DataGridViewTextBoxColumn colTable;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colPrinter;
        private DataGridViewTextBoxColumn colFlag;
        private DataGridViewTextBoxColumn colTime;

        public PrinterDataSetForm()
        {
            InitializeComponent();
            mPresenter = new PrinterDataSetPresenter(this);
            // InitData runs first because Search reads tableNos and sheetTypeNos at their combos'
            // SelectedIndex, which needs those combos filled and selected.
            mPresenter.InitData();
            Search();
        }

        public PrinterDataSetPresenter Presenter
        {
            get { return mPresenter; }
            set { mPresenter = value; }
        }

        private void Search()
        {
            // The print state goes as the combo index, so that combo's item order must stay as set
            // in InitializeComponent. The bill number is trimmed.
            mPresenter.GetData(tableNos[cbTable.SelectedIndex], sheetTypeNos[cbSheetType.SelectedIndex], cbPrintType.SelectedIndex,
                txtBillNo.Text.Trim(), projectIds[cbProject.SelectedIndex]);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void btnReprint_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still in edit, or its tick would be missed.
            dgvTasks.EndEdit();
            // true.Equals counts a null or false cell as unticked. The flow id cell holds the int
            // added in SetTaskInfos.
            List<int> flowIds = dgvTasks.Rows.Cast<DataGridViewRow>().Where(row => true.Equals(row.Cells[colChoose.Index].Value))
                .Select(row => (int)row.Cells[colFlowId.Index].Value).ToList();
            // Nothing ticked: no update is built, since "in ()" is no valid SQL.
            if (flowIds.Count == 0)
            {
                MessageBox.Show("请先勾选要重打的单!", "提示");
                return;
            }
            mPresenter.ResetTaskInfo(flowIds);
            // Searching again shows the tasks with their reset state.
            Search();
        }

        private void dgvTasks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for header clicks, which carry no task.
            if (e.RowIndex < 0) return;
            mPresenter.GetTaskDetailsInfoById((int)dgvTasks.Rows[e.RowIndex].Cells[colFlowId.Index].Value);
        }

        #region IPrinterDataSet 成员

        public void SetTableInfos(IList<cybr_bt_table> Tables)
        {
            // Keeps the previous choice across a refill, clamped to the new list. Index 5 with
            // three tables (four items) becomes 3, and a first fill starts at 0.
            int index = Math.Max(cbTable.SelectedIndex, 0);
            cbTable.Items.Clear();
            tableNos.Clear();
            cbTable.Items.Add("全部");
            tableNos.Add("");
            foreach (cybr_bt_table table in Tables)
            {
                cbTable.Items.Add(table.ch_tableno.Trim() + " " + table.vch_tablename);
                tableNos.Add(table.ch_tableno);
            }
            cbTable.SelectedIndex = Math.Min(index, cbTable.Items.Count - 1);
        }

        public void SetSheetTypes(IList<cybr_bt_cp> SheetTypes)
        {
            cbSheetType.Items.Clear();
            sheetTypeNos.Clear();
            cbSheetType.Items.Add("全部");
            sheetTypeNos.Add("0");
            foreach (cybr_bt_cp type in SheetTypes)
            {
                cbSheetType.Items.Add(type.vch_typeno + " " + type.vch_typename);
                sheetTypeNos.Add(type.vch_typeno);
            }
            // Unlike the table filter, the type filter always goes back to 全部.
            cbSheetType.SelectedIndex = 0;
        }

        public void SetTaskInfos(IList<cybr_u_cp> Tasks, IList<cybr_cp_project> Projects)
        {
            // The printer list is filled from the first search, which has every printer.
            if (projectIds.Count == 1)
            {
                foreach (cybr_cp_project project in Projects)
                {
                    cbProject.Items.Add(project.int_id + " " + project.vch_name);
                    projectIds.Add(project.int_id.ToString());
                }
            }
            dgvTasks.Rows.Clear();
            dgvDetails.DataSource = null;
            foreach (cybr_u_cp task in Tasks)
            {
                cybr_cp_project project = Projects.FirstOrDefault(query => query.int_id == task.int_print_id);
                // A chosen printer keeps only its own tasks.
                if (project == null && cbProject.SelectedIndex > 0) continue;
                // The printer column shows the project name, or the raw print id when no project
                // matches.
                dgvTasks.Rows.Add(false, task.int_flowID, task.ch_billno, task.vch_tablename, task.vch_type, project == null ? task.int_print_id.ToString() : project.vch_name,
                    task.ch_flag.ToString(), task.dt_operdate);
            }
        }

        public void SetTaskDetailInfos(IList<cybr_u_cp_detail> Details)
        {
            // The anonymous type's Chinese property names become the detail grid's column headers.
            dgvDetails.DataSource = Details.Select(query => new { 品名 = query.vch_dishname, 单位 = query.vch_unit, 数量 = query.num_num, 价格 = query.num_price, 备注 = query.vch_memo }).ToList();
        }

        #endregion

        /// <summary>
        /// The printer combo starts with 全部 and projectIds with its "0", giving the count of 1 that
        /// SetTaskInfos checks. dgvTasks is added first, so it docks last and fills what the top
        /// panel and the bottom detail grid leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.cbTable = new ComboBox();
            this.label2 = new Label();
            this.cbSheetType = new ComboBox();
            this.label3 = new Label();
            this.cbPrintType = new ComboBox();
            this.label4 = new Label();
            this.txtBillNo = new TextBox();
            this.label5 = new Label();
            this.cbProject = new ComboBox();
            this.btnSearch = new Button();
            this.btnReprint = new Button();
            this.dgvTasks = new DataGridView();
            this.dgvDetails = new DataGridView();
            this.colChoose = new DataGridViewCheckBoxColumn();
            this.colFlowId = new DataGridViewTextBoxColumn();
            this.colBillNo = new DataGridViewTextBoxColumn();
            this.colTable = new DataGridViewTextBoxColumn();
            this.colType = new DataGridViewTextBoxColumn();
            this.colPrinter = new DataGridViewTextBoxColumn();
            this.colFlag = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbTable);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbSheetType);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbPrintType);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtBillNo);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cbProject);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.btnReprint);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(784, 70);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 12);
            this.label1.Text = "桌台";
            // 
            // cbTable
            // 
            this.cbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTable.Location = new Point(50, 8);
            this.cbTable.Name = "cbTable";
            this.cbTable.Size = new Size(120, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(185, 12);
            this.label2.Text = "单据类型";
            // 
            // cbSheetType
            // 
            this.cbSheetType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSheetType.Location = new Point(245, 8);
            this.cbSheetType.Name = "cbSheetType";
            this.cbSheetType.Size = new Size(120, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(380, 12);
            this.label3.Text = "打印状态";
            // 
            // cbPrintType
            // 
            this.cbPrintType.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index for index the presenter's print-type codes A, 1, 0, B, F, Y.
            this.cbPrintType.Items.AddRange(new object[] { "全部", "1", "0 未打印", "B", "F", "Y 已打印" });
            this.cbPrintType.Location = new Point(440, 8);
            this.cbPrintType.Name = "cbPrintType";
            this.cbPrintType.Size = new Size(100, 20);
            this.cbPrintType.SelectedIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 44);
            this.label4.Text = "单号";
            // 
            // txtBillNo
            // 
            this.txtBillNo.Location = new Point(50, 40);
            this.txtBillNo.Name = "txtBillNo";
            this.txtBillNo.Size = new Size(120, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(185, 44);
            this.label5.Text = "打印机";
            // 
            // cbProject
            // 
            this.cbProject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbProject.Items.Add("全部");
            this.projectIds.Add("0");
            this.cbProject.Location = new Point(245, 40);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new Size(120, 20);
            this.cbProject.SelectedIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new Point(560, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnReprint
            // 
            this.btnReprint.Location = new Point(560, 39);
            this.btnReprint.Name = "btnReprint";
            this.btnReprint.Size = new Size(75, 23);
            this.btnReprint.Text = "重打";
            this.btnReprint.Click += new EventHandler(this.btnReprint_Click);
            // 
            // colChoose
            // 
            this.colChoose.HeaderText = "选择";
            this.colChoose.Width = 40;
            // 
            // colFlowId
            // 
            this.colFlowId.HeaderText = "序号";
            this.colFlowId.ReadOnly = true;
            this.colFlowId.Width = 60;
            // 
            // colBillNo
            // 
            this.colBillNo.HeaderText = "单号";
            this.colBillNo.ReadOnly = true;
            this.colBillNo.Width = 120;
            // 
            // colTable
            // 
            this.colTable.HeaderText = "桌台";
            this.colTable.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.HeaderText = "类型";
            this.colType.ReadOnly = true;
            this.colType.Width = 50;
            // 
            // colPrinter
            // 
            this.colPrinter.HeaderText = "打印机";
            this.colPrinter.ReadOnly = true;
            // 
            // colFlag
            // 
            this.colFlag.HeaderText = "状态";
            this.colFlag.ReadOnly = true;
            this.colFlag.Width = 50;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "时间";
            this.colTime.ReadOnly = true;
            this.colTime.Width = 130;
            // 
            // dgvTasks
            // 
            this.dgvTasks.AllowUserToAddRows = false;
            this.dgvTasks.AllowUserToDeleteRows = false;
            this.dgvTasks.Columns.AddRange(new DataGridViewColumn[] { this.colChoose, this.colFlowId, this.colBillNo, this.colTable, this.colType, this.colPrinter, this.colFlag, this.colTime });
            this.dgvTasks.Dock = DockStyle.Fill;
            this.dgvTasks.Name = "dgvTasks";
            this.dgvTasks.RowHeadersVisible = false;
            this.dgvTasks.CellClick += new DataGridViewCellEventHandler(this.dgvTasks_CellClick);
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.Dock = DockStyle.Bottom;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.ReadOnly = true;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.Size = new Size(784, 150);
            // 
            // PrinterDataSetForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 501);
            this.Controls.Add(this.dgvTasks);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.panel1);
            this.Name = "PrinterDataSetForm";
            this.Text = "重打单";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
