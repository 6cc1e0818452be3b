/*
 * Drives MainForm through its window: printing started and stopped, the printer button panel, exit
 * refused, each menu's screen, the log copy and save, and hiding to the tray.
 * ReceiptPrinterFixture, shared by the class, receives what project 1 prints. The constructor
 * reruns the schema step, clears project 1's rows through Dispose and inserts project 1, and xUnit
 * calls Dispose again after each test. Open saves Settings and makes the window, Field reads
 * private controls by reflection, and the AnswerDialogs timers close every other window as it
 * appears, so no modal box blocks a test.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DRAVAREX.BLL;
using DRAVAREX.Common;
using Microsoft.Win32;
using Xunit;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// MainForm's own jobs, driven through the window: printer project 1 (listed in
    /// printlist.xml) is the stand-in printer on 127.0.0.31.
    /// </summary>
    [Collection("db")]
    public class MainFormTests : IClassFixture<ReceiptPrinterFixture>, IDisposable
    {
        readonly ReceiptPrinterFixture printer;

        static MainFormTests()
        {
            // The static constructor runs once, before the first test of this class, pointing
            // Mono's registry at a fresh temp folder for this run.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "dravarex-registry-" + Guid.NewGuid().ToString("N")));
        }

        public MainFormTests(ReceiptPrinterFixture printer)
        {
            this.printer = printer;
            new SystemDbManager().CMDataTable();
            // Dispose first clears what an earlier run or test left for project 1, so the insert
            // below meets no duplicate id.
            Dispose();
            DbFixture.Exec("insert into cybr_cp_project (int_id, vch_name, ch_printer_mode, ch_ipaddress, prn_speed, ch_printcut, ch_repno, ch_repno1, ch_repno2, ch_repno3, ch_repno4, ch_cp_print, ch_out_print) " +
                "values (1, '前台', '2', '" + ReceiptPrinterFixture.Ip + "', 500, 'A', '3001', '4001', '5001', '6001', '7001', 'N', 'N')");
        }

        public void Dispose()
        {
            // The tray balloons and dialogs the window left go too, so no later screen meets them.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
            // Children go before parents: order dishes before their masters, task details before
            // tasks, and the project last.
            DbFixture.Exec("delete from cybr_net_u_orderdish where int_printid in (select int_printid from cybr_net_u_master where int_print_projectid = 1)");
            DbFixture.Exec("delete from cybr_net_u_master where int_print_projectid = 1");
            DbFixture.Exec("delete from cybr_u_cp_detail where int_flowID in (select int_flowID from cybr_u_cp where int_print_id = 1)");
            DbFixture.Exec("delete from cybr_u_cp where int_print_id = 1");
            DbFixture.Exec("delete from cybr_cp_project where int_id = 1");
        }

        static T Field<T>(object form, string name)
        {
            // Only non-public instance fields are searched; a wrong name makes GetField return
            // null and GetValue throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void WaitFor(Func<bool> done, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>Settings saved, the window made and, unless show is false, shown.</summary>
        static MainForm Open(string serverName = "Demo食通天", bool show = true)
        {
            Settings.Instance.MainServerName = serverName;
            // ServerStat false keeps printing from starting by itself; tests press Start when they
            // need it.
            Settings.Instance.ServerStat = false;
            Settings.Instance.SaveSettings();
            // The settings are saved before the window is built, so it starts from them.
            MainForm form = new MainForm();
            if (show)
                form.Show();
            return form;
        }

        /// <summary>Runs xdotool; its output.</summary>
        static string Xdotool(string args)
        {
            // Output is read as UTF-8 so Chinese window titles compare equal to form.Text.
            Process x = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
            string output = x.StandardOutput.ReadToEnd();
            x.WaitForExit(20000);
            return output;
        }

        /// <summary>Whether the X display shows a window with the form's title once the form has taken its messages.</summary>
        static bool Viewable(Form form)
        {
            // Ten rounds of DoEvents 50 ms apart give the X server time to map or unmap the window
            // before the search.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }
            // "--name ." matches every visible window's title; the form counts as shown when one
            // of them contains its Text.
            return Xdotool("search --onlyvisible --name . getwindowname %@").Contains(form.Text);
        }

        /// <summary>A button's click as the mouse gives it (Mono's PerformClick skips a button that can't take focus).</summary>
        static void Click(Button button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>Closes every message box and dialog but the main window while it runs.</summary>
        static System.Windows.Forms.Timer AnswerDialogs(Action<Form> answer)
        {
            // Ticks come through the UI thread's message loop, so they also run while a modal
            // dialog's own loop is pumping.
            var timer = new System.Windows.Forms.Timer() { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied to a list first because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(query => !(query is MainForm)).ToList())
                    answer(open);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes every message box and dialog, the message boxes' texts kept in shown.</summary>
        static System.Windows.Forms.Timer AnswerDialogs(System.Collections.Generic.List<string> shown)
        {
            // MessageBoxForm keeps its text in the private field msgbox_text, which is recorded
            // before the box is closed.
            return AnswerDialogs(open => { if (open.GetType().Name == "MessageBoxForm") shown.Add(Field<string>(open, "msgbox_text")); open.Close(); });
        }

        [Fact]
        public void First_run_setup_is_saved_and_auto_start_begins_printing()
        {
            // With the program's registry key gone, MainForm's constructor opens PrintInitSet as
            // on a first run.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\DRAVAREX", false);
            MainForm form;
            bool answered = false;
            using (AnswerDialogs(open =>
            {
                // Other windows are closed; PrintInitSet is filled only on the first tick that
                // finds it, since it can still be open on the next.
                if (!(open is PrintInitSet)) { open.Close(); return; }
                if (answered) return;
                answered = true;
                open.Controls["txtServerName"].Text = "Demo食通天";
                ((CheckBox)open.Controls["chkServerStat"]).Checked = true;
                ((NumericUpDown)open.Controls["nudServerTimeSpan"]).Value = 1;
                // BeginInvoke runs the save after this tick returns rather than inside the timer
                // handler.
                open.BeginInvoke((Action)((Button)open.Controls["btnSave"]).PerformClick);
            }))
            {
                // The setup dialog opens inside the constructor, so the timer is started before
                // the window is made and disposed once the constructor returns.
                form = new MainForm();
            }
            using (form)
            {
                Assert.True(Settings.Instance.LoadSettings());
                Assert.Equal("Demo食通天", Settings.Instance.MainServerName);
                // The setup also wrote the connection string into the .config file beside the
                // program's assembly.
                Assert.Contains("Data Source=127.0.0.1", File.ReadAllText(typeof(MainForm).Assembly.Location + ".config"));

                form.Show();
                var start = Field<ToolStripButton>(form, "开始NToolStripButton");
                // With auto start on and a time span of 1, Start turns disabled once printing
                // begins; 30 seconds is the limit.
                WaitFor(() => !start.Enabled, 30);
                Assert.False(start.Enabled);
                Field<ToolStripButton>(form, "停止SToolStripButton").PerformClick();
                Assert.True(start.Enabled);
            }
        }

        [Fact]
        public void Start_prints_a_kitchen_ticket_and_a_bill_counts_them_and_stop_ends_printing()
        {
            // One kitchen task with flag '0' and one bill master with ch_printflag 'N', both for
            // project 1, so two sheets are due.
            DbFixture.Exec("insert into cybr_u_cp (int_print_id, vch_type, ch_billno, vch_tablename, ch_flag, dt_operdate) values (1, '1', 'K2612130001401', 'A08', '0', getdate())");
            DbFixture.Exec("insert into cybr_net_u_master (int_flowid, int_printid, ch_type, ch_billno, ch_payno, vch_tablename, int_person, num_cost, dt_bill_operdate, ch_printflag, int_print_projectid, togo_address) " +
                "values (1401, 1401, '1', 'B2612130001401', 'P2612130001401', 'A01', 2, 76.00, getdate(), 'N', 1, '')");
            using (MainForm form = Open())
            {
                Field<ToolStripButton>(form, "开始NToolStripButton").PerformClick();
                var finished = Field<Label>(form, "lblFinishSheets");
                // lblFinishSheets reaches "2" once the task and the bill are both printed.
                WaitFor(() => finished.Text == "2", 30);
                Field<ToolStripButton>(form, "停止SToolStripButton").PerformClick();

                Assert.Equal("2", finished.Text);
                Assert.Contains("K2612130001401", printer.Printed());
                Assert.Contains("B2612130001401", printer.Printed());
                Assert.Equal("Y", DbScalar("select ch_flag from cybr_u_cp where ch_billno = 'K2612130001401'"));
                Assert.Equal("Y", DbScalar("select ch_printflag from cybr_net_u_master where int_flowid = 1401"));
                // IsCreateTaskWork false shows Stop ended the printing work.
                Assert.False(ClientConfig.Instance.IsCreateTaskWork);
                // The label must match the project count in cybr_cp_project.
                Assert.Equal(DbScalar("select count(*) from cybr_cp_project"), Field<Label>(form, "lblProjectNum").Text);
            }
        }

        static string DbScalar(string sql)
        {
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
                return db.ExecuteQueryAsSingle(sql, CommandType.Text).ToString();
        }

        [Fact]
        public void Printer_button_of_printlist_feeds_paper_while_printing_is_stopped()
        {
            var shown = new System.Collections.Generic.List<string>();
            using (MainForm form = Open())
            using (AnswerDialogs(shown))
            {
                // Printing is never started in this test, the case its name describes.
                Click((Button)Field<Panel>(form, "printerSee").Controls["btn1"]);
            }
            // The feed itself is blank paper, which the stand-in printer does not write down; an
            // error would have been shown instead of the hint.
            Assert.Equal(new[] { "打印机走纸后，请重启打印机!" }, shown);
        }

        [Fact]
        public void Exit_is_refused_while_printing()
        {
            var shown = new System.Collections.Generic.List<string>();
            using (MainForm form = Open())
            using (AnswerDialogs(shown))
            {
                Field<ToolStripButton>(form, "开始NToolStripButton").PerformClick();
                // 粘贴PToolStripButton is pressed while printing runs; the timer records and closes
                // the refusal box, and the window stays.
                Field<ToolStripButton>(form, "粘贴PToolStripButton").PerformClick();
                Assert.True(ClientConfig.Instance.IsCreateTaskWork);
                // Printing is stopped before the window is disposed.
                Field<ToolStripButton>(form, "停止SToolStripButton").PerformClick();
            }
            Assert.Equal(new[] { "没有停止厨打，请先停止后，再退出!" }, shown);
        }

        [Fact]
        public void Each_menu_and_toolbar_item_opens_its_screen()
        {
            // 快饮 shows the bill link menu too.
            MainForm form = Open("Demo食通天快饮");
            var opened = new System.Collections.Generic.List<string>();
            using (form)
            using (AnswerDialogs(open => { if (open.GetType().Name != "BalloonWindow") opened.Add(open.GetType().Name == "MessageBoxForm" ? Field<string>(open, "msgbox_text") : open.GetType().Name); open.Close(); }))
            {
                foreach (string item in new[] { "基本厨打方案ToolStripMenuItem1", "区域厨打方案ToolStripMenuItem1", "区域厨打方案ToolStripMenuItem",
                    "toolStripMenuItem3", "格式ToolStripMenuItem", "格式ToolStripMenuItem5", "tsmBillConnet", "桌台帐单关联ToolStripMenuItem",
                    "格式ToolStripMenuItem7", "格式ToolStripMenuItem11", "设置UToolStripButton", "检测OToolStripButton", "重打单CToolStripButton" })
                {
                    opened.Add("|");
                    // Each click opens a modal screen that the timer closes, so the loop goes on.
                    Field<ToolStripItem>(form, item).PerformClick();
                }
            }
            // PrinterPageSetEdit and PrinterPageSetEdit2 each appear twice; a missing screen
            // shifts every later entry and fails the comparison.
            Assert.Equal("|PrinterSetForm|PrinterAreaSet|PrinterDishForm|PrinterMaterialForm|PrinterPageSetEdit|PrinterPageSetEdit|FrmBillSetting" +
                "|PrinterTableForm|PrinterPageSetEdit2|PrinterPageSetEdit2|PrintInitSet|TestPrinterForm|PrinterDataSetForm", string.Concat(opened));
        }

        [Fact]
        public void Log_line_is_copied_and_saved()
        {
            // A unique temp name keeps runs from reading each other's saved log.
            string saved = Path.Combine(Path.GetTempPath(), "dravarex-log-" + Guid.NewGuid().ToString("N") + ".txt");
            using (MainForm form = Open())
            using (AnswerDialogs(open =>
            {
                // Mono's save dialog: the file name typed into its box, then its Save handler.
                if (open.GetType().Name == "DialogForm")
                {
                    // The owner field holds the FileDialog that this DialogForm belongs to.
                    object dialog = Field<object>(open, "owner");
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = saved;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
                else open.Close();
            }))
            {
                var log = Field<ListBox>(form, "lbView");
                // The line is added and selected by hand; copy puts it on the clipboard and save
                // writes it to the chosen file.
                log.Items.Add("错误 line 7");
                log.SelectedIndex = 0;
                Field<ToolStripMenuItem>(form, "复制ToolStripMenuItem").PerformClick();
                Assert.Equal("错误 line 7", Clipboard.GetText());
                Field<ToolStripMenuItem>(form, "保存ToolStripMenuItem").PerformClick();
                Assert.Contains("错误 line 7", File.ReadAllText(saved));
            }
        }

        [Fact]
        public void Window_hidden_to_the_tray_shows_again_with_usable_printer_buttons()
        {
            var shown = new System.Collections.Generic.List<string>();
            // Under a window manager, as on a desktop, and started through Application.Run, as the
            // program starts it: only then does the show after Load leave the window on screen.
            Process manager = Process.Start(new ProcessStartInfo("icewm") { UseShellExecute = false, RedirectStandardError = true });
            MainForm form = null;
            Exception failure = null;
            try
            {
                // Waits until icewm's TaskBar window is visible, so the window manager is running
                // before the form is made.
                WaitFor(() => Xdotool("search --onlyvisible --name TaskBar") != "", 30);
                // Left unshown here because Application.Run below shows it.
                form = Open(show: false);
                // The checks run in a tick one second after the loop starts, once Load and its
                // hide are done; an exception inside the loop is kept in failure and rethrown
                // after Run ends.
                var started = new System.Windows.Forms.Timer() { Interval = 1000 };
                started.Tick += delegate
                {
                    started.Stop();
                    try
                    {
                        Assert.False(Viewable(form));
                        // Closing only hides the window: it stays undisposed while the tray icon
                        // shows.
                        form.Close();
                        Assert.False(form.IsDisposed || form.Visible);
                        Assert.True(Field<NotifyIcon>(form, "notifyIcon1").Visible);
                        // 显示窗口 of the tray icon's menu.
                        Field<ToolStripMenuItem>(form, "toolStripMenuItem1").PerformClick();
                        Assert.True(form.Visible && Viewable(form));
                        Assert.Equal(FormWindowState.Normal, form.WindowState);

                        // Printing is started and stopped once before the printer button is used;
                        // the button must still have a handle and be visible.
                        Field<ToolStripButton>(form, "开始NToolStripButton").PerformClick();
                        Field<ToolStripButton>(form, "停止SToolStripButton").PerformClick();
                        Button button = (Button)Field<Panel>(form, "printerSee").Controls["btn1"];
                        Assert.True(button.IsHandleCreated && button.Visible);
                        // The feed hint lands in shown and is checked after the loop.
                        using (AnswerDialogs(shown))
                            button.PerformClick();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    // ExitThread ends Application.Run whether or not the checks passed.
                    Application.ExitThread();
                };
                started.Start();
                Application.Run(form);
            }
            finally
            {
                // Mono's NotifyIcon leaves itself out of the form's components (and the form's
                // SizeChanged docks it again as the form goes); left docked, its finalizer waits on
                // the tray while the test domain unloads.
                if (form != null)
                {
                    form.Dispose();
                    // The tray icon is disposed by hand after the form.
                    Field<NotifyIcon>(form, "notifyIcon1").Dispose();
                }
                // The window manager is stopped whatever the outcome.
                manager.Kill();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
            Assert.Equal(new[] { "打印机走纸后，请重启打印机!" }, shown);
        }
    }
}
