using System.Drawing;
using System.Windows.Forms;

namespace DRAVAREX.PrinterSet
{
    partial class PrinterSetForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.colId = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colMode = new DataGridViewTextBoxColumn();
            this.colPort = new DataGridViewTextBoxColumn();
            this.colIp = new DataGridViewTextBoxColumn();
            this.colPrinter = new DataGridViewTextBoxColumn();
            this.colBak = new DataGridViewTextBoxColumn();
            this.groupBox1 = new GroupBox();
            this.numId = new NumericUpDown();
            this.txtName = new TextBox();
            this.cmbBillType = new ComboBox();
            this.cmbComType = new ComboBox();
            this.cmbCom = new ComboBox();
            this.cmbBaud = new ComboBox();
            this.cmbHandshake = new ComboBox();
            this.txtIp = new TextBox();
            this.cmbPrinter = new ComboBox();
            this.txtTrueName = new TextBox();
            this.cmbCutter = new ComboBox();
            this.cmbBarCode = new ComboBox();
            this.chkCp = new CheckBox();
            this.cmbCpNum = new ComboBox();
            this.cmbCpSheet = new ComboBox();
            this.chkOut = new CheckBox();
            this.cmbOutNum = new ComboBox();
            this.cmbOutSheet = new ComboBox();
            this.chkBp = new CheckBox();
            this.cmbBpNum = new ComboBox();
            this.cmbBpSheet = new ComboBox();
            this.chkAp = new CheckBox();
            this.cmbApNum = new ComboBox();
            this.cmbApSheet = new ComboBox();
            this.chkWm = new CheckBox();
            this.cmbWmNum = new ComboBox();
            this.cmbWmSheet = new ComboBox();
            this.chkAlarm = new CheckBox();
            this.txtAlarmOrder = new TextBox();
            this.btnAlarm = new Button();
            this.chkGsorder = new CheckBox();
            this.btnDetail = new Button();
            this.chkColor = new CheckBox();
            this.chkPrintName = new CheckBox();
            this.numSpace = new NumericUpDown();
            this.numFont = new NumericUpDown();
            this.numSpeed = new NumericUpDown();
            this.numBak = new NumericUpDown();
            this.btnNew = new Button();
            this.btnEdit = new Button();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.btnDel = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.colId, this.colName, this.colMode, this.colPort, this.colIp, this.colPrinter, this.colBak });
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 25;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(796, 180);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.colId.DataPropertyName = "int_id";
            this.colId.HeaderText = "方案编号";
            this.colId.Width = 70;
            this.colName.DataPropertyName = "vch_name";
            this.colName.HeaderText = "方案名称";
            this.colName.Width = 130;
            this.colMode.DataPropertyName = "ch_printer_mode";
            this.colMode.HeaderText = "端口类型";
            this.colMode.Width = 70;
            this.colPort.DataPropertyName = "vch_port";
            this.colPort.HeaderText = "串口";
            this.colPort.Width = 60;
            this.colIp.DataPropertyName = "ch_ipaddress";
            this.colIp.HeaderText = "IP地址";
            this.colIp.Width = 120;
            this.colPrinter.DataPropertyName = "vch_printer1";
            this.colPrinter.HeaderText = "驱动打印机";
            this.colPrinter.Width = 160;
            this.colBak.DataPropertyName = "back_project_name";
            this.colBak.HeaderText = "备用方案";
            this.colBak.Width = 70;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(12, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(796, 300);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "方案设置";
            this.numId.Minimum = 1;
            this.numId.Maximum = 9999;
            this.numSpace.Maximum = 99;
            this.numFont.Minimum = 1;
            this.numFont.Maximum = 9;
            this.numSpeed.Maximum = 99999;
            this.numBak.Maximum = 9999;
            this.AddField("方案编号", this.numId, 0, 0);
            this.AddField("方案名称", this.txtName, 1, 0);
            this.AddField("出单方式", this.cmbBillType, 2, 0);
            this.AddField("端口类型", this.cmbComType, 0, 1);
            this.AddField("串口", this.cmbCom, 1, 1);
            this.AddField("波特率", this.cmbBaud, 2, 1);
            this.AddField("握手", this.cmbHandshake, 0, 2);
            this.AddField("IP地址", this.txtIp, 1, 2);
            this.AddField("驱动打印机", this.cmbPrinter, 2, 2);
            this.AddField("打印机型号", this.txtTrueName, 0, 3);
            this.AddField("切刀", this.cmbCutter, 1, 3);
            this.AddField("条码", this.cmbBarCode, 2, 3);
            this.AddSheet("厨打单", this.chkCp, this.cmbCpNum, this.cmbCpSheet, 0, 4);
            this.AddSheet("出品单", this.chkOut, this.cmbOutNum, this.cmbOutSheet, 1, 4);
            this.AddSheet("预打帐单", this.chkBp, this.cmbBpNum, this.cmbBpSheet, 2, 4);
            this.AddSheet("总单", this.chkAp, this.cmbApNum, this.cmbApSheet, 0, 5);
            this.AddSheet("外卖单", this.chkWm, this.cmbWmNum, this.cmbWmSheet, 1, 5);
            this.AddField("行间距", this.numSpace, 0, 6);
            this.AddField("字体", this.numFont, 1, 6);
            this.AddField("打印速度", this.numSpeed, 2, 6);
            this.AddField("备用方案", this.numBak, 0, 7);
            this.cmbPrinter.DropDownStyle = ComboBoxStyle.DropDown;
            // 
            // chkAlarm, txtAlarmOrder, btnAlarm: the buzzer and its command
            // 
            this.chkAlarm.Location = new Point(10, 260);
            this.chkAlarm.Size = new Size(60, 20);
            this.chkAlarm.Text = "蜂鸣";
            this.txtAlarmOrder.Location = new Point(75, 260);
            this.txtAlarmOrder.Size = new Size(130, 21);
            this.btnAlarm.Location = new Point(208, 259);
            this.btnAlarm.Size = new Size(30, 23);
            this.btnAlarm.Text = "...";
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            this.chkGsorder.Location = new Point(270, 260);
            this.chkGsorder.Size = new Size(80, 20);
            this.chkGsorder.Text = "加强监控";
            this.btnDetail.Location = new Point(350, 259);
            this.btnDetail.Size = new Size(45, 23);
            this.btnDetail.Text = "说明";
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            this.chkColor.Location = new Point(420, 260);
            this.chkColor.Size = new Size(80, 20);
            this.chkColor.Text = "红色打印";
            this.chkPrintName.Location = new Point(530, 260);
            this.chkPrintName.Size = new Size(100, 20);
            this.chkPrintName.Text = "打印方案名称";
            this.groupBox1.Controls.AddRange(new Control[] { this.chkAlarm, this.txtAlarmOrder, this.btnAlarm, this.chkGsorder, this.btnDetail, this.chkColor, this.chkPrintName });
            // 
            // buttons
            // 
            this.btnNew.Location = new Point(250, 510);
            this.btnNew.Text = "新增";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnEdit.Location = new Point(340, 510);
            this.btnEdit.Text = "修改";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnCancel.Location = new Point(430, 510);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnSave.Location = new Point(520, 510);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDel.Location = new Point(610, 510);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(733, 510);
            this.btnClose.Text = "退出";
            // 
            // PrinterSetForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(820, 545);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterSetForm";
            this.Text = "基本厨打方案";
            this.Load += new System.EventHandler(this.PrinterSetForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>A label and its control in one of three columns of the settings box.</summary>
        private void AddField(string title, Control control, int column, int row)
        {
            Label label = new Label() { Text = title, Location = new Point(10 + column * 262, 24 + row * 29), Size = new Size(70, 20), TextAlign = ContentAlignment.MiddleRight };
            control.Location = new Point(85 + column * 262, 22 + row * 29);
            control.Size = new Size(160, 21);
            ComboBox box = control as ComboBox;
            if (box != null)
            {
                box.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            this.groupBox1.Controls.Add(label);
            this.groupBox1.Controls.Add(control);
        }

        /// <summary>A ticket kind: print it or not, its copies and its format.</summary>
        private void AddSheet(string title, CheckBox check, ComboBox copies, ComboBox format, int column, int row)
        {
            check.Text = title;
            check.Location = new Point(10 + column * 262, 24 + row * 29);
            check.Size = new Size(75, 20);
            copies.DropDownStyle = ComboBoxStyle.DropDownList;
            copies.Location = new Point(85 + column * 262, 22 + row * 29);
            copies.Size = new Size(50, 21);
            format.DropDownStyle = ComboBoxStyle.DropDownList;
            format.Location = new Point(138 + column * 262, 22 + row * 29);
            format.Size = new Size(107, 21);
            this.groupBox1.Controls.AddRange(new Control[] { check, copies, format });
        }

        #endregion

        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colMode;
        private DataGridViewTextBoxColumn colPort;
        private DataGridViewTextBoxColumn colIp;
        private DataGridViewTextBoxColumn colPrinter;
        private DataGridViewTextBoxColumn colBak;
        private GroupBox groupBox1;
        private NumericUpDown numId;
        private TextBox txtName;
        private ComboBox cmbBillType;
        private ComboBox cmbComType;
        private ComboBox cmbCom;
        private ComboBox cmbBaud;
        private ComboBox cmbHandshake;
        private TextBox txtIp;
        private ComboBox cmbPrinter;
        private TextBox txtTrueName;
        private ComboBox cmbCutter;
        private ComboBox cmbBarCode;
        private CheckBox chkCp;
        private ComboBox cmbCpNum;
        private ComboBox cmbCpSheet;
        private CheckBox chkOut;
        private ComboBox cmbOutNum;
        private ComboBox cmbOutSheet;
        private CheckBox chkBp;
        private ComboBox cmbBpNum;
        private ComboBox cmbBpSheet;
        private CheckBox chkAp;
        private ComboBox cmbApNum;
        private ComboBox cmbApSheet;
        private CheckBox chkWm;
        private ComboBox cmbWmNum;
        private ComboBox cmbWmSheet;
        private CheckBox chkAlarm;
        private TextBox txtAlarmOrder;
        private Button btnAlarm;
        private CheckBox chkGsorder;
        private Button btnDetail;
        private CheckBox chkColor;
        private CheckBox chkPrintName;
        private NumericUpDown numSpace;
        private NumericUpDown numFont;
        private NumericUpDown numSpeed;
        private NumericUpDown numBak;
        private Button btnNew;
        private Button btnEdit;
        private Button btnCancel;
        private Button btnSave;
        private Button btnDel;
        private Button btnClose;
    }
}
