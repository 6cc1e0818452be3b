/*
 * Drives the payment program once per call through the fixture's Wx method, passing
 * semicolon-separated key=value input and reading the result back as JSON. An optional callback
 * receives the running process and types into its windows with Till.Xdo, or kills it. Till.Paid
 * marks an auth code as paid before or during a run, and till.Ini reads the ini files the program
 * leaves behind. Each flow_no and auth code is built from the shared Flow value plus a two-digit
 * suffix, so tests that need different orders do not collide.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace QuariRel.Tests
{
    // Each WeChat job as the till runs it: examples/Till calls EvmetorWxpayMain.Main against the stand-in.
    public class WxJobTests : IClassFixture<Till>
    {
        readonly Till till;
        /// <summary>
        /// Random.Next excludes its upper bound, so Flow is a five-digit number from 10000 to
        /// 99998, fixed for the whole run. Each test adds its own suffix, for example Flow 54321
        /// plus "02" gives flow_no 5432102.
        /// </summary>
        static readonly string Flow = new Random().Next(10000, 99999).ToString();
        /// <summary>
        /// Xdo calls use this title prefix to find the payment window.
        /// </summary>
        const string Window = "微信支付  [";
        public WxJobTests(Till t) { till = t; }

        /// <summary>interface_type 6 with a code the test marked paid: a paid order's number.</summary>
        string PaidOrder(string n)
        {
            // The code is 19 characters: "13", five digits of Flow, the two-digit suffix and ten
            // zeros. Paid must run before Wx so the interface_type 6 call sees it as paid.
            string code = Till.Paid("auth_code", "13" + Flow + n + "0000000000");
            // Callers use total_fee 1250, which Type3QueryPaidOrder checks.
            JObject r = till.Wx("interface_type=6;sell_way=A;flow_no=" + Flow + n + ";total_fee=1250;auth_code=" + code);
            Assert.Equal(1, (int)r["wxpay_tradeflag"]);
            return (string)r["out_trade_no"];
        }

        [Fact]
        public void Type0Sale_CodeTypedWaitsUntilPaid()
        {
            string code = "13" + Flow + "010000000000";
            JObject r = till.Wx("interface_type=0;sell_way=A;flow_no=" + Flow + "01;total_fee=300",
                p => { Till.Xdo(Window, code, "Return"); Till.Xdo("处理中", null); Till.Paid("auth_code", code); });
            Assert.Equal(new object[] { 1, 300, code }, new object[] { (int)r["wxpay_tradeflag"], (int)r["total_fee"], (string)r["auth_code"] });
        }

        [Fact]
        public void Type0Sale_CutOffWhilePolling_ResumedNextTime()
        {
            string code = "13" + Flow + "110000000000", keys = "interface_type=0;sell_way=A;flow_no=" + Flow + "11;total_fee=300";
            // The process is killed three seconds into polling, before the code is paid, so Wx
            // yields null instead of a result.
            Assert.Null(till.Wx(keys, p => { Till.Xdo(Window, code, "Return"); Till.Xdo("处理中", null); System.Threading.Thread.Sleep(3000); p.Kill(); }));
            // The interrupted order's number is read from WxLastQueryOrder.ini and later compared
            // with the resumed result.
            string otn = till.Ini("WxLastQueryOrder.ini")["out_trade_no"];
            Till.Paid("auth_code", code);
            // The same keys are passed again, and the 提示 window is confirmed with Return. The
            // returned out_trade_no must equal the saved one, which shows that the pending order
            // was resumed rather than a new one started.
            JObject r = till.Wx(keys, p => Till.Xdo("提示", null, "Return"));
            Assert.Equal(new object[] { 1, otn }, new object[] { (int)r["wxpay_tradeflag"], (string)r["out_trade_no"] });
        }

        [Fact]
        public void Type0Sale_F2ChecksByOrderNumber_EscCancels()
        {
            string otn = PaidOrder("02");
            // F2 switches the window to lookup by order number. Entering an already paid order
            // returns flag 1 with PayClientOperType 1.
            JObject r = till.Wx("interface_type=0;sell_way=A;flow_no=" + Flow + "03;total_fee=300", p => { Till.Xdo(Window, null, "F2"); Till.Xdo(Window, otn, "Return"); });
            Assert.Equal(new object[] { 1, 1, otn }, new object[] { (int)r["wxpay_tradeflag"], (int)r["PayClientOperType"], (string)r["out_trade_no"] });
            // Escape on an untouched window returns flag 0.
            r = till.Wx("interface_type=0;sell_way=A;flow_no=" + Flow + "04;total_fee=300", p => Till.Xdo(Window, null, "Escape"));
            Assert.Equal(0, (int)r["wxpay_tradeflag"]);
        }

        /// <summary>The window centres itself on half the free width, over 1000 pixels on its own 2800-pixel screen.</summary>
        [Fact]
        public void Type0Sale_WindowOpensOnAWideScreen()
        {
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            // The old socket is removed first so that the wait loop cannot succeed before the new
            // server is up.
            File.Delete("/tmp/.X11-unix/X77");
            using (Process screen = Process.Start("Xvfb", ":77 -screen 0 2800x900x24"))
            {
                try
                {
                    // The loop waits up to 50 × 100 ms, that is five seconds, for Xvfb to create
                    // its socket.
                    for (int i = 0; i < 50 && !File.Exists("/tmp/.X11-unix/X77"); i++) Thread.Sleep(100);
                    // DISPLAY is an environment variable of the whole test process, so the program
                    // started next opens its window on the 2800×900 screen.
                    Environment.SetEnvironmentVariable("DISPLAY", ":77");
                    JObject r = till.Wx("interface_type=0;sell_way=A;flow_no=" + Flow + "21;total_fee=300", p => Till.Xdo(Window, null, "Escape"));
                    Assert.Equal(0, (int)r["wxpay_tradeflag"]);
                }
                finally
                {
                    // The finally block restores DISPLAY and stops Xvfb even when an assertion
                    // fails.
                    Environment.SetEnvironmentVariable("DISPLAY", display);
                    screen.Kill();
                }
            }
        }

        [Fact]
        public void Type0Refund()
        {
            string otn = PaidOrder("05");
            // sell_way B with out_trade_no refunds 500 of the 1250 paid by PaidOrder. The refund
            // id must begin with "R".
            JObject r = till.Wx("interface_type=0;sell_way=B;flow_no=" + Flow + "06;refund_fee=500;out_trade_no=" + otn);
            Assert.Equal(1, (int)r["wxpay_tradeflag"]);
            Assert.StartsWith("R", (string)r["refund_id"]);
        }

        [Fact]
        public void Type2UnifiedOrder_QrImage_Type3Query_Type5Reverse()
        {
            JObject r = till.Wx("interface_type=2;sell_way=A;flow_no=" + Flow + "07;total_fee=800");
            string otn = (string)r["out_trade_no"];
            Assert.StartsWith("weixin://", (string)r["code_url"]);
            Assert.True(File.Exists((string)r["qr_code_img_full_name"]));
            // The same flow_no 07 and out_trade_no are reused, so the query, the reversal and the
            // re-query all refer to the QR order created just before.
            r = till.Wx("interface_type=3;sell_way=A;flow_no=" + Flow + "07;total_fee=800;out_trade_no=" + otn);
            // NOTPAY must appear both in the JSON result and in WxpayResult.ini.
            Assert.Equal(new object[] { 0, "NOTPAY", "NOTPAY" }, new object[] { (int)r["wxpay_tradeflag"], (string)r["trade_state"], till.Ini("WxpayResult.ini")["trade_state"] });
            Assert.Equal(1, (int)till.Wx("interface_type=5;sell_way=A;flow_no=" + Flow + "07;total_fee=800;out_trade_no=" + otn)["wxpay_tradeflag"]);
            // After the type 5 call succeeds, the query reports REVOKED.
            Assert.Equal("REVOKED", (string)till.Wx("interface_type=3;sell_way=A;flow_no=" + Flow + "07;total_fee=800;out_trade_no=" + otn)["trade_state"]);
        }

        [Fact]
        public void Type3QueryPaidOrder()
        {
            string otn = PaidOrder("08");
            JObject r = till.Wx("interface_type=3;sell_way=A;flow_no=" + Flow + "08;total_fee=1250;out_trade_no=" + otn);
            Assert.Equal(new object[] { 1, "SUCCESS", 1250 }, new object[] { (int)r["wxpay_tradeflag"], till.Ini("WxpayResult.ini")["trade_state"], (int)r["total_fee"] });
        }

        [Fact]
        public void Type6PayWithoutWindow_PaidAndUnpaid()
        {
            PaidOrder("09");
            Assert.Equal("SUCCESS", till.Ini("WxpayResult.ini")["result_code"]);
            // This code was never passed to Paid, so the result stays USERPAYING with flag 0.
            JObject r = till.Wx("interface_type=6;sell_way=A;flow_no=" + Flow + "10;total_fee=100;auth_code=13" + Flow + "100000000000");
            Assert.Equal(new object[] { 0, "USERPAYING", "USERPAYING" }, new object[] { (int)r["wxpay_tradeflag"], (string)r["err_code"], till.Ini("WxpayResult.ini")["err_code"] });
        }

        [Fact]
        public void EmptyFlowNo_RefusedWithNotice()
        {
            // An empty flow_no makes the program show a notice, which is dismissed with Return. No
            // order number is produced.
            JObject r = till.Wx("interface_type=6;sell_way=A;flow_no=;total_fee=100;auth_code=1", p => Till.Xdo("OK", null, "Return"));
            Assert.Equal(new object[] { 0, null }, new object[] { (int)r["wxpay_tradeflag"], (string)r["out_trade_no"] });
        }
    }
}
