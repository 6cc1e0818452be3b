using System.Drawing;
using System.Windows.Forms;

namespace DRAVAREX.PrinterSet
{
    partial class PrinterTableForm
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
            this.label1 = new Label();
            this.cmbType = new ComboBox();
            this.label2 = new Label();
            this.cmbArea = new ComboBox();
            this.label3 = new Label();
            this.txtFind = new TextBox();
            this.btnFind = new Button();
            this.dataGridView1 = new DataGridView();
            this.colTableNo = new DataGridViewTextBoxColumn();
            this.colTableName = new DataGridViewTextBoxColumn();
            this.colPrint1 = new DataGridViewTextBoxColumn();
            this.colPrint2 = new DataGridViewTextBoxColumn();
            this.colPrint3 = new DataGridViewTextBoxColumn();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.cmbPrint1 = new ComboBox();
            this.label5 = new Label();
            this.cmbPrint2 = new ComboBox();
            this.label6 = new Label();
            this.cmbPrint3 = new ComboBox();
            this.rbOne = new RadioButton();
            this.rbType = new RadioButton();
            this.rbArea = new RadioButton();
            this.btnSave = new Button();
            this.lblInfo = new Label();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // filters
            // 
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(35, 20);
            this.label1.Text = "类型";
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Location = new Point(50, 12);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(120, 20);
            this.label2.Location = new Point(185, 15);
            this.label2.Size = new Size(35, 20);
            this.label2.Text = "区域";
            this.cmbArea.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbArea.Location = new Point(223, 12);
            this.cmbArea.Name = "cmbArea";
            this.cmbArea.Size = new Size(120, 20);
            this.label3.Location = new Point(358, 15);
            this.label3.Size = new Size(70, 20);
            this.label3.Text = "桌号/名称";
            this.txtFind.Location = new Point(430, 12);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new Size(100, 21);
            this.btnFind.Location = new Point(540, 10);
            this.btnFind.Name = "btnFind";
            this.btnFind.Text = "查询";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.colTableNo, this.colTableName, this.colPrint1, this.colPrint2, this.colPrint3 });
            this.dataGridView1.Location = new Point(12, 42);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 25;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(560, 380);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.colTableNo.DataPropertyName = "ch_tableno";
            this.colTableNo.HeaderText = "桌号";
            this.colTableNo.Width = 60;
            this.colTableName.DataPropertyName = "ch_tablenname";
            this.colTableName.HeaderText = "桌台名称";
            this.colTableName.Width = 110;
            this.colPrint1.DataPropertyName = "int_idname";
            this.colPrint1.HeaderText = "打印机1";
            this.colPrint1.Width = 115;
            this.colPrint2.DataPropertyName = "int_id2name";
            this.colPrint2.HeaderText = "打印机2";
            this.colPrint2.Width = 115;
            this.colPrint3.DataPropertyName = "int_id3name";
            this.colPrint3.HeaderText = "打印机3";
            this.colPrint3.Width = 115;
            // 
            // groupBox1: the printers for the current table, or for all tables of its type or area
            // 
            this.groupBox1.Controls.AddRange(new Control[] { this.label4, this.cmbPrint1, this.label5, this.cmbPrint2, this.label6, this.cmbPrint3, this.rbOne, this.rbType, this.rbArea, this.btnSave, this.lblInfo });
            this.groupBox1.Location = new Point(582, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(200, 380);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "帐单打印机";
            this.label4.Location = new Point(10, 25);
            this.label4.Size = new Size(60, 20);
            this.label4.Text = "打印机1";
            this.cmbPrint1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrint1.Location = new Point(10, 45);
            this.cmbPrint1.Name = "cmbPrint1";
            this.cmbPrint1.Size = new Size(180, 20);
            this.label5.Location = new Point(10, 75);
            this.label5.Size = new Size(60, 20);
            this.label5.Text = "打印机2";
            this.cmbPrint2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrint2.Location = new Point(10, 95);
            this.cmbPrint2.Name = "cmbPrint2";
            this.cmbPrint2.Size = new Size(180, 20);
            this.label6.Location = new Point(10, 125);
            this.label6.Size = new Size(60, 20);
            this.label6.Text = "打印机3";
            this.cmbPrint3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrint3.Location = new Point(10, 145);
            this.cmbPrint3.Name = "cmbPrint3";
            this.cmbPrint3.Size = new Size(180, 20);
            this.rbOne.Checked = true;
            this.rbOne.Location = new Point(10, 185);
            this.rbOne.Size = new Size(180, 20);
            this.rbOne.Text = "当前桌台";
            this.rbType.Location = new Point(10, 210);
            this.rbType.Size = new Size(180, 20);
            this.rbType.Text = "所选类型的全部桌台";
            this.rbArea.Location = new Point(10, 235);
            this.rbArea.Size = new Size(180, 20);
            this.rbArea.Text = "所选区域的全部桌台";
            this.btnSave.Location = new Point(10, 270);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.lblInfo.Location = new Point(10, 305);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(180, 40);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(707, 432);
            this.btnClose.Text = "退出";
            // 
            // PrinterTableForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(794, 467);
            this.Controls.AddRange(new Control[] { this.label1, this.cmbType, this.label2, this.cmbArea, this.label3, this.txtFind, this.btnFind, this.dataGridView1, this.groupBox1, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterTableForm";
            this.Text = "桌台帐单关联";
            this.Load += new System.EventHandler(this.PrinterTableForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox cmbType;
        private Label label2;
        private ComboBox cmbArea;
        private Label label3;
        private TextBox txtFind;
        private Button btnFind;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colTableNo;
        private DataGridViewTextBoxColumn colTableName;
        private DataGridViewTextBoxColumn colPrint1;
        private DataGridViewTextBoxColumn colPrint2;
        private DataGridViewTextBoxColumn colPrint3;
        private GroupBox groupBox1;
        private Label label4;
        private ComboBox cmbPrint1;
        private Label label5;
        private ComboBox cmbPrint2;
        private Label label6;
        private ComboBox cmbPrint3;
        private RadioButton rbOne;
        private RadioButton rbType;
        private RadioButton rbArea;
        private Button btnSave;
        private Label lblInfo;
        private Button btnClose;
    }
}
