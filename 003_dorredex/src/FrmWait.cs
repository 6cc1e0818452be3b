/*
 * Waiting window that runs one payment operation against the server at GParam.WCFIP and reports
 * the outcome through trade_status, RetMemo, LabelReturnMsg and ManualCancel. On Load the trade
 * type picks a prompt and starts one of three BackgroundWorkers; each DoWork posts the serialized
 * PayInfo via MU.HttpReq on a worker thread and leaves the reply text in the shared field _str,
 * which the matching completion handler parses on the UI thread. If a create-and-pay is still in
 * process, or fails with a network error that may have reached the server, the form switches to
 * payquery and runs the query worker in a loop, one run per completion. A one-second timer only
 * redraws the countdown text.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalreVo;

namespace dorredex
{
    public partial class FrmWait : Form
    {
        /// <summary>
        /// Outcome read by the caller after the form closes; it stays NO_TRADE when the form closes
        /// on an error or failure reply without setting a status.
        /// </summary>
        private GParam.TradeStatus _trade_status = GParam.TradeStatus.NO_TRADE;
        public GParam.TradeStatus trade_status
        {
            get { return _trade_status; }
        }
        /// <summary>
        /// Only queryC fills this, with a prefixed trade number from the query reply; the
        /// worker-based paths leave it empty.
        /// </summary>
        string _retMemo = string.Empty;
        public string RetMemo
        {
            get { return _retMemo; }
        }

        /// <summary>
        /// Prompt prefix for lblMsg; Load replaces it per trade type, and the create handler and
        /// PayExpProc replace it when the form switches to querying.
        /// </summary>
        string _preMsg = "等待顾客输入密码确认付款，请提示顾客输入密码";
        /// <summary>
        /// Seconds shown in brackets; the timer counts it down and wraps it back to 30 at zero, and
        /// each query run resets it to 30.
        /// </summary>
        int countDown = 30;
        /// <summary>
        /// Failure text for the caller, set on the error paths of create and refund; the success
        /// paths leave it unset (null).
        /// </summary>
        public string LabelReturnMsg
        {
            set;
            get;
        }

        /// <summary>
        /// Request body, serialized to JSON unchanged for the create, query and refund calls.
        /// </summary>
        PayInfo payinfo;
        /// <summary>
        /// Chooses the worker at Load and the label format in DisplayLblMsg; the create handler and
        /// PayExpProc change it to payquery at run time.
        /// </summary>
        public MyTradeType _TradeType;

        /// <summary>
        /// Only stores the arguments; no request is made until Load.
        /// </summary>
        public FrmWait(PayInfo pay, MyTradeType tradeType)
        {
            InitializeComponent();
            payinfo = pay;
            _TradeType = tradeType;
        }

        /// <summary>
        /// The timer is enabled before the worker starts, so the countdown ticks while the request
        /// is pending; payquery keeps the default prompt.
        /// </summary>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            if (_TradeType == MyTradeType.creatandpay)
            {
                this._preMsg = "正在创建交易，请稍等";
            }
            if (_TradeType == MyTradeType.refund)
            {
                this._preMsg = "正在退款，请稍等";
            }
            if (_TradeType == MyTradeType.precreate)
            {
                this._preMsg = "正在创建二维码交易，请稍等";
            }
            // Example: a refund with countDown 30 shows the refund prompt followed by "[30]...".
            lblMsg.Text = _preMsg + "[" + countDown.ToString() + "]...";
            this.timer1.Enabled = true;
            if (_TradeType == MyTradeType.creatandpay)
            {
                this.bwTrans.RunWorkerAsync();//创建交易
            }
            else if (_TradeType == MyTradeType.refund)
            {
                this.bwRefund.RunWorkerAsync();
            }
            else if (_TradeType == MyTradeType.precreate)
            {
            }
            else if (_TradeType == MyTradeType.payquery)
            {
                this.bwQuery.RunWorkerAsync();//查询
            }
        }

        /// <summary>
        /// Trace: at countDown 1 the tick sets it to 0, shows [0], then resets it to 30, so the
        /// next tick shows [29]; the IsDisposed check skips the label once the form is disposed.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            countDown--;
            if (this.IsDisposed == false)
            {
                DisplayLblMsg();
            }

            if (countDown <= 0)
            {
                countDown = 30;
            }
        }

        /// <summary>
        /// In payquery mode a second line shows queryCount, which bwQuery_DoWork raises before each
        /// request, so it counts started queries rather than finished ones.
        /// </summary>
        void DisplayLblMsg()
        {
            if (_TradeType == MyTradeType.payquery)
            {
                lblMsg.Text = _preMsg + "[" + countDown.ToString() + "]...\r\n(总查询次数[" + queryCount.ToString() + "])";
            }
            else
            {
                lblMsg.Text = _preMsg + "[" + countDown.ToString() + "]...";
            }
        }

        /// <summary>
        /// 阿里查询
        /// </summary>
        private void queryC()
        {
            // Synchronous variant of the query: it blocks the calling thread on a WebClient POST
            // to PayQuery1 and handles the reply in place.
            try
            {
                if (trade_status == GParam.TradeStatus.TRADE_CLOSED)
                {
                    timer1.Enabled = false;
                    this.Close();
                }
                lblLoading.Text = "交易正在等待确认付款，请稍等...";
                var wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string strPara = JsonConvert.SerializeObject(payinfo);
                string posIP = GParam.WCFIP;
                string retJson = wc.UploadString("http://" + posIP + ":18911/PayServer/PayQuery1", "POST", strPara);
                ReturnQueryInfo r = JsonConvert.DeserializeObject<ReturnQueryInfo>(retJson);

                // Only a reply with is_success "T" and result_code "SUCCESS" changes state; any
                // other reply returns with the timer still running.
                if (r != null && r.is_success == "T" && r.result_code == "SUCCESS")
                {
                    if (r.trade_status == "TRADE_CLOSED")
                    {
                        timer1.Enabled = false;
                        _trade_status = GParam.TradeStatus.TRADE_CLOSED;
                        lblLoading.Text = "交易已关闭，支付失败！";
                        this.Close();
                    }
                    else if (r.trade_status == "TRADE_SUCCESS" || r.trade_status == "TRADE_FINISHED" || r.trade_status == "TRADE_PENDING")
                    {
                        timer1.Enabled = false;
                        _retMemo = "支付宝单号：" + r.trade_no;
                        _trade_status = GParam.TradeStatus.TRADE_SUCCESS;
                        lblLoading.Text = "支付成功！";

                        // After a success, writes "0" to the flow_sn key of the ZFBPay section in
                        // GParam.IniFile.
                        SIIniFile.SetLocalSysParam("ZFBPay", "flow_sn", "0", GParam.IniFile);

                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a JSON parse failure, stops the timer and asks the
                // operator: No closes the form, Yes restarts the one-second countdown timer.
                timer1.Enabled = false;//不再检查，而是弹出选择框，问是否继续
                lblLoading.Text = "检测到网络异常，请稍等...";
                DialogResult r = MsgBox.ShowYesNo("检测到网络异常或者交易异常，是否重试？" + ex.Message);
                if (r == DialogResult.No)
                {
                    timer1.Enabled = false;
                    this.Close();
                }
                else
                {
                    lblLoading.Text = "正在检测网络，请稍等...";
                    timer1.Enabled = true;//重新开始连接
                }
            }
        }

        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnESC_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Runs on a worker thread; the reply goes into _str rather than e.Result, and an exception
        /// thrown by MU.HttpReq reaches the completion handler as e.Error.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            string strPara = JsonConvert.SerializeObject(this.payinfo);
            string posIP = GParam.WCFIP;
            string url = "http://" + posIP + ":18911/PayServer/CreatAndPay1";

            // Clearing first means a request that throws leaves _str empty rather than holding an
            // earlier reply.
            _str = string.Empty;
            GLog.WLog("创建交易,准备发送");
            _str = MU.HttpReq(url, strPara);//采用同步请求，保证单线程进行
            GLog.WLog("创建交易,接收=>" + _str);
        }

        /// <summary>
        /// Shared reply buffer for all three workers. Each worker is started from Load or from the
        /// previous worker's completion handler, so each reply is read before the next request
        /// overwrites it.
        /// </summary>
        string _str = "";
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = (Exception)e.Error;
                string str = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                    ex.GetType().Name, ex.Message, ex.StackTrace);

                if (ex.InnerException != null)
                {
                    str += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                        ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
                GLog.WLog("付款时异常：" + str);
                // ConnectFailure and NameResolutionFailure end the form with a failure message.
                // Any other WebException status, such as a timeout, goes to PayExpProc, which
                // queries the trade state instead of reporting a failure.
                if (ex is WebException)
                {
                    WebException wex = (WebException)ex;
                    GLog.WLog("付款时Web异常：" + wex.Message);
                    GLog.WLog("付款时Web异常,Status：" + wex.Status.ToString());
                    if (wex.Status != WebExceptionStatus.ConnectFailure && wex.Status != WebExceptionStatus.NameResolutionFailure)
                    {
                        GLog.WLog("准备异常处理");
                        PayExpProc();
                        return;
                    }
                    LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！";
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                    this.Close();
                    return;
                }
                // A non-web exception ends the form with its message, and no query is made.
                LabelReturnMsg = "支付失败" + ex.Message;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                this.Close();
            }
            else
            {
                //转换json
                ReturnPayInfo r = null;
                // An unparsable reply is treated like an uncertain network failure and goes to
                // PayExpProc for a status query.
                try
                {
                    // An empty reply deserializes to null and ends at the cannot-connect message
                    // below.
                    r = JsonConvert.DeserializeObject<ReturnPayInfo>(_str);
                }
                catch (Exception ex)
                {
                    string msg = "支付失败:无法接收服务器消息。" + ex.Message;
                    if (!string.IsNullOrEmpty(_str))
                    {
                        msg = msg + "RST:" + _str;
                    }
                    GLog.WLog(msg);
                    PayExpProc();
                    return;
                }
                if (r != null)
                {
                    if (r.is_success == "T")
                    {
                        // Copies the amount and flow number from FrmPayBarCode.payinfo into that
                        // form's static return fields and clears FrmChild._isCancel, so the
                        // calling dialog sees a completed payment.
                        if (r.result_code == "ORDER_SUCCESS_PAY_SUCCESS")
                        {
                            FrmPayBarCode._returnMoney = FrmPayBarCode.payinfo.pay_amt;
                            FrmPayBarCode._returnMemo = FrmPayBarCode.payinfo.flow_no;
                            FrmChild._isCancel = false;
                            _trade_status = GParam.TradeStatus.TRADE_SUCCESS;
                            this.Close();
                            return;
                        }
                        else if (r.result_code == "ORDER_SUCCESS_PAY_INPROCESS")
                        {
                            GLog.WLog("result_code:" + r.result_code);
                            _TradeType = MyTradeType.payquery;
                            _preMsg = "等待顾客输入密码确认付款，请提示顾客输入密码\r\n(若顾客在手机上完成付款，本窗口会自动关闭)";
                            // Starting bwQuery from this handler is allowed because bwTrans is no
                            // longer busy once its completion event runs.
                            bwQuery.RunWorkerAsync();
                            return;
                        }
                        else
                        {
                            // If is_success is "T", the failure text comes from detail_error_des;
                            // otherwise it comes from error.
                            LabelReturnMsg = "支付失败，失败原因:" + r.detail_error_des;
                        }
                    }
                    else
                    {
                        LabelReturnMsg = "支付失败，失败原因:" + r.error;
                    }
                }
                else
                {
                    LabelReturnMsg = "支付失败，失败原因:未能连接到服务。";
                }
                this.Close();
            }

        }

        /// <summary>
        /// queryCount is raised before the 5-second sleep, so the first request goes out 5 s after
        /// the worker starts, and each later one 5 s after the previous completion and any dialog.
        /// </summary>
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            queryCount++;
            countDown = 30;//将倒计时设置为30
            Thread.Sleep(5000);
            if (payinfo != null && string.IsNullOrEmpty(payinfo.flow_no) == false)
            {
                GLog.WLog(@"交易状态查询开始,单号:" + payinfo.flow_no);
            }
            string strPara = JsonConvert.SerializeObject(this.payinfo);
            string posIP = GParam.WCFIP;
            string url = "http://" + posIP + ":18911/PayServer/PayQuery1";

            _str = string.Empty;
            GLog.WLog("交易状态查询开始,准备发送");
            _str = MU.HttpReq(url, strPara);//采用同步请求，保证单线程进行
            GLog.WLog("交易状态,收到数据=>" + _str);
        }

        int queryCount = 0;
        /// <summary>
        /// A worker error is only logged and falls through: _str was cleared, so r stays null and
        /// the round counts as inconclusive, and the loop goes on.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = (Exception)e.Error;
                GLog.WLog(@"查询交易状态时异常:" + MU.GED(ex));
            }
            {
                //转换json
                ReturnQueryInfo r = null;
                try
                {
                    r = JsonConvert.DeserializeObject<ReturnQueryInfo>(_str);
                }
                catch (Exception ex)
                {
                    GLog.WLog("bwQuery_RunWorkerCompleted转换JSON时出错：" + ex.Message);
                }
                if (r != null)
                {
                    if (r.is_success == "T")
                    {
                        if (r.result_code == "SUCCESS")
                        {
                            // Only a closed trade or a payment success ends the loop;
                            // TRADE_PENDING sets TRADE_BUSY and keeps querying.
                            if (r.trade_status == "TRADE_CLOSED")//查得交易已经关闭(超时未付或者用户取消)
                            {
                                _trade_status = GParam.TradeStatus.TRADE_CLOSED;
                                timer1.Enabled = false;
                                this.Close();
                                return;
                            }
                            else if (r.trade_status == "TRADE_PENDING")//TRADE_PENDING：等待卖家收款（买家付款后，如果卖家账号被冻结）
                            {
                                _trade_status = GParam.TradeStatus.TRADE_BUSY;
                            }
                            else if (r.trade_status == "TRADE_SUCCESS" || r.trade_status == "TRADE_FINISHED")//交易支付成功
                            {
                                FrmPayBarCode._returnMoney = FrmPayBarCode.payinfo.pay_amt;
                                FrmPayBarCode._returnMemo = FrmPayBarCode.payinfo.flow_no;
                                _trade_status = GParam.TradeStatus.TRADE_SUCCESS;
                                this.Close();
                                return;
                            }
                        }
                    }
                }

                string str = "支付宝";
                // Escalation trace: counts 1, 2, 4, 5, 7 and 8 retry silently; 3 shows a notice; 6
                // offers OK/Cancel; 9 and every later count offer Yes/No/Cancel. Yes retries, No
                // shows advice with the flow number, then OK retries.
                if (queryCount >= 9)
                {
                    string msg = "多次尝试确认交易失败，请选择操作:\r\n[是]：如果客户还没有完成付款或网络较差，请选择此项。\r\n[否]：如果客户已经完成付款并多次尝试失败，点此选择更多帮助。\r\n[取消]：使用其它付款方式付款完成交易(或顾客决定不使用" + str + "付款)。";
                    DialogResult dr = MU.ShowYesNoCancel_top(msg);
                    if (dr == DialogResult.Cancel)
                    {
                        ManualCancel = true;
                        _trade_status = GParam.TradeStatus.TRADE_CLOSED;
                        this.Close();
                        return;
                    }
                    else if (dr == DialogResult.No)
                    {
                        string msg2 = string.Format("处理建议\r\n1.请记录本单支付订单号：{0} \r\n2.保存客户支付订单详情的截屏(有条码)，并将信息反馈给系统管理员。\r\n3.本单可多重试几次，若仍不通过，\r\n建议向上司请示操作方式或先选[取消]使用其它付款方式完成结算。\r\n4.若要退款给顾客，请将上述单号反馈给公司内部负责人，申请退款。\r\n请选择操作：\r\n[确定]：重试\r\n[取消]：选择其它付款方式完成交易(或顾客决定不使用" + str + "付款)。", FrmPayBarCode.payinfo.flow_no);
                        DialogResult dr2 = MU.ShowOKCancel_top(msg2);
                        if (dr2 == DialogResult.Cancel)
                        {
                            ManualCancel = true;
                            _trade_status = GParam.TradeStatus.TRADE_CLOSED;
                            this.Close();
                            return;
                        }
                    }
                }
                else if (queryCount == 6)
                {
                    string msg = "请确认顾客是否支付成功，如果已经成功可尝试按[确认]重试。\r\n您也可以选择[取消]用其它付款方式付款完成交易(或顾客决定不使用" + str + "付款)。";
                    DialogResult dr = MU.ShowOKCancel_top(msg);
                    if (dr == DialogResult.Cancel)
                    {
                        ManualCancel = true;
                        _trade_status = GParam.TradeStatus.TRADE_CLOSED;
                        this.Close();
                        return;
                    }
                }
                else if (queryCount == 3)
                {
                    string msg = "正在确认顾客是否已经付款（可能正在输入密码），请重试！";
                    MU.ShowOK_top(msg);
                }
                GLog.WLog("已查询次数：" + queryCount.ToString());
                // Re-arms the loop from its own completion handler; this is allowed because
                // bwQuery is not busy once this event runs.
                bwQuery.RunWorkerAsync();
            }
        }

        /// <summary>
        /// True only when the operator picks Cancel in an escalation dialog, so the caller can tell
        /// an operator cancel from a server-reported closure, since both set TRADE_CLOSED.
        /// </summary>
        public bool ManualCancel
        {
            set;
            get;
        }

        /// <summary>
        /// Posts the refund request to Refund1; the reply goes into _str for the completion
        /// handler.
        /// </summary>
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            if (payinfo != null && string.IsNullOrEmpty(payinfo.flow_no) == false)
            {
                GLog.WLog(@"退款开始,商户退款单号:" + payinfo.flow_no);
            }
            string strPara = JsonConvert.SerializeObject(this.payinfo);
            string posIP = GParam.WCFIP;
            string url = "http://" + posIP + ":18911/PayServer/Refund1";

            _str = string.Empty;
            GLog.WLog("退款开始,准备发送");
            _str = MU.HttpReq(url, strPara);//采用同步请求，保证单线程进行
            GLog.WLog("退款收到数据=>" + _str);
        }

        /// <summary>
        /// Unlike the create path, every refund failure shows a message box before closing, and no
        /// query follows.
        /// </summary>
        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = (Exception)e.Error;
                LabelReturnMsg = "退款失败:" + ex.Message;
                MU.ShowOK_top(LabelReturnMsg);
                GLog.WLog(LabelReturnMsg);
                this.Close();
                return;
            }
            //转换json
            ReturnPayInfo r = null;
            // If parsing fails, r stays null, so the operator sees the parse message and then the
            // cannot-connect message.
            try
            {
                r = JsonConvert.DeserializeObject<ReturnPayInfo>(_str);
            }
            catch (Exception ex)
            {
                LabelReturnMsg = "退款失败:" + ex.Message;
                MU.ShowOK_top(LabelReturnMsg);
                GLog.WLog(LabelReturnMsg);
            }
            if (r != null)
            {
                if (r.is_success == "T")
                {
                    if (r.result_code == "SUCCESS")
                    {
                        // A successful refund sets the return amount and clears
                        // FrmChild._isCancel, but leaves _returnMemo unchanged.
                        FrmPayBarCode._returnMoney = FrmPayBarCode.payinfo.pay_amt;
                        FrmChild._isCancel = false;
                        _trade_status = GParam.TradeStatus.TRADE_SUCCESS;
                        this.Close();
                        return;
                    }
                    else
                    {
                        LabelReturnMsg = "退款失败，失败原因:" + r.detail_error_des;
                        MU.ShowOK_top(LabelReturnMsg);
                        GLog.WLog(LabelReturnMsg);
                    }
                }
                else
                {
                    LabelReturnMsg = "退款失败，失败原因:" + r.error;
                    MU.ShowOK_top(LabelReturnMsg);
                    GLog.WLog(LabelReturnMsg);
                }
            }
            else
            {
                LabelReturnMsg = "退款失败，失败原因:未能连接到服务。";
                MU.ShowOK_top(LabelReturnMsg);
                GLog.WLog(LabelReturnMsg);
            }
            this.Close();
        }


        /// <summary>
        /// Called only from bwTrans_RunWorkerCompleted after bwTrans has finished, so bwQuery can
        /// start and the label switches to the query-count format.
        /// </summary>
        private void PayExpProc()
        { //创建交易失败时交易状态查询
            {
                this._preMsg = "创建交易时出现网络异常，请查看客户手机是否已付款。\r\n正在查询交易状态，请稍候";
                _TradeType = MyTradeType.payquery;
                this.bwQuery.RunWorkerAsync();
            }
        }

    }
}
