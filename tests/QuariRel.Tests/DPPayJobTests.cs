using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace QuariRel.Tests
{
    // Each DPPay job as a till runs it: QuariRel.exe 127.0.0.1 against the PayServer stand-in.
    public class DPPayJobTests : IClassFixture<Till>
    {
        readonly Till till;
        static readonly string Shop = new Random().Next(10000, 99999).ToString();
        public DPPayJobTests(Till t) { till = t; }

        string NewOrder(string flow)
        {
            // Creates a 20.00 QR order (type 7) and returns its vendorOrderId for later jobs.
            return till.Run("interface_type=7;softdog_id=12345678;branch_no=01;flow_no=" + Shop + flow + ";vendorShopId=" + Shop + ";amount=20.00;noDiscountAmount=0")["vendorOrderId"];
        }

        /// <summary>An order the customer paid (the test marks it paid) and its platform order code.</summary>
        string PaidOrder(string flow)
        {
            string vid = NewOrder(flow);
            // Marked paid on the server before type 11 asks for the platform's dpOrderCode.
            Till.Control("paid", "{\"vendorOrderId\":\"" + vid + "\",\"amount\":\"20.00\"}");
            return till.Run("interface_type=11;vendorOrderId=" + vid + ";vendorShopId=" + Shop)["dpOrderCode"];
        }

        [Fact]
        public void Type1And2And9_UploadQueryAndDeleteShopMapping()
        {
            var up = till.Run("interface_type=1;dpShopId=101;vendorShopId=" + Shop + ";shopName=A;shopAddress=B;shopAccountId=0;phone=1");
            Assert.Equal("1", up["status"]);
            Assert.Equal("1", up["dppay_tradeflag"]);
            Assert.Equal("1", till.Run("interface_type=2;dpShopId=101;vendorShopId=" + Shop)["dppay_tradeflag"]);
            Assert.Equal("200", till.Run("interface_type=9;vendorShopId=" + Shop)["resultCode"]);
            // After the delete, the same query returns 0.
            Assert.Equal("0", till.Run("interface_type=2;dpShopId=101;vendorShopId=" + Shop)["dppay_tradeflag"]);
        }

        [Fact]
        public void Type3And4_QueryAndConsumeVoucher()
        {
            string sn = "SV" + Shop;
            // price 50 and marketPrice 80 come back formatted as 50.0 and 80.0.
            Till.Control("voucher", "{\"serial\":\"" + sn + "\",\"price\":\"50\",\"marketPrice\":\"80\"}");
            var q = till.Run("interface_type=3;serialNumber=" + sn + ";vendorShopId=" + Shop);
            Assert.Equal(new[] { "1", "200", "50.0", "80.0" }, new[] { q["status"], q["code"], q["price"], q["marketPrice"] });
            // The voucher's entry is cut out of {"<serial>":{...}} by position: it must parse whole.
            Assert.Equal("200", till.Run("interface_type=4;serialNumber=" + sn + ";vendorShopId=" + Shop)["code"]);
            // Consuming the same serial a second time answers 1002.
            Assert.Equal("1002", till.Run("interface_type=4;serialNumber=" + sn + ";vendorShopId=" + Shop)["code"]);
        }

        [Fact]
        public void Type3_UnknownVoucher()
        {
            // A serial that was never registered answers 1001.
            Assert.Equal("1001", till.Run("interface_type=3;serialNumber=NONE" + Shop + ";vendorShopId=" + Shop)["code"]);
        }

        [Fact]
        public void Type5_PayDialog_CodeTypedThenPaid()
        {
            string code = "DPC" + Shop + "5";
            // Types the code and presses Return in the window whose title starts with 支付, then
            // marks that code paid so the dialog's wait ends.
            var r = till.Run("interface_type=5;softdog_id=12345678;branch_no=01;flow_no=" + Shop + "5;vendorShopId=" + Shop + ";amount=9.90",
                () => { Till.Xdo("支付", code, "Return"); Till.Control("paid", "{\"auth_code\":\"" + code + "\"}"); });
            Assert.Equal("1", r["dppay_tradeflag"]);
            Assert.Equal("9.90", r["userPayAmount"]);
            // vendorOrderId begins with softdog_id, branch_no and flow_no joined: 12345678 + 01 +
            // Shop + 5.
            Assert.StartsWith("1234567801" + Shop + "5", r["vendorOrderId"]);
        }

        [Fact]
        public void Type5_EmptyCodeIsRefusedAndEscCancels()
        {
            // Return on an empty code is refused and Escape closes the dialog; the result holds
            // only dppay_tradeflag=0.
            var r = till.Run("interface_type=5;flow_no=6;vendorShopId=" + Shop + ";amount=1", () => Till.Xdo("支付", null, "Return", "Escape"));
            Assert.Equal(new Dictionary<string, string> { { "dppay_tradeflag", "0" } }, r);
        }

        [Fact]
        public void Type6_RefundPaidOrder_UnpaidIsNot()
        {
            string dp = PaidOrder("6");
            var r = till.Run("interface_type=6;dpOrderCode=" + dp + ";vendorShopId=" + Shop);
            Assert.Equal(new[] { "1", "1" }, new[] { r["refundStatus"], r["dppay_tradeflag"] });
            // The unknown order code DPNONE is not refunded, so refundStatus is 0.
            Assert.Equal("0", till.Run("interface_type=6;dpOrderCode=DPNONE;vendorShopId=" + Shop)["refundStatus"]);
        }

        [Fact]
        public void Type7_CreateOrder_QrCodeAndNumber()
        {
            var r = till.Run("interface_type=7;branch_no=01;flow_no=77;random_no_len=4;vendorShopId=" + Shop + ";amount=12.50;noDiscountAmount=0");
            // With no softdog_id, the id starts with eight zeros where Type5's 12345678 stands,
            // then branch 01 and flow 77, then random_no_len=4 digits: 16 digits in all.
            Assert.Matches("^000000000177[0-9]{4}$", r["orderId"]);
            Assert.Equal(r["orderId"], r["vendorOrderId"]);
            // The QR text carries shop, order id and amount as query parameters; the same text
            // goes to dpqrcode_out.txt, and an image goes to dp_qrcode/<orderId>.jpg.
            Assert.Contains("vendorShopId=" + Shop + "&orderId=" + r["orderId"] + "&amount=12.50&", r["qr_code"]);
            Assert.Equal(r["qr_code"], File.ReadAllText(Path.Combine(till.Dir, "dpqrcode_out.txt")));
            Assert.True(File.Exists(Path.Combine(till.Dir, "dp_qrcode", r["orderId"] + ".jpg")));
        }

        [Fact]
        public void Type8_QueryWaitsForPaidOrder()
        {
            string vid = NewOrder("8");
            Till.Control("paid", "{\"vendorOrderId\":\"" + vid + "\",\"amount\":\"20.00\"}");
            // The order is already paid, so the query reports status 1 with the same
            // vendorOrderId.
            var r = till.Run("interface_type=8;vendorOrderId=" + vid + ";vendorShopId=" + Shop);
            Assert.Equal(new[] { "1", "1", vid }, new[] { r["dppay_tradeflag"], r["status"], r["vendorOrderId"] });
        }

        [Fact]
        public void Type10_ShowsGivenQrCode()
        {
            var r = till.Run("interface_type=10;vendorOrderId=Q" + Shop + ";qr_code=http://127.0.0.1/q");
            Assert.Equal("1", r["dppay_tradeflag"]);
            // The image is named by the given vendorOrderId; no new order is created.
            Assert.True(File.Exists(Path.Combine(till.Dir, "dp_qrcode", "Q" + Shop + ".jpg")));
        }

        [Fact]
        public void Type11_QueryQrOrder_UnpaidThenPaid()
        {
            string vid = NewOrder("11");
            var r = till.Run("interface_type=11;vendorOrderId=" + vid + ";vendorShopId=" + Shop);
            // For an unpaid order the call succeeds (code 200), but dppay_tradeflag is 0.
            Assert.Equal(new[] { "200", "0" }, new[] { r["code"], r["dppay_tradeflag"] });
            Till.Control("paid", "{\"vendorOrderId\":\"" + vid + "\",\"amount\":\"20.00\"}");
            r = till.Run("interface_type=11;vendorOrderId=" + vid + ";vendorShopId=" + Shop);
            Assert.Equal(new[] { "1", "1", "20.00" }, new[] { r["dppay_tradeflag"], r["status"], r["userPayAmount"] });
        }

        [Fact]
        public void Type12_ConfirmOrder_TwiceStillConfirmed()
        {
            string dp = PaidOrder("12");
            var r = till.Run("interface_type=12;dpOrderCode=" + dp + ";vendorShopId=" + Shop);
            Assert.Equal(new[] { "1", "1", "1" }, new[] { r["content_verifyStatus"], r["tmsOrderDTO_VerifyStatus"], r["dppay_tradeflag"] });
            r = till.Run("interface_type=12;dpOrderCode=" + dp + ";vendorShopId=" + Shop);
            // A second confirm reports content_verifyStatus 2, while dppay_tradeflag stays 1.
            Assert.Equal(new[] { "2", "1" }, new[] { r["content_verifyStatus"], r["dppay_tradeflag"] });
        }

        [Fact]
        public void UnknownTypeOrBadInput_OnlyFlagZero_OldResultGone()
        {
            // A successful job fills DPPayResult.ini first, so the exact-dictionary asserts that
            // follow prove its old keys were removed.
            till.Run("interface_type=7;flow_no=1;vendorShopId=1;amount=1");
            Assert.Equal(new Dictionary<string, string> { { "dppay_tradeflag", "0" } }, till.Run("interface_type=13"));
            // An empty dpShopId is bad input and gives the same lone flag.
            Assert.Equal(new Dictionary<string, string> { { "dppay_tradeflag", "0" } }, till.Run("interface_type=1;dpShopId=;vendorShopId=" + Shop));
        }
    }
}
