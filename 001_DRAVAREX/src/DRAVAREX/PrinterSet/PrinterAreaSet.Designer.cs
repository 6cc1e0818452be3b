using System.Drawing;
using System.Windows.Forms;

namespace DRAVAREX.PrinterSet
{
    partial class PrinterAreaSet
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
            this.colAreaId = new DataGridViewTextBoxColumn();
            this.colAreaName = new DataGridViewTextBoxColumn();
            this.dataGridView2 = new DataGridView();
            this.colZoneNo = new DataGridViewTextBoxColumn();
            this.colZoneName = new DataGridViewTextBoxColumn();
            this.colProject = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.cmbProject = new ComboBox();
            this.btnNew = new Button();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.btnDel = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1: the area schemes
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.colAreaId, this.colAreaName });
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 25;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(250, 380);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.colAreaId.DataPropertyName = "int_areaid";
            this.colAreaId.HeaderText = "编号";
            this.colAreaId.ReadOnly = true;
            this.colAreaId.Width = 60;
            this.colAreaName.DataPropertyName = "vch_name";
            this.colAreaName.HeaderText = "区域方案名称";
            this.colAreaName.Width = 150;
            // 
            // dataGridView2: every table zone and the printer project it prints to in this scheme
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AutoGenerateColumns = false;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] { this.colZoneNo, this.colZoneName, this.colProject });
            this.dataGridView2.Location = new Point(272, 12);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersWidth = 25;
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new Size(400, 345);
            this.dataGridView2.TabIndex = 1;
            this.dataGridView2.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            this.dataGridView2.SelectionChanged += new System.EventHandler(this.dataGridView2_SelectionChanged);
            this.colZoneNo.DataPropertyName = "ch_areano";
            this.colZoneNo.HeaderText = "区域编号";
            this.colZoneNo.ReadOnly = true;
            this.colZoneNo.Width = 70;
            this.colZoneName.DataPropertyName = "areaname";
            this.colZoneName.HeaderText = "区域名称";
            this.colZoneName.ReadOnly = true;
            this.colZoneName.Width = 120;
            this.colProject.DataPropertyName = "int_id";
            this.colProject.HeaderText = "打印方案";
            this.colProject.ReadOnly = true;
            this.colProject.Width = 170;
            // 
            // label1, cmbProject: the project of the current zone
            // 
            this.label1.Location = new Point(272, 368);
            this.label1.Size = new Size(60, 20);
            this.label1.Text = "打印方案";
            this.cmbProject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProject.Location = new Point(335, 365);
            this.cmbProject.Name = "cmbProject";
            this.cmbProject.Size = new Size(200, 20);
            this.cmbProject.SelectionChangeCommitted += new System.EventHandler(this.cmbProject_SelectionChangeCommitted);
            // 
            // buttons
            // 
            this.btnNew.Location = new Point(272, 405);
            this.btnNew.Text = "新增";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnCancel.Location = new Point(353, 405);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnSave.Location = new Point(434, 405);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDel.Location = new Point(515, 405);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(597, 405);
            this.btnClose.Text = "退出";
            // 
            // PrinterAreaSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(684, 440);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbProject);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterAreaSet";
            this.Text = "区域厨打方案";
            this.Load += new System.EventHandler(this.PrinterAreaSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colAreaId;
        private DataGridViewTextBoxColumn colAreaName;
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn colZoneNo;
        private DataGridViewTextBoxColumn colZoneName;
        private DataGridViewTextBoxColumn colProject;
        private Label label1;
        private ComboBox cmbProject;
        private Button btnNew;
        private Button btnCancel;
        private Button btnSave;
        private Button btnDel;
        private Button btnClose;
    }
}
