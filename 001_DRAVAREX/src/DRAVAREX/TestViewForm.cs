/*
 * Shows a sample ticket drawn from a stored print template. The combo box lists the 单据规格 values,
 * and picking one repaints the picture box. Its Paint handler works out the paper width and sheet
 * type from the chosen value, loads the template through PrintSheetStyleBLL.GetData, and passes it
 * to DrawTicket with fixed sample order data. All drawing happens inside Paint, so a new selection
 * only has to trigger a repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRAVAREX.BLL;
using DRAVAREX.PrintSheetCreate;
using PrinterMOD;

namespace DRAVAREX
{
    /// <summary>
    /// The format preview (测试打印格式): a sample kitchen or dispatch ticket drawn through
    /// DrawFontSheet's Graphics overload from the template in use (customer before default).
    /// </summary>
    public class TestViewForm : Form
    {
        public TestViewForm()
        {
            InitializeComponent();
            // The items are boxed enum values, which pBShow_Paint unboxes straight to their
            // underlying int.
            comboBox1.DataSource = Enum.GetValues(typeof(单据规格));
        }

        /// <summary>
        /// Draws a sample ticket of type 3 (厨打) or 4 (出品) with the given template and line width
        /// (32, 40 or 42 characters for 58, 76 or 80 mm), as DrawFontSheet builds it for the printer.
        /// </summary>
        public static void DrawTicket(IList<cybr_pr_format_detail> formats, int sheetType, int fontWidth, Graphics g)
        {
            // Fixed sample data. Sheet type 4 marks the order "E" and any other type "1", and the
            // current time is stamped so the preview shows a live date.
            cybr_u_cp cpmaster = new cybr_u_cp() { vch_type = sheetType == 4 ? "E" : "1", ch_billno = "K0113052700002", vch_tablename = "桌116", vch_waiter = "服务员", int_person = 4, vch_memo = "不要辣", dt_operdate = DateTime.Now };
            List<cybr_u_cp_detail> cpdetails = new List<cybr_u_cp_detail>() {
                new cybr_u_cp_detail() { int_id = 1, vch_dishname = "黄金生煎包", num_num = 2, vch_unit = "笼", num_price = 18 },
                new cybr_u_cp_detail() { int_id = 2, vch_dishname = "水晶蒸饺", num_num = 1, vch_unit = "笼", num_price = 16 } };
            List<cybr_cp_orderdish_memo> memos = new List<cybr_cp_orderdish_memo>() { new cybr_cp_orderdish_memo() { int_id = 1, ch_type = '1', vch_print_memo = "少油" } };
            // The Graphics overload draws on the screen surface instead of sending the ticket to a
            // printer.
            DrawFontSheet.CreateSheet(formats, cpmaster, cpdetails, fontWidth, g, false, memos);
        }

        private void pBShow_Paint(object sender, PaintEventArgs e)
        {
            // Paint can fire before any item is selected, and then nothing is drawn.
            if (comboBox1.SelectedItem == null) return;
            int id = (int)comboBox1.SelectedItem;
            // The last decimal digit picks the paper width: 3 gives 80, 2 gives 76, and any other
            // digit gives 58. The thousands part gives the sheet type, so 3013 means an 80 mm
            // sheet of type 3.
            int pageId = id % 10 == 3 ? 80 : id % 10 == 2 ? 76 : 58;
            int fontWidth;
            // GetData also returns the line width through fontWidth. A null template leaves the
            // box blank.
            List<cybr_pr_format_detail> formats = PrintSheetStyleBLL.GetData(pageId, id / 1000, out fontWidth);
            if (formats != null)
                DrawTicket(formats, id / 1000, fontWidth, e.Graphics);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refresh repaints at once, which runs pBShow_Paint again with the new selection.
            pBShow.Refresh();
        }

        private void InitializeComponent()
        {
            comboBox1 = new ComboBox();
            pBShow = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pBShow).BeginInit();
            SuspendLayout();
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(8, 8);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(150, 20);
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // pBShow
            // 
            pBShow.BackColor = SystemColors.ControlLightLight;
            pBShow.Location = new Point(8, 36);
            pBShow.Name = "pBShow";
            pBShow.Size = new Size(344, 560);
            pBShow.Paint += new PaintEventHandler(pBShow_Paint);
            // 
            // TestViewForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(360, 604);
            Controls.Add(comboBox1);
            Controls.Add(pBShow);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "TestViewForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "测试打印格式";
            ((System.ComponentModel.ISupportInitialize)pBShow).EndInit();
            ResumeLayout(false);
        }

        private ComboBox comboBox1;
        private PictureBox pBShow;
    }
}
