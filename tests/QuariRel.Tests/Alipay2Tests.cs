/*
 * Drives Till.exe in AlipayV2 mode once per job against the PayServer.exe process that the Till
 * fixture starts, and reads back the JSON it prints. Ali2 builds the [AlipayV2] input from
 * semicolon-separated keys. The optional callback works the program's windows with Till.Xdo while
 * it runs, and Till.Paid marks a code or order paid on the server so polling can finish. The
 * random Flow keeps flow and order numbers apart between runs against the same server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace QuariRel.Tests
{
    // Each Alipay 2.0 job as the till runs it: examples/Till shows ObneNex.FrmMain against the stand-in.
    public class Alipay2Tests : IClassFixture<Till>
    {
        readonly Till till;
        /// <summary>
        /// Five random digits, fixed for the class; each test appends its own two-digit suffix,
        /// e.g. Flow 12345 and "01" give flow_no 1234501.
        /// </summary>
        static readonly string Flow = new Random().Next(10000, 99999).ToString();
        public Alipay2Tests(Till t) { till = t; }

        JObject Ali2(string keys, Action<Process> whileOpen = null)
        {
            // Deleted first so a result left by the previous job cannot be read as this job's
            // result.
            File.Delete(Path.Combine(till.Dir, "AlipayV2Result.ini"));
            File.WriteAllText(Path.Combine(till.Dir, "TillInput.ini"), "[AlipayV2]\r\napp_id=2016000000000001\r\nstore_id=S01\r\nsoftdog_id=12345678\r\nbranch_no=01\r\n"
                + keys.Replace(";", "\r\n") + "\r\n");
            string output = till.Start("Till.exe", "AlipayV2 TillInput.ini", whileOpen);
            // Empty output, as when the process is killed mid-job, gives null rather than a parse
            // error.
            return output.Trim().Length == 0 ? null : JObject.Parse(output);
        }

        /// <summary>interface_type 6 with a code the test marked paid: a paid order's number.</summary>
        string PaidOrder(string n)
        {
            // The code is marked paid before the job, so interface_type 6 finds it paid at once;
            // e.g. Flow 12345 and n "07" give 2812345070000000000.
            string code = Till.Paid("auth_code", "28" + Flow + n + "0000000000");
            JObject r = Ali2("interface_type=6;flow_no=" + Flow + n + ";total_amount=6.00;auth_code=" + code);
            Assert.Equal(1, (int)r["tradeflag"]);
            return (string)r["out_trade_no"];
        }

        // The network check (TestBeforePay) runs first; the code is typed once it is done.
        [Fact]
        public void Type0Sale_NetTestThenCodeTyped_PolledUntilPaid()
        {
            // Same 19-digit form as PaidOrder's codes, but left unpaid until the polling dialog is
            // up.
            string code = "28" + Flow + "010000000000";
            // Waits for the input window, lets the network check run for 2 s, types the code,
            // waits for the polling dialog, and only then marks the code paid.
            JObject r = Ali2("interface_type=0;sell_way=A;TestBeforePay=1;flow_no=" + Flow + "01;total_amount=8.80",
                p => { Till.Xdo("支付宝2.0 [", null); Thread.Sleep(2000); Till.Xdo("支付宝2.0 [", code, "Return"); Till.Xdo("(若顾客在手机上完成付款", null); Till.Paid("auth_code", code); });
            // receipt_amount comes back as 8.80, the total_amount that was sent.
            Assert.Equal(new object[] { 1, 8.80m, code }, new object[] { (int)r["tradeflag"], (decimal)r["receipt_amount"], (string)r["auth_code"] });
        }

        [Fact]
        public void Type0Sale_EmptyCodeRefused_EscLeavesUnpaid()
        {
            // Return with nothing typed leaves the window open, since the second Xdo finds it
            // again; Escape then closes it unpaid.
            JObject r = Ali2("interface_type=0;sell_way=A;flow_no=" + Flow + "02;total_amount=1.00",
                p => { Till.Xdo("支付宝2.0 [", null, "Return"); Till.Xdo("支付宝2.0 [", null, "Escape"); });
            Assert.Equal(new object[] { 0, null }, new object[] { (int)r["tradeflag"], (string)r["out_trade_no"] });
        }

        // The wait dialog's cancel is enabled after 30 seconds, with a warning; it closes the unpaid order on the server.
        [Fact]
        public void Type0Sale_WaitCancelClosesUnpaidOrder()
        {
            JObject r = Ali2("interface_type=0;sell_way=A;flow_no=" + Flow + "10;total_amount=2.00", p =>
            {
                Till.Xdo("支付宝2.0 [", "28" + Flow + "100000000000", "Return");
                Till.Xdo("请耐心等待勿取消", null); // shown as the cancel is enabled
                // Presses the cancel button and waits for that window to close before the code
                // window is dismissed.
                Till.Gone(Till.Xdo("取消(&N)", null, "Return"));
                Till.Xdo("支付宝2.0 [", null, "Escape");
            });
            Assert.Equal(0, (int)r["tradeflag"]);
            // Because the sale returned unpaid, its order number is read from
            // Ali2LastQueryOrder.ini.
            string otn = till.Ini("Ali2LastQueryOrder.ini")["out_trade_no"];
            Assert.Equal("TRADE_CLOSED", (string)Ali2("interface_type=3;out_trade_no=" + otn)["trade_status"]);
        }

        // A sale cut off while polling stays in Ali2LastQueryOrder.ini; the next sale with its flow and amount resumes it.
        [Fact]
        public void Type0Sale_CutOffWhilePolling_ResumedNextTime()
        {
            string code = "28" + Flow + "110000000000", keys = "interface_type=0;sell_way=A;flow_no=" + Flow + "11;total_amount=4.00";
            // Killing the process while it polls leaves no output, so Ali2 returns null.
            Assert.Null(Ali2(keys, p => { Till.Xdo("支付宝2.0 [", code, "Return"); Till.Xdo("(若顾客在手机上完成付款", null); Thread.Sleep(3000); p.Kill(); }));
            string otn = till.Ini("Ali2LastQueryOrder.ini")["out_trade_no"];
            // Marked paid between the two runs, so the resumed sale finds it paid.
            Till.Paid("auth_code", code);
            // Reruns with the same keys and answers the 提示 window with Return; the result carries
            // the first run's out_trade_no.
            JObject r = Ali2(keys, p => Till.Xdo("提示", null, "Return"));
            Assert.Equal(new object[] { 1, otn }, new object[] { (int)r["tradeflag"], (string)r["out_trade_no"] });
        }

        [Fact]
        public void Type0Refund()
        {
            string otn = PaidOrder("03");
            // Refunds the full 6.00 under a new flow number; the order then queries as
            // TRADE_CLOSED.
            Assert.Equal(1, (int)Ali2("interface_type=0;sell_way=B;flow_no=" + Flow + "04;refund_amount=6.00;out_trade_no=" + otn)["tradeflag"]);
            Assert.Equal("TRADE_CLOSED", (string)Ali2("interface_type=3;out_trade_no=" + otn)["trade_status"]);
        }

        [Fact]
        public void Type2Precreate_Type4QrImage_Type3Query()
        {
            JObject r = Ali2("interface_type=2;flow_no=" + Flow + "05;total_amount=5.00");
            string otn = (string)r["out_trade_no"], qr = (string)r["qr_code"];
            Assert.Equal(1, (int)r["tradeflag"]);
            // Precreate also writes the QR image; deleting it lets the test see type 4 write it
            // again from out_trade_no and qr_code.
            Assert.True(File.Exists((string)r["qr_code_img_full_name"]));
            File.Delete((string)r["qr_code_img_full_name"]);
            Assert.True(File.Exists((string)Ali2("interface_type=4;out_trade_no=" + otn + ";qr_code=" + qr)["qr_code_img_full_name"]));
            r = Ali2("interface_type=3;out_trade_no=" + otn);
            // An unpaid precreated order reads tradeflag 0 with WAIT_BUYER_PAY until it is marked
            // paid by its out_trade_no.
            Assert.Equal(new object[] { 0, "WAIT_BUYER_PAY" }, new object[] { (int)r["tradeflag"], (string)r["trade_status"] });
            Till.Paid("out_trade_no", otn);
            r = Ali2("interface_type=3;out_trade_no=" + otn);
            Assert.Equal(new object[] { 1, "TRADE_SUCCESS", 5.00m }, new object[] { (int)r["tradeflag"], (string)r["trade_status"], (decimal)r["receipt_amount"] });
        }

        [Fact]
        public void Type5Cancel()
        {
            string otn = (string)Ali2("interface_type=2;flow_no=" + Flow + "06;total_amount=3.00")["out_trade_no"];
            JObject r = Ali2("interface_type=5;out_trade_no=" + otn);
            // Cancelling answers code 10000, and the order then reads TRADE_CLOSED.
            Assert.Equal(new object[] { 1, "10000" }, new object[] { (int)r["tradeflag"], (string)r["code"] });
            Assert.Equal("TRADE_CLOSED", (string)Ali2("interface_type=3;out_trade_no=" + otn)["trade_status"]);
        }

        [Fact]
        public void Type6PayWithoutWindow_PaidAndUnpaid()
        {
            PaidOrder("07");
            // The result file holds the same code as the JSON.
            Assert.Equal("10000", till.Ini("AlipayV2Result.ini")["code"]);
            // This code was never marked paid, so tradeflag is 0 and code 10003 appears in both
            // the JSON and the file.
            JObject r = Ali2("interface_type=6;flow_no=" + Flow + "08;total_amount=1.00;auth_code=28" + Flow + "080000000000");
            Assert.Equal(new object[] { 0, "10003", "10003" }, new object[] { (int)r["tradeflag"], (string)r["code"], till.Ini("AlipayV2Result.ini")["code"] });
        }

        [Fact]
        public void Type7BillDownloaded()
        {
            // Pays an order first; the download then asks for the bill of today's local date.
            PaidOrder("09");
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Equal(1, (int)Ali2("interface_type=7;bill_date=" + date)["tradeflag"]);
            string zip = till.Ini("AlipayV2Result.ini")["bill_zip_fullname"];
            // The zip is written under the till folder as Temp/Ali2Bill/<date>.zip and must not be
            // empty.
            Assert.Equal(Path.Combine(till.Dir, "Temp", "Ali2Bill", date + ".zip"), zip);
            Assert.True(new FileInfo(zip).Length > 0);
        }
    }
}
