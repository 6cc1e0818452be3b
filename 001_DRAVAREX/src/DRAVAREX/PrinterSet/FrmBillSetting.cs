/*
 * The form fills both combos with "无" followed by each project from ProjectSet().All(), then
 * preselects each combo from its stored parameter. On save it writes each choice back as the
 * project id string, or "" for none. The projectIds list links a combo position to the stored
 * value. Each parameter is replaced by a delete and an insert. A failure shows a message box and
 * leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVAREX.BLL;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 总单结账单关联 (shown for 快饮 shops): which printer project prints the shop's summaries
    /// (总单) and which its checkout bills (结账单), kept as the shop parameters net_zd_projectid
    /// and net_jzd_projectid in cybr_sys_parameter. This program does not read them: the till
    /// that writes the bills (cybr_net_u_master.int_print_projectid) is their reader.
    /// </summary>
    public class FrmBillSetting : Form
    {
        public const string 总单参数 = "net_zd_projectid";
        public const string 结账单参数 = "net_jzd_projectid";

        // Project ids behind the combo items, index for index; "" is none.
        private readonly List<string> projectIds = new List<string>();

        private Label label1;
        private ComboBox cbSummary;
        private Label label2;
        private ComboBox cbBill;
        private Button btnSave;
        private Button btnCancel;

        public FrmBillSetting()
        {
            InitializeComponent();
            // Index 0 pairs "" with the 无 entries, and every later project is added to all three
            // lists at once, so positions line up.
            projectIds.Add("");
            cbSummary.Items.Add("无");
            cbBill.Items.Add("无");
            foreach (cybr_cp_project project in new global::Printer.ProjectSet().All())
            {
                projectIds.Add(project.int_id.ToString());
                cbSummary.Items.Add(project.int_id + " " + project.vch_name);
                cbBill.Items.Add(project.int_id + " " + project.vch_name);
            }
            TaskBLL bll = new TaskBLL();
            // A missing parameter or an id with no project gives IndexOf -1, which Math.Max turns
            // into 无. A stored " 3" is trimmed and, with projectIds ["", "1", "3"], selects index
            // 2.
            cbSummary.SelectedIndex = Math.Max(0, projectIds.IndexOf((bll.GetParameter(总单参数)?.vch_value ?? "").Trim()));
            cbBill.SelectedIndex = Math.Max(0, projectIds.IndexOf((bll.GetParameter(结账单参数)?.vch_value ?? "").Trim()));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveParameter(总单参数, projectIds[cbSummary.SelectedIndex], "总单打印方案");
                // The summary parameter is written first, so an exception on this second call
                // leaves that first one already saved.
                SaveParameter(结账单参数, projectIds[cbBill.SelectedIndex], "结账单打印方案");
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误" + ex.Message);
            }
        }

        private static void SaveParameter(string name, string value, string explain)
        {
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
            {
                // Delete then insert leaves a single row for the name, whether zero or several
                // existed before.
                db.ExecuteNonQuery("delete from cybr_sys_parameter where vch_parameter = @name", CommandType.Text, new[] { new SqlParameter("@name", name) });
                db.ExecuteNonQuery("insert into cybr_sys_parameter (vch_parameter, vch_value, vch_explain) values (@name, @value, @explain)", CommandType.Text,
                    new[] { new SqlParameter("@name", name), new SqlParameter("@value", value), new SqlParameter("@explain", explain) });
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cbSummary = new ComboBox();
            this.label2 = new Label();
            this.cbBill = new ComboBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "总单打印方案";
            // 
            // cbSummary
            // 
            this.cbSummary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSummary.Location = new Point(110, 20);
            this.cbSummary.Name = "cbSummary";
            this.cbSummary.Size = new Size(160, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 60);
            this.label2.Text = "结账单打印方案";
            // 
            // cbBill
            // 
            this.cbBill.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBill.Location = new Point(110, 56);
            this.cbBill.Name = "cbBill";
            this.cbBill.Size = new Size(160, 20);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(110, 100);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(195, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmBillSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSummary);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbBill);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBillSetting";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "总单结账单关联";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
