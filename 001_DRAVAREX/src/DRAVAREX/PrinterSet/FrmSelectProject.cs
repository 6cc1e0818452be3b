/*
 * The form lists each project from ProjectSet().All() as a tick box and ticks those whose ids
 * appear in the comma-separated RunProjects value under the local machine key. Save writes the
 * ticked ids back the same way and closes; Cancel closes without writing. projectIds holds each
 * entry's id at the same index as the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 运行方案设置 (本客户端运行方案设置): which printer projects this computer's print service
    /// runs, kept beside this computer's other settings (registry SOFTWARE\DRAVAREX) as the value
    /// RunProjects, the ticked project ids joined by commas. Nothing in the program reads it yet:
    /// the project list printing starts with comes from MainPresenter.GetProjects.
    /// </summary>
    public class FrmSelectProject : Form
    {
        public const string KeyName = @"SOFTWARE\DRAVAREX";
        public const string ValueName = "RunProjects";

        private readonly List<int> projectIds = new List<int>();

        private CheckedListBox clbProjects;
        private Button btnSave;
        private Button btnCancel;

        public FrmSelectProject()
        {
            InitializeComponent();
            string saved;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                saved = key.GetValue(ValueName) as string ?? "";
            }
            List<string> chosen = saved.Split(',').ToList();
            foreach (cybr_cp_project project in new global::Printer.ProjectSet().All())
            {
                projectIds.Add(project.int_id);
                // Ids are matched as exact strings, so "2,5" ticks projects 2 and 5, while "2, 5"
                // ticks only 2. A missing value splits to [""] and ticks nothing.
                clbProjects.Items.Add(project.int_id + " " + project.vch_name, chosen.Contains(project.int_id.ToString()));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                // Checked positions become ids through projectIds, so ticks on projects 1 and 4
                // store "1,4", and no ticks store "".
                key.SetValue(ValueName, string.Join(",", clbProjects.CheckedIndices.Cast<int>().Select(index => projectIds[index])));
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.clbProjects = new CheckedListBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // clbProjects
            // 
            this.clbProjects.CheckOnClick = true;
            this.clbProjects.Location = new Point(12, 12);
            this.clbProjects.Name = "clbProjects";
            this.clbProjects.Size = new Size(260, 196);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(116, 220);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(197, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmSelectProject
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 255);
            this.Controls.Add(this.clbProjects);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectProject";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "运行方案设置";
            this.ResumeLayout(false);
        }
    }
}
