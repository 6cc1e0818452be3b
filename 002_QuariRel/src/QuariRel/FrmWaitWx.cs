/*
 * Runs one DPPay call on a BackgroundWorker while a dialog counts down, reading the order data
 * from FrmMain.payinfo. On Load the one-second timer and the worker start with the trade type.
 * DoWork posts a swipe, refund or query through Post, and RunWorkerCompleted parses the
 * ResultData, sets the status and LabelReturnMsg, then either closes or switches to pay3query and
 * starts the worker again. The loop ends when the order is paid, closed or refunded, on a failed
 * reply, once the countdown has reached zero, or when cancelling or closing sets _stop. Callers
 * read trade_status, refund_status, LabelReturnMsg and _transaction_id after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DalreVo;
using Newtonsoft.Json;
using PrivaTro;

namespace QuariRel
{
    /// <summary>
    /// Wait dialog for the DPPay order calls, reading its input from the static FrmMain.payinfo:
    /// pay sends the customer's code with the order (huiVendorSwipeNotify) and then polls like
    /// pay3query (huiVendorOrderQueryNotify) until the order is paid, closed, cancelled or the
    /// countdown ends; refund sends huiOrderRefundNotify; none is never shown, its caller runs
    /// QueryCore or ConfirmOrder itself.
    /// </summary>
    public class FrmWaitWx : Form
    {
        public enum en_refund_status
        {
            退款中,
            退款成功,
            退款失败
        }

        /// <summary>
        /// The last order the platform returned (pay, query), read by FrmMain.EnvExit.
        /// </summary>
        public static huiVendorOrderQueryNotifyReturn _thirdQueryRet = null;

        private Label lblLoading;
        private Label lblMsg;
        private Label lblTick;
        private Button btnExit;
        private System.Windows.Forms.Timer timer1;
        private BackgroundWorker bwWork;

        /// <summary>
        /// This stays NOTPAY when a request fails or gets an error reply.
        /// </summary>
        private wxpay_trade_state _trade_status = wxpay_trade_state.NOTPAY;
        private en_refund_status _refund_status = en_refund_status.退款中;
        private MyTradeType _TradeType;
        /// <summary>
        /// These are seconds left, counted down by the timer. They are checked only after each
        /// query reply, so a timeout shows at the first reply after reaching zero.
        /// </summary>
        private int countDown = 120;
        /// <summary>
        /// Counts the query runs. The first one runs at once and later ones sleep first.
        /// </summary>
        private int queryCount = 0;
        /// <summary>
        /// Set by cancelling or closing. It is checked before each query and when a result arrives,
        /// so nothing runs or updates after the form closes.
        /// </summary>
        private bool _stop = false;

        public wxpay_trade_state trade_status { get { return _trade_status; } }
        public en_refund_status refund_status { get { return _refund_status; } }
        public string LabelReturnMsg { get; set; }
        public bool ManualCancel { get; set; }
        /// <summary>
        /// The platform's order code of a paid order.
        /// </summary>
        public string _transaction_id = string.Empty;
        /// <summary>
        /// Reply text of the last QueryCore.
        /// </summary>
        public string QueryRst = string.Empty;
        /// <summary>
        /// Reply text of ConfirmOrder.
        /// </summary>
        public string strConfirmOrder = string.Empty;
        /// <summary>
        /// Seconds between two order queries.
        /// </summary>
        public static int QueryInterval = 2;

        public FrmWaitWx(MyTradeType tradeType)
        {
            _TradeType = tradeType;
            lblLoading = new Label { AutoSize = true, Font = new Font("宋体", 12F), Location = new Point(30, 40), Text = "正在创建交易..." };
            lblTick = new Label { AutoSize = true, Font = new Font("宋体", 12F), Location = new Point(330, 40), Text = countDown.ToString() };
            lblMsg = new Label { AutoSize = false, Font = new Font("宋体", 11F), Location = new Point(30, 80), Size = new Size(360, 60), Text = "" };
            btnExit = new Button { Text = "取消(Esc)", Location = new Point(300, 150), Size = new Size(90, 32) };
            btnExit.Click += btnExit_Click;
            Controls.AddRange(new Control[] { lblLoading, lblTick, lblMsg, btnExit });
            timer1 = new System.Windows.Forms.Timer { Interval = 1000 };
            timer1.Tick += timer1_Tick;
            bwWork = new BackgroundWorker();
            bwWork.DoWork += bwWork_DoWork;
            bwWork.RunWorkerCompleted += bwWork_RunWorkerCompleted;
            BackColor = Color.FromArgb(192, 255, 192);
            ClientSize = new Size(420, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box, the only ways out are the cancel button, Esc, or the code
            // closing the form.
            ControlBox = false;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "处理中";
            Load += FrmWaitWx_Load;
            KeyDown += FrmWaitWx_KeyDown;
            // Closing for any reason stops the loop; a worker still running finishes, but its
            // result is ignored.
            FormClosing += (s, e) => { _stop = true; timer1.Enabled = false; };
        }

        private void FrmWaitWx_Load(object sender, EventArgs e)
        {
            if (_TradeType == MyTradeType.refund)
            {
                lblLoading.Text = "正在退款，请稍等";
                // Hiding the button also disables Esc, whose handler checks visibility, so a
                // refund cannot be cancelled.
                btnExit.Visible = false;
            }
            else if (_TradeType == MyTradeType.pay3query)
            {
                lblLoading.Text = "正在查询交易状态";
            }
            timer1.Enabled = true;
            bwWork.RunWorkerAsync(_TradeType);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The count stops at zero, and the completion handler reads it to decide on a timeout.
            if (countDown > 0) countDown--;
            lblTick.Text = countDown.ToString();
            if (_TradeType == MyTradeType.pay3query)
            {
                // This shows how many queries have been sent; a pay run switches to pay3query
                // after its first reply.
                lblLoading.Text = "正在查询交易状态(" + queryCount + "次)";
            }
        }

        private void FrmWaitWx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && btnExit.Visible)
            {
                e.Handled = true;
                btnExit_Click(sender, e);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("点击了取消按钮");
            ManualCancel = true;
            _stop = true;
            LabelReturnMsg = "交易已取消";
            Close();
        }

        /// <summary>
        /// Wraps one request the way FrmInit does and posts it to the DPPay endpoint.
        /// </summary>
        private static string Post(string endpoint, object content, string request_data)
        {
            // A new session_id is made for each request and logged both here and with the reply,
            // so the two log lines can be matched.
            dpreq reqdata = new dpreq();
            reqdata.dptesturl = GM.dptesturl;
            reqdata.session_id = Guid.NewGuid().ToString();
            reqdata.cv_content = JsonConvert.SerializeObject(content);
            reqdata.version = MU.DllVersion();
            // The request's key fields, joined by GM.sp, are sent encrypted next to the readable
            // JSON in cv_content.
            reqdata.request_data = MU.DllEncrypt(request_data);
            GLog.WLog(endpoint + " session_id " + reqdata.session_id);
            // The wrapper is posted as JSON to serverIp plus "/" and the endpoint name, and the
            // raw reply text is returned.
            string rst = MU.HttpReq(MU.GMU(GM.serverIp) + "/" + endpoint, JsonConvert.SerializeObject(reqdata));
            GLog.WLog(endpoint + "： " + rst);
            return rst;
        }

        /// <summary>
        /// Asks for the order payinfo.vendorOrderId of shop payinfo.vendorShopId; the reply text
        /// is kept in QueryRst.
        /// </summary>
        public string QueryCore()
        {
            WxPayInfo p = FrmMain.payinfo;
            huiVendorOrderQueryNotify q = new huiVendorOrderQueryNotify();
            q.vendorShopId = p.vendorShopId.ToString();
            q.vendorOrderId = p.vendorOrderId;
            // The encrypted fields are the shop id and the vendor order id, in that order.
            QueryRst = Post("huiVendorOrderQueryNotify", q, q.vendorShopId + GM.sp + q.vendorOrderId);
            return QueryRst;
        }

        /// <summary>
        /// Confirms (verifies) the order payinfo.dpOrderCode; the reply text is kept in
        /// strConfirmOrder.
        /// </summary>
        public string ConfirmOrder()
        {
            WxPayInfo p = FrmMain.payinfo;
            huiOrderVerifyNotify v = new huiOrderVerifyNotify();
            v.vendorShopId = p.vendorShopId.ToString();
            v.orderString = p.dpOrderCode;
            strConfirmOrder = Post("huiOrderVerifyNotify", v, v.vendorShopId + GM.sp + v.orderString);
            return strConfirmOrder;
        }

        private string SwipeCore()
        {
            WxPayInfo p = FrmMain.payinfo;
            vendorOrderInfo order = new vendorOrderInfo();
            order.vendorShopId = p.vendorShopId.ToString();
            order.vendorOrderId = p.vendorOrderId;
            order.amount = p.amount.ToString();
            order.noDiscountAmount = p.noDiscountAmount.ToString();
            huiVendorSwipeNotify hui = new huiVendorSwipeNotify();
            hui.dpCodeString = p.auth_code;
            hui.vendorOrderInfo = order;
            // The field order is shop, order id, amount, no-discount amount, then the customer's
            // code.
            return Post("huiVendorSwipeNotify", hui, order.vendorShopId + GM.sp + order.vendorOrderId + GM.sp
                + order.amount + GM.sp + order.noDiscountAmount + GM.sp + hui.dpCodeString);
        }

        private string RefundCore()
        {
            WxPayInfo p = FrmMain.payinfo;
            huiOrderRefundNotify r = new huiOrderRefundNotify();
            r.vendorShopId = p.vendorShopId.ToString();
            r.dpOrderCode = p.dpOrderCode;
            return Post("huiOrderRefundNotify", r, r.vendorShopId + GM.sp + r.dpOrderCode);
        }

        private void bwWork_DoWork(object sender, DoWorkEventArgs e)
        {
            MyTradeType t = (MyTradeType)e.Argument;
            // A pay run sends the swipe once; its reply has the same shape as a query reply and is
            // handled the same way.
            if (t == MyTradeType.pay) e.Result = SwipeCore();
            else if (t == MyTradeType.refund) e.Result = RefundCore();
            else
            {
                // No sleep on the first query. After a pay reply that is not final, the first
                // query follows at once and each later one waits QueryInterval seconds, 2 by
                // default.
                if (queryCount > 0) Thread.Sleep(QueryInterval * 1000);
                queryCount++;
                // _stop is checked again after the sleep; the null it returns is ignored because
                // the completion handler exits early when _stop is set.
                e.Result = _stop ? null : QueryCore();
            }
        }

        private void bwWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs on the UI thread. After a cancel or close it returns before touching the
            // disposed controls.
            if (_stop || IsDisposed) return;
            if (e.Error != null)
            {
                GLog.WLog("DPPay异常:" + MU.GED(e.Error));
                // A thrown exception, such as a network failure, ends the dialog with the reason
                // in LabelReturnMsg.
                LabelReturnMsg = (_TradeType == MyTradeType.refund ? "退款失败：" : "支付失败：") + "无法连接服务器，请检查网络连接！" + e.Error.Message;
                Close();
                return;
            }
            ResultData rd = null;
            // If the reply cannot be parsed, rd stays null and the dialog reports that the service
            // could not be reached.
            try { rd = JsonConvert.DeserializeObject<ResultData>((string)e.Result); }
            catch (Exception ex) { GLog.WLog("DPPay回复无法解析:" + ex.Message); }
            // Only codes 200 and 1350 count as success. Any other code closes with code and
            // message, for example "失败:500 x" for code 500 and message "x".
            if (rd == null || (rd.code != 200 && rd.code != 1350))
            {
                LabelReturnMsg = "失败:" + (rd == null ? "未能连接到服务。" : rd.code + " " + rd.msg);
                Close();
                return;
            }
            if (_TradeType == MyTradeType.refund)
            {
                huiOrderRefundNotifyReturn r = JsonConvert.DeserializeObject<huiOrderRefundNotifyReturn>(rd.content);
                // Empty content, 处理中 and 失败 all count as a failed refund.
                _refund_status = (r != null && r.refundStatus == refundStatus.成功) ? en_refund_status.退款成功 : en_refund_status.退款失败;
                LabelReturnMsg = _refund_status == en_refund_status.退款成功 ? "退款成功！" : "退款失败";
                Close();
                return;
            }
            // Both swipe and query replies carry the order as huiVendorOrderQueryNotifyReturn.
            huiVendorOrderQueryNotifyReturn q = JsonConvert.DeserializeObject<huiVendorOrderQueryNotifyReturn>(rd.content);
            if (q != null && q.tmsOrderDTO != null)
            {
                _thirdQueryRet = q;
                if (q.tmsOrderDTO.status == huiStatus.已支付)
                {
                    _trade_status = wxpay_trade_state.SUCCESS;
                    // This keeps the platform's order code for the caller.
                    _transaction_id = q.tmsOrderDTO.dpOrderCode;
                    LabelReturnMsg = "支付成功！";
                    Close();
                    return;
                }
                if (q.tmsOrderDTO.status == huiStatus.已关闭 || q.tmsOrderDTO.status == huiStatus.已退款)
                {
                    // Closed maps to CLOSED and refunded to REFUND; both end the payment as
                    // failed.
                    _trade_status = q.tmsOrderDTO.status == huiStatus.已关闭 ? wxpay_trade_state.CLOSED : wxpay_trade_state.REFUND;
                    LabelReturnMsg = "交易" + q.tmsOrderDTO.status + "，支付失败！";
                    Close();
                    return;
                }
            }
            // Any other status, such as 未支付, or a reply with no order means the customer has not
            // paid yet, so later runs only query.
            _trade_status = wxpay_trade_state.USERPAYING;
            _TradeType = MyTradeType.pay3query;
            lblMsg.Text = "等待顾客在手机上确认付款...";
            // This is checked after each reply, so a timeout ends with NOTPAY.
            if (countDown <= 0)
            {
                _trade_status = wxpay_trade_state.NOTPAY;
                LabelReturnMsg = "支付超时，顾客未付款。";
                Close();
                return;
            }
            // The worker is no longer busy when this handler runs, so it can be started again
            // here.
            bwWork.RunWorkerAsync(_TradeType);
        }
    }
}
