/*
 * Runs Till.exe in Alipay mode for the older pay dialog. It writes [Alipay] input from
 * semicolon-separated keys and parses the JSON the program prints. The callback answers the
 * windows with Till.Xdo, and Till.Paid marks a flow paid on the server.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace QuariRel.Tests
{
    // Each old Alipay job as the till runs it: examples/Till shows dorredex.FrmPayBarCode against the stand-in.
    public class OldAlipayTests : IClassFixture<Till>
    {
        readonly Till till;
        /// <summary>
        /// "A" plus five random digits; Substring(1) drops the letter where the digits become part
        /// of a payment code.
        /// </summary>
        static readonly string Flow = "A" + new Random().Next(10000, 99999);
        public OldAlipayTests(Till t) { till = t; }

        JObject Ali(string keys, Action whileOpen)
        {
            File.WriteAllText(Path.Combine(till.Dir, "TillInput.ini"), "[Alipay]\r\n" + keys.Replace(";", "\r\n") + "\r\n");
            return JObject.Parse(till.Start("Till.exe", "Alipay TillInput.ini", p => whileOpen?.Invoke()));
        }

        [Fact]
        public void Pay_CodeTypedPolledUntilPaid_ThenRefund()
        {
            JObject r = Ali("InArgs=0;flow_no=" + Flow + "1;pay_amt=12.50",
                () => { Till.Xdo("Till", "28" + Flow.Substring(1) + "11111111111", "Return"); Till.Xdo("等待交互", null); Till.Paid("flow_no", Flow + "1"); });
            // A paid job gives IsCancel false, with the amount returned as _returnMoney and the
            // flow number as _returnMemo.
            Assert.Equal(new object[] { false, 12.50m, Flow + "1" }, new object[] { (bool)r["IsCancel"], (decimal)r["_returnMoney"], (string)r["_returnMemo"] });
            // InArgs=1 on the same flow and amount refunds it after Return in the window.
            r = Ali("InArgs=1;flow_no=" + Flow + "1;pay_amt=12.50", () => Till.Xdo("Till", null, "Return"));
            Assert.Equal(new object[] { false, 12.50m }, new object[] { (bool)r["IsCancel"], (decimal)r["_returnMoney"] });
        }

        // Unpaid: the wait dialog asks at the third, sixth and ninth query; the cashier gives up at the ninth.
        [Fact]
        public void Pay_Unpaid_PromptsAtThirdSixthNinthQuery_CashierCancels()
        {
            JObject r = Ali("InArgs=0;flow_no=" + Flow + "3;pay_amt=3.00", () =>
            {
                Till.Xdo("Till", "28" + Flow.Substring(1) + "33333333333", "Return");
                // Each prompt is answered in turn and has to close before the next one is looked
                // for.
                foreach (string[] answer in new[] { new[] { "OK", "Return" }, new[] { "Cancel", "Return" }, new[] { "Cancel", "Escape" } })
                    Till.Gone(Till.Xdo(answer[0], null, answer[1]));
            });
            Assert.Equal(new object[] { true, 0m }, new object[] { (bool)r["IsCancel"], (decimal)r["_returnMoney"] });
        }

        [Fact]
        public void EmptyCodeRefused_EscCancels()
        {
            JObject r = Ali("InArgs=0;flow_no=" + Flow + "2;pay_amt=1.00", () => { Till.Xdo("Till", null, "Return"); Till.Xdo("Till", null, "Escape"); });
            Assert.Equal(new object[] { true, 0m }, new object[] { (bool)r["IsCancel"], (decimal)r["_returnMoney"] });
        }
    }
}
