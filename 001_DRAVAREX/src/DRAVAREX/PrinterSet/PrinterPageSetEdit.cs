using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using PrinterMOD;

namespace DRAVAREX.PrinterSet {
    /// <summary>
    /// Edits the kitchen (厨打, 3xxx) or dispatch (出品, 4xxx) ticket template of one paper width:
    /// which items print (Ft_de), their captions and sizes. The template is the 单据规格 list of
    /// cybr_pr_format_detail that PrintSheetStyleBLL keeps as sheetstyle\customer3_58_32.xml and so on.
    /// </summary>
    public class PrinterPageSetEdit : Form, IPrinterPageSetEditView {

        static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<cybr_pr_format_detail>));
        List<cybr_pr_format_detail> areas;
        PrinterPageSetEditPresenter mPresenter;
        /// <summary>3 for 厨打, 4 for 出品: the thousands part of the template id.</summary>
        int mSheetType = 3;

        public PrinterPageSetEdit(string SheetType, PageType PageType) {
            InitializeComponent();
            mPresenter = new PrinterPageSetEditPresenter(this);
            if (SheetType == "出品")
                mSheetType = 4;
            this.Text = SheetType + "单格式设置";
            // As in PrinterPageSetEdit3, setting the index loads the template for this width.
            comboBox1.SelectedIndex = PageType == PageType.Page80 ? 2 : PageType == PageType.Page76 ? 1 : 0;
        }

        #region IPrinterPageSetEditView

        public PrinterPageSetEditPresenter Presenter {
            get {
                return mPresenter;
            }
            set {
                mPresenter = value;
            }
        }

        public void Successed() {
            GetCurrentValue();
        }

        public void SetData(XElement Details) {
            if (Details == null)
                return;
            using (XmlReader reader = Details.CreateReader()) {
                areas = (List<cybr_pr_format_detail>)serializer.Deserialize(reader);
            }
            dataGridView1.DataSource = areas;
            pBShow.Refresh();
        }

        #endregion

        /// <summary>The template as edited, in the form PrintSheetStyleBLL stores it.</summary>
        public XElement CurrentElement() {
            XDocument doc = new XDocument();
            using (XmlWriter writer = doc.CreateWriter()) {
                serializer.Serialize(writer, areas);
            }
            return doc.Root;
        }

        public void SaveData(单据规格 current单据, XElement currentXElement) {
            this.mPresenter.SaveData(current单据, currentXElement);
        }

        //恢复默认样式
        public void ReSetData(int pageId) {
            this.mPresenter.RestData(pageId);
        }

        private int CurrentPageId() {
            return mSheetType * 1000 + 1 + comboBox1.SelectedIndex;
        }

        private void GetCurrentValue() {
            this.mPresenter.GetData(CurrentPageId());
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            GetCurrentValue();
        }

        private void btnSave_Click(object sender, EventArgs e) {
            try {
                dataGridView1.EndEdit();
                SaveData((单据规格)CurrentPageId(), CurrentElement());
                MessageBox.Show("保存成功");
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnReset_Click(object sender, EventArgs e) {
            DialogResult dr = MessageBox.Show("注意：一旦重置，现在设置的格式均会还原到初始状态,是否继续?", "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.No)
                return;
            try {
                ReSetData(CurrentPageId());
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        // A ticked box is committed at once, so the preview follows every change.
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if (dataGridView1.IsCurrentCellDirty)
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            pBShow.Refresh();
        }

        private void pBShow_Paint(object sender, PaintEventArgs e) {
            if (this.areas == null)
                return;
            // 32, 40 and 42 characters a line for 58, 76 and 80mm, as the template file names say.
            TestViewForm.DrawTicket(areas, mSheetType, new[] { 32, 40, 42 }[comboBox1.SelectedIndex], e.Graphics);
        }

        //回车和退出
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            switch (keyData) {
                case Keys.Enter:
                    return true;
                case Keys.Escape:
                    this.Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent() {
            label1 = new Label();
            comboBox1 = new ComboBox();
            dataGridView1 = new DataGridView();
            Ft_de = new DataGridViewCheckBoxColumn();
            Ft_item = new DataGridViewTextBoxColumn();
            Ft_caption = new DataGridViewTextBoxColumn();
            Ft_font_type = new DataGridViewComboBoxColumn();
            label22 = new Label();
            pBShow = new PictureBox();
            btnReset = new Button();
            btnSave = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pBShow).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 14);
            label1.Name = "label1";
            label1.Text = "纸张";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Enabled = false;
            comboBox1.Items.AddRange(new object[] { "58mm", "76mm", "80mm" });
            comboBox1.Location = new Point(48, 10);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(100, 20);
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Ft_de, Ft_item, Ft_caption, Ft_font_type });
            dataGridView1.Location = new Point(10, 40);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Size = new Size(400, 460);
            dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            // 
            // Ft_de
            // 
            Ft_de.DataPropertyName = "Ft_de";
            Ft_de.FalseValue = "";
            Ft_de.HeaderText = "打印";
            Ft_de.Name = "Ft_de";
            Ft_de.TrueValue = "1";
            Ft_de.Width = 40;
            // 
            // Ft_item
            // 
            Ft_item.DataPropertyName = "Ft_item";
            Ft_item.HeaderText = "项目";
            Ft_item.Name = "Ft_item";
            Ft_item.ReadOnly = true;
            Ft_item.Width = 110;
            // 
            // Ft_caption
            // 
            Ft_caption.DataPropertyName = "Ft_caption";
            Ft_caption.HeaderText = "标题";
            Ft_caption.Name = "Ft_caption";
            Ft_caption.Width = 140;
            // 
            // Ft_font_type
            // 
            Ft_font_type.DataPropertyName = "Ft_font_type";
            Ft_font_type.DataSource = new[] { new { Value = 81, Text = "大号字" }, new { Value = 8, Text = "中号字" }, new { Value = 9, Text = "小号字" } };
            Ft_font_type.DisplayMember = "Text";
            Ft_font_type.HeaderText = "字号";
            Ft_font_type.Name = "Ft_font_type";
            Ft_font_type.ValueMember = "Value";
            Ft_font_type.Width = 90;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.ForeColor = Color.Blue;
            label22.Location = new Point(10, 506);
            label22.Name = "label22";
            label22.Text = "说明:\r\n字号以九号字为基准，大字体为倍高倍宽字，中字体为倍高字，小数字为九号字。\r\n单头的项目只在有标题时打印。";
            // 
            // pBShow
            // 
            pBShow.BackColor = SystemColors.ControlLightLight;
            pBShow.Location = new Point(420, 10);
            pBShow.Name = "pBShow";
            pBShow.Size = new Size(344, 540);
            pBShow.Paint += new PaintEventHandler(pBShow_Paint);
            // 
            // btnReset
            // 
            btnReset.Location = new Point(520, 560);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(75, 33);
            btnReset.Text = "重置为默认";
            btnReset.Click += new EventHandler(btnReset_Click);
            // 
            // btnSave
            // 
            btnSave.Location = new Point(605, 560);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 33);
            btnSave.Text = "保存";
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(690, 560);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 33);
            btnCancel.Text = "取消";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // PrinterPageSetEdit
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(774, 603);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(comboBox1);
            Controls.Add(dataGridView1);
            Controls.Add(label22);
            Controls.Add(pBShow);
            Controls.Add(btnReset);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "PrinterPageSetEdit";
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pBShow).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox comboBox1;
        private DataGridView dataGridView1;
        private DataGridViewCheckBoxColumn Ft_de;
        private DataGridViewTextBoxColumn Ft_item;
        private DataGridViewTextBoxColumn Ft_caption;
        private DataGridViewComboBoxColumn Ft_font_type;
        private Label label22;
        private PictureBox pBShow;
        private Button btnReset;
        private Button btnSave;
        private Button btnCancel;
    }
}
