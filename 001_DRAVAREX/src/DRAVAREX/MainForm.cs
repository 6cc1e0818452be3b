using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.IO;

using PrinterMOD;
using DRAVAREX.BLL;
using DRAVAREX.Common;
using DRAVAREX.Printer;
using static DRAVAREX.Printer.Printer;
using DRAVAREX.PrinterSet;
using DRAVAREX.StateOperation;

using System.Xml.Linq;


namespace DRAVAREX
{
    public partial class MainForm : Form, IMainView
    {
        #region Field
        private MainPresenter mPresenter;
        private DataSet mPrinterData;
        private IList<cybr_cp_project> currentProjects;
        private readonly int width = 130;
        private readonly int height = 65;
        private showcurrentinfo showinfo1;
        private showcurrentinfo showinfo2;

        private Printer.PrinterStateDel printerNotify;
        private Printer.PrinterStateDel printerMsg;

        private SystemDbManager dbtest;
        #endregion

        #region initialize

        public MainForm()
        {
            InitializeComponent();
            this.toolStripButton1.Visible=false;//测试厨打格式
            this.toolStripButton2.Visible = false;//测试html转化

            try
            {

                // Both task directories are created before anything else, so later code can assume
                // they exist.
                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir\"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir\");
                }

                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir2\"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir2\");
                }

                Assembly curAssembly = Assembly.GetExecutingAssembly();
                FileVersionInfo ver = FileVersionInfo.GetVersionInfo(curAssembly.Location);
                lbVersion.Text = "ver:" + ver.FileVersion;

                // Stop stays disabled until a start succeeds. The enabled state of Start is read
                // elsewhere as "printing is stopped".
                this.停止SToolStripButton.Enabled = false;
                mPresenter = new MainPresenter(this);
                printerNotify = ShowState;
                printerMsg = ShowMsg;
                showinfo1 = new showcurrentinfo(showinfos1);
                showinfo2 = new showcurrentinfo(showinfos2);
                dbtest = new SystemDbManager();
                // When settings cannot be loaded, the setup dialog opens and the constructor
                // returns early. The menu visibility, database check and project list below are
                // then skipped.
                if (!Settings.Instance.LoadSettings())
                {
                    this.btnSet_Click(null, null);
                    return;
                }
                else//门店使用状态显示
                {
                    // Menu items are shown or hidden by matching parts of MainServerName. A null
                    // name is treated as empty, so every item in the else branch is hidden.
                    if ((Settings.Instance.MainServerName?? "").IndexOf("食通天")>=0 || (Settings.Instance.MainServerName ?? "").IndexOf("快餐王") >= 0 || (Settings.Instance.MainServerName ?? "").IndexOf("星食客3独立型门店") >= 0)
                    {
                        this.toolStripMenuItem3.Visible = true;
                        this.toolStripDropDownButton2.Visible = true;
                        this.桌台帐单关联ToolStripMenuItem.Visible = true;
                        this.toolStripButton3.Visible = true;               


                        // Within the first group, two of the names hide the add-on link item
                        // again.
                        if ((Settings.Instance.MainServerName ?? "").IndexOf("快餐王") >= 0 || (Settings.Instance.MainServerName ?? "").IndexOf("星食客3独立型门店") >= 0)
                        {
                            this.toolStripMenuItem3.Visible = false;//加料厨打关联
                        }

                    }
                    else
                    {
                        this.toolStripMenuItem3.Visible = false;
                        this.toolStripDropDownButton2.Visible = false;
                        this.toolStripButton3.Visible = false;
                    }

                    if ((Settings.Instance.MainServerName ?? "").IndexOf("快饮") >= 0)
                    {
                        tsmBillConnet.Visible = true;
                    }
                    else
                    {
                        tsmBillConnet.Visible = false;
                    }
                }

                // Tables are prepared and projects loaded only when the database is reachable.
                // Otherwise the panel stays empty until printing is started.
                if(dbtest.IsConnectect())
                {
                    dbtest.CMDataTable();
                    GetProjects();
                }
                
            }
            catch (UnauthorizedAccessException od)
            {
                // The administrator hint is shown only when the message text mentions the
                // registry. Any other access error is shown as it is.
                if (od.ToString().IndexOf("注册表") >0)
                {
                    MessageBox.Show("请使用管理员权限运行此程序!");
                }
                else
                {
                    MessageBox.Show(od.ToString());
                }
            }
            catch (SqlException myException)
            {
                MessageBox.Show(myException.Errors[0].Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.ToString());
            }

        }

       

        #endregion

        #region Delegate

        private delegate void showcurrentinfo(string infos);
        #endregion

        #region Event

        private void showinfos1(string infos)
        {
            this.lblWaitSheets.Text = infos;
        }

        private void showinfos2(string infos)
        {
            this.lblFinishSheets.Text = infos;
        }

        private void btnStat_Click(object sender, EventArgs e)
        {
            try
            {
                // Projects are reloaded before each start so the task uses the current list. The
                // buttons change only if both calls succeed; on an exception they keep their old
                // state.
                this.GetProjects();
                this.StaterPrintTask();
                this.开始NToolStripButton.Enabled = false;
                this.停止SToolStripButton.Enabled = true;
                this.检测OToolStripButton.Enabled = false;
                this.设置UToolStripButton.Enabled = false;
                this.toolStripDropDownButton1.Enabled = false;
            }
            catch (SqlException eSql)
            {
                this.lbView.Items.Add("错误" + eSql.ToString());
            }
            catch (Exception ex)
            {
                this.lbView.Items.Add("错误" + ex.ToString());
            }

        }
        private void btnEnd_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExitPrint();
                // Every printer button loses its status text and colour when printing stops.
                var allBtn = this.printerSee.Controls.OfType<Button>();
                foreach (var btn in allBtn)
                {
                    btn.Text = btn.Text.Substring(0, (int)btn.Tag);
                    btn.BackColor = Color.White;
                }

                this.开始NToolStripButton.Enabled = true;
                this.停止SToolStripButton.Enabled = false;
                this.检测OToolStripButton.Enabled = true;
                this.设置UToolStripButton.Enabled = true;
                this.toolStripDropDownButton1.Enabled = true;
                            
            }
            catch (Exception eSql)
            {
                this.lbView.Items.Add("错误" + eSql.ToString());
            }
        }
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                PrintInitSet setform = new PrintInitSet();
                setform.StartPosition = FormStartPosition.CenterParent;
                setform.ShowDialog();
                setform.Dispose();
            }
            catch (Exception eSql)
            {
                MessageBox.Show(eSql.ToString());
            }
        }

        #endregion

        #region Method
        public void GetProjects()
        {
            try
            {
                this.mPresenter.GetProjects();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private string GetPrintType(cybr_cp_project projectInfo)
        {
            var str = "";
            // A null mode is treated as '0' and shown as unknown. Mode 1 is shown as serial, 2 as
            // network and 3 as driver.
            switch (projectInfo.ch_printer_mode ?? '0')
            {
                case '1':
                    str = "COM" + projectInfo.vch_port;
                    break;
                case '2':
                    str = "网口" + projectInfo.ch_ipaddress;
                    break;
                case '3':
                    str = "驱动" + projectInfo.vch_printer1;
                    break;
                default:
                    str = "未知";
                    break;
            }
            return str;
        }
        #endregion

        #region IMainView 成员

        public MainPresenter Presenter
        {
            get
            {
                return this.mPresenter;
            }
            set
            {
                this.mPresenter = value;
            }
        }

        public void SetProjectNum(int Num)
        {
            this.lblProjectNum.Text = Num.ToString();
        }

        public void StaterPrintTask()
        {
            this.mPresenter.StatPrintWork(this.currentProjects);
        }

        public void StopPrintTask()
        {
            this.mPresenter.StopTest();
        }

        public void ExitPrint()
        {
            this.mPresenter.ExitPrint();
        }

        public void SetState(PrintMsgArgs args)
        {
            try
            {
                // BeginInvoke throws before the window handle exists. Until then, status updates
                // from the print side are dropped rather than queued.
                if (!IsHandleCreated) return;

                // Calls come from outside the UI thread, so both handlers are posted to it.
                // ShowState runs before ShowMsg for the same args.
                this.BeginInvoke(this.printerNotify, args);
                this.BeginInvoke(this.printerMsg, args);

            }
            catch (System.Exception eSql)
            {
                EvmetorFileAccess.WriteErrorFile2("SetState异常", eSql);

            }

        }

        void ShowMsg(PrintMsgArgs args)
        {
            // The log is emptied entirely once it holds more than 100 entries. Older messages are
            // not kept.
            if(lbView.Items.Count>100)
            {
                lbView.Items.Clear();
            }
            switch (args.ArgsType)
            {
                case PrintMsgType.SystemError:
                case PrintMsgType.Unrecognized:
                case PrintMsgType.SystemMsg:
                    this.lbView.Items.Add(args.PrintName + args.CurrentState);
                    break;
                default:
                    break;
            }
        }


        void ShowState(PrintMsgArgs args)
        {
            try
            {

                var allBtn = this.printerSee.Controls.OfType<Button>();
                var oldbtn = allBtn.FirstOrDefault(query => query.Name == ("btn" + args.PrintName));
                if (oldbtn != null)
                {
                    if (args.ArgsType == PrintMsgType.SendMsg)
                    {
                        // A SendMsg resets the caption to its fixed part. The colour is left as it
                        // was.
                        oldbtn.Text = oldbtn.Text.Substring(0, (int)oldbtn.Tag);

                    }
                    switch (args.ArgsType)
                    {
                        case PrintMsgType.SystemError:
                        case PrintMsgType.ErrorMsg:
                        case PrintMsgType.Unrecognized:
                            oldbtn.BackColor = Color.Red;
                            oldbtn.Text = oldbtn.Text.Substring(0, (int)oldbtn.Tag) + Environment.NewLine + args.CurrentState;
                            // PrintName is parsed as the numeric project id here, so a non-numeric
                            // name throws and is logged to lbView by the catch below.
                            this.mPresenter.ReSetPrintState(int.Parse(args.PrintName), false);
                            break;
                        case PrintMsgType.Msg:
                            oldbtn.BackColor = Color.Green;
                            oldbtn.Text = oldbtn.Text.Substring(0, (int)oldbtn.Tag) + Environment.NewLine + "正常";
                            this.mPresenter.ReSetPrintState(int.Parse(args.PrintName), true);
                            break;
                        case PrintMsgType.ConnectErrorMsg:
                            oldbtn.BackColor = Color.DarkGray;
                            oldbtn.Text = oldbtn.Text.Substring(0, (int)oldbtn.Tag) + Environment.NewLine + args.CurrentState;
                            this.mPresenter.ReSetPrintState(int.Parse(args.PrintName), false);
                            break;

                        default:
                            break;
                    }

                }

            }
            catch (System.Exception eSql)
            {
                this.lbView.Items.Add("错误" + eSql.ToString());
            }

        }
        #endregion

        private void btnTestDevices_Click(object sender, EventArgs e)
        {
            try
            {
                // The line test is only allowed while printing is stopped.
                if (!this.开始NToolStripButton.Enabled)
                {
                    MessageBox.Show("请先将打印停止后，才能进行线路检测！");
                    return;
                }

                TestPrinterForm testform = new TestPrinterForm(this.mPrinterData);
                testform.StartPosition = FormStartPosition.CenterParent;
                testform.ShowDialog();
                testform.Dispose();
            }
            catch (System.Exception eSql)
            {
                this.lbView.Items.Add("错误" + eSql.ToString());
            }
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                notifyIcon1.Visible = true;
                this.notifyIcon1.ShowBalloonTip(5, "提示", "厨打通运行中.....", ToolTipIcon.Info);
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            showforms();
        }

        private void showforms()
        {
            // SizeChanged stays unhandled while the window comes back: under Mono it still reads
            // the minimized state then and would hide the window again.
            this.SizeChanged -= this.MainForm_SizeChanged;
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            this.SizeChanged += this.MainForm_SizeChanged;
            // Under Mono a tray icon hidden while docked is not docked again, so there it stays.
            if (Type.GetType("Mono.Runtime") == null) this.notifyIcon1.Visible = false;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into hide-to-tray. Application.Exit in closeforms
            // reports a different reason, so it still closes the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;

                this.notifyIcon1.Visible = true;
                // Hidden before it is minimized: under Mono a window minimized first stays in the
                // taskbar while hidden.
                this.Visible = false;
                this.WindowState = FormWindowState.Minimized;
                this.notifyIcon1.ShowBalloonTip(5, "提示", "厨打通运行中.....", ToolTipIcon.Info);
            }
        }

        private void 粘贴PToolStripButton_Click(object sender, EventArgs e)
        {
            this.closeforms();
        }

        private void closeforms()
        {
            // Exit is refused while printing is running (start disabled, stop enabled). The user
            // must stop first.
            if (!开始NToolStripButton.Enabled && 停止SToolStripButton.Enabled)
            {
                MessageBox.Show("没有停止厨打，请先停止后，再退出!","提示");
                return;
            }
            if (MessageBox.Show("是否退出厨打通!", "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            this.notifyIcon1.Visible = false;
            if(!开始NToolStripButton.Enabled)
            {
                ExitPrint();
            }

            // The print DLL proxy is shut down before the message loop ends.
            DRAVAREX.Printer.clDllPoxy.Exit();
            Application.Exit();
        }

        #region NoifyIcon菜单

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.closeforms();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.showforms();
        }
        #endregion

        private void 复制CToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                PrinterDataSetForm dataSetform = new PrinterDataSetForm();
                dataSetform.StartPosition = FormStartPosition.CenterParent;
                dataSetform.ShowDialog();
                dataSetform.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误" + ex.ToString());
            }

        }
        private void lbView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Entries can be longer than the list is wide, so the full text is shown in a message
            // box.
            if (this.lbView.SelectedIndex > -1)
            {
                MessageBox.Show((this.lbView.SelectedItem??"").ToString());
            }
        }

        private void 基本厨打方案ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                PrinterSetForm settingForm = new PrinterSetForm();
                settingForm.StartPosition = FormStartPosition.CenterParent;
                settingForm.ShowDialog();
                settingForm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误" + ex.ToString());
            }
        }

        private void 区域厨打方案ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PrinterAreaSet areaSetting = new PrinterAreaSet();
                areaSetting.StartPosition = FormStartPosition.CenterParent;
                areaSetting.ShowDialog();
                areaSetting.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误" + ex.ToString());
            }
        }

        private void 菜品关联方案ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PrinterDishForm dishform = new PrinterDishForm();
                dishform.StartPosition = FormStartPosition.CenterParent;
                dishform.ShowDialog();
                dishform.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误" + ex.ToString());
            }
        }

        private void 结帐单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 其它设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sMsg;
            var psStyle = new StringBuilder();
            var infoTest1 = EvmetorFileAccess2.GetTaskById(10, out sMsg) as List<Printer.Printer.PirntCommands>;
            // With no task 10, or one that is not a command list, there is nothing to show.
            if (infoTest1 == null) return;

            // Only commands marked as content are joined into the displayed text.
            foreach (var cmd in infoTest1)
            {
                if (cmd.IsContent)
                {
                    psStyle.Append(cmd.Command);
                }
            }
            MessageBox.Show(psStyle.ToString());

        }

        private void 厨打单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSheetStyleSet(sender as ToolStripMenuItem, "厨打");
        }
        private static void ShowSheetStyleSet(ToolStripMenuItem currentSender, string sheetType)
        {
            try
            {

                if (currentSender == null) return;
                int j;
                // Tag holds "58", "76" or "80" from the menu. A tag that is missing or not a
                // number parses to 0. A value that is not defined in PageType opens no dialog.
                int.TryParse(currentSender.Tag as string ?? "", out j);
                if (!Enum.IsDefined(typeof(PageType), j)) return;

                var jgform = new PrinterPageSetEdit(sheetType, (PageType)j);
                jgform.StartPosition = FormStartPosition.CenterParent;
                jgform.ShowDialog();
                jgform.Dispose();
            }
            catch (System.Exception eSql)
            {
                MessageBox.Show(eSql.ToString());
            }

        }

        private void 出品单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSheetStyleSet(sender as ToolStripMenuItem, "出品");
        }

        public void SetProjects(IList<cybr_cp_project> Projects)
        {

            try
            {
                this.currentProjects = Projects;
                this.printerSee.Controls.Clear();
                // The panel is cleared and currentProjects replaced even when the list is null. A
                // null list therefore leaves no buttons.
                if (Projects == null) return;
                for (int i = 0; i < Projects.Count; i++)
                {
                    Button newButton = new Button();
                    newButton.TextAlign = ContentAlignment.TopLeft;
                    newButton.FlatStyle = FlatStyle.Popup;
                    // The "btn" prefix plus int_id is the lookup key. ShowState matches on "btn" +
                    // PrintName, and newButton_Click strips three characters to get the id back.
                    newButton.Name = "btn" + Projects[i].int_id;
                    newButton.Text = Projects[i].int_id + " " + (Projects[i].vch_name ?? "") + Environment.NewLine + GetPrintType(Projects[i]);
                    // Five buttons per row, 130 by 65 each. Precedence makes x equal 2 + (i % 5) *
                    // 130. For example, i = 7 gives column 2 and row 1, so x = 262 and y = 66.
                    // Five columns need 652 pixels, which fits the 656-pixel panel.
                    newButton.Bounds = new Rectangle(1 + i % 5 * width + 1, (i / 5) * height + 1, width, height);
                    // Tag records the length of the fixed caption (id, name, newline, port).
                    // Status text is only ever appended after it, so Substring(0, Tag) elsewhere
                    // strips the status back to this caption. Any later change to this caption
                    // must also update Tag, or that cut lands in the wrong place.
                    newButton.Tag = newButton.Text.Length;
                    newButton.Click += new EventHandler(newButton_Click);
                    this.printerSee.Controls.Add(newButton);
                }

            }
            catch (System.Exception eSql)
            {
                MessageBox.Show(eSql.ToString());
            }


        }

        private void newButton_Click(object sender, EventArgs e)
        {
            // One-off printing per button works only while printing is stopped. It works only for
            // ids listed in 打印机基本信息.
            if (!开始NToolStripButton.Enabled) return;
            var change = new 一票一控方案集合();
            try
            {
                if (change.打印机基本信息.FirstOrDefault(query => query == ((Button)sender).Name.Substring(3)) != null)
                {
                    // The button name minus its "btn" prefix is matched against int_id to find the
                    // project.
                    this.mPresenter.StatOnePrintOne(currentProjects.FirstOrDefault(query => query.int_id == int.Parse(((Button)sender).Name.Substring(3))));
                    MessageBox.Show("打印机走纸后，请重启打印机!");
                }
            }
            catch (System.Exception eSql)
            {
                MessageBox.Show(eSql.ToString());
            }

        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            using (TestViewForm dlg = new TestViewForm())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Polls until the database connection succeeds, then stops itself so the start runs only
        /// once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!dbtest.IsConnectect()) return;
            timer1.Stop();
            btnStat_Click(null, null);
        }



        public void SetTaskInfos(string WaitePrint, string FinishPrint)
        {
            try
            {
                // Same rule as SetState: counts sent before the handle exists are dropped, and the
                // labels are only touched on the UI thread.
                if (!IsHandleCreated) return;

                this.BeginInvoke(this.showinfo1, WaitePrint);
                this.BeginInvoke(this.showinfo2, FinishPrint);


            }
            catch (System.Exception eSql)
            {
                EvmetorFileAccess.WriteErrorFile2("SetTaskInfos异常", eSql);
            }

        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            AddDefaultPoint();

            this.timer1.Enabled = false;
            // Interval is in milliseconds, so ServerTimeSpan is in seconds; 30 gives 30000.
            // Windows Forms rejects an interval below 1, so ServerTimeSpan must be at least 1.
            this.timer1.Interval = Settings.Instance.ServerTimeSpan * 1000;
            // With ServerStat set, printing starts by itself through timer1_Tick once the database
            // answers.
            if (Settings.Instance.ServerStat)
            {
                this.timer1.Start();
            }
            this.Text = "厨打通监控---" + Settings.Instance.MainServerName;
            this.notifyIcon1.Visible = true;
            // The form starts hidden in the tray (a hidden window is out of the taskbar).
            // showforms reverses each of these settings.
            this.WindowState = FormWindowState.Minimized;
            this.Visible = false;
            // Under Mono the show that follows Load still maps the window (Visible already reads false,
            // so SizeChanged's Hide does nothing). Once the window manager has mapped and activated it,
            // it is shown and hidden again, which withdraws it.
            if (Type.GetType("Mono.Runtime") != null)
                this.Activated += delegate { if (!this.Visible) { this.Visible = true; this.Visible = false; } };
            this.notifyIcon1.ShowBalloonTip(10, "提示", "厨打通运行中.....", ToolTipIcon.Info);
        }

        private void AddDefaultPoint()
        {
            try
            {
                string infoDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\sheetstyle2\";
                var di = new DirectoryInfo(infoDir);
                // Only files named customer?_* are read. Of those, only customer5 and customer7
                // .xml files are touched, in TextFileSort order.
                var csinfo = di.GetFiles("customer?_*");
                Array.Sort(csinfo, new TextFileSort());
                var csfiles = csinfo.Where(query => (query.Name.StartsWith("customer5") || query.Name.StartsWith("customer7")) && query.Name.EndsWith(".xml")).Select(x => x.FullName).ToArray();
                foreach (var csfile in csfiles)
                {
                    var xxx = XElement.Load(csfile);
                    var xl = TaskStyleParser.AddNewElement("num_gift", xxx,false);   
                    // The file is rewritten only when AddNewElement reports a change, so repeated
                    // starts leave unchanged files alone.
                    if(xl)
                    {
                        xxx.Save(csfile);
                    }
                }
            }
            catch (System.Exception ex)
            {
                EvmetorFileAccess.Error("初始化代金券设置异常：\r\n" + ex.ToString());
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                PrintServer.PrinterSet.PrinterMaterialSet.PrinterMaterialForm materialSetform = new PrintServer.PrinterSet.PrinterMaterialSet.PrinterMaterialForm();
                materialSetform.StartPosition = FormStartPosition.CenterParent;
                materialSetform.ShowDialog();
                materialSetform.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误" + ex.ToString());
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            var styleXml = XElement.Load(UTILS.打印内容样式路径 + "default3_58_32.xml");
            TaskStyleParser.dynamicXElement(styleXml, new int[] { 1, 2, 3, 4 });
        }

        private void 格式ToolStripMenuItem6_Click(object sender, EventArgs e)
        {
            ShowSheetStyleSet2(sender as ToolStripMenuItem, "2");
        }

        private void 格式ToolStripMenuItem9_Click(object sender, EventArgs e)
        {
            ShowSheetStyleSet2(sender as ToolStripMenuItem, "3");
        }

        private static void ShowSheetStyleSet2(ToolStripMenuItem currentSender, string sheetType)
        {
            if (currentSender == null) return;
            try
            {
                int j;
                // Same tag rule as ShowSheetStyleSet; here the check runs after the null test,
                // outside the try.
                int.TryParse(currentSender.Tag as string ?? "", out j);
                if (!Enum.IsDefined(typeof(PageType), j)) return;

                var styleform = new PrinterPageSetEdit2(sheetType, (PageType)j);
                styleform.StartPosition = FormStartPosition.CenterParent;
                styleform.ShowDialog();
                styleform.Dispose();
            }
            catch (System.Exception eSql)
            {
                MessageBox.Show(eSql.ToString());
            }
        }

        private void 桌台帐单关联ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PrinterTableForm tableform = new PrinterTableForm())
            {
                tableform.StartPosition = FormStartPosition.CenterParent;
                tableform.ShowDialog();
            }
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lbView.SelectedIndex > -1)
            {
                Clipboard.SetText((this.lbView.SelectedItem ?? "").ToString());
                MessageBox.Show("已复制至剪粘板");
            }
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lbView.SelectedIndex > -1)
                {
                    using (SaveFileDialog saveDialog = new SaveFileDialog())
                    {
                        saveDialog.Filter = "错误文件（*.txt）|*.txt";
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            EvmetorFileAccess.SaveFiles((this.lbView.SelectedItem ?? "").ToString(), saveDialog.FileName);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void tsmBillConnet_Click(object sender, EventArgs e)
        {
            FrmBillSetting billSetting = new FrmBillSetting();
            billSetting.ShowDialog();
        }

        private void 本客户端运行方案设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSelectProject selectProject = new FrmSelectProject();
            selectProject.ShowDialog();
        }

        public class MyClass
        {
            public int? id { get; set; }
            public string name { get; set; }
            public DateTime? mydate { get; set; }
        }

    }
}
