// Stands in for the payment servers that the payment bridge posts to and that can't be had:
// Dianping's DPPay gateway on 127.0.0.1:18711 (/dppay/...), the Alipay server on 18911
// (/PayServer/..., Alipay 2.0 and the old CreatAndPay1/PayQuery1/Refund1) and the WeChat Pay
// server on 18916 (/wxpay/...). It keeps shop mappings, vouchers, orders and refunds in memory and
// answers from them; request_data sealed by the RsaHelper stand-in is opened with StandInKey.
// It is a billing service: an order stays unpaid and a voucher unknown unless a test's own call to
// /control/paid or /control/voucher says otherwise.
//
// Start: mono PayServer.exe
// Control, on any of the three ports (query string or form fields):
//   POST /control/paid?out_trade_no=K[&amount=A]  order number K (WeChat/Alipay out_trade_no, old Alipay flow_no,
//                                                 Dianping vendorOrderId) is paid, now or when it is made
//   POST /control/paid?auth_code=C                every order paid with customer code C is paid
//   POST /control/voucher?serial=S[&price=P&marketPrice=M]  Dianping voucher S is issued and unused
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    class Order
    {
        public string Kind, Key, Code, TradeNo, ShopId, DpOrderCode, Serial;
        public decimal Amount, NoDiscount, Refunded;
        public string State = "WAIT"; // WAIT, PAID, CLOSED
        public bool Native, Revoked, Verified;
        public int Polls;
        public DateTime Created = DateTime.Now, PaidAt;
        public List<Refund> Refunds = new List<Refund>();
    }

    class Refund
    {
        public string No, Id;
        public decimal Amount;
        public DateTime Time = DateTime.Now;
    }

    class Voucher
    {
        public string Serial;
        public decimal Price, MarketPrice;
        public int Status = 1; // 1 issued and unused, 2 consumed
    }

    class BadRequest : Exception
    {
        public BadRequest(string msg) : base(msg) { }
    }

    static class Program
    {
        static readonly object Sync = new object();
        static readonly List<Order> Orders = new List<Order>();
        static readonly HashSet<string> PaidKeys = new HashSet<string>(), PaidCodes = new HashSet<string>();
        static readonly Dictionary<string, decimal> PaidAmounts = new Dictionary<string, decimal>();
        static readonly Dictionary<string, JObject> Shops = new Dictionary<string, JObject>();
        static readonly Dictionary<string, Voucher> Vouchers = new Dictionary<string, Voucher>();
        static int Seq;
        /// <summary>How many WeChat order queries answer USERPAYING before an unpaid micropay order reads NOTPAY.</summary>
        const int UserPayingPolls = 3;

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            foreach (int port in new[] { 18711, 18911, 18916 }) listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("PayServer stand-in on 127.0.0.1: 18711 /dppay, 18911 /PayServer, 18916 /wxpay, /control on each");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath, body;
            int port = req.LocalEndPoint.Port, status = 200;
            using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            string reply = null, type = "application/json; charset=utf-8";
            byte[] bytes = null;
            try
            {
                JObject j = Parse(body, req.QueryString);
                lock (Sync) reply = Route(port, path, j, req.Url.Host, out bytes);
                if (bytes != null) type = "application/zip";
                else if (reply == null) { status = 404; reply = Json(O("error", "no such endpoint: " + path)); }
            }
            catch (BadRequest ex)
            {
                if (path.StartsWith("/control/")) { status = 400; reply = Json(O("error", ex.Message)); }
                else if (port == 18916) reply = Json(O("return_code", "FAIL", "return_msg", ex.Message));
                else if (port == 18711) reply = Json(O("code", 400, "msg", ex.Message, "content", null));
                else if (path.Contains("V2")) reply = Json(O(AliName(path), O("code", "40002", "msg", "Invalid Arguments", "sub_code", "isv.invalid-parameter", "sub_msg", ex.Message)));
                else reply = Json(O("is_success", "F", "error", ex.Message));
            }
            catch (Exception ex)
            {
                status = 500;
                reply = Json(O("error", ex.Message));
            }
            bytes = bytes ?? Encoding.UTF8.GetBytes(reply);
            Console.WriteLine("{0:HH:mm:ss} {1} {2} {3} -> {4} {5}", DateTime.Now, port, req.HttpMethod, path, status,
                reply == null ? bytes.Length + " bytes" : reply.Length > 300 ? reply.Substring(0, 300) + "..." : reply);
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("reply failed: " + ex.Message);
            }
        }

        static string Route(int port, string path, JObject j, string host, out byte[] bytes)
        {
            bytes = null;
            string[] seg = path.Trim('/').Split('/');
            if (seg.Length == 2 && seg[0] == "control") return Control(seg[1], j);
            if (port == 18916 && seg.Length == 2 && seg[0] == "wxpay") return Wx(seg[1], j);
            if (port == 18711 && seg.Length == 2 && seg[0] == "dppay") return Dp(seg[1], j);
            if (port != 18911 || seg[0] != "PayServer" || seg.Length < 2) return null;
            switch (seg[1])
            {
                case "CreatAndPay1":
                case "PayQuery1":
                case "Refund1":
                    return Ali1(seg[1], j);
                case "billdownload":
                    bytes = Bill(S(j, "bill_date"), First(S(j, "bill_type"), "trade"));
                    return null;
                default:
                    return Ali(seg[1], j, host);
            }
        }

        #region WeChat Pay (18916)

        // request_data (RsaEncrypt, "\n"): 005 sends appid, mch_id, sub_mch_id, key, out_trade_no,
        // total_fee (fen), auth_code; 002 sends appid, mch_id, sub_mch_id, key, vendorOrderId, amount (yuan).
        static string Wx(string name, JObject j)
        {
            if (name == "nettest") return Json(O("req_time", S(j, "req_time"), "rsp_time", Now()));
            string[] p = Open(j, "\n");
            bool fen = p.Length >= 7;
            string key = First(At(p, 4), S(j, "out_trade_no")), code = First(At(p, 6), S(j, "auth_code"));
            decimal amount = fen ? Dec(At(p, 5)) / 100 : Dec(At(p, 5));
            Order o = key != "" ? Find("wx", key) : FindTrade("wx", S(j, "transaction_id"));
            if (o != null) Refresh(o);
            switch (name)
            {
                case "micropay":
                case "unifiedorder":
                    if (key == "") return WxFail("PARAM_ERROR", "缺少参数 out_trade_no");
                    if (amount <= 0) return WxFail("PARAM_ERROR", "total_fee 无效");
                    if (name == "micropay" && code == "") return WxFail("AUTH_CODE_INVALID", "付款码为空");
                    if (o == null)
                    {
                        o = NewOrder("wx", key, name == "micropay" ? code : "", amount);
                        o.Native = name == "unifiedorder";
                    }
                    if (name == "unifiedorder")
                        return WxOk(o, "trade_type", "NATIVE", "prepay_id", "wx" + o.TradeNo, "code_url", "weixin://wxpay/bizpayurl?pr=" + o.TradeNo);
                    if (o.State == "PAID") return WxOk(o);
                    if (o.State == "CLOSED") return WxFail("ORDERREVERSED", "订单已撤销");
                    return WxFail("USERPAYING", "需要用户输入支付密码");
                case "orderquery":
                    if (o == null) return WxFail("ORDERNOTEXIST", "此交易订单号不存在");
                    if (o.State == "WAIT" && !o.Native) o.Polls++;
                    string state = WxState(o);
                    return WxOk(o, "trade_state", state, "trade_state_desc", state == "SUCCESS" ? "支付成功" : state == "USERPAYING" ? "用户支付中" : state == "NOTPAY" ? "未支付" : state);
                case "reverse":
                    if (o == null) return WxFail("ORDERNOTEXIST", "此交易订单号不存在", "recall", "N");
                    if (o.Refunds.Count > 0) return WxFail("TRADE_STATE_ERROR", "订单已退款，不能撤销", "recall", "N");
                    if (o.State == "PAID") o.Refunded = o.Amount;
                    o.State = "CLOSED";
                    o.Revoked = true;
                    // The recall flag is always "N", so a caller is never asked to retry the
                    // reversal; WeChat Pay sets recall to "Y" when the reversal must be sent
                    // again.
                    return WxOk(o, "recall", "N");
                case "refund":
                    if (o == null) return WxFail("ORDERNOTEXIST", "此交易订单号不存在");
                    if (o.State != "PAID") return WxFail("TRADE_STATE_ERROR", "订单未支付，不能退款");
                    string no = S(j, "out_refund_no");
                    if (no == "") return WxFail("PARAM_ERROR", "缺少参数 out_refund_no");
                    Refund rf = o.Refunds.FirstOrDefault(x => x.No == no) ?? AddRefund(o, no, Dec(S(j, "refund_fee")) / 100);
                    if (rf == null) return WxFail("REFUND_FEE_INVALID", "退款金额无效或超过可退金额");
                    return WxOk(o, "out_refund_no", rf.No, "refund_id", rf.Id, "refund_fee", Fen(rf.Amount));
                case "refundquery":
                    if (o == null) o = Orders.FirstOrDefault(x => x.Kind == "wx" && x.Refunds.Any(r => r.No == S(j, "out_refund_no")));
                    if (o == null || o.Refunds.Count == 0) return WxFail("REFUNDNOTEXIST", "退款订单查询失败");
                    StringBuilder xml = new StringBuilder("<xml><return_code>SUCCESS</return_code><result_code>SUCCESS</result_code>");
                    xml.AppendFormat("<out_trade_no>{0}</out_trade_no><refund_count>{1}</refund_count>", o.Key, o.Refunds.Count);
                    for (int i = 0; i < o.Refunds.Count; i++)
                        xml.AppendFormat("<out_refund_no_{0}>{1}</out_refund_no_{0}><refund_id_{0}>{2}</refund_id_{0}><refund_fee_{0}>{3}</refund_fee_{0}><refund_status_{0}>SUCCESS</refund_status_{0}>",
                            i, o.Refunds[i].No, o.Refunds[i].Id, Fen(o.Refunds[i].Amount));
                    return WxOk(o, "refund_count", o.Refunds.Count, "org_xml_wx", xml.Append("</xml>").ToString());
            }
            return null;
        }

        static string WxState(Order o)
        {
            if (o.State == "PAID") return o.Refunds.Count > 0 ? "REFUND" : "SUCCESS";
            if (o.State == "CLOSED") return o.Revoked ? "REVOKED" : "CLOSED";
            // An unpaid micropay order reads USERPAYING for its first UserPayingPolls queries and
            // NOTPAY after that, whatever the customer does. In WeChat Pay this state follows the
            // customer's action, not a count of queries. For example, with UserPayingPolls at 3,
            // queries one to three give USERPAYING and the fourth gives NOTPAY.
            return !o.Native && o.Polls <= UserPayingPolls ? "USERPAYING" : "NOTPAY";
        }

        static string WxOk(Order o, params object[] more)
        {
            JObject r = O("return_code", "SUCCESS", "return_msg", "OK", "result_code", "SUCCESS",
                "out_trade_no", o.Key, "total_fee", Fen(o.Amount));
            if (o.PaidAt != default(DateTime))
            {
                r["transaction_id"] = o.TradeNo;
                r["time_end"] = o.PaidAt.ToString("yyyyMMddHHmmss");
            }
            return Json(Merge(r, O(more)));
        }

        static string WxFail(string errCode, string des, params object[] more)
        {
            return Json(Merge(O("return_code", "SUCCESS", "return_msg", "OK", "result_code", "FAIL", "err_code", errCode, "err_code_des", des), O(more)));
        }

        #endregion

        #region Alipay 2.0 (18911)

        // request_data (RsaEncrypt/LibEncrypt, "[sp]"): app_id, store_id, total_amount, trade_no,
        // private key part 1, Alipay public key part 1, auth_code. out_trade_no and the refund fields travel in plain JSON.
        static string Ali(string name, JObject j, string host)
        {
            if (name == "nettest") return Json(O("req_time", S(j, "req_time"), "rsp_time", Now()));
            string resp = AliName("/" + name);
            if (resp == null) return null;
            string[] p = Open(j, "[sp]");
            string key = S(j, "out_trade_no"), tradeNo = First(At(p, 3), S(j, "trade_no")), code = First(At(p, 6), S(j, "auth_code"));
            decimal amount = Dec(First(At(p, 2), S(j, "total_amount")));
            Order o = (key != "" ? Find("ali", key) : null) ?? FindTrade("ali", tradeNo);
            if (o != null) Refresh(o);
            switch (name)
            {
                case "AlipayV2pay":
                case "AlipayV2precreate":
                    if (key == "") return AliErr(resp, "40002", "isv.missing-parameter", "缺少参数 out_trade_no");
                    if (amount <= 0) return AliErr(resp, "40002", "isv.invalid-parameter", "total_amount 无效");
                    if (name == "AlipayV2pay" && code == "") return AliErr(resp, "40004", "ACQ.PAYMENT_AUTH_CODE_INVALID", "支付授权码无效");
                    if (o == null)
                    {
                        o = NewOrder("ali", key, name == "AlipayV2pay" ? code : "", amount);
                        o.Native = name == "AlipayV2precreate";
                    }
                    if (name == "AlipayV2precreate")
                        return AliOk(resp, o, "qr_code", "http://" + host + ":18911/PayServer/qr/" + o.TradeNo);
                    if (o.State == "PAID") return AliOk(resp, o, "gmt_payment", o.PaidAt.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (o.State == "CLOSED") return AliErr(resp, "40004", "ACQ.TRADE_HAS_CLOSE", "交易已经关闭");
                    return Json(O(resp, O("code", "10003", "msg", "等待用户付款", "trade_no", o.TradeNo, "out_trade_no", o.Key, "total_amount", Money(o.Amount)), "sign", ""));
                case "AlipayV2query":
                    if (o == null) return AliErr(resp, "40004", "ACQ.TRADE_NOT_EXIST", "交易不存在");
                    return AliOk(resp, o, "trade_status", AliState(o));
                case "AlipayV2refund":
                    if (o == null) return AliErr(resp, "40004", "ACQ.TRADE_NOT_EXIST", "交易不存在");
                    if (o.State != "PAID") return AliErr(resp, "40004", "ACQ.TRADE_STATUS_ERROR", "交易状态不合法");
                    string no = First(S(j, "out_request_no"), o.Key);
                    Refund old = o.Refunds.FirstOrDefault(x => x.No == no);
                    decimal amt = Dec(S(j, "refund_amount"));
                    if (old == null && amt <= 0) return AliErr(resp, "40002", "isv.invalid-parameter", "refund_amount 无效");
                    if (old == null && AddRefund(o, no, amt) == null) return AliErr(resp, "40004", "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL", "退款金额超限");
                    return AliOk(resp, o, "fund_change", old == null ? "Y" : "N", "refund_fee", Money(o.Refunded), "out_request_no", no,
                        "gmt_refund_pay", o.Refunds.First(x => x.No == no).Time.ToString("yyyy-MM-dd HH:mm:ss"));
                case "AlipayV2cancel":
                    if (o == null) return AliErr(resp, "40004", "ACQ.TRADE_NOT_EXIST", "交易不存在", "retry_flag", "N");
                    string action = o.State == "PAID" ? "refund" : "close";
                    if (o.State == "PAID") o.Refunded = o.Amount;
                    o.State = "CLOSED";
                    return AliOk(resp, o, "retry_flag", "N", "action", action);
                case "AlipayV2close":
                    if (o == null) return AliErr(resp, "40004", "ACQ.TRADE_NOT_EXIST", "交易不存在");
                    if (o.State == "PAID") return AliErr(resp, "40004", "ACQ.TRADE_STATUS_ERROR", "交易状态不合法");
                    o.State = "CLOSED";
                    return AliOk(resp, o);
                case "AlipayV2billurl":
                    string date = S(j, "bill_date"), type = First(S(j, "bill_type"), "trade");
                    if (date == "") return AliErr(resp, "40002", "isv.missing-parameter", "缺少参数 bill_date");
                    return Json(O(resp, O("code", "10000", "msg", "Success", "bill_download_url",
                        "http://" + host + ":18911/PayServer/billdownload?bill_type=" + Uri.EscapeDataString(type) + "&bill_date=" + Uri.EscapeDataString(date)), "sign", ""));
            }
            return null;
        }

        static string AliName(string path)
        {
            string[] names = { "pay", "query", "refund", "precreate", "cancel", "close" };
            string n = path.Substring(path.LastIndexOf('/') + 1);
            if (n == "AlipayV2billurl") return "alipay_data_dataservice_bill_downloadurl_query_response";
            return names.Any(x => n == "AlipayV2" + x) ? "alipay_trade_" + n.Substring(8) + "_response" : null;
        }

        static string AliState(Order o)
        {
            if (o.State == "WAIT") return "WAIT_BUYER_PAY";
            return o.State == "PAID" && o.Refunded < o.Amount ? "TRADE_SUCCESS" : "TRADE_CLOSED";
        }

        static string AliOk(string resp, Order o, params object[] more)
        {
            bool paid = o.PaidAt != default(DateTime);
            JObject r = O("code", "10000", "msg", "Success", "trade_no", o.TradeNo, "out_trade_no", o.Key, "total_amount", Money(o.Amount),
                "receipt_amount", Money(paid ? o.Amount : 0), "buyer_pay_amount", Money(paid ? o.Amount : 0),
                "send_pay_date", paid ? o.PaidAt.ToString("yyyy-MM-dd HH:mm:ss") : null);
            // The sign field is always an empty string, whereas Alipay's open API signs each
            // response with the platform's key.
            return Json(O(resp, Merge(r, O(more)), "sign", ""));
        }

        static string AliErr(string resp, string code, string subCode, string subMsg, params object[] more)
        {
            return Json(O(resp, Merge(O("code", code, "msg", code == "40002" ? "Invalid Arguments" : "Business Failed", "sub_code", subCode, "sub_msg", subMsg), O(more)), "sign", ""));
        }

        /// <summary>A zip holding one CSV of the Alipay 2.0 orders made on bill_date (yyyy-MM-dd or yyyy-MM).</summary>
        static byte[] Bill(string date, string type)
        {
            StringBuilder csv = new StringBuilder("out_trade_no,trade_no,total_amount,refund_amount,trade_status,gmt_create\r\n");
            foreach (Order o in Orders.Where(x => x.Kind == "ali" && date != "" && x.Created.ToString("yyyy-MM-dd").StartsWith(date)))
                csv.AppendFormat("{0},{1},{2},{3},{4},{5:yyyy-MM-dd HH:mm:ss}\r\n", o.Key, o.TradeNo, Money(o.Amount), Money(o.Refunded), AliState(o), o.Created);
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(date + "_" + type + ".csv").Open(), new UTF8Encoding(true)))
                    w.Write(csv.ToString());
                return ms.ToArray();
            }
        }

        #endregion

        #region Old Alipay (18911, CreatAndPay1 / PayQuery1 / Refund1)

        // The whole PayInfo in plain JSON. Order: out_trade_no, else flow_no; amount: total_fee, else
        // pay_amt; customer's code: dynamic_id, auth_code, barcode or bar_code.
        static string Ali1(string name, JObject j)
        {
            string key = First(S(j, "out_trade_no"), S(j, "flow_no"));
            string code = First(S(j, "dynamic_id"), S(j, "auth_code"), S(j, "barcode"), S(j, "bar_code"));
            decimal amount = Math.Abs(Dec(First(S(j, "total_fee"), S(j, "pay_amt"))));
            Order o = name == "Refund1"
                ? FindTrade("ali1", S(j, "trade_no")) ?? Find("ali1", S(j, "out_trade_no")) ?? Find("ali1", S(j, "flow_no"))
                : Find("ali1", key) ?? FindTrade("ali1", S(j, "trade_no"));
            if (o != null) Refresh(o);
            if (name == "CreatAndPay1")
            {
                if (key == "") throw new BadRequest("ILLEGAL_ARGUMENT: out_trade_no/flow_no");
                if (code == "") return Ali1Fail("ORDER_FAIL", "INVALID_DYNAMIC_ID", "付款码为空");
                if (amount <= 0) return Ali1Fail("ORDER_FAIL", "TOTAL_FEE_INVALID", "金额无效");
                if (o == null) o = NewOrder("ali1", key, code, amount);
                if (o.State == "CLOSED") return Ali1Fail("ORDER_FAIL", "TRADE_HAS_CLOSE", "交易已经关闭");
                return Ali1Ok(o, "result_code", o.State == "PAID" ? "ORDER_SUCCESS_PAY_SUCCESS" : "ORDER_SUCCESS_PAY_INPROCESS");
            }
            if (o == null) return Ali1Fail("FAIL", "TRADE_NOT_EXIST", "交易不存在");
            if (name == "PayQuery1") return Ali1Ok(o, "result_code", "SUCCESS", "trade_status", AliState(o));
            if (o.State != "PAID") return Ali1Fail("FAIL", "TRADE_STATUS_NOT_AVAILD", "交易状态不允许退款");
            string no = First(S(j, "out_request_no"), o.Key);
            if (o.Refunds.All(x => x.No != no)
                && AddRefund(o, no, Math.Abs(Dec(First(S(j, "refund_amount"), S(j, "refund_fee"), S(j, "pay_amt"), S(j, "total_fee"))))) == null)
                return Ali1Fail("FAIL", "REFUND_AMT_RESTRICTION", "退款金额超限");
            return Ali1Ok(o, "result_code", "SUCCESS", "refund_fee", Money(o.Refunded));
        }

        static string Ali1Ok(Order o, params object[] more)
        {
            return Json(Merge(O("is_success", "T", "out_trade_no", o.Key, "trade_no", o.TradeNo, "total_fee", Money(o.Amount)), O(more)));
        }

        static string Ali1Fail(string result, string detail, string des)
        {
            return Json(O("is_success", "T", "result_code", result, "detail_error_code", detail, "detail_error_des", des));
        }

        #endregion

        #region DPPay (18711)

        // dpreq: { dptesturl, session_id, version, cv_content (JSON text), request_data (sealed, "[sp]") }.
        // Values in request_data come first; cv_content fills what it lacks (see each case for the order).
        static string Dp(string name, JObject j)
        {
            string cvText = S(j, "cv_content");
            JObject cv = cvText.StartsWith("{") ? JObject.Parse(cvText) : new JObject();
            JObject info = cv["vendorOrderInfo"] as JObject ?? new JObject();
            string[] p = Open(j, "[sp]");
            object content;
            switch (name)
            {
                case "uploadShopMapping": // dpShopId, vendorShopId, shopAccountId
                    string dp = First(At(p, 0), NZ(S(cv, "dpShopId"))), vendor = First(At(p, 1), NZ(S(cv, "vendorShopId")));
                    if (dp == "" || vendor == "") throw new BadRequest("缺少 dpShopId 或 vendorShopId");
                    JObject shop = O("dpShopId", Id(dp), "vendorShopId", Id(vendor), "shopAccountId", Id(First(At(p, 2), NZ(S(cv, "shopAccountId")), "0")),
                        "shopName", S(cv, "shopName"), "shopAddress", S(cv, "shopAddress"), "phone", S(cv, "phone"), "status", 1);
                    Shops[vendor] = shop;
                    content = O("successfullyUploadedShops", new JArray(shop), "failedUploadedShops", new JArray());
                    break;
                case "queryShopMapping": // 0, dpShopId, vendorShopId
                    List<string> dps = Ids(cv["dpShopIdList"]), vendors = Ids(cv["vendorShopIdList"]);
                    if (At(p, 1) != "") dps.Add(At(p, 1));
                    if (At(p, 2) != "") vendors.Add(At(p, 2));
                    bool all = S(cv, "isTotalQuery").ToLower() == "true";
                    content = O("shopMappingInfo", new JArray(Shops.Values.Where(s => all || dps.Contains(S(s, "dpShopId")) || vendors.Contains(S(s, "vendorShopId")))));
                    break;
                case "delShopMapping": // vendorShopId, time stamp
                    content = O("resultCode", Shops.Remove(First(At(p, 0), NZ(S(cv, "vendorShopId")))) ? 200 : 404);
                    break;
                case "simplequerydealinfor": // serialNumber, vendorShopId
                    Voucher v = Find(Serial(p, cv));
                    content = v == null
                        ? O("code", 1001, "status", 0, "message", "券码不存在", "marketPrice", 0m, "price", 0m)
                        : O("code", 200, "status", v.Status, "message", v.Status == 1 ? "可使用" : "已使用", "marketPrice", v.MarketPrice, "price", v.Price);
                    break;
                case "simpleconsume": // serialNumber, vendorShopId; compact {"<serial>":{code,message}}
                    string serial = Serial(p, cv);
                    Voucher c = Find(serial);
                    JObject one = c == null ? O("code", 1001, "message", "券码不存在")
                        : c.Status != 1 ? O("code", 1002, "message", "券码已使用") : O("code", 200, "message", "验券成功");
                    if (c != null) c.Status = 2;
                    content = O(serial, one);
                    break;
                case "huiVendorSwipeNotify": // vendorShopId, vendorOrderId, amount, noDiscountAmount, dpCodeString
                    string vid = First(At(p, 1), S(info, "vendorOrderId"), S(cv, "vendorOrderId"));
                    string dpCode = First(At(p, 4), S(cv, "dpCodeString"));
                    decimal amount = Dec(First(At(p, 2), S(info, "amount"), S(cv, "amount")));
                    if (vid == "" || dpCode == "" || amount <= 0) throw new BadRequest("缺少 vendorOrderId、dpCodeString 或 amount");
                    Order o = Find("dp", vid) ?? DpOrder(vid, dpCode, amount, First(At(p, 0), S(info, "vendorShopId"), S(cv, "vendorShopId")));
                    o.NoDiscount = Dec(First(At(p, 3), S(info, "noDiscountAmount"), S(cv, "noDiscountAmount")));
                    content = O("tmsOrderDTO", Dto(o));
                    break;
                case "huiVendorOrderQueryNotify": // vendorShopId, vendorOrderId
                    string qid = First(At(p, 1), S(cv, "vendorOrderId"));
                    Order q = Find("dp", qid);
                    if (q == null && PaidKeys.Contains(qid))
                        q = DpOrder(qid, "", PaidAmounts.ContainsKey(qid) ? PaidAmounts[qid] : 0, First(At(p, 0), S(cv, "vendorShopId")));
                    content = O("tmsOrderDTO", q == null ? null : Dto(q));
                    break;
                case "huiOrderRefundNotify": // vendorShopId, dpOrderCode
                    Order r = FindDp(First(At(p, 1), S(cv, "dpOrderCode")));
                    if (r != null && r.State == "PAID") r.Refunded = r.Amount;
                    content = O("refundStatus", r != null && r.State == "PAID" ? 1 : 0, "tmsOrderDTO", r == null ? null : Dto(r));
                    break;
                case "huiOrderVerifyNotify": // vendorShopId, dpOrderCode (cv_content: orderString)
                    Order t = FindDp(First(At(p, 1), S(cv, "orderString"), S(cv, "dpOrderCode")));
                    int verify = t == null || t.State != "PAID" || t.Refunded > 0 ? 0 : t.Verified ? 2 : 1;
                    if (verify == 1) t.Verified = true;
                    content = O("verifyStatus", verify, "tmsOrderDTO", t == null ? null : Dto(t));
                    break;
                default:
                    return null;
            }
            return Json(O("code", 200, "msg", "success", "content", Json(content)));
        }

        static Order DpOrder(string vid, string code, decimal amount, string shop)
        {
            Order o = NewOrder("dp", vid, code, amount);
            o.ShopId = shop;
            o.DpOrderCode = "DP" + o.TradeNo.Substring(o.TradeNo.Length - 8);
            Refresh(o);
            return o;
        }

        /// <summary>status: 0 not paid, 1 paid, 2 refunded; verifyStatus: 0 not verified, 1 verified.</summary>
        static JObject Dto(Order o)
        {
            Refresh(o);
            bool paid = o.State == "PAID";
            if (paid && o.Serial == null) o.Serial = "SN" + o.TradeNo.Substring(o.TradeNo.Length - 10);
            return O("dpOrderCode", o.DpOrderCode, "vendorOrderId", o.Key, "vendorShopId", o.ShopId,
                "status", !paid ? 0 : o.Refunded > 0 ? 2 : 1, "verifyStatus", o.Verified ? 1 : 0,
                "serialNumber", o.Serial, "userPayAmount", paid ? Money(o.Amount) : null, "originAmount", Money(o.Amount),
                "dpActivityAmount", "0.00", "vendorDiscountAmount", "0.00", "vendorNoDiscountAmount", Money(o.NoDiscount),
                "payTime", paid ? o.PaidAt.ToString("yyyy-MM-dd HH:mm:ss") : null);
        }

        static Order FindDp(string dpOrderCode)
        {
            return Orders.FirstOrDefault(o => o.Kind == "dp" && dpOrderCode != "" && o.DpOrderCode == dpOrderCode);
        }

        static string Serial(string[] p, JObject cv)
        {
            JArray list = cv["serialNumbers"] as JArray;
            return First(At(p, 0), list != null && list.Count > 0 ? (string)list[0] : "", S(cv, "serialNumber"));
        }

        static Voucher Find(string serial)
        {
            Voucher v;
            return Vouchers.TryGetValue(serial, out v) ? v : null;
        }

        static List<string> Ids(JToken list)
        {
            return list is JArray ? list.Select(x => x.ToString()).ToList() : new List<string>();
        }

        static long Id(string s)
        {
            long id;
            if (!long.TryParse(s, out id)) throw new BadRequest("编号无效: " + s);
            return id;
        }

        static string NZ(string s)
        {
            return s == "0" ? "" : s;
        }

        #endregion

        #region Control (any port): the only way an order becomes paid or a voucher issued

        static string Control(string name, JObject j)
        {
            switch (name)
            {
                case "paid":
                    string key = First(S(j, "out_trade_no"), S(j, "vendorOrderId"), S(j, "flow_no")), code = S(j, "auth_code");
                    if (key == "" && code == "") throw new BadRequest("give out_trade_no or auth_code");
                    if (key != "") PaidKeys.Add(key);
                    if (key != "" && S(j, "amount") != "") PaidAmounts[key] = Dec(S(j, "amount"));
                    if (code != "") PaidCodes.Add(code);
                    foreach (Order o in Orders) Refresh(o);
                    return Json(O("ok", true, "paid_orders", Orders.Count(o => o.State == "PAID" && ((key != "" && o.Key == key) || (code != "" && o.Code == code)))));
                case "voucher":
                    string serial = First(S(j, "serial"), S(j, "serialNumber"));
                    if (serial == "") throw new BadRequest("give serial");
                    Vouchers[serial] = new Voucher { Serial = serial, Price = Dec(S(j, "price")), MarketPrice = Dec(S(j, "marketPrice")) };
                    return Json(O("ok", true, "serial", serial));
            }
            return null;
        }

        #endregion

        #region Orders and helpers

        static Order NewOrder(string kind, string key, string code, decimal amount)
        {
            Order o = new Order { Kind = kind, Key = key, Code = code, Amount = amount };
            o.TradeNo = DateTime.Now.ToString("yyyyMMdd") + (++Seq).ToString("D10");
            Orders.Add(o);
            Refresh(o);
            return o;
        }

        /// <summary>An unpaid order becomes paid only when a test has marked its number or its customer's code.</summary>
        static void Refresh(Order o)
        {
            if (o.State == "WAIT" && (PaidKeys.Contains(o.Key) || (!string.IsNullOrEmpty(o.Code) && PaidCodes.Contains(o.Code))))
            {
                o.State = "PAID";
                o.PaidAt = DateTime.Now;
            }
        }

        static Refund AddRefund(Order o, string no, decimal amount)
        {
            if (amount <= 0 || amount > o.Amount - o.Refunded) return null;
            Refund r = new Refund { No = no, Id = "R" + DateTime.Now.ToString("yyyyMMdd") + (++Seq).ToString("D10"), Amount = amount };
            o.Refunds.Add(r);
            o.Refunded += amount;
            return r;
        }

        static Order Find(string kind, string key)
        {
            return Orders.FirstOrDefault(o => o.Kind == kind && !string.IsNullOrEmpty(key) && o.Key == key);
        }

        static Order FindTrade(string kind, string tradeNo)
        {
            return Orders.FirstOrDefault(o => o.Kind == kind && !string.IsNullOrEmpty(tradeNo) && o.TradeNo == tradeNo);
        }

        /// <summary>Opens request_data and splits it; none gives no parts.</summary>
        static string[] Open(JObject j, string sep)
        {
            string sealedText = S(j, "request_data");
            if (sealedText == "") return new string[0];
            try
            {
                return StandInKey.Open(sealedText).Split(new[] { sep }, StringSplitOptions.None);
            }
            catch (Exception ex)
            {
                throw new BadRequest("request_data 无法解密: " + ex.Message);
            }
        }

        /// <summary>The body as JSON, or as form fields; query-string fields fill in what it lacks.</summary>
        static JObject Parse(string body, NameValueCollection query)
        {
            JObject j = new JObject();
            body = body.Trim();
            if (body.StartsWith("{"))
            {
                try { j = JObject.Parse(body); }
                catch (JsonException ex) { throw new BadRequest("JSON: " + ex.Message); }
            }
            else
                foreach (string pair in body.Split('&').Where(x => x.Contains("=")))
                    j[Uri.UnescapeDataString(pair.Substring(0, pair.IndexOf('=')).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(pair.IndexOf('=') + 1).Replace('+', ' '));
            foreach (string k in query.AllKeys.Where(k => k != null && j[k] == null)) j[k] = query[k];
            return j;
        }

        static string S(JObject j, string name)
        {
            JToken t = j.GetValue(name, StringComparison.OrdinalIgnoreCase);
            if (t == null || t.Type == JTokenType.Null) return "";
            return (t is JValue ? Convert.ToString(((JValue)t).Value, CultureInfo.InvariantCulture) : t.ToString(Formatting.None)).Trim();
        }

        static string At(string[] p, int i)
        {
            return i < p.Length ? p[i].Trim() : "";
        }

        static string First(params string[] values)
        {
            return values.FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";
        }

        static decimal Dec(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        static string Money(decimal d)
        {
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static string Fen(decimal d)
        {
            return ((long)Math.Round(d * 100)).ToString(CultureInfo.InvariantCulture);
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>A JSON object from name/value pairs; null values are left out.</summary>
        static JObject O(params object[] kv)
        {
            JObject r = new JObject();
            for (int i = 0; i + 1 < kv.Length; i += 2)
                if (kv[i + 1] != null) r[(string)kv[i]] = kv[i + 1] as JToken ?? JToken.FromObject(kv[i + 1]);
            return r;
        }

        static JObject Merge(JObject a, JObject b)
        {
            a.Merge(b);
            return a;
        }

        static string Json(object o)
        {
            return JsonConvert.SerializeObject(o, Formatting.None);
        }

        #endregion
    }
}
