/*
 * A fixed dialog shows a static explanatory text that fills the form, with one button whose
 * DialogResult is OK, so clicking it closes the dialog when opened with ShowDialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 显示加强监控详细说明
    /// </summary>
    public class frmDetailInfo:Form
    {
        private IContainer components = null;
        private Label label1;
        private Button button1;

        public frmDetailInfo()
        {
            this.InitializeComponent();

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(284, 262);
            this.label1.TabIndex = 0;
            this.label1.Text = "说明：\r\n1、启用此功能，要求打印机支持；\r\n2、启用后，在打印厨打单时，可以检测到打印机是否打印完毕，实时返回状态，避免丢单；\r\n3、启用时，系统会自动进行检测，所以要求打印机开机并保持正常连接状态，否则将启用不成功。\r\n";
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(197, 227);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // frmDetailInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "frmDetailInfo";
            this.Text = "加强监控详细说明";
            this.ResumeLayout(false);
        }
    }
}
