using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DRAVAREX.BLL;
using DRAVAREX.Printer;
using DRAVAREX.PrinterSet;
using Microsoft.Win32;
using Xunit;

namespace DRAVAREX.Tests
{
    /// <summary>Project 33 answers (a stand-in printer on 127.0.0.33), project 34 has no printer.</summary>
    public class LineTestPrinterFixture : IDisposable
    {
        /// <summary>
        /// The output file sits beside the test assembly and is deleted before start, so receipts
        /// from an earlier run can't satisfy the assertions.
        /// </summary>
        public readonly string Output = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "receipt-127.0.0.33.txt");
        readonly Process process;

        public LineTestPrinterFixture()
        {
            File.Delete(Output);
            // Arguments are the program path, the address to listen on and the output file, the
            // paths quoted so spaces in the base directory survive.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReceiptPrinter.exe") + "\" 127.0.0.33 \"" + Output + "\"") { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart (about 10 seconds), until a connection to port
            // 4000 succeeds; if none ever does, the constructor still returns and the tests fail
            // on their own.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.33", 4000)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the process is gone before the next class runs.
            process.Kill();
            process.WaitForExit();
        }
    }

    [Collection("db")]
    public class LineTestReprintFormTests : IClassFixture<LineTestPrinterFixture>
    {
        readonly LineTestPrinterFixture printer;

        /// <summary>
        /// xUnit builds a new instance for each test, so these steps run before every one of them.
        /// </summary>
        public LineTestReprintFormTests(LineTestPrinterFixture printer)
        {
            this.printer = printer;
            new SystemDbManager().CMDataTable();
            // The task folders are made in case they are missing; the reprint test waits for a
            // file in 打印任务路径.
            Directory.CreateDirectory(UTILS.打印任务路径);
            Directory.CreateDirectory(UTILS.打印任务路径2);
            DbFixture.Exec("delete from cybr_cp_project");
            // Both projects get the address 127.0.0.<id>, so 33 reaches the listening process and
            // 34 reaches nothing.
            foreach (int id in new[] { 33, 34 })
                DbFixture.Exec("insert into cybr_cp_project (int_id, vch_name, ch_printer_mode, ch_ipaddress, prn_speed, ch_printcut, ch_repno, ch_repno1, ch_cp_print, ch_out_print) " +
                    "values (" + id + ", 'P" + id + "', '2', '127.0.0." + id + "', 500, 'A', '3001', '4001', 'N', 'N')");
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The true argument searches nested containers too; [0] throws when no control has the
            // name.
            return (T)form.Controls.Find(name, true)[0];
        }

        static void WaitFor(Func<bool> done, int seconds)
        {
            // Returns when done() holds or the time is up, without failing, so the caller's
            // assertions decide; DoEvents lets form timers and posted work run meanwhile.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        static int Task(string billNo, int printer, char flag)
        {
            // The flow id is the largest one with this bill number, which is the row just inserted
            // because each test uses its own bill numbers.
            DbFixture.Exec("insert into cybr_u_cp (int_print_id, vch_type, ch_billno, ch_tableno, vch_tablename, ch_flag, dt_operdate) values (" + printer + ", '1', '" + billNo + "', 'A08', 'A08', '" + flag + "', getdate())");
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
                return Convert.ToInt32(db.ExecuteQueryAsSingle("select max(int_flowID) from cybr_u_cp where ch_billno = '" + billNo + "'", System.Data.CommandType.Text));
        }

        static string Flags(int flowid)
        {
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
                return db.ExecuteQueryAsDataTable("select ch_flag, ch_nocomplete from cybr_u_cp where int_flowID = " + flowid, System.Data.CommandType.Text).Rows[0].ItemArray.Aggregate("", (s, v) => s + v);
        }

        static List<DataGridViewRow> Rows(Form form)
        {
            // As the tests read it, cell 0 is the tick box, cell 1 the flow id and cell 6 the
            // flag.
            return Find<DataGridView>(form, "dgvTasks").Rows.Cast<DataGridViewRow>().ToList();
        }

        [Fact]
        public void Line_test_counts_the_answers_of_each_printer()
        {
            using (var form = new TestPrinterForm(null))
            {
                form.Show();
                // Two seconds keeps the run short; the result grid is bound only once the run
                // ends, so WaitFor uses a bound DataSource as the sign the run has finished.
                Find<NumericUpDown>(form, "nudSeconds").Value = 2;
                Find<Button>(form, "btnStart").PerformClick();
                var grid = Find<DataGridView>(form, "dgvResult");
                WaitFor(() => grid.DataSource != null, 20);

                var results = (IList<TestLine>)grid.DataSource;
                TestLine answering = results.Single(query => query.打印机名 == "33"), silent = results.Single(query => query.打印机名 == "34");
                // 33 must have sent commands and have 返回占比 1.0, while 34 sends none and its failed
                // connection shows in the state list.
                Assert.True(answering.发送指令数 > 0);
                Assert.Equal(1.0, answering.返回占比);
                Assert.Equal(0, silent.发送指令数);
                Assert.Contains(Find<ListBox>(form, "lbStates").Items.Cast<string>(), query => query.Contains("打印机34") && query.Contains("连接失败"));
                form.Close();
            }
        }

        [Fact]
        public void Reprint_sets_the_ticked_task_back_and_it_prints_again()
        {
            // Both tasks are already printed ('Y'); only chosen gets a dish line and is ticked,
            // and other shows the reprint touches only the ticked row.
            int chosen = Task("R33000000000001", 33, 'Y'), other = Task("R33000000000002", 33, 'Y');
            DbFixture.Exec("insert into cybr_u_cp_detail (int_flowID, int_id, ch_dishno, vch_dishname, vch_unit, num_num, num_price, num_price_add) values (" + chosen + ", 1, '10002', 'Kung Pao', 'dish', 2, 28, 0)");
            using (var form = new PrinterDataSetForm())
            {
                form.Show();
                Rows(form).Single(row => (int)row.Cells[1].Value == chosen).Cells[0].Value = true;
                Find<Button>(form, "btnReprint").PerformClick();
                // The grid shows the new flag "0" at once, without a new search.
                Assert.Equal("0", Rows(form).Single(row => (int)row.Cells[1].Value == chosen).Cells[6].Value);
                form.Close();
            }
            // In the database the ticked task now has ch_flag "0" and ch_nocomplete "5", while the
            // other keeps its "Y".
            Assert.Equal("05", Flags(chosen));
            Assert.Equal("Y", Flags(other).Substring(0, 1));

            // Only project 33 is handed to the print manager, so the run can't reach 34.
            var projects = new global::Printer.ProjectSet().Where(query => query.int_id == 33);
            ClientConfig.Instance.PrinterManager = new PrinterManager() { PrinterSet = projects };
            // The first pass picks up the reset task and writes its file F_33_<flowid>; the test
            // waits for that file and runs a second pass before checking the flag is "Y" again and
            // the bill number reached the printer's output.
            new PrinterTaskManager().定时加载数据(null, projects);
            WaitFor(() => Directory.GetFiles(UTILS.打印任务路径, "F_33_" + chosen).Length > 0, 20);
            new PrinterTaskManager().定时加载数据(null, projects);
            Assert.StartsWith("Y", Flags(chosen));
            Assert.Contains("R33000000000001", File.ReadAllText(printer.Output));
        }

        [Fact]
        public void Reprint_with_nothing_ticked_changes_nothing_and_a_chosen_printer_keeps_its_own_tasks()
        {
            int mine = Task("R33000000000003", 33, 'Y'), others = Task("R34000000000003", 34, 'Y');
            using (var form = new PrinterDataSetForm())
            {
                form.Show();
                // The message box that asks to tick a task is closed by a timer.
                using (var closeMessage = new System.Windows.Forms.Timer() { Interval = 300 })
                {
                    // The timer stops itself first, so it closes only one window: the first open
                    // form other than the reprint form.
                    closeMessage.Tick += (s, e) => { closeMessage.Stop(); Application.OpenForms.Cast<Form>().First(query => query != form).Close(); };
                    closeMessage.Start();
                    Find<Button>(form, "btnReprint").PerformClick();
                }
                // Nothing was ticked, so the printed task keeps its "Y".
                Assert.Equal("Y", Flags(mine).Substring(0, 1));

                var printers = Find<ComboBox>(form, "cbProject");
                // Items read "<id> <name>"; picking 34 and searching must list 34's task alone,
                // not 33's.
                printers.SelectedIndex = printers.Items.IndexOf("34 P34");
                Find<Button>(form, "btnSearch").PerformClick();
                Assert.Equal(new[] { others }, Rows(form).Select(row => (int)row.Cells[1].Value));
                form.Close();
            }
        }

        [Fact]
        public void Bill_link_and_run_projects_are_saved_and_shown_again()
        {
            using (var form = new FrmBillSetting())
            {
                form.Show();
                // Index 1 and 2 read back as "33 P33" and "34 P34", so another entry stands ahead
                // of the two projects.
                Find<ComboBox>(form, "cbSummary").SelectedIndex = 1;
                Find<ComboBox>(form, "cbBill").SelectedIndex = 2;
                Find<Button>(form, "btnSave").PerformClick();
            }
            using (var form = new FrmBillSetting())
            {
                // The second window is never shown, so its constructor already loads the saved
                // links.
                Assert.Equal("33 P33", Find<ComboBox>(form, "cbSummary").Text);
                Assert.Equal("34 P34", Find<ComboBox>(form, "cbBill").Text);
            }
            // DbFixture clears only cdt_refresh_time among the parameters, so these two rows are
            // deleted here.
            DbFixture.Exec("delete from cybr_sys_parameter where vch_parameter in ('net_zd_projectid', 'net_jzd_projectid')");

            using (var form = new FrmSelectProject())
            {
                form.Show();
                Find<CheckedListBox>(form, "clbProjects").SetItemChecked(0, false);
                // Unticking the first project and ticking the second leaves 34 as the only run
                // project.
                Find<CheckedListBox>(form, "clbProjects").SetItemChecked(1, true);
                Find<Button>(form, "btnSave").PerformClick();
            }
            using (var form = new FrmSelectProject())
            {
                Assert.Equal(new object[] { "34 P34" }, Find<CheckedListBox>(form, "clbProjects").CheckedItems.Cast<object>());
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FrmSelectProject.KeyName))
            {
                // The run projects are also stored in the LocalMachine registry, here as the id
                // "34"; the value is removed afterwards.
                Assert.Equal("34", key.GetValue(FrmSelectProject.ValueName));
                key.DeleteValue(FrmSelectProject.ValueName);
            }
        }
    }
}
