/*
 * Runs one payment-server call on a background worker and keeps the cashier waiting until that
 * call has a final outcome. The load handler picks the call from _TradeType: pay, query, refund,
 * QR-code precreate or network test. Each worker posts JSON built from _copypay (the network test
 * posts its own object) through MU.HttpReq to a PayServer path on payinfo.server_ip and
 * GParam.serverPort. The matching completion handler parses the reply on the UI thread, fills RT,
 * trade_status and LabelReturnMsg for the caller, and mostly ends by closing the form. An unclear
 * pay result switches the form into a query loop that repeats every five seconds until
 * QueryRstPorc sees a final state or the cashier cancels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Threading;
using System.Net;
using DalreVo;


namespace ObneNex
{
    public partial class FrmWaitWx : Form
    {
        /// <summary>
        /// Request object sent to the server. QueryCore nulls goods_detail and auth_code on it, and
        /// the refund worker nulls goods_detail, so those fields stay cleared for every later call
        /// that serializes this same object.
        /// </summary>
        AlipayV2PayInfo _copypay;

        bool IsProc = false;
        /// <summary>
        /// 查询 或者 
        /// 创建交易
        /// 
        /// 退款
        /// 生成二维码
        /// </summary>
        public MyTradeType _TradeType;
        /// <summary>
        /// Raw pay reply. CreateTrans writes it on the worker thread and bwTrans_RunWorkerCompleted
        /// reads it on the UI thread. That read happens only after DoWork has returned.
        /// </summary>
        string strRst;
        /// <summary>
        /// Raised at the start of each bwQuery run, before the five-second sleep, so the count
        /// DisplayLblMsg shows already includes the query in progress.
        /// </summary>
        int queryCount = 0;
        /// <summary>
        /// Passes the query result from bwQuery_DoWork to its completion handler. It is reset to
        /// null before each query, so a query that throws leaves null, which QueryRstPorc treats as
        /// "no reply".
        /// </summary>
        AlipayV2QueryResult _queryretinfo;
        /// <summary>
        /// Set only by the second press of the cancel button, when btnOK is showing.
        /// </summary>
        bool _exit = false;

        /// <summary>
        /// Supplies the server address, the order fields written to the ini record, TestNetTimeOut,
        /// and the out_trade_no stored on a precreate success. CloseProc and the precreate worker
        /// serialize other objects.
        /// </summary>
        AlipayV2PayInfo payinfo;
        /// <summary>
        /// Result object owned by the caller. It is filled only on success paths, and trade_no,
        /// out_trade_no and pay date are overwritten only when the reply holds non-empty values.
        /// </summary>
        Ali2ReturnToProduct RT;
        /// <summary>
        /// Number of btnOK presses whose query did not reach a final state. The counter is shown in
        /// lblLoading.
        /// </summary>
        int _btnClick = 0;
        /// <summary>
        /// Stops the query loop once the cancel button is pressed. It is checked after the sleep
        /// and twice in the completion handler, so a run already in flight finishes but does not
        /// start another. It is never reset, so only btnOK can query after that.
        /// </summary>
        bool _stopQueryBw = false;

        /// <summary>
        /// Field initializers run before this body, so countDown is already 120 when lblTick is
        /// set. The caller must set QueryThenCloseWin before the form loads, because the load
        /// handler and the query worker read it.
        /// </summary>
        public FrmWaitWx(AlipayV2PayInfo inpay,AlipayV2PayInfo copypay, MyTradeType tradeType, Ali2ReturnToProduct inrt)
        {
            InitializeComponent();
            payinfo = inpay;
            _copypay = copypay;
            _TradeType = tradeType;
            RT = inrt;
            lblTick.Text = countDown.ToString();
            _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！";
        }

        /// <summary>
        /// 采用二维码支付时。交易状态
        /// WAIT_BUYER_PAY
        /// 交易创建，等待买家付款
        /// 
        /// TRADE_CLOSED
        /// 未付款交易超时关闭，或支付完成后全额退款
        /// 
        /// TRADE_SUCCESS
        /// 交易支付成功
        /// 
        /// TRADE_FINISHED
        /// 交易结束，不可退款
        /// 
        /// </summary>
        public alipayv2_trade_state trade_status
        {
            // Starts as WAIT_BUYER_PAY. A caller reading it after a failure path sees that value
            // unless a handler set TRADE_SUCCESS, TRADE_CLOSED or TRADE_FINISHED.
            get { return _trade_status; }
        }
        /// <summary>
        /// 有些界面没有退出功能，以此参数返回提示
        /// </summary>
        public string LabelReturnMsg { get; set; }

        /// <summary>
        /// 撤销交易的场合
        /// </summary>
        public bool ManualCancel { get; set; }
        /// <summary>
        /// 查询且自动退出
        /// </summary>
        public bool QueryThenCloseWin { get; set; }

        /// <summary>
        /// 测试网络是否正常
        /// </summary>
        public bool NetTestRst { get; set; }

        private alipayv2_trade_state _trade_status = alipayv2_trade_state.WAIT_BUYER_PAY;
        DateTime dtiStart = DateTime.Now;//在交易开始记录
        /// <summary>
        /// Raw reply of the latest query. It is reset to empty before each request.
        /// </summary>
        string QueryRst = string.Empty;

        string _preMsg = "顾客需要在手机上输入密码（或因余额不足，需要绑定新银行卡或选择蚂蚁花呗\r\n来支付），请提醒顾客。\r\n绑定或开通耗时较长，请耐心等待！正在查询交易";//线上扣费交易
        /// <summary>
        /// Fixed start value that countDown is measured against. timer1_Tick enables cancelling
        /// once the two differ by 30: 120 - 90 = 30, reached after 30 one-second ticks.
        /// </summary>
        int _flagCountDown = 120;
        /// <summary>
        /// Counts down once per timer1 tick and is clamped at 0, so the difference from
        /// _flagCountDown never goes above 120.
        /// </summary>
        int countDown = 120;
        /// <summary>
        /// Detail text shown when the form switches into query mode. The constructor overwrites
        /// this empty initial value.
        /// </summary>
        string _queryingDetMsg = "";
        /// <summary>
        /// Raw refund reply, handed from the refund worker to its completion handler.
        /// </summary>
        private string _strRefund = "";
        /// <summary>
        /// Raw precreate reply, handed from the precreate worker to its completion handler.
        /// </summary>
        private string _strPrecreate = "";

        /// <summary>
        /// Adjusts the labels and buttons for the trade type, then starts the one worker matching
        /// it. The trade types are distinct values, so exactly one of the if blocks runs each time.
        /// Refund, precreate, network test and query-then-close hide btnExit, so those forms can
        /// only close from their completion handlers.
        /// </summary>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            // Maximized mode centres the fixed-size panel by hand. For example, a width of 1920
            // with the 515-wide panel gives (1920 - 515) / 2 = 702.5, which the F0 formatting
            // turns into a whole number before int.Parse.
            if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
            {
                this.WindowState = FormWindowState.Maximized;
                int l, t;
                decimal left = (decimal)(this.Width - this.pnlMain.Width) / 2;
                l = int.Parse(left.ToString("F0"));
                t = int.Parse((Convert.ToDecimal(this.Height - this.pnlMain.Height) / 2).ToString("F0"));
                this.pnlMain.Location = new Point(l, t);
            }
            if (_TradeType == MyTradeType.pay)
            {
                lblLoading.Text = "正在创建交易，请稍等";
            }
            if (_TradeType == MyTradeType.refund)
            {
                lblLoading.Text = "正在退款，请稍等";
                btnExit.Visible = false;
                lblCloseWhenPay.Visible = false;
            }
            if (_TradeType == MyTradeType.precreate)
            {
                lblLoading.Text = "正在创建二维码交易，请稍等";
                btnExit.Visible = false;
            }
            if (_TradeType == MyTradeType.payquery)
            {

                lblMsg.Text = _queryingDetMsg;
                lblMsg.Visible = true;
                if (QueryThenCloseWin)
                {
                    lblMsg.Text = "正在查询交易状态！";
                    lblLoading.Text = "正在查询交易状态！";
                    btnExit.Visible = false;
                }
            }
            if (_TradeType == MyTradeType.testbeforepay)
            {
                lblLoading.Text = "正在检查网络，请稍等";
                btnExit.Visible = false;
                lblCloseWhenPay.Visible = false;
            }
            // The countdown starts for every trade type, including those whose cancel button is
            // hidden.
            timer1.Enabled = true;
            if (_TradeType == MyTradeType.pay)
            {
                bwTrans.RunWorkerAsync();
            }
            if (_TradeType == MyTradeType.refund)
            {
                bwRefund.RunWorkerAsync();
            }
            if (_TradeType == MyTradeType.precreate)
            {
                bwPrecreate.RunWorkerAsync();
            }
            if (_TradeType == MyTradeType.payquery)
            {
                bwQuery.RunWorkerAsync();
            }
            if (_TradeType == MyTradeType.testbeforepay)
            {
                bwTestBeforePay.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread every 1000 ms. It updates the display and, once 30 seconds have
        /// passed, enables the cancel button that the designer left disabled, and shows the red
        /// warning.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            countDown--;
            if (countDown <= 0)
            {
                countDown = 0;
            }
            // A tick can still arrive around closing, so the labels are touched only while the
            // form exists.
            if (!this.IsDisposed)
            {
                this.DisplayLblMsg();
            }
            if (Math.Abs(_flagCountDown) - Math.Abs(countDown) >= 30) 
            {
                // The Enabled check makes this run once. When btnExit_Click disables the button
                // again it also stops timer1, so this path does not re-enable it;
                // tmrEnableCancelBtn does that instead.
                if (this.btnExit.Enabled == false)
                {
                    btnExit.Enabled = true;
                    btnExit.Focus();
                    lblRedWarning.Visible = true;
                }
            }
        }

        /// <summary>
        /// In query mode, lblLoading is replaced on every tick with the query count. This also
        /// overwrites the "querying" text that the load handler set.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();

            if (_TradeType == MyTradeType.payquery) {
                lblLoading.Text = "正在查询交易状态(" + queryCount.ToString() + "次)";
                lblLoading.Visible = true; 
            }
        }

        /// <summary>
        /// KeyPreview, set in the designer, lets the form see keys before the focused button.
        /// Escape and Alt+F4 are only marked as handled; no other action is taken for them.
        /// </summary>
        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                return;
            }
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Synchronous status query. bwQuery calls it on the worker thread, while btnExit_Click and
        /// btnOK_Click call it directly on the UI thread. Exceptions from the HTTP call or from
        /// JSON parsing are not caught here; they reach the caller, or e.Error for the worker.
        /// </summary>
        public AlipayV2QueryResult QueryCore()
        {
            _copypay.goods_detail = null;
            _copypay.auth_code = null;
            // 把实体类转换为json
            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            // Fields holding their type's default value, such as null, 0 or false, are left out of
            // the JSON. A field that is meant to be 0 is therefore not sent.
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string jsonDevChk = JsonConvert.SerializeObject(_copypay, jsetting);
            string _ip = payinfo.server_ip;
            QueryRst = string.Empty;
            GLog.WLog("查询交易开始");
            DateTime dtib = DateTime.Now;
            string posturl = "http://" + _ip + ":" + GParam.serverPort + "/PayServer/AlipayV2query";
            QueryRst = MU.HttpReq(posturl, jsonDevChk);
            DateTime dtie = DateTime.Now;
            // Only the HTTP round trip is timed. Calls taking 6 seconds or more get an extra log
            // line.
            double sec = (dtie - dtib).TotalSeconds;
            string  sectxt = " 耗时：" + sec.ToString("N2") + "秒";
            GLog.WLog("查询交易结束：" + sectxt + " 。" + QueryRst);
            if (sec >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + sectxt);
            }
            AlipayV2QueryResult queryReturn = JsonConvert.DeserializeObject<AlipayV2QueryResult>(QueryRst);
            return queryReturn;
        }

        /// <summary>
        /// Before the pay request is sent, the ini record holds the order number, flow number and
        /// amount with an empty status. The record stays on disk while the outcome is unknown;
        /// DelLast removes it once an outcome is settled.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            this.WriteLastQueryOrderIni("");
            CreateTrans();
        }

        /// <summary>
        /// Any error in the worker is reported here through e.Error. Failing to connect or resolve
        /// the host means no request reached the server, so the record is deleted and the form
        /// closes. Any other WebException, such as a timeout, may have left a trade on the server,
        /// so it goes to PayExpProc to query instead. A non-web error deletes the record and
        /// closes.
        /// </summary>
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                string info = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                            ex.GetType().Name, ex.Message, ex.StackTrace);

                if (ex.InnerException != null)
                {
                    info += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                              ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
                GLog.WLog("付款时异常：" + info);
                if (ex is WebException)
                {
                    WebException webex = (WebException)ex;
                    GLog.WLog("付款时Web异常：" + webex.Message);
                    GLog.WLog("付款时Web异常,Status：" + webex.Status.ToString());
                    if (webex.Status == WebExceptionStatus.ConnectFailure || webex.Status == WebExceptionStatus.NameResolutionFailure)
                    {
                        DelLast();
                        this.LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！";
                        GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                        this.Close();
                        return;
                    }
                    GLog.WLog("准备异常处理");
                    this.PayExpProc();
                }
                else
                {
                    DelLast();
                    this.LabelReturnMsg = "支付失败" + ex.Message;
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                    this.Close();
                }
                return;
            }

            AlipayV2PayResult retinfo = null;
            // An unreadable reply is not taken as a failure. The form switches to querying,
            // because the trade may still exist.
            try
            {
                retinfo = JsonConvert.DeserializeObject<AlipayV2PayResult>(strRst);
            }
            catch (Exception ex)
            {
                string retMsg = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strRst))
                {
                    retMsg += "RST:" + strRst;
                }
                this.LabelReturnMsg = retMsg;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                GLog.WLog(retMsg);
                this.PayExpProc();
                return;
            }

            if (retinfo != null && retinfo.alipay_trade_pay_response != null)
            {
                alipay_trade_pay_response tp = retinfo.alipay_trade_pay_response;
               
                // Code 10000 means paid. A failed signature check only shows a notice; the result
                // is still copied into RT and the status is set to TRADE_SUCCESS.
                if (!string.IsNullOrEmpty(tp.code)  && tp.code.Trim().ToUpper() == "10000")
                {
                    DelLast();
                    if (!retinfo.CheckSignSuccess)
                    {
                        string reterr = "此提醒不影响交易！" + Environment.NewLine;
                        reterr += "验证签名失败，可能是支付宝公钥错误。" + Environment.NewLine;
                        reterr += "请在系统设置中检查支付宝公钥是否与支付宝网站中的支付宝公钥一致！";
                        MU.ShowOK_top(reterr);
                    }
                    if (!string.IsNullOrEmpty(tp.trade_no))
                    {
                        RT.trade_no = tp.trade_no;
                    }
                    if (!string.IsNullOrEmpty(tp.out_trade_no))
                    {
                        RT.out_trade_no = tp.out_trade_no;
                    }
                    RT.receipt_amount = tp.receipt_amount;
                    RT.buyer_pay_amount = tp.buyer_pay_amount;
                    RT.total_amount = tp.total_amount;
                    if (!string.IsNullOrEmpty(tp.gmt_payment))
                    {
                        RT.send_pay_date = tp.gmt_payment;
                    }
                    this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                    this.Close();
                }
                else
                {
                    // These codes mean the customer still has to confirm on the phone. The form
                    // stays open and starts the five-second query loop through bwQuery. bwQuery is
                    // idle at this point, so RunWorkerAsync does not throw.
                    if (!string.IsNullOrEmpty(tp.code) && (tp.code.Trim().ToUpper() == "10003" || tp.code.Trim().ToUpper() == "20000"))
                    {
                        GLog.WLog("需要查询的交易，顾客需要在手机端确认付款才能交易成功，code:" + tp.code);
                        this._TradeType = MyTradeType.payquery;
                        lblMsg.Text = _queryingDetMsg;
                        lblMsg.Visible = true;
                        bwQuery.RunWorkerAsync();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(tp.msg))
                        {
                            // Timeout-style server messages also switch to querying. For example,
                            // "The operation has timed out" lowercased contains both "time" and
                            // "out".
                            if (tp.msg.Contains("基础连接已经关闭") || tp.msg.Contains("超时") || (tp.msg.ToLower().Contains("time") && tp.msg.ToLower().Contains("out")))
                            {
                                GLog.WLog("服务端返回的特殊错误需要查询交易状态. msg:" + tp.msg);

                                //服务器返回：创建交易时发生错误。FriendlyMessage:基础连接已经关闭: 接收时发生意外错误。
                                this.PayExpProc();
                                return;

                            }
                        }

                        // Definite failure. The message is built in the order code, msg, sub_code
                        // (plus a hint for ACQ.ACCESS_FORBIDDEN), sub_msg, then the merchant order
                        // number on a new line.
                        DelLast();
                        string strErr = "支付失败:" + tp.code + " " + tp.msg;
                        if (!string.IsNullOrEmpty(tp.sub_code)) {
                            strErr = strErr + " " + tp.sub_code;                        
                        }
                        if (!string.IsNullOrEmpty(tp.sub_code) && tp.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                        {
                            strErr += " (可能是未签约当面付，请在支付宝商户平台检查)";
                        }
                        if (!string.IsNullOrEmpty(tp.sub_msg)) {
                            strErr = strErr + " " + tp.sub_msg;
                        }
                        if (!string.IsNullOrEmpty(this._copypay.out_trade_no))
                        {
                            strErr = strErr + System.Environment.NewLine + " 商户单号:" + this._copypay.out_trade_no;
                        }
                        this.LabelReturnMsg = strErr;
                        GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                        this.Close();
                    }
                }
            }
            else {
                // A null reply, or a reply without the pay response object, is treated as no
                // service.
                DelLast();
                this.LabelReturnMsg = "支付失败:未能连接到服务。";
                GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Unlike QueryCore and the refund worker, it does not null
        /// goods_detail or auth_code, so the pay request carries them. Exceptions reach
        /// bwTrans_RunWorkerCompleted as e.Error.
        /// </summary>
        public string CreateTrans()
        {
            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string jsonDevChk = JsonConvert.SerializeObject(_copypay, jsetting);
            string _ip = payinfo.server_ip;
            string posturl = "http://" + _ip + ":" + GParam.serverPort + "/PayServer/AlipayV2pay";
            GLog.WLog("创建交易，通讯开始");
            DateTime dtib = DateTime.Now;
            strRst = MU.HttpReq(posturl, jsonDevChk);
            DateTime dtie = DateTime.Now;
            double sec = (dtie - dtib).TotalSeconds;
            string sectxt = " 耗时：" + sec.ToString("N2") + "秒";
            GLog.WLog("创建交易，通讯结束:" + sectxt + " 。" + strRst);
            if (sec >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + sectxt);
            }
            return strRst;
        }

        /// <summary>
        /// Setting _TradeType to payquery makes DisplayLblMsg show the query count from the next
        /// tick. It is called only from bwTrans_RunWorkerCompleted, when bwQuery is idle.
        /// </summary>
        private void PayExpProc()
        {
            lblMsg.Visible = true;
            lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。\r\n正在查询交易状态，请稍候";
            this._TradeType = MyTradeType.payquery;
            bwQuery.RunWorkerAsync();
        }

        /// <summary>
        /// Each run sleeps five seconds before querying, except in query-then-close mode, which
        /// queries at once. The stop flag is checked after the sleep, so a cancel during the wait
        /// skips the request.
        /// </summary>
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            queryCount++;
            if (!this.QueryThenCloseWin)
            { 
                Thread.Sleep(5 * 1000);
            }

            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_DoWork:" + _stopQueryBw.ToString());
                return;
            }
            _queryretinfo = null;
            _queryretinfo = QueryCore();
        }

        /// <summary>
        /// Polling loop. When a run ends without a final state, a new run is started from here; the
        /// worker is no longer busy when this handler fires. The loop ends when QueryRstPorc closes
        /// the form, or when the exit flag, the stop flag or query-then-close mode applies.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 1:" + _stopQueryBw.ToString());
                return;
            }
            if (e.Error != null)
            {
                Exception exp = e.Error;
                GLog.WLog("查询交易状态时异常:" + MU.GED(exp));
                this.LabelReturnMsg = "查询交易状态时异常:" + exp.Message;
                if (exp is WebException)
                {
                    this.LabelReturnMsg = "查询交易状态时异常,请检查网络:" + exp.Message;
                }
            }
            // After an error this value is null, so QueryRstPorc sets its own LabelReturnMsg and
            // returns false, and polling goes on.
            AlipayV2QueryResult retinfo = this._queryretinfo;
            if (QueryRstPorc(retinfo))
            {
                return;
            }
            if (_exit)
            {
                GLog.WLog("query 收到退出命令");
                this.Close();
                return;
            }
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 2:" + _stopQueryBw.ToString());
                return;
            }

            if (this.QueryThenCloseWin)
            {
                GLog.WLog("QueryThenCloseWin:" + this.QueryThenCloseWin.ToString());
                this.Close();
            }
            else
            {
                GLog.WLog("已查询次数：" + queryCount.ToString());
                bwQuery.RunWorkerAsync();
            }
            
        }

        /// <summary>
        /// Only the countdown is stopped. Running workers are not cancelled, and their completion
        /// handlers may still fire.
        /// </summary>
        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        /// <summary>
        /// Posts the refund request to AlipayV2refund. Only goods_detail is cleared; auth_code is
        /// sent if it is set.
        /// </summary>
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            // 把实体类转换为json
            _copypay.goods_detail = null;
            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string jsonDevChk = JsonConvert.SerializeObject(_copypay, jsetting);
            string _ip = payinfo.server_ip;
            string posturl = "http://" + _ip + ":" + GParam.serverPort + "/PayServer/AlipayV2refund";
            GLog.WLog("退款开始");
            DateTime dtib = DateTime.Now;
            _strRefund = MU.HttpReq(posturl, jsonDevChk);
            DateTime dtie = DateTime.Now;
            double sec = (dtie - dtib).TotalSeconds;
            string sectxt = " 耗时：" + sec.ToString("N2") + "秒";
            GLog.WLog("退款结束：" + sectxt + " 。" + _strRefund);
            if (sec >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + sectxt);
            }
        }

        /// <summary>
        /// The status becomes TRADE_SUCCESS only for code 10000. Every other path closes with
        /// WAIT_BUYER_PAY left in place. On a parse failure LabelReturnMsg is not set; only a
        /// message box is shown.
        /// </summary>
        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                MU.ShowOK_top(ex.Message);
                this.LabelReturnMsg = "退款失败:" + ex.Message;
                GLog.WLog(ex.Message);
                this.Close();
                return;
            }
            AlipayV2RefundResult retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<AlipayV2RefundResult>(_strRefund);
            }
            catch (Exception ex)
            {
                GLog.WLog(_strRefund);
                MU.ShowOK_top(ex.Message);
                this.Close();
                return;
            }
            
            if (retinfo != null && retinfo.alipay_trade_refund_response != null)
            {
                alipay_trade_refund_response qr = retinfo.alipay_trade_refund_response;
                
                if (!string.IsNullOrEmpty(qr.code) && qr.code.Trim().ToUpper() == "10000") {
                    this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                    this.Close();
                    return;
                }
                else {
                    string strReturnMes = "退款失败:" + qr.code + " " + qr.msg;
                    if (!string.IsNullOrEmpty(qr.sub_code))
                    {
                        strReturnMes = strReturnMes + " sub_code:" + qr.sub_code;                        
                    }
                    if (!string.IsNullOrEmpty(qr.sub_msg))
                    {
                        strReturnMes = strReturnMes + " sub_msg:" + qr.sub_msg;
                    }
                    this.LabelReturnMsg = strReturnMes;
                    MU.ShowOK_top(strReturnMes);
                    GLog.WLog(strReturnMes);
                }
            }
            else {
                this.LabelReturnMsg = "退款失败:未能连接到服务。";
            }
            this.Close();
        }

        /// <summary>
        /// Serialized without DefaultValueHandling.Ignore, so null and default fields are included,
        /// unlike the pay, query and refund requests.
        /// </summary>
        private void bwPrecreate_DoWork(object sender, DoWorkEventArgs e)
        {
            //把实体类转换为json
            GLog.WLog("创建二维码开始");
            string jsonDevChk = JsonConvert.SerializeObject(_copypay);
            string _ip = payinfo.server_ip;
            string posturl = "http://" + _ip + ":" + GParam.serverPort + "/PayServer/AlipayV2precreate";
            _strPrecreate = MU.HttpReq(posturl, jsonDevChk);
            GLog.WLog("创建二维码结束：" + _strPrecreate);
        }

        /// <summary>
        /// On code 10000, RT takes out_trade_no from payinfo rather than from the reply. An image
        /// file is generated only when gen_qrcode_img is "1". Because everything sits inside the
        /// try block, an exception during image generation closes the form with the status
        /// unchanged.
        /// </summary>
        private void bwPrecreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                MU.ShowOK_top(ex.Message);
                this.Close();
                return;
            }
            AlipayV2PrecreateResult retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<AlipayV2PrecreateResult>(_strPrecreate);
                if (retinfo != null && retinfo.alipay_trade_precreate_response != null)
                {
                    alipay_trade_precreate_response tp = retinfo.alipay_trade_precreate_response;
                    if (!string.IsNullOrEmpty(tp.code) && tp.code.Trim().ToUpper() == "10000")
                    {
                        this.RT.out_trade_no = payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(tp.trade_no))
                        {
                            this.RT.trade_no = tp.trade_no;
                        }
                        
                        this.RT.qr_code = tp.qr_code;

                        if (GParam.gen_qrcode_img == "1")
                        {
                            GLog.WLog("gen_qrcode_img为1");
                            string imgFullName = "";
                            FrmMain.GenQrCodeFromUrl(tp.qr_code, RT.out_trade_no, out imgFullName);
                            this.RT.qr_code_img_full_name = imgFullName;
                        }
             
                        this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                        this.Close();
                        return;
                    }
                    else
                    {
                        string strErr = "支付失败:" + tp.code + " " + tp.msg;
                        if (!string.IsNullOrEmpty(tp.sub_code)) {
                            strErr = strErr + " " + tp.sub_code;
                        }
                        if (!string.IsNullOrEmpty(tp.sub_code) && tp.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                        {
                            strErr += " (可能是未签约当面付2.0，请检查)";
                        }
                        if (!string.IsNullOrEmpty(tp.sub_msg)) {
                            strErr = strErr + " " + tp.sub_msg;
                        }
                        MU.ShowOK_top(strErr);
                    }
                }
                else {
                    this.LabelReturnMsg = "支付失败:未能连接到服务。";
                    MU.ShowOK_top(this.LabelReturnMsg);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                GLog.WLog(_strPrecreate);
                MU.ShowOK_top(ex.Message);
                this.Close();
            }
        }

        /// <summary>
        /// Writes four keys under GParam.IniSectionName into the last-order ini file. Only
        /// bwTrans_DoWork calls it, with an empty status.
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status", tradeStatus, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", payinfo.out_trade_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", payinfo.flow_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_amount", payinfo.total_amount, GParam.LastQueryOrderIniFname);
        }


        /// <summary>
        /// The first press stops polling and timer1, then queries synchronously on the UI thread.
        /// If the trade is still WAIT_BUYER_PAY and CloseProc succeeds, the form shows the result
        /// and closes four seconds later. Any other state, a failed close or an exception falls
        /// through to a prompt that shows btnOK. A second press, made while btnOK is visible,
        /// closes at once.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("点击了退出");
            if (this.btnOK.Visible == true) {
                this._exit = true;
                this.Close();
                return;
            }
          

            try
            {
                _stopQueryBw = true;
                timer1.Enabled = false;
                this.btnExit.Enabled = false;
                AlipayV2QueryResult queryReturn = QueryCore();
                // Only WAIT_BUYER_PAY leads to a close attempt. A TRADE_SUCCESS found here is not
                // applied; the cashier has to press btnOK, which runs QueryRstPorc.
                if (queryReturn != null && queryReturn.alipay_trade_query_response != null && queryReturn.alipay_trade_query_response.trade_status == "WAIT_BUYER_PAY") {
                    if (CloseProc(_copypay)) {
                        lblMsg.Text = "成功关闭此交易，顾客不会被扣款！\r\n请告知顾客，并与顾客确认！\r\n";
                        tmrWaitAndClose.Start();

                        this._trade_status = alipayv2_trade_state.TRADE_CLOSED;
                        LabelReturnMsg = "交易已被关闭，顾客未付款成功。若要收款，请重新扫码！";
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("Close时异常:"+ MU.GED(ex));
            }

            // The cancel button is disabled for 3 seconds through tmrEnableCancelBtn, so a quick
            // double press cannot skip the prompt.
            lblCloseWhenPay.Visible = false;
            btnExit.Enabled = false;
            tmrEnableCancelBtn.Start();
            btnOK.Visible = true;
            btnOK.Focus();
            lblMsg.Text = "顾客正在支付中，请按以下的场景选择：\r\n\r\n1、如果确认顾客交易支付成功，请选择确定键，将继续查询\r\n当前交易。\r\n\r\n2、如果确认顾客取消了当前支付交易，请选择取消键，将\r\n回到结算界面，请再次按支付宝付款或改用其它方式付款。\r\n";
            timer1.Enabled = false;
            lblTick.Visible = false;
            _stopQueryBw = true;
        }

        /// <summary>
        /// Runs one synchronous query. An exception is logged and leaves retinfo null, which
        /// QueryRstPorc reports as no reply. When the trade is still not final, the press count is
        /// shown in red: after two such presses the label reports 2.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AlipayV2QueryResult retinfo = null;
            try
            {
                retinfo = QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:"+MU.GED(ex));   
            }

            if (QueryRstPorc(retinfo))
            {
                return;
            }
            _btnClick = _btnClick + 1;
            lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
            lblLoading.ForeColor = Color.Red;
        }

        /// <summary>
        /// Removes the whole last-order ini file. Any exception is swallowed, so a missing or
        /// locked file does not stop the close path.
        /// </summary>
        private void DelLast()
        {
            try
            {
                GLog.WLog("删除最后查询单据");
                System.IO.File.Delete(GParam.LastQueryOrderIniFname);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 查询结果的处理
        /// </summary>
        /// <param name="retinfo"></param>
        /// <returns></returns>
        private bool QueryRstPorc(AlipayV2QueryResult retinfo)
        {
            // Default used when the reply gives no status or only whitespace. The two checks below
            // reject both null and blank text, so a status of "  " counts as WAIT_BUYER_PAY.
            string trade_status = "WAIT_BUYER_PAY";

            // Returns true only when it has closed the form. CLOSED, FINISHED and SUCCESS end the
            // trade, with FINISHED keeping the ini record. Any other non-empty code closes with
            // code, msg and sub_msg joined without separators. An empty code closes as unknown.
            // WAIT_BUYER_PAY, any other status under code 10000, code 20000 and a null reply
            // return false, so the loop keeps polling.
            if (retinfo != null && retinfo.alipay_trade_query_response != null)
            {
                alipay_trade_query_response tp = retinfo.alipay_trade_query_response;

                if (!string.IsNullOrEmpty(tp.code) && tp.code.Trim().ToUpper() == "10000")
                {
                    if (!string.IsNullOrEmpty(tp.trade_status) && string.IsNullOrEmpty(tp.trade_status.Trim()) == false) {
                        trade_status = tp.trade_status.Trim().ToUpper();
                    }
                    if (trade_status == "TRADE_CLOSED")
                    {
                        DelLast();
                        timer1.Enabled = false;
                        this._trade_status = alipayv2_trade_state.TRADE_CLOSED;
                        LabelReturnMsg = "交易已关闭，顾客未付款成功。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";                        
                        Close();
                        return true;
                    }

                    if (trade_status == "TRADE_FINISHED") {
                        timer1.Enabled = false;
                        this._trade_status = alipayv2_trade_state.TRADE_FINISHED;
                        LabelReturnMsg = "交易结束，不可退款！";                    
                        Close();
                        return true;
                    }

                    if (trade_status == "TRADE_SUCCESS")
                    {
                        DelLast();
                        timer1.Enabled = false;
                        this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                        if (!string.IsNullOrEmpty(tp.trade_no))
                        {
                            RT.trade_no = tp.trade_no;
                        }
                        if (!string.IsNullOrEmpty(tp.out_trade_no))
                        {
                            RT.out_trade_no = tp.out_trade_no;
                        }
                        if (!string.IsNullOrEmpty(tp.send_pay_date))
                        {
                            RT.send_pay_date = tp.send_pay_date;
                        }
                        RT.receipt_amount = tp.receipt_amount;
                        RT.buyer_pay_amount = tp.buyer_pay_amount;
                        RT.total_amount = tp.total_amount;
                        LabelReturnMsg = "支付成功！";                   

                        Close();
                        return true;
                    }
                    if (trade_status == "WAIT_BUYER_PAY") {

                        // Only the minutes and seconds of the current time are shown; at 14:05:09
                        // this gives "05:09".
                        LabelReturnMsg = DateTime.Now.ToString("mm:ss") + " 用户支付中……";
                    }
                }
                else if (!string.IsNullOrEmpty(tp.code) && tp.code.Trim().ToUpper() == "20000")
                {
                }
                else {
                    string stmtmp = "";
                    if (!string.IsNullOrEmpty(tp.code))
                    {
                        stmtmp = tp.code;
                        if (!string.IsNullOrEmpty(tp.msg))
                        {
                            stmtmp = stmtmp + tp.msg;
                        }
                        if (!string.IsNullOrEmpty(tp.sub_msg))
                        {
                            stmtmp = stmtmp + tp.sub_msg;
                        }
                        LabelReturnMsg = stmtmp;

                        Close();
                        return true;
                    }
                    else {                        
                        this.LabelReturnMsg = "未知结果！";
                        Close();
                        return true;                    
                    }
                }
            }
            else
            {
                LabelReturnMsg = "没有拿返回结果！请检查网络！";
                GLog.WLog(LabelReturnMsg);
            }
            return false;
        }

        /// <summary>
        /// One-shot 3000 ms timer that re-enables the cancel button after the prompt appears.
        /// </summary>
        private void tmrEnableCancelBtn_Tick(object sender, EventArgs e)
        {
            btnExit.Enabled = true;
            tmrEnableCancelBtn.Stop();
        }

        /// <summary>
        /// Raises payinfo.TestNetTimeOut to at least 3 before passing it to MU.HttpReq. The reply
        /// is only logged; the result depends on whether the request threw.
        /// </summary>
        private void bwTestBeforePay_DoWork(object sender, DoWorkEventArgs e)
        {
            if (payinfo.TestNetTimeOut < 3)
            {
                payinfo.TestNetTimeOut = 3;
            }
            TestBeforePay bpay = new TestBeforePay();
            bpay.req_time = DateTime.Now.ToString();
            string jsonDevChk = JsonConvert.SerializeObject(bpay);
            string _ip = payinfo.server_ip;
            string posturl = "http://" + _ip + ":" + GParam.serverPort + "/PayServer/nettest";
            GLog.WLog("检查网络开始");
            string inreq = MU.HttpReq(posturl, jsonDevChk, payinfo.TestNetTimeOut);
            GLog.WLog("检查网络结束:" + inreq);
        }
        /// <summary>
        /// NetTestRst is true whenever the worker finished without an exception, whatever the reply
        /// text said.
        /// </summary>
        private void bwTestBeforePay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.NetTestRst = false;
            }
            else
            {
                this.NetTestRst = true;
            }
            this.Close();
        }

        /// <summary>
        /// Runs on the UI thread, since it sets lblLoading. The whole request object is serialized,
        /// including null and default fields. The code must equal "10000" exactly, with no
        /// trimming. Any exception, or any other code, returns false.
        /// </summary>
        public bool CloseProc(AlipayV2PayInfo inp)
        {
            try
            {
                string jsonDevChk = JsonConvert.SerializeObject(inp);              
                string _ip = payinfo.server_ip;
                string txtRst = string.Empty;
                GLog.WLog("开始close");
                string posturl = "http://" + _ip + ":" + GParam.serverPort + "/PayServer/AlipayV2close";
                txtRst = MU.HttpReq(posturl, jsonDevChk);
                GLog.WLog("close结束，结果：" + txtRst);
                AlipayV2CloseResult queryReturn = JsonConvert.DeserializeObject<AlipayV2CloseResult>(txtRst);

                if (queryReturn != null && queryReturn.alipay_trade_close_response != null && queryReturn.alipay_trade_close_response.code == "10000")
                {
                    this._trade_status = alipayv2_trade_state.TRADE_CLOSED;
                    lblLoading.Text = "交易关闭成功";
                    GLog.WLog("交易关闭成功");
                    return true;
                }

            }
            catch (Exception ex)
            {
                GLog.WLog("Close ex:" + MU.GED(ex));
            }
            return false;
        }

        /// <summary>
        /// One-shot 4000 ms delay, giving the cashier time to read the "trade closed" message
        /// before the form closes.
        /// </summary>
        private void tmrWaitAndClose_Tick(object sender, EventArgs e)
        {
            tmrWaitAndClose.Stop();
            this.Close();
        }

        
    }
}
