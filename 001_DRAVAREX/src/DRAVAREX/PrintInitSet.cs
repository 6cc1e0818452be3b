/*
 * Edits Settings.Instance and the SQL Server connection in one dialog. The constructor fills the
 * controls from the settings and from the first connection string name. btnSave_Click checks the
 * server name, writes the same four connection values into both named entries of the config file,
 * then copies the controls back into Settings and saves them. InitializeComponent builds the rows
 * through Row and Number.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DRAVAREX.Common;

namespace DRAVAREX
{
    /// <summary>
    /// 设置: the first-run dialog (MainForm opens it when Settings.LoadSettings fails) and the
    /// settings of the 设置 button. Keeps the Settings and the database connection of the
    /// program's .config (both connection string names), which the program reads when it starts.
    /// </summary>
    public class PrintInitSet : Form
    {
        /// <summary>
        /// Both entries get identical values on save, but only the first is read when the dialog
        /// opens, so a different second entry is replaced by the first's values.
        /// </summary>
        static readonly string[] ConnectionNames =
        {
            "DRAVAREX.Properties.Settings.issrestv6ConnectionString",
            "DRAVAREX.Properties.Settings.issrestv5ConnectionString",
        };

        private TextBox txtServerName;
        private TextBox txtDbServer;
        private TextBox txtDbName;
        private TextBox txtDbUser;
        private TextBox txtDbPassword;
        private CheckBox chkServerStat;
        private NumericUpDown nudServerTimeSpan;
        private NumericUpDown nudPriceSpilt;
        private NumericUpDown nudDishPrintTimeSpan;
        private CheckBox chkComPrintMode;
        private CheckBox chkComPrintFixFlag;
        private CheckBox chkIsNewLineByPoint;
        private Button btnTest;
        private Button btnSave;
        private Button btnCancel;

        public PrintInitSet()
        {
            InitializeComponent();
            Settings set = Settings.Instance;
            txtServerName.Text = set.MainServerName ?? "";
            chkServerStat.Checked = set.ServerStat;
            // NumericUpDown throws when Value falls outside Minimum..Maximum, so stored values are
            // clamped to the ranges set in InitializeComponent. For example, ServerTimeSpan 0
            // shows as 1 and 5000 shows as 3600.
            nudServerTimeSpan.Value = Math.Max(1, Math.Min(3600, set.ServerTimeSpan));
            // An out-of-range PriceSpilt such as 7 shows as 2, and saving then stores 2.
            nudPriceSpilt.Value = set.PriceSpilt >= 1 && set.PriceSpilt <= 5 ? set.PriceSpilt : 2;
            nudDishPrintTimeSpan.Value = (decimal)Math.Max(1, Math.Min(1440, set.DishPrintTimeSpan));
            // Only a stored 1 ticks the box, and saving writes 1 or 0, so any other stored value
            // becomes 0.
            chkComPrintMode.Checked = set.ComPrintMode == 1;
            chkComPrintFixFlag.Checked = set.ComPrintFixFlag == 1;
            chkIsNewLineByPoint.Checked = set.IsNewLineByPoint;

            ConnectionStringSettings cs = OpenConfig().ConnectionStrings.ConnectionStrings[ConnectionNames[0]];
            // A missing entry is parsed as an empty string, which leaves all four database boxes
            // empty.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(cs == null ? "" : cs.ConnectionString);
            txtDbServer.Text = builder.DataSource;
            txtDbName.Text = builder.InitialCatalog;
            txtDbUser.Text = builder.UserID;
            txtDbPassword.Text = builder.Password;
        }

        /// <summary>The .config of DRAVAREX.exe, whose connection strings the program reads.</summary>
        static Configuration OpenConfig()
        {
            // Opens the config file that belongs to the assembly holding this form, found from the
            // assembly's location.
            return ConfigurationManager.OpenExeConfiguration(typeof(PrintInitSet).Assembly.Location);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Tests the values typed now, not the saved ones, and writes nothing whatever the
                // result.
                Gfunc.TestConnect(txtDbServer.Text.Trim(), txtDbName.Text.Trim(), txtDbUser.Text.Trim(), txtDbPassword.Text);
                MessageBox.Show("数据库连接成功!", "提示");
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库连接失败:" + ex.Message, "提示");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // This check runs before anything is written, so an empty name leaves both the config
            // file and the registry unchanged.
            if (txtServerName.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入门店服务器名称!", "提示");
                return;
            }
            Configuration config = OpenConfig();
            foreach (string name in ConnectionNames)
            {
                ConnectionStringSettings cs = config.ConnectionStrings.ConnectionStrings[name];
                if (cs == null)
                {
                    // A missing name is added with the SqlClient provider, so both names exist
                    // after the first save.
                    cs = new ConnectionStringSettings(name, "", "System.Data.SqlClient");
                    config.ConnectionStrings.ConnectionStrings.Add(cs);
                }
                // Parsing the existing string keeps any other keywords it holds; only these four
                // are replaced.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(cs.ConnectionString);
                builder.DataSource = txtDbServer.Text.Trim();
                builder.InitialCatalog = txtDbName.Text.Trim();
                builder.UserID = txtDbUser.Text.Trim();
                builder.Password = txtDbPassword.Text;
                cs.ConnectionString = builder.ConnectionString;
            }
            // The config file is saved before the registry, so if this save throws,
            // Settings.Instance stays unchanged.
            config.Save(ConfigurationSaveMode.Modified);
            // Later reads of connectionStrings in this process load the section again from the
            // saved file.
            ConfigurationManager.RefreshSection("connectionStrings");

            Settings set = Settings.Instance;
            set.MainServerName = txtServerName.Text.Trim();
            set.ServerStat = chkServerStat.Checked;
            set.ServerTimeSpan = (int)nudServerTimeSpan.Value;
            set.PriceSpilt = (int)nudPriceSpilt.Value;
            set.DishPrintTimeSpan = (double)nudDishPrintTimeSpan.Value;
            set.ComPrintMode = chkComPrintMode.Checked ? 1 : 0;
            set.ComPrintFixFlag = chkComPrintFixFlag.Checked ? 1 : 0;
            set.IsNewLineByPoint = chkIsNewLineByPoint.Checked;
            set.SaveSettings();
            MessageBox.Show("保存成功! 数据库连接在程序重新启动后生效。", "提示");
            // Lets the opener tell a save apart from a cancel; btnCancel_Click closes without
            // setting OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>A label and its control on one row of the dialog.</summary>
        private T Row<T>(T control, string name, string text, int row) where T : Control
        {
            Label label = new Label();
            // Rows are 28 pixels apart, and each label sits 3 pixels below its control to line up
            // with the text. Row 11 puts its control at y 320, above the buttons at 352.
            label.Location = new Point(12, 15 + row * 28);
            label.Size = new Size(130, 12);
            label.Text = text;
            control.Name = name;
            control.Location = new Point(148, 12 + row * 28);
            control.Size = new Size(200, 21);
            this.Controls.Add(label);
            this.Controls.Add(control);
            return control;
        }

        private NumericUpDown Number(int min, int max)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = min;
            nud.Maximum = max;
            return nud;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtServerName = Row(new TextBox(), "txtServerName", "门店服务器名称", 0);
            this.txtDbServer = Row(new TextBox(), "txtDbServer", "数据库服务器", 1);
            this.txtDbName = Row(new TextBox(), "txtDbName", "数据库名称", 2);
            this.txtDbUser = Row(new TextBox(), "txtDbUser", "数据库用户", 3);
            this.txtDbPassword = Row(new TextBox(), "txtDbPassword", "数据库密码", 4);
            this.txtDbPassword.PasswordChar = '*';
            this.chkServerStat = Row(new CheckBox(), "chkServerStat", "启动后自动开始打印", 5);
            this.nudServerTimeSpan = Row(Number(1, 3600), "nudServerTimeSpan", "自动开始检测间隔(秒)", 6);
            this.nudPriceSpilt = Row(Number(1, 5), "nudPriceSpilt", "帐单价格列宽", 7);
            this.nudDishPrintTimeSpan = Row(Number(1, 1440), "nudDishPrintTimeSpan", "厨打有效时间(分钟)", 8);
            this.chkComPrintMode = Row(new CheckBox(), "chkComPrintMode", "串口保留底层流", 9);
            this.chkComPrintFixFlag = Row(new CheckBox(), "chkComPrintFixFlag", "串口打开前修复", 10);
            this.chkIsNewLineByPoint = Row(new CheckBox(), "chkIsNewLineByPoint", "走纸行打印为\".\"", 11);
            // 
            // btnTest
            // 
            this.btnTest = new Button();
            this.btnTest.Location = new Point(12, 352);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(90, 23);
            this.btnTest.Text = "测试连接";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // btnSave
            // 
            this.btnSave = new Button();
            this.btnSave.Location = new Point(192, 352);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel = new Button();
            this.btnCancel.Location = new Point(273, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PrintInitSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(362, 387);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintInitSet";
            this.Text = "设置";
            this.ResumeLayout(false);
        }
    }
}
