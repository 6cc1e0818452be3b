/*
 * Runs one WeChat Pay operation against a payment server on port 18916 and shows a waiting screen
 * while it runs: a micropay charge, a refund, an order-status poll or a network test, chosen by
 * the trade type passed to the constructor. Load starts the matching BackgroundWorker. Its DoWork
 * posts JSON built from the copied pay info, and its RunWorkerCompleted handler runs on the UI
 * thread, reads the reply, sets the trade or refund status and LabelReturnMsg, and closes the
 * form. If a charge result is unclear, the form switches to query mode, where bwQuery restarts
 * itself after a five-second pause each round until QueryRstPorc reports a final state or
 * _stopQueryBw is set. A one-second timer counts down and unlocks the cancel button, whose handler
 * can revoke the order or ask the cashier to confirm by hand.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net;
using System.Drawing;
using System.Text;
using System.Xml;

namespace DalreVo
{
    public class FrmWaitWx : Form
    {
        private System.ComponentModel.IContainer components;
        Label lblLoading;
        System.Windows.Forms.Timer timer1;
        Label lblMsg;
        System.ComponentModel.BackgroundWorker bwQuery;
        System.ComponentModel.BackgroundWorker bwTrans;
        System.ComponentModel.BackgroundWorker bwRefund;
        Label lblTick;
        private Button btnOK;
        private Button btnExit;
        private Panel pnlMain;
        System.Windows.Forms.Timer tmrEnableCancelBtn;
        Label lblRedWarning;
        System.Windows.Forms.Timer tmrWaitAndClose;
        Label lblCloseWhenPay;
        System.ComponentModel.BackgroundWorker bwTestBeforePay;
        /// <summary>
        /// Serialized as the request body of every server call (micropay, orderquery, reverse,
        /// refund, refundquery), while _payinfo supplies the server address and the order fields
        /// written to the ini files.
        /// </summary>
        WxPayInfo _copypay;

        #region UI
        /// <summary>
        /// Only the three timers were created with the components container, so they are disposed
        /// here; the BackgroundWorkers were created without it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the four workers and three timers: timer1 ticks every 1 s, tmrEnableCancelBtn
        /// after 3 s, tmrWaitAndClose after 4 s. btnExit starts disabled and btnOK hidden, and
        /// KeyPreview lets FrmWait_KeyDown see keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWaitWx));
            this.lblLoading = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.bwRefund = new System.ComponentModel.BackgroundWorker();
            this.lblTick = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblRedWarning = new System.Windows.Forms.Label();
            this.tmrEnableCancelBtn = new System.Windows.Forms.Timer(this.components);
            this.tmrWaitAndClose = new System.Windows.Forms.Timer(this.components);
            this.bwTestBeforePay = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F);
            this.lblLoading.Location = new System.Drawing.Point(31, 109);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(128, 16);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在创建交易...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(14, 160);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(409, 16);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "等待顾客输入密码确认付款，请提示顾客输入密码...";
            this.lblMsg.Visible = false;
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwQuery_RunWorkerCompleted);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            this.bwTrans.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrans_RunWorkerCompleted);
            // 
            // bwRefund
            // 
            this.bwRefund.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefund_DoWork);
            this.bwRefund.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefund_RunWorkerCompleted);
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTick.Location = new System.Drawing.Point(315, 109);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(32, 16);
            this.lblTick.TabIndex = 8;
            this.lblTick.Text = "...";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(222, 344);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 35);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(&Y)";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(318, 344);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 35);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblRedWarning);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(3, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(510, 471);
            this.pnlMain.TabIndex = 11;
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(20, 312);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(360, 16);
            this.lblCloseWhenPay.TabIndex = 12;
            this.lblCloseWhenPay.Text = "(若顾客在手机上完成付款，本窗口会自动关闭！)";
            // 
            // lblRedWarning
            // 
            this.lblRedWarning.AutoSize = true;
            this.lblRedWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblRedWarning.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblRedWarning.ForeColor = System.Drawing.Color.Red;
            this.lblRedWarning.Location = new System.Drawing.Point(20, 397);
            this.lblRedWarning.Name = "lblRedWarning";
            this.lblRedWarning.Size = new System.Drawing.Size(450, 16);
            this.lblRedWarning.TabIndex = 11;
            this.lblRedWarning.Text = "请耐心等待勿取消，若因取消产生长短款金额请自行负责！";
            this.lblRedWarning.Visible = false;
            // 
            // tmrEnableCancelBtn
            // 
            this.tmrEnableCancelBtn.Interval = 3000;
            this.tmrEnableCancelBtn.Tick += new System.EventHandler(this.tmrEnableCancelBtn_Tick);
            // 
            // tmrWaitAndClose
            // 
            this.tmrWaitAndClose.Interval = 4000;
            this.tmrWaitAndClose.Tick += new System.EventHandler(this.tmrWaitAndClose_Tick);
            // 
            // bwTestBeforePay
            // 
            this.bwTestBeforePay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTestBeforePay_DoWork);
            this.bwTestBeforePay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTestBeforePay_RunWorkerCompleted);
            // 
            // FrmWaitWx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(516, 478);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitWx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "处理中";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitWx_FormClosing);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWait_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Read-only to callers and meant to be read after the form closes; it starts as NOTPAY and
        /// changes only when a reply gives a definite state or a revoke succeeds.
        /// </summary>
        public wxpay_trade_state trade_status
        {
            get
            {
                return _trade_status;
            }
        }

        /// <summary>
        /// Stays PROCESSING unless a refund reply reports success, so a failed or unreadable refund
        /// reply leaves it at PROCESSING.
        /// </summary>
        public wxpay_refund_status refund_status
        {
            get
            {
                return _refund_status;
            }
            set
            {
                _refund_status = value;
            }
        }

        private wxpay_trade_state _trade_status = wxpay_trade_state.NOTPAY;

        private wxpay_refund_status _refund_status = wxpay_refund_status.PROCESSING;

        private DateTime dtiStart = DateTime.Now;

        /// <summary>
        /// Fixed starting value of the countdown; timer1_Tick subtracts the current countDown from
        /// it to get the elapsed seconds.
        /// </summary>
        private int _flagCountDown = 120;

        /// <summary>
        /// Seconds left on screen; decremented once per timer1 tick and held at 0 once it gets
        /// there.
        /// </summary>
        private int countDown = 120;

        private string _preMsg = "等待顾客输入密码确认付款，请提示顾客输入密码";

        string strCTRst = string.Empty;

        string reqExStr = "";

        string strCRefund = string.Empty;

        /// <summary>
        /// Holds the prompt that Load shows in lblMsg when the form opens directly in payquery
        /// mode.
        /// </summary>
        private string _queryingDetMsg = "";

        /// <summary>
        /// Incremented on the worker thread at the start of each bwQuery round and read on the UI
        /// thread by DisplayLblMsg to show how many queries have been sent.
        /// </summary>
        private int queryCount = 0;

        /// <summary>
        /// Passes the orderquery reply from bwQuery_DoWork, which runs off the UI thread, to
        /// bwQuery_RunWorkerCompleted.
        /// </summary>
        WxPayReturnInfo _queryretinfo;

        /// <summary>
        /// Chooses the worker that Load starts; the charge path rewrites it to payquery when it
        /// falls back to polling, which changes what DisplayLblMsg shows.
        /// </summary>
        public MyTradeType _TradeType;
        /// <summary>
        /// In seconds; multiplied by 1000 for HttpWebRequest Timeout and ReadWriteTimeout, so 30
        /// gives 30000 ms per direct request.
        /// </summary>
        private int httpTimeOut = 30;//超时时间，秒

        public bool ManualCancel { get; set; }

        /// <summary>
        /// Text of the outcome, set on most paths that close the form, for whoever opened it to
        /// show to the cashier.
        /// </summary>
        public string LabelReturnMsg { get; set; }

        private bool IsProc = false;

        private int _btnClick = 0;

        WxReturnToProduct RT;

        /// <summary>
        /// Once true, a bwQuery round that is sleeping or waiting on the server drops its result
        /// and does not start another round.
        /// </summary>
        public bool _stopQueryBw { get; set; }

        /// <summary>
        /// Must be set before the form loads: Load reads it to hide the cancel button, bwQuery
        /// skips its pause, and one query is made before the form closes.
        /// </summary>
        public bool QueryThenCloseWin { get; set; }

        /// <summary>
        /// True when the nettest request finished without an exception, whatever the response body
        /// said.
        /// </summary>
        public bool NetTestRst { get; set; }

        WxPayInfo _payinfo;
        /// <summary>
        /// InitializeComponent has to run first because the constructor writes to lblTick. The two
        /// WxPayInfo objects keep separate roles: inpayinfo for address and ini data, incopypay for
        /// request bodies.
        /// </summary>
        public FrmWaitWx(WxPayInfo inpayinfo, WxPayInfo incopypay, MyTradeType tradeType, WxReturnToProduct INRT)
        {
            this.InitializeComponent();
            _payinfo = inpayinfo;
            _copypay = incopypay;
            RT = INRT;
            _TradeType = tradeType;
            lblTick.Text = countDown.ToString();
            _queryingDetMsg = "等待顾客输入密码确认付款，请提示顾客输入密码";
        }

        /// <summary>
        /// Sets the labels and buttons for the trade type, starts the countdown, then starts
        /// exactly one worker. Any trade type other than pay, refund or testbeforepay falls through
        /// to bwQuery. Exceptions are logged and shown but do not close the form.
        /// </summary>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            try
            {

                // Centers the fixed-size panel in the maximized window; for example, a width of
                // 1920 and a panel width of 510 give x = (1920 - 510) / 2 = 705.
                if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
                {
                    this.WindowState = FormWindowState.Maximized;
                    int x = int.Parse(((decimal)(this.Width - pnlMain.Width) / 2).ToString("F0"));
                    int y = int.Parse(((decimal)(this.Height - pnlMain.Height) / 2).ToString("F0"));
                    pnlMain.Location = new Point(x, y);
                }

                if (_TradeType == MyTradeType.pay)
                {
                    this.lblLoading.Text = "正在创建交易，请稍等";
                }
                if (_TradeType == MyTradeType.refund)
                {
                    this.lblLoading.Text = "正在退款，请稍等";
                    btnExit.Visible = false;
                    lblCloseWhenPay.Visible = false;
                }
                if (_TradeType == MyTradeType.payquery)
                {
                    lblMsg.Text = this._queryingDetMsg;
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
                // The countdown starts before any worker, so it also runs while the first request
                // is still pending.
                this.timer1.Enabled = true;
                if (_TradeType == MyTradeType.pay)
                {
                    this.bwTrans.RunWorkerAsync();
                }
                else if (_TradeType == MyTradeType.refund)
                {
                    this.bwRefund.RunWorkerAsync();
                }
                else if (_TradeType == MyTradeType.testbeforepay)
                {
                    this.bwTestBeforePay.RunWorkerAsync();
                }
                else
                {
                    this.bwQuery.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmInitData_Load ex:" + ex.Message);
                MU.ShowOK_top("FrmInitData_Load ex:" + ex.Message);
            }
        }

        /// <summary>
        /// After GParam.EnableCancelBtnTimeOut seconds have passed, enables the cancel button and
        /// shows the red warning, once. Example: with a timeout of 30, the elapsed value 120 -
        /// countDown reaches 30 when countDown is 90. Because countDown stops at 0, the elapsed
        /// value never exceeds 120.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            countDown--;

            if (countDown <= 0)
            {
                countDown = 0;

            }
            if (!this.IsDisposed)
            {
                DisplayLblMsg();
            }
            if ((Math.Abs(_flagCountDown) - Math.Abs(countDown)) >= GParam.EnableCancelBtnTimeOut)
            {
                if (!btnExit.Enabled)
                {
                    btnExit.Enabled = true;
                    btnExit.Focus();
                    lblRedWarning.Visible = true;
                }
            }

        }

        /// <summary>
        /// Called from timer1 each second; in payquery mode it also rewrites lblLoading with the
        /// current queryCount.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            if (_TradeType == MyTradeType.payquery)
            {
                lblLoading.Text = "正在查询交易状态(" + this.queryCount.ToString() + "次)";
                lblLoading.Visible = true;
            }
        }

        /// <summary>
        /// Posts the copied pay info to refundquery, reads the per-refund status out of the raw
        /// WeChat XML in org_xml_wx, and maps it to _refund_status before closing.
        /// </summary>
        private void refundquery()
        {
            if (refund_status == wxpay_refund_status.PROCESSING)
            {
                this.timer1.Enabled = false;
                this.Close();
            }

            //以下查询本系统的结果
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;

            string json1 = JsonConvert.SerializeObject(this._copypay);
            string reqaddr = _payinfo.wxpay_serverip;

            // Synchronous call on the calling thread; a transport failure throws out of this
            // method, because no try covers it.
            string ret = wc.UploadString("http://" + reqaddr + ":18916/wxpay/refundquery", "POST", json1);


            WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(ret);
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                {
                    if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                    {
                        #region
                        //从微信支付返回的报文里面解析交易状态

                        string STATUS = "NOTPAY";
                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(retinfo.org_xml_wx);
                            // The refund index is zero-based, so refund_count 2 reads node
                            // xml/refund_status_1. A missing node or bad XML leaves STATUS as
                            // "NOTPAY", which matches no branch below, so the form stays open.
                            int pos = retinfo.refund_count - 1;
                            string xpath = string.Format("xml/refund_status_{0}", pos);
                            XmlNode txt_refund_status = xmlDoc.SelectSingleNode(xpath);
                            if (txt_refund_status != null)
                            {
                                STATUS = txt_refund_status.InnerText;
                            }
                        }
                        catch
                        {

                        }

                        #endregion
                        // Only NOTSURE, CHANGE, SUCCES and PROCESSING close the form; for
                        // PROCESSING, _refund_status is first set to SUCCES and then overwritten
                        // back to PROCESSING.
                        if (STATUS == "NOTSURE")
                        {
                            this.timer1.Enabled = false;
                            _refund_status = wxpay_refund_status.NOTSURE;
                            lblLoading.Text = "交易已关闭，支付失败！";
                            this.Close();
                            return;
                        }
                        else if (STATUS == "CHANGE")
                        {
                            this.timer1.Enabled = false;
                            _refund_status = wxpay_refund_status.CHANGE;
                            lblLoading.Text = "交易已撤销，支付失败！";
                            this.Close();
                            return;
                        }
                        else if (STATUS == "SUCCES" || STATUS == "PROCESSING")
                        {
                            this.timer1.Enabled = false;
                            _refund_status = wxpay_refund_status.SUCCES;
                            if (STATUS == "PROCESSING")
                            {
                                _refund_status = wxpay_refund_status.PROCESSING;
                            }
                            lblLoading.Text = "支付成功！";
                            this.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the cashier confirms, posts reverse requests in a loop until the revoke succeeds
        /// or the cashier gives up. Each request blocks the calling thread for up to httpTimeOut
        /// seconds.
        /// </summary>
        public void btnESC_Click(object sender, EventArgs e)
        {
            string msg = "是否撤销交易？" + Environment.NewLine +
                    "如果此订单用户支付失败，微信支付系统会将此订单关闭；" + Environment.NewLine +
                    "如果用户支付成功，微信支付系统会将此订单资金退还给用户。";
            DialogResult dr = MessageBox.Show(msg, "",
               MessageBoxButtons.YesNo);
            if (dr == DialogResult.No)
            {
                return;
            }

            // Counts only replies that ask for a recall (result FAIL with recall Y); exceptions do
            // not add to it.
            int count = 0;
            while (true)
            {
                try
                {

                    string json1 = JsonConvert.SerializeObject(this._copypay);
                    string reqaddr = _payinfo.wxpay_serverip;

                    string responseString = string.Empty;
                    GLog.WLog("开始撤销");
                    string url = "http://" + reqaddr + ":18916/wxpay/reverse";
                    byte[] data = Encoding.UTF8.GetBytes(json1);
                    HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
                    // 30 s each for the connect and the read, so one attempt can block for up to
                    // about a minute.
                    req.Timeout = httpTimeOut * 1000;
                    req.ReadWriteTimeout = httpTimeOut * 1000;
                    req.Method = "POST";
                    req.ContentType = "application/json;charset=utf-8";
                    req.ContentLength = data.Length;
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                    // The 800-byte array is replaced by the full response copied out of the
                    // MemoryStream, so its size does not limit the reply.
                    byte[] buffer = new byte[800];
                    using (System.IO.Stream responseStream = response.GetResponseStream())
                    {
                        int size = 1024;
                        int len = 0;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] buffSu = new byte[size];
                            while ((len = responseStream.Read(buffSu, 0, size)) > 0)
                            {
                                ms.Write(buffSu, 0, len);
                            }
                            buffer = ms.ToArray();
                        }
                    }
                    responseString = Encoding.UTF8.GetString(buffer);
                    GLog.WLog("撤销结束，结果：" + responseString);
                    WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseString);
                    if (retinfo != null)
                    {
                        if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                        {
                            if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                            {
                                this.timer1.Enabled = false;
                                _trade_status = wxpay_trade_state.CLOSED;
                                lblLoading.Text = "交易撤销成功";
                                this.Close();
                                return;
                            }
                            else if (
                                (!string.IsNullOrEmpty(retinfo.result_code)
                               && retinfo.result_code.Trim().ToUpper() == "FAIL"
                               && !string.IsNullOrEmpty(retinfo.recall)
                               && retinfo.recall.Trim().ToUpper() == "Y"))
                            {
                                // The first two recall replies retry silently. From the third on,
                                // every further recall reply asks whether to keep retrying.
                                count++;
                                if (count >= 3)
                                {
                                    string msgr = "交易撤销失败，是否重试？" + Environment.NewLine +
                                    "是：继续重试撤销。" + Environment.NewLine +
                                    "否：退出交易。";
                                    DialogResult drr = MessageBox.Show(msgr, "",
                                       MessageBoxButtons.YesNo);
                                    if (drr == DialogResult.No)
                                    {
                                        this.timer1.Enabled = false;
                                        this.Close();
                                        return;
                                    }
                                }
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msgrr = "交易撤销失败，是否重试？" + Environment.NewLine +
                                    "是：继续重试撤销。" + Environment.NewLine +
                                    "否：退出交易。" + ex.Message;
                    DialogResult drrr = MessageBox.Show(msgrr, "",
                       MessageBoxButtons.YesNo);
                    if (drrr == DialogResult.No)
                    {
                        this.timer1.Enabled = false;
                        this.Close();
                        return;
                    }
                    continue;
                }
                // Reached for any reply that is neither a success nor a recall request, including
                // a null reply; it ends the loop without retrying.
                break;
            }

            // Only a Yes here closes the form; No leaves it open with the order not revoked.
            DialogResult drrrr = MessageBox.Show("交易撤销失败，是否退出交易？", "",
                       MessageBoxButtons.YesNo);
            if (drrrr == DialogResult.Yes)
            {
                this.timer1.Enabled = false;
                this.Close();
            }
        }

        /// <summary>
        /// Escape and Alt+F4 are marked handled so the key does not go on to the focused control.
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
        /// 查询核心
        /// </summary>
        public WxPayReturnInfo QueryCore()
        {
            #region 以下查询本系统的结果
            // Posts the copied pay info to orderquery, reads the whole response in 1024-byte
            // chunks, and returns the deserialized reply. Timeouts and HTTP errors are not caught
            // here: in bwQuery they reach RunWorkerCompleted as e.Error, and the button handlers
            // catch them.
            string json1 = JsonConvert.SerializeObject(this._copypay);
            string reqaddr = _payinfo.wxpay_serverip;
            string responseString = string.Empty;
            string url = "http://" + reqaddr + ":18916/wxpay/orderquery";
            GLog.WLog("发送查询请求");
            byte[] data = Encoding.UTF8.GetBytes(json1);
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            req.Timeout = httpTimeOut * 1000;
            req.ReadWriteTimeout = httpTimeOut * 1000;
            req.Method = "POST";
            req.ContentType = "application/json;charset=utf-8";
            req.ContentLength = data.Length;
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }

            HttpWebResponse response = req.GetResponse() as HttpWebResponse;
            byte[] buffer = new byte[800];
            using (Stream responseStream = response.GetResponseStream())
            {
                int size = 1024;
                int len = 0;
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] buffSu = new byte[size];
                    while ((len = responseStream.Read(buffSu, 0, size)) > 0)
                    {
                        ms.Write(buffSu, 0, len);
                    }
                    buffer = ms.ToArray();
                }
            }
            responseString = Encoding.UTF8.GetString(buffer);
            GLog.WLog("收到查询请求结果,json=>" + responseString);
            // A null result is treated by QueryRstPorc as "no answer" and does not close the form.
            WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseString);
            return retinfo;
            #endregion
        }

        /// <summary>
        /// Stops the countdown whichever path closes the form. Any BackgroundWorker that is still
        /// running is left to finish on its own.
        /// </summary>
        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        /// <summary>
        /// One polling round, run off the UI thread: pause, check the stop flag, query.
        /// </summary>
        private void bwQuery_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            queryCount++;

            if (!QueryThenCloseWin)
            {
                // The pause is skipped for a one-shot query, so a single check closes the window
                // at once.
                Thread.Sleep(5000);
            }

            // Checked after the pause so that a cancel pressed during the five seconds prevents
            // the request.
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_DoWork:" + _stopQueryBw.ToString());
                return;
            }
            // Cleared before the call so that, if QueryCore throws, the completed handler sees
            // null rather than the previous round's reply.
            _queryretinfo = null;
            _queryretinfo = this.QueryCore();
        }

        /// <summary>
        /// Runs on the UI thread after each round. A final state closes the form through
        /// QueryRstPorc; otherwise it starts the next round. Errors only set LabelReturnMsg and
        /// polling carries on.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 1:" + _stopQueryBw.ToString());
                return;
            }
            // Errors are recorded but do not stop polling; the null reply left by DoWork then
            // reaches QueryRstPorc, which returns false.
            if (e.Error != null)
            {
                Exception ex = e.Error;
                GLog.WLog("查询交易状态时异常:" + MU.GED(ex));
                LabelReturnMsg = "查询交易状态时异常:" + ex.Message;
                if (ex is WebException)
                {
                    LabelReturnMsg = "查询交易状态时异常,请检查网络:" + ex.Message;
                }
            }

            var retinfo = this._queryretinfo;
            if (QueryRstPorc(retinfo))
            {
                return;
            }

            GLog.WLog("已查询次数：" + queryCount.ToString());

            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 2:" + _stopQueryBw.ToString());
                return;
            }
            // In one-shot mode the form closes after a single non-final reply, keeping the message
            // from QueryRstPorc or from the error.
            if (QueryThenCloseWin)
            {
                GLog.WLog("QueryThenCloseWin:" + QueryThenCloseWin.ToString());
                this.Close();
                return;
            }
            // Restarting from the completed handler is allowed because the worker is no longer
            // busy at this point; this keeps the poll running until a stop or a final state.
            bwQuery.RunWorkerAsync();

        }

        /// <summary>
        /// Records the order on disk as in progress before sending the charge, so the record exists
        /// even if the call never returns.
        /// </summary>
        private void bwTrans_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.WriteLastQueryOrderIni("");
            this.WriteOrderAndStatsuIni(ReturnToProductStatus.创建);
            CreateTrans();
        }

        /// <summary>
        /// Sorts the micropay outcome into three cases: success, failure with the form closed, or
        /// unknown, which hands over to polling. Network errors after the connection was made,
        /// unreadable replies, and paying or system states all count as unknown, because the charge
        /// may have gone through.
        /// </summary>
        private void bwTrans_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                reqExStr = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", new object[] { e.Error.GetType().Name, e.Error.Message, e.Error.StackTrace });
                if (e.Error.InnerException != null)
                {
                    reqExStr = reqExStr + string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", new object[] { e.Error.InnerException.GetType().Name, e.Error.InnerException.Message, e.Error.InnerException.StackTrace });
                }
                GLog.WLog("付款时异常：" + reqExStr);
                if (e.Error is WebException)
                {
                    WebException we = (WebException)e.Error;
                    GLog.WLog("付款时Web异常：" + we.Message);
                    GLog.WLog("付款时Web异常,Status：" + we.Status.ToString());
                    // Only connection and DNS failures prove that the request never reached the
                    // server; every other WebException status, such as a timeout, may have charged
                    // the customer and goes to polling.
                    if (we.Status != WebExceptionStatus.ConnectFailure && we.Status != WebExceptionStatus.NameResolutionFailure)
                    {
                        GLog.WLog("准备异常处理");
                        PayExpProc1();
                        return;
                    }
                    // A definite failure removes the pending-order file; the polling paths keep it
                    // until QueryRstPorc finds an outcome.
                    DelLast();
                    LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！";
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                    this.Close();
                    return;
                }
                DelLast();
                LabelReturnMsg = "支付失败：可能是网络问题。" + e.Error.Message;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                this.Close();
                return;
            }
            // A null or empty strCTRst gives a null retinfo here without an exception and ends in
            // the "could not connect" branch below.
            WxPayReturnInfo retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(strCTRst);
            }
            catch (Exception ex)
            {
                string msg = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strCTRst))
                {
                    msg = msg + "RST:" + strCTRst;
                }
                LabelReturnMsg = msg;
                GLog.WLog(msg);
                PayExpProc1();
                return;
            }
            // Success fills RT, keeping the existing transaction_id and total_fee when the reply
            // leaves them empty or not positive.
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                {
                    if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                    {
                        DelLast();
                        this.WriteOrderAndStatsuIni(ReturnToProductStatus.成功);
                        GLog.WLog("result_code:" + retinfo.result_code);
                        if (!string.IsNullOrEmpty(retinfo.transaction_id))
                        {
                            RT.transaction_id = retinfo.transaction_id;
                        }
                        RT.time_end = retinfo.time_end;
                        if (SIString.TryInt(retinfo.total_fee) > 0)
                        {
                            RT.total_fee = SIString.TryInt(retinfo.total_fee);
                        }
                        _trade_status = wxpay_trade_state.SUCCESS;
                        this.Close();
                        return;
                    }
                    else if (!string.IsNullOrEmpty(retinfo.result_code)
                        && retinfo.result_code.Trim().ToUpper() == "FAIL"
                        && !string.IsNullOrEmpty(retinfo.err_code))
                    {
                        // These codes mean the charge is still pending or uncertain, so the form
                        // switches to polling instead of reporting failure. For example,
                        // USERPAYING shows the prompt to enter the password, while SYSTEMERROR
                        // puts the code in front of the message.
                        if (retinfo.err_code.Trim().ToUpper() == "USERPAYING"
                            || retinfo.err_code.Trim().ToUpper() == "SYSTEMERROR"
                            || retinfo.err_code.Trim().ToUpper() == "BANKERROR"
                            )
                        {
                            GLog.WLog("code:" + retinfo.err_code);
                            _TradeType = MyTradeType.payquery;
                            lblMsg.Text = "等待顾客输入密码确认付款，请提示顾客输入密码";
                            lblMsg.Visible = true;
                            if (retinfo.err_code.Trim().ToUpper() == "SYSTEMERROR" || retinfo.err_code.Trim().ToUpper() == "BANKERROR")
                            {
                                lblMsg.Text = retinfo.err_code.Trim() + "正在确认交易状态，请查看客户手机是否付款成功";
                            }
                            bwQuery.RunWorkerAsync();
                            return;
                        }
                    }
                    // Any other business failure is final; AUTHCODEEXPIRE gets its own message
                    // asking the cashier to enter the barcode again.
                    DelLast();
                    LabelReturnMsg = "支付失败:  " + retinfo.err_code_des +
                        " (" + retinfo.err_code + ")";
                    if (!string.IsNullOrEmpty(retinfo.err_code) && retinfo.err_code.ToUpper() == "AUTHCODEEXPIRE")
                    {
                        LabelReturnMsg = "支付失败:条码错误，请重新输入！(" + retinfo.err_code_des + ")";
                    }
                }
                else
                {
                    LabelReturnMsg = "支付失败：未知错误。";
                    if (!string.IsNullOrEmpty(retinfo.return_msg)
                        )
                    {
                        GLog.WLog("return_code FAIL:" + retinfo.return_msg);
                        LabelReturnMsg = "支付失败:" + retinfo.return_msg;
                        if (retinfo.return_msg == "sub_mch_id参数格式错误")
                        {
                            LabelReturnMsg = "支付失败:子商户参数格式错误，请检查设置！(" + retinfo.return_msg + ")";
                        }
                        if (retinfo.return_msg == "商户号mch_id或sub_mch_id不存在")
                        {
                            LabelReturnMsg = "支付失败:子商户参数错误，请检查设置！(" + retinfo.return_msg + ")";
                        }
                        // A return_msg that mentions a response header, 超时, or both "time" and
                        // "out" in any case is treated as an uncertain result and sent to polling.
                        string restrkey = "ResponseHeader".ToLower();

                        if (retinfo.return_msg.ToLower().Contains(restrkey)
                            || retinfo.return_msg.Contains("超时")
                            || (retinfo.return_msg.ToLower().Contains("time") && retinfo.return_msg.ToLower().Contains("out"))
                            )
                        {
                            GLog.WLog("服务端返回的特殊错误需要查询交易状态.retinfo.return_msg:" + retinfo.return_msg);
                            this.PayExpProc1();
                            return;
                        }
                    }
                    DelLast();
                }
            }
            else
            {
                // A null reply comes from an empty or null micropay response.
                DelLast();
                LabelReturnMsg = "支付失败:未能连接到服务。";
            }
            this.Close();
        }

        /// <summary>
        /// 获取新建交易响应对象. 
        /// </summary>
        /// <returns>新建交易响应对象.</returns>
        public string CreateTrans()
        {
            // Runs on the bwTrans worker thread; the reply is stored in strCTRst for the completed
            // handler, and exceptions from MU.HttpReq pass on as e.Error.
            string json1 = JsonConvert.SerializeObject(this._copypay);
            string reqaddr = _payinfo.wxpay_serverip;

            string url = "http://" + reqaddr + ":18916/wxpay/micropay";
            GLog.WLog("创建交易，通讯开始");
            strCTRst = MU.HttpReq(url, json1);
            GLog.WLog("创建交易，通讯结束:" + strCTRst);
            return strCTRst;
        }

        /// <summary>
        /// Switches to query mode and starts polling. It is called only from
        /// bwTrans_RunWorkerCompleted, so bwQuery has not been started yet on this path.
        /// </summary>
        private void PayExpProc1()
        {
            lblMsg.Visible = true;
            lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。" + System.Environment.NewLine + "正在查询交易状态，请稍候";
            _TradeType = MyTradeType.payquery;
            bwQuery.RunWorkerAsync();
            return;
        }

        /// <summary>
        /// Runs off the UI thread; CreateRefund stores the raw reply in strCRefund for the
        /// completed handler.
        /// </summary>
        private void bwRefund_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CreateRefund();
        }

        /// <summary>
        /// Closes the form on every path. Only SUCCESS/SUCCESS sets a status (SUCCES) and copies
        /// refund_id into RT; the other branches only set LabelReturnMsg.
        /// </summary>
        private void bwRefund_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MU.ShowOK_top(e.Error.Message);
                GLog.WLog("bwRefund_RunWorkerCompleted-" + MU.GED(e.Error));
                this.Close();
                return;
            }
            try
            {
                WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(strCRefund);
                if (retinfo != null)
                {
                    if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                        {
                            _refund_status = wxpay_refund_status.SUCCES;
                            if (!string.IsNullOrEmpty(retinfo.refund_id))
                            {
                                RT.refund_id = retinfo.refund_id;
                            }
                            this.Close();
                            return;
                        }
                        else
                        {
                            LabelReturnMsg = "退款失败:" + retinfo.err_code + " " + retinfo.err_code_des;
                        }
                    }
                    else
                    {
                        LabelReturnMsg = "退款失败:" + retinfo.return_msg;
                    }
                }
                else
                {
                    LabelReturnMsg = "退款失败:未能连接到服务。";
                }
            }
            catch (Exception ex)
            {
                // An unreadable reply is shown together with the raw text, and the form still
                // closes below.
                MessageBox.Show(ex.Message + this.strCRefund);
            }
            this.Close();
        }

        /// <summary>
        /// 获取退款响应对象. 
        /// </summary>
        private void CreateRefund()
        {
            // Posts the copied pay info to the refund endpoint with MU.HttpReq's own timeout
            // handling.
            string json1 = JsonConvert.SerializeObject(this._copypay);
            string reqaddr = _payinfo.wxpay_serverip;

            string url = "http://" + reqaddr + ":18916/wxpay/refund";

            GLog.WLog("退款开始");
            strCRefund = MU.HttpReq(url, json1);
            GLog.WLog("退款结束:" + strCRefund);
        }

        /// <summary>
        /// A two-stage cancel. On the first press (btnOK hidden) it tries to revoke the order if
        /// that is allowed; if not, it stops polling and asks the cashier to decide. On the second
        /// press, with btnOK shown, it records 取消 and closes.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("点击了取消按钮");
            // btnOK is visible only after the first stage below, so this is the cashier's final
            // choice to abandon the order.
            if (this.btnOK.Visible)
            {
                WriteOrderAndStatsuIni(ReturnToProductStatus.取消);
                _stopQueryBw = true;
                this.Close();
                return;
            }
            // The polling loop is stopped before the synchronous query, so a bwQuery round does
            // not act on the same order in parallel.
            if (_payinfo.EnableCancelWhenPay == 1)
            {
                try
                {
                    _stopQueryBw = true;
                    timer1.Enabled = false;
                    btnExit.Enabled = false;
                    // Runs on the UI thread, so the form is frozen for up to the request timeout.
                    WxPayReturnInfo retinfo = QueryCore();
                    if (retinfo != null)
                    {
                        if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                        {
                            if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                            {
                                if (!string.IsNullOrEmpty(retinfo.trade_state) && retinfo.trade_state.Trim().ToUpper() == "USERPAYING")
                                {
                                    // The order is revoked only when the server still reports
                                    // USERPAYING; any other state, a failed revoke or an exception
                                    // falls through to the manual prompt.
                                    if (CancelProc(this._copypay))
                                    {
                                        this.lblMsg.Text = "成功撤销此交易，顾客不会被扣款！"
                                            + Environment.NewLine + ""
                                            + "如果顾客仍在支付中，微信支付系统会将此订单关闭； " + Environment.NewLine
                                            + "如果顾客支付成功，微信支付系统会将此订单资金退还给顾客。" + Environment.NewLine
                                            + "请告知顾客，并与顾客确认！" + Environment.NewLine;
                                        // The explanation stays on screen for the 4 s of
                                        // tmrWaitAndClose before the form closes.
                                        this.tmrWaitAndClose.Start();
                                        _trade_status = wxpay_trade_state.REVOKED;
                                        LabelReturnMsg = "交易已被撤销，顾客未付款成功。若要收款，请重新扫码！";
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("撤销时异常:" + MU.GED(ex));
                }
            }
            // The cancel button comes back 3 s later through tmrEnableCancelBtn, so a quick double
            // press does not skip the prompt.
            lblCloseWhenPay.Visible = false;
            this.btnExit.Enabled = false;
            tmrEnableCancelBtn.Start();
            this.btnOK.Visible = true;
            this.btnOK.Focus();
            this.lblMsg.Text = string.Format("顾客正在支付中，请按以下的场景选择：{0}{0}"
                + "1、如果确认顾客交易支付成功，请选择确定键，将继续查询{0}当前交易。{0}{0}"
                + "2、如果确认顾客取消了当前支付交易，请选择取消键，将{0}回到结算界面，请再次按{1}付款或改用其它方式付款。{0}",
                Environment.NewLine, GParam._payWayName);
            this.timer1.Enabled = false;
            this.lblTick.Visible = false;
            this._stopQueryBw = true;
        }

        /// <summary>
        /// A manual status check. A final state closes the form through QueryRstPorc; otherwise the
        /// number of misses goes up and is shown in red.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            WxPayReturnInfo retinfo = null;
            try
            {
                retinfo = QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:" + MU.GED(ex));
            }
            // A failed query leaves retinfo null, which counts as another miss.
            if (QueryRstPorc(retinfo))
            {
                return;
            }
            _btnClick++;
            lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
            lblLoading.ForeColor = Color.Red;
        }

        /// <summary>
        /// Writes the order being charged to the last-query ini file; DelLast deletes the whole
        /// file once an outcome is known.
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status", tradeStatus,
                GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", _payinfo.out_trade_no,
    GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", _payinfo.flow_no,
    GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_fee", _payinfo.total_fee.ToString(),
    GParam.LastQueryOrderIniFname);
        }

        /// <summary>
        /// Any delete error, including a missing path, is swallowed, so this can be called more
        /// than once.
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
        /// 写交易号发送状态，主要用于判断服务端是否收到消息
        /// </summary>
        /// <param name="sta"></param>
        public void WriteOrderAndStatsuIni(ReturnToProductStatus sta)
        {
            try
            {
                // One ini file per day under <startup>\txt, keyed by out_trade_no, so each status
                // written for an order uses the same key in that day's file.
                string fname = Path.Combine(Application.StartupPath, "txt");
                if (!Directory.Exists(fname))
                {
                    Directory.CreateDirectory(fname);
                }
                string fn1 = "WX" + DateTime.Now.ToString("yyyy-MM-dd") + ".ini";
                string cfileName = Path.Combine(fname, fn1);
                string key = _payinfo.out_trade_no;
                // total_fee is in cents: 1234 becomes 12.34, "12.34", then "   12.34" padded to 8
                // characters, giving a value such as "   12.34,成功,<timestamp>".
                decimal total_fee = (decimal)_payinfo.total_fee / 100;
                string fee = total_fee.ToString("F2");
                fee = fee.PadLeft(8, ' ');
                string val = string.Format("{0},{1},{2}", fee, sta.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, key, val, cfileName);
            }
            catch (Exception ex)
            {
                GLog.WLog("WriteOrderAndStatsuIni ex:" + ex.Message);
            }

        }

        /// <summary>
        /// 处理查询到的结果
        /// </summary>
        /// <param name="retinfo">要求查询状态接口，有明确结果返回时使用</param>
        private bool QueryRstPorc(WxPayReturnInfo retinfo)
        {
            // Returns true when it has closed the form because the reply settled the order or
            // reported an error. It returns false only for a null reply or a USERPAYING state,
            // which tells the caller to keep waiting.
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                {
                    if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                    {
                        // A missing or blank trade_state is read as USERPAYING, so the poll keeps
                        // going instead of closing.
                        string tradestat = "USERPAYING";
                        if (!string.IsNullOrEmpty(retinfo.trade_state) && !string.IsNullOrEmpty(retinfo.trade_state.Trim()))
                        {
                            tradestat = retinfo.trade_state.Trim().ToUpper();
                        }
                        GLog.WLog("返回的交易状态:" + tradestat);
                        if (tradestat == "CLOSED")
                        {
                            DelLast();
                            this.timer1.Enabled = false;
                            _trade_status = wxpay_trade_state.CLOSED;
                            LabelReturnMsg = "交易已关闭，支付失败！";
                            this.Close();
                            return true;
                        }
                        else if (tradestat == "REVOKED")
                        {
                            DelLast();
                            this.timer1.Enabled = false;
                            _trade_status = wxpay_trade_state.REVOKED;
                            LabelReturnMsg = "交易已被撤销，顾客未付款成功。若要收款，请重新扫码！";
                            this.Close();
                            return true;
                        }
                        else if (tradestat == "PAYERROR")
                        {
                            DelLast();
                            this.timer1.Enabled = false;
                            _trade_status = wxpay_trade_state.PAYERROR;
                            LabelReturnMsg = "支付失败，需要重新扫码。(输错密码或其他原因，如银行返回失败。)";
                            this.Close();
                            return true;
                        }
                        else if (tradestat == "SUCCESS")
                        {
                            DelLast();
                            this.WriteOrderAndStatsuIni(ReturnToProductStatus.成功);
                            this.timer1.Enabled = false;
                            if (!string.IsNullOrEmpty(retinfo.transaction_id))
                            {
                                RT.transaction_id = retinfo.transaction_id;
                            }
                            RT.out_trade_no = retinfo.out_trade_no;
                            if (SIString.TryInt(retinfo.total_fee) > 0)
                            {
                                RT.total_fee = SIString.TryInt(retinfo.total_fee);
                            }
                            RT.time_end = retinfo.time_end;
                            _trade_status = wxpay_trade_state.SUCCESS;
                            LabelReturnMsg = "支付成功！";
                            this.Close();
                            return true;
                        }
                        else if (tradestat == "USERPAYING")
                        {
                            // The one state that keeps the form open; the pending-order file and
                            // the countdown are left as they are.
                            _trade_status = wxpay_trade_state.USERPAYING;
                            LabelReturnMsg = "用户支付中";
                            return false;
                        }
                        else if (tradestat == "NOTPAY")
                        {
                            DelLast();
                            this.timer1.Enabled = false;
                            _trade_status = wxpay_trade_state.NOTPAY;
                            LabelReturnMsg = "支付失败，客户在手机上关闭了付款界面(密码输入界面点击了关闭)。";
                            this.Close();
                            return true;
                        }
                        else
                        {
                            // Any other state closes the form with the raw state text as the
                            // message; only REFUND and NOPAY also set _trade_status.
                            DelLast();
                            this.timer1.Enabled = false;
                            LabelReturnMsg = tradestat;
                            if (tradestat == "REFUND")
                            {
                                _trade_status = wxpay_trade_state.REFUND;
                                LabelReturnMsg = "这笔交易已退款！";
                            }
                            if (tradestat == "NOPAY")
                            {
                                _trade_status = wxpay_trade_state.NOPAY;
                            }
                            this.Close();
                            return true;
                        }
                    }
                    else
                    {
                        // A business failure from the query is final, and ORDERNOTEXIST is
                        // reworded as a prompt to scan again.
                        LabelReturnMsg = string.Format("err_code:{0};err_code_des:{1};", retinfo.err_code ?? "", retinfo.err_code_des ?? "");
                        if (!string.IsNullOrEmpty(retinfo.err_code) && retinfo.err_code.ToUpper() == "ORDERNOTEXIST")
                        {
                            LabelReturnMsg = "订单不存在，如需支付，请重新扫码！";
                        }
                        this.Close();
                        return true;
                    }
                }
                else
                {
                    // A reply whose return_code is not SUCCESS also closes the form;
                    // LabelReturnMsg changes only when the code is FAIL and return_msg is set.
                    if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "FAIL")
                    {
                        if (!string.IsNullOrEmpty(retinfo.return_msg))
                        {
                            LabelReturnMsg = retinfo.return_msg;
                        }
                        this.Close();
                        return true;
                    }
                    else
                    {
                        this.Close();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// One-shot timer: re-enables the cancel button 3 s after the manual prompt appears and
        /// then stops itself.
        /// </summary>
        private void tmrEnableCancelBtn_Tick(object sender, EventArgs e)
        {
            this.btnExit.Enabled = true;
            tmrEnableCancelBtn.Stop();
        }

        /// <summary>
        /// Posts a reverse request for the given pay info and returns true only on SUCCESS/SUCCESS,
        /// which also sets CLOSED. It makes at most two attempts, because a recall reply or an
        /// exception retries and any other reply gives up.
        /// </summary>
        public bool CancelProc(WxPayInfo inp)
        {
            int count = 0;
            while (true)
            {
                try
                {
                    // The finally block adds one to count on every pass, including passes that end
                    // in continue. Example: a recall reply, then an exception, makes count 2, and
                    // the third pass returns false here.
                    if (count >= 2)
                    {
                        return false;
                    }
                    string json1 = JsonConvert.SerializeObject(inp);
                    string reqaddr = _payinfo.wxpay_serverip;
                    string responseString = string.Empty;
                    GLog.WLog("开始撤销");
                    string url = "http://" + reqaddr + ":18916/wxpay/reverse";
                    byte[] data = Encoding.UTF8.GetBytes(json1);
                    HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
                    req.Timeout = httpTimeOut * 1000;
                    req.ReadWriteTimeout = httpTimeOut * 1000;
                    req.Method = "POST";
                    req.ContentType = "application/json;charset=utf-8";
                    req.ContentLength = data.Length;
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                    byte[] buffer = new byte[800];
                    using (System.IO.Stream responseStream = response.GetResponseStream())
                    {
                        int size = 1024;
                        int len = 0;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] buffSu = new byte[size];
                            while ((len = responseStream.Read(buffSu, 0, size)) > 0)
                            {
                                ms.Write(buffSu, 0, len);
                            }
                            buffer = ms.ToArray();
                        }
                    }
                    responseString = Encoding.UTF8.GetString(buffer);
                    GLog.WLog("撤销结束，结果：" + responseString);
                    WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseString);
                    if (retinfo != null)
                    {
                        if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                        {
                            if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                            {
                                _trade_status = wxpay_trade_state.CLOSED;
                                lblLoading.Text = "交易撤销成功";
                                GLog.WLog("交易撤销成功");
                                return true;
                            }
                            else if (
                                (!string.IsNullOrEmpty(retinfo.result_code)
                               && retinfo.result_code.Trim().ToUpper() == "FAIL"
                               && !string.IsNullOrEmpty(retinfo.recall)
                               && retinfo.recall.Trim().ToUpper() == "Y"))
                            {
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("cancel ex:" + MU.GED(ex));
                    continue;
                }
                finally
                {
                    count++;
                }
                // Reached for any reply that is neither a success nor a recall request, so no
                // second attempt is made.
                break;
            }
            return false;
        }

        /// <summary>
        /// Closes the form a few seconds after a successful revoke, once the message has been seen.
        /// </summary>
        private void tmrWaitAndClose_Tick(object sender, EventArgs e)
        {
            tmrWaitAndClose.Stop();
            this.Close();
        }

        /// <summary>
        /// The network probe: posts a request with a timestamp to nettest, and only whether it
        /// throws matters.
        /// </summary>
        private void bwTestBeforePay_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Writes the 3-second minimum back into the shared _payinfo object; a TestNetTimeOut
            // of 1 becomes 3.
            if (_payinfo.TestNetTimeOut < 3)
            {
                _payinfo.TestNetTimeOut = 3;
            }
            TestBeforePay inreq = new TestBeforePay();
            inreq.req_time = DateTime.Now.ToString();
            string json1 = JsonConvert.SerializeObject(inreq);
            string reqaddr = _payinfo.wxpay_serverip;
            string url = "http://" + reqaddr + ":18916/wxpay/nettest";
            GLog.WLog("检查网络开始");
            // The response body is only logged, so any reply that arrives in time counts as a
            // passed test.
            string responseString = MU.HttpReq(url, json1, _payinfo.TestNetTimeOut);
            GLog.WLog("检查网络结束:" + responseString);
        }

        /// <summary>
        /// Maps the probe to NetTestRst (no exception means true) and closes the form.
        /// </summary>
        private void bwTestBeforePay_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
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
    }
}
