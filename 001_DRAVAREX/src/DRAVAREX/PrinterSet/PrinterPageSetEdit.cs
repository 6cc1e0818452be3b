/*
 * Edits one ticket template through PrinterPageSetEditPresenter. The page id (sheet type times
 * 1000, plus 1, plus the width index) asks the presenter for data, which arrives in SetData as XML
 * and is deserialized into cybr_pr_format_detail items. SetData builds one row of controls per
 * item; their handlers write straight into those items and repaint the preview. Save serializes
 * the items back into an XElement for the presenter under the same page id, while reset and the
 * success callback go back through the presenter by that id. The width combo is disabled, so the
 * width stays as the constructor chose it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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

        /// <summary>
        /// Built once and shared by every instance, since each one reads and writes the same list
        /// type.
        /// </summary>
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<cybr_pr_format_detail>));
        /// <summary>
        /// Null until the first SetData, so the preview paints nothing before then.
        /// </summary>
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
            // Reloads the template for the current page id.
            GetCurrentValue();
        }

        public void SetData(XElement Details) {
            // A null reply leaves the current rows and items as they are.
            if (Details == null)
                return;
            using (XmlReader reader = Details.CreateReader()) {
                areas = (List<cybr_pr_format_detail>)serializer.Deserialize(reader);
            }
            // One row per template item, like PrinterPageSetEdit3's boxes: prints (Ft_de "1"),
            // caption, and size (81, 8, 9 for 大号字, 中号字, 小号字; none counts as 9).
            panel1.SuspendLayout();
            panel1.Controls.Clear();
            for (int i = 0; i < areas.Count; i++) {
                cybr_pr_format_detail item = areas[i];
                // item is declared inside the loop, so each row's handlers capture their own
                // template item; unticking stores an empty Ft_de.
                CheckBox print = new CheckBox() { Name = "Ft_de" + i, Text = item.Ft_item, Checked = item.Ft_de == "1", Location = new Point(4, 4 + i * 26), Width = 130 };
                print.Click += (s, e) => { item.Ft_de = print.Checked ? "1" : ""; pBShow.Refresh(); };
                TextBox caption = new TextBox() { Name = "Ft_caption" + i, Text = item.Ft_caption, Location = new Point(140, 4 + i * 26), Width = 120 };
                caption.TextChanged += (s, e) => { item.Ft_caption = caption.Text; pBShow.Refresh(); };
                ComboBox font = new ComboBox() { Name = "Ft_font_type" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(270, 4 + i * 26), Width = 90 };
                font.Items.AddRange(new object[] { "大号字", "中号字", "小号字" });
                // The index is set before the handler is attached, so loading never rewrites a
                // stored size. An Ft_font_type of 0 shows 小号字 but stays 0 until the user changes
                // it.
                font.SelectedIndex = item.Ft_font_type == 81 ? 0 : item.Ft_font_type == 8 ? 1 : 2;
                font.SelectedIndexChanged += (s, e) => { item.Ft_font_type = new[] { 81, 8, 9 }[font.SelectedIndex]; pBShow.Refresh(); };
                panel1.Controls.AddRange(new Control[] { print, caption, font });
            }
            panel1.ResumeLayout();
            pBShow.Refresh();
        }

        #endregion

        /// <summary>The template as edited, in the form PrintSheetStyleBLL stores it.</summary>
        public XElement CurrentElement() {
            XDocument doc = new XDocument();
            // The using block closes the writer before Root is read, so the serialized list is
            // complete in the document.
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
            // 出品 at 80mm gives 4*1000+1+2 = 4003, and 厨打 at 58mm gives 3001.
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
                // The page id that loaded the template also names it on save.
                SaveData((单据规格)CurrentPageId(), CurrentElement());
                MessageBox.Show("保存成功");
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnReset_Click(object sender, EventArgs e) {
            // Button2 makes No the default answer.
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

        private void pBShow_Paint(object sender, PaintEventArgs e) {
            if (this.areas == null)
                return;
            // 32, 40 and 42 characters a line for 58, 76 and 80mm, as the template file names say.
            TestViewForm.DrawTicket(areas, mSheetType, new[] { 32, 40, 42 }[comboBox1.SelectedIndex], e.Graphics);
        }

        //回车和退出
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Enter is reported as handled, so no control receives it. Escape closes the form,
            // which with ControlBox off is the only exit besides 取消.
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

        /// <summary>
        /// panel1 stays empty here; SetData fills it, and it scrolls once the item rows outgrow its
        /// 442-pixel height.
        /// </summary>
        private void InitializeComponent() {
            label1 = new Label();
            comboBox1 = new ComboBox();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            panel1 = new Panel();
            label22 = new Label();
            pBShow = new PictureBox();
            btnReset = new Button();
            btnSave = new Button();
            btnCancel = new Button();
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
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(14, 40);
            label2.Name = "label2";
            label2.Text = "打印项目";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(150, 40);
            label3.Name = "label3";
            label3.Text = "标题";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(280, 40);
            label4.Name = "label4";
            label4.Text = "字号";
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Location = new Point(10, 58);
            panel1.Name = "panel1";
            panel1.Size = new Size(400, 442);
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
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(panel1);
            Controls.Add(label22);
            Controls.Add(pBShow);
            Controls.Add(btnReset);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "PrinterPageSetEdit";
            ((System.ComponentModel.ISupportInitialize)pBShow).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox comboBox1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Panel panel1;
        private Label label22;
        private PictureBox pBShow;
        private Button btnReset;
        private Button btnSave;
        private Button btnCancel;
    }
}
