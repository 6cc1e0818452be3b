/*
 * A dialog that lists the buzzer command entries given to SetList, showing each by its 说明.
 * SelectedOrder returns the chosen entry's 指令 command. A double-click or OK closes the dialog with
 * OK, and 取消 or Escape closes it with Cancel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRAVAREX.StateOperation;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 蜂鸣器指令: picks one of the buzzer commands (PrintSound.xml) for a printer project.
    /// </summary>
    public class frmSetOrder : Form, IfrmSetOrder
    {
        private ListBox listBox1;
        private Button btnOk;
        private Button btnCancel;

        public frmSetOrder()
        {
            this.InitializeComponent();
        }

        /// <summary>The command of the chosen entry, or "" when none is chosen.</summary>
        public string SelectedOrder
        {
            get
            {
                打印机基本蜂鸣器 item = listBox1.SelectedItem as 打印机基本蜂鸣器;
                return item == null ? "" : (item.指令 ?? "");
            }
        }

        public void SetList(IList<打印机基本蜂鸣器> 打印机基本蜂鸣器列表)
        {
            // Cleared first so a repeated call replaces the entries rather than adding to them.
            listBox1.Items.Clear();
            foreach (打印机基本蜂鸣器 item in 打印机基本蜂鸣器列表)
            {
                listBox1.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.DisplayMember = "说明";
            this.listBox1.Location = new Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(260, 184);
            this.listBox1.TabIndex = 0;
            this.listBox1.DoubleClick += (sender, e) => this.btnOk.PerformClick();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(116, 207);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 207);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // frmSetOrder
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 242);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetOrder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "蜂鸣器指令";
            this.ResumeLayout(false);
        }
    }
}
