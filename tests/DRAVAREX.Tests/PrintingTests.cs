using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using DRAVAREX.BLL;
using DRAVAREX.Printer;
using PrinterMOD;
using Xunit;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// The stand-in receipt printer (stubs/ReceiptPrinter) on 127.0.0.31; its jobs as text.
    /// </summary>
    public class ReceiptPrinterFixture : IDisposable
    {
        public const string Ip = "127.0.0.31";
        readonly Process process;
        /// <summary>
        /// The process writes the jobs it receives here, in the test output folder; the file name
        /// carries the printer address.
        /// </summary>
        readonly string output = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "receipt-" + Ip + ".txt");

        public ReceiptPrinterFixture()
        {
            // Deleted first so Printed only shows this run's jobs; File.Delete does not throw when
            // the file is absent.
            File.Delete(output);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReceiptPrinter.exe");
            // Runs ReceiptPrinter.exe under mono with two arguments: the address to listen on and
            // the output path.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Ip + " \"" + output + "\"") { UseShellExecute = false });
            // Polls port 4000 up to 100 times, 100 ms apart (about 10 s), until a connection
            // succeeds; if none succeeds, the constructor still returns without error.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient(Ip, 4000)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string Printed()
        {
            // Returns an empty string until the first job arrives, so Contains checks fail instead
            // of throwing.
            return File.Exists(output) ? File.ReadAllText(output) : "";
        }

        public void Dispose()
        {
            // Waits for the killed process to exit so it has ended before disposal returns.
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Putting the class in the db collection keeps xunit from running it in parallel with the
    /// other tests in that collection.
    /// </summary>
    [Collection("db")]
    public class PrintingTests : IClassFixture<ReceiptPrinterFixture>, IDisposable
    {
        readonly ReceiptPrinterFixture printer;
        /// <summary>
        /// Collects every message a pass reports; xunit builds a new instance per test, so the list
        /// starts empty for each test.
        /// </summary>
        readonly List<PrintMsgArgs> messages = new List<PrintMsgArgs>();

        public PrintingTests(ReceiptPrinterFixture printer)
        {
            this.printer = printer;
            new SystemDbManager().CMDataTable();
            // Both task folders have to exist before a pass writes into them or PrintAndMark lists
            // them.
            Directory.CreateDirectory(UTILS.打印任务路径);
            Directory.CreateDirectory(UTILS.打印任务路径2);
            // Deleted before the insert so a row left by an earlier run is replaced, not doubled.
            DbFixture.Exec("delete from cybr_cp_project where int_id = 31");
            // Points project 31 at the fixture's address with printer mode '2'; the file patterns
            // F_31_* and ?_31_* in PrintAndMark match on this id.
            DbFixture.Exec("insert into cybr_cp_project (int_id, vch_name, ch_printer_mode, ch_ipaddress, prn_speed, ch_printcut, ch_repno, ch_repno1, ch_repno2, ch_repno3, ch_repno4, ch_cp_print, ch_out_print) " +
                "values (31, '前台', '2', '" + ReceiptPrinterFixture.Ip + "', 500, 'A', '3001', '4001', '5001', '6001', '7001', 'N', 'N')");
            // The shared PrinterManager gets only project 31, read back from the table just
            // written.
            ClientConfig.Instance.PrinterManager = new PrinterManager() { PrinterSet = Projects() };
        }

        /// <summary>The rows these tests wrote go again, so the data tests find their own.</summary>
        public void Dispose()
        {
            // Child rows go first, because their subqueries find them through parent rows that
            // would already be gone if the parents were deleted first.
            DbFixture.Exec("delete from cybr_net_u_orderdish where int_printid in (select int_printid from cybr_net_u_master where int_print_projectid = 31)");
            DbFixture.Exec("delete from cybr_net_u_master where int_print_projectid = 31");
            DbFixture.Exec("delete from cybr_u_cp_detail where int_flowID in (select int_flowID from cybr_u_cp where int_print_id = 31)");
            DbFixture.Exec("delete from cybr_u_cp where int_print_id = 31");
            DbFixture.Exec("delete from cybr_cp_project where int_id = 31");
        }

        static IList<cybr_cp_project> Projects()
        {
            // Reads the projects through ProjectSet and keeps only id 31.
            return new global::Printer.ProjectSet().Where(query => query.int_id == 31);
        }

        static object Scalar(string sql)
        {
            // Opens its own connection from ClientConfig's connection string for each query and
            // disposes it once the single value is read.
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
            {
                return db.ExecuteQueryAsSingle(sql, CommandType.Text);
            }
        }

        /// <summary>Runs a pipeline pass, waits for its task files to be printed, runs the pass that marks them.</summary>
        static void PrintAndMark(Action pass, string folder, int files)
        {
            // The first pass creates the task files; the loop then waits up to 300 × 100 ms (30 s)
            // for the expected number of F_31_* files to appear.
            pass();
            for (int i = 0; i < 300 && Directory.GetFiles(folder, "F_31_*").Length < files; i++)
            {
                Thread.Sleep(100);
            }
            // Requires exactly that count, so a duplicate task for one ticket fails here.
            Assert.Equal(files, Directory.GetFiles(folder, "F_31_*").Length);
            // The second pass marks the printed tickets; after it, no file with any one-letter
            // prefix may remain for project 31.
            pass();
            Assert.Empty(Directory.GetFiles(folder, "?_31_*"));
        }

        [Fact]
        public void Bill_summary_and_takeout_are_printed_on_the_printer_and_marked_printed()
        {
            // The bill settings (cybr_net_u_set) are the rows the program's schema upgrade seeds.
            // A bill (type 1), a summary (type 3) and a take-out (type 6), each with one dish.
            // The take-out's dish has no returned count (NULL).
            foreach (int id in new[] { 3101, 3103, 3106 })
            {
                // ch_type is the id's last digit: 3101 % 10 = 1 (bill), 3103 gives 3 (summary),
                // 3106 gives 6 (take-out). Bill and pay numbers append the id, e.g. B261213003106.
                DbFixture.Exec("insert into cybr_net_u_master (int_flowid, int_printid, ch_type, ch_billno, ch_payno, vch_tablename, int_person, num_cost, dt_bill_operdate, ch_printflag, int_print_projectid, togo_address) " +
                    "values (" + id + ", " + id + ", '" + (id % 10) + "', 'B26121300" + id + "', 'P26121300" + id + "', 'A01', 2, 76.00, getdate(), 'N', 31, 'Road 8')");
                // Two portions at 38 each; only 3106 gets NULL for num_back, to cover that case.
                DbFixture.Exec("insert into cybr_net_u_orderdish (int_flowid, int_printid, int_orderflowid, int_id, ch_orderstate, ch_dishno, ch_dishname, ch_seriesname, vch_unitname, num_num, num_back, num_price, num_price_add, num_price_org) " +
                    "values (" + id + ", " + id + ", 1, 1, '1', '10001', '红烧肉', '热菜', '份', 2, " + (id == 3106 ? "null" : "0") + ", 38, 0, 38)");
            }
            var manager = new PrinterSheetTaskManager();

            // One task file is expected per master row, three in all.
            PrintAndMark(() => manager.定时加载数据(messages.Add, Projects()), UTILS.打印任务路径2, 3);

            Assert.Empty(messages.Where(query => query.ArgsType == PrintMsgType.SystemError));
            foreach (int id in new[] { 3101, 3103, 3106 })
            {
                // Each master row's ch_printflag goes from 'N' to 'Y' once marked.
                Assert.Equal("Y", Scalar("select ch_printflag from cybr_net_u_master where int_flowid = " + id).ToString());
                Assert.Contains("B26121300" + id, printer.Printed());
            }
            // 76.00 is num_cost as inserted.
            Assert.Contains("76.00", printer.Printed());
            Assert.True(printer.Printed().Contains("红烧肉"), "Chinese text needs the GB18030 ANSI code page: run under LC_CTYPE=zh_CN.GB18030");
        }

        [Fact]
        public void Kitchen_ticket_is_printed_on_the_printer_and_marked_printed()
        {
            // ch_flag starts at '0' for this type '1' ticket on table A08.
            DbFixture.Exec("insert into cybr_u_cp (int_print_id, vch_type, ch_billno, vch_tablename, ch_flag, dt_operdate) values (31, '1', 'K2612130000077', 'A08', '0', getdate())");
            // max(int_flowID) picks this insert's flow id even if an earlier run left a row with
            // the same bill number.
            int flowid = Convert.ToInt32(Scalar("select max(int_flowID) from cybr_u_cp where ch_billno = 'K2612130000077'"));
            DbFixture.Exec("insert into cybr_u_cp_detail (int_flowID, int_id, ch_dishno, vch_dishname, vch_unit, num_num, num_price, num_price_add) values (" + flowid + ", 1, '10002', '宫保鸡丁', '份', 3, 28, 0)");
            var manager = new PrinterTaskManager();

            // Kitchen tickets go through UTILS.打印任务路径, while bill sheets go through UTILS.打印任务路径2.
            PrintAndMark(() => manager.定时加载数据(messages.Add, Projects()), UTILS.打印任务路径, 1);

            Assert.Empty(messages.Where(query => query.ArgsType == PrintMsgType.SystemError));
            // The marking pass turns '0' into 'Y'.
            Assert.Equal("Y", Scalar("select ch_flag from cybr_u_cp where int_flowID = " + flowid).ToString());
            Assert.Contains("K2612130000077", printer.Printed());
            Assert.True(printer.Printed().Contains("宫保鸡丁"), "Chinese text needs the GB18030 ANSI code page: run under LC_CTYPE=zh_CN.GB18030");
        }

        [Fact]
        public void Take_out_ticket_without_its_check_text_is_not_printed()
        {
            // vch_type 'G' with no detail rows inserted.
            DbFixture.Exec("insert into cybr_u_cp (int_print_id, vch_type, ch_billno, vch_tablename, ch_flag, dt_operdate) values (31, 'G', 'K2612130000078', 'W01', '0', getdate())");
            int flowid = Convert.ToInt32(Scalar("select max(int_flowID) from cybr_u_cp where ch_billno = 'K2612130000078'"));

            // Runs one pass only, because nothing is expected to reach the printer.
            new PrinterTaskManager().定时加载数据(messages.Add, Projects());

            // The row is set to 'W' rather than 'Y', and no task file with any prefix exists for
            // its flow id.
            Assert.Equal("W", Scalar("select ch_flag from cybr_u_cp where int_flowID = " + flowid).ToString());
            Assert.Empty(Directory.GetFiles(UTILS.打印任务路径, "?_31_" + flowid));
        }
    }

    /// <summary>In the db collection: a printer started before DbFixture has read the program's
    /// connection strings would hide them (see Properties.Settings).</summary>
    [Collection("db")]
    public class PrinterManagerTests
    {
        [Fact]
        public void Task_files_of_one_ticket_sort_as_equal()
        {
            // Files of one ticket (same project and id, different prefix) compare as 0. Comparing
            // 5 with 12 gives -1, which an ordinal comparison of the names would not, so the ids
            // compare as numbers.
            Assert.Equal(0, new TextFileSort().Compare(new FileInfo("N_1_5"), new FileInfo("R_1_5")));
            Assert.Equal(-1, new TextFileSort().Compare(new FileInfo("N_1_5"), new FileInfo("N_1_12")));
        }

        [Fact]
        public void A_printer_that_does_not_answer_is_reported_and_its_task_waits()
        {
            Directory.CreateDirectory(UTILS.打印任务路径);
            Directory.CreateDirectory(UTILS.打印任务路径2);
            // The fixture listens on .31, not on this address.
            var project = new cybr_cp_project() { int_id = 32, vch_name = "后厨", ch_printer_mode = '2', ch_ipaddress = "127.0.0.32", prn_speed = 500 };
            var manager = new PrinterManager() { PrinterSet = new List<cybr_cp_project>() { project } };
            var messages = new List<PrintMsgArgs>();
            // The handler may run on another thread, hence the lock around Add.
            manager.NotifyHandler += args => { lock (messages) messages.Add(args); };
            // Queues task 3299 for project 32; the test expects it as N_32_3299 in UTILS.打印任务路径2.
            EvmetorFileAccess2.CreateTask(3299, 32, PrintSheet.TestPrintSheet());
            try
            {
                manager.定时打开打印机("打印");
                // Waits up to 200 × 50 ms (10 s) for HavePrinter to turn false after the failed
                // connection.
                for (int i = 0; i < 200 && manager.HavePrinter; i++) Thread.Sleep(50);

                Assert.Contains(messages, query => query.PrintName == "32" && query.ArgsType == PrintMsgType.ConnectErrorMsg);
                Assert.DoesNotContain(messages, query => query.ArgsType == PrintMsgType.Msg);
                // The unprinted task file keeps its N_ name.
                Assert.True(File.Exists(UTILS.打印任务路径2 + "N_32_3299"));
            }
            finally
            {
                // Removed in finally so the file does not stay behind for later runs.
                File.Delete(UTILS.打印任务路径2 + "N_32_3299");
            }
        }
    }
}
