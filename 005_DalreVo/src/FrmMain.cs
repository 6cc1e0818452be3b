/*
 * Runs one WeChat Pay operation in a fixed, centred, always-on-top window: barcode payment,
 * refund, resuming an unfinished query, manual order check, or creating a QR-code order. The
 * caller supplies a WxPayInfo request and a WxReturnToProduct result object. Handlers fill request
 * fields such as out_trade_no through MakeOutTradeNo, build an encrypted, field-blanked copy with
 * MakeModel, and pass both to a modal FrmWaitWx that performs the exchange. The dialog's trade or
 * refund status decides whether _isCancel is cleared. EnvExit then writes the flag and identifiers
 * into the result object and closes the form; ScanBarCodePay, TransCancel and CreatePayOnly talk
 * to the server without that dialog.
 */
namespace DalreVo
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using ThoughtWorks.QRCode.Codec;

    public class FrmMain : Form
    {
        /// <summary>
        /// Starts true and is set to false only when a trade, refund, query, reverse or QR order
        /// succeeds; EnvExit maps true to wxpay_tradeflag 0 and false to 1, so any exit path that
        /// leaves it untouched reports a cancel.
        /// </summary>
        public bool _isCancel = true;
        public string _transaction_id = string.Empty;
        public string _refund_id = string.Empty;
        private IContainer components = null;
        public string _code_url = string.Empty;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label6;
        private LinkLabel lblCopy;
        private LinkLabel lblDetail;
        private TextBox lblMessage;
        public int httpTimeOut = 30;
        /// <summary>
        /// Holds the copy last built by MakeModel. The copy carries the encrypted request_data and
        /// has appid, mch_id, key and similar fields blanked. It is rebuilt before every FrmWaitWx
        /// call so it matches the current payinfo.
        /// </summary>
        private WxPayInfo _copyPay = new WxPayInfo();
        /// <summary>
        /// Shown by the detail link and copied by the copy link; both links do nothing while it is
        /// empty.
        /// </summary>
        private string reqExStr = "";
        public string _time_end = string.Empty;
        private NumKeyBoard numKeyBoard1;
        private PictureBox pbxCancel;
        private Panel pnlBarcode;
        private Panel pnlMain;
        private Panel pnlQueryOrder;
        private TextBox txtAmt;
        private TextBox txtBarCode;
        private TextBox txtOutTradeNo;
        private TextBox txtTradeNo;
        private Label label5;
        private Button btnGoQueryOrder;
        private Button btnGoPay;
        /// <summary>
        /// Set at the start of btnOk_Click and cleared by the Enter handler after that call
        /// returns, so Enter and Escape are ignored while a payment attempt is running.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// The caller's request object, changed in place: out_trade_no, out_refund_no, auth_code,
        /// nonce_str and the query fields are written into it before each exchange.
        /// </summary>
        public WxPayInfo payinfo;
        /// <summary>
        /// Parsed from txtAmt in btnOk_Click, so it is positive for a sale and negative for a
        /// refund, because the refund amount is shown negated.
        /// </summary>
        private decimal _returnMoney;
        private WxPayReturnInfo wpriQuery;
        private int _queryRetryCount;
        /// <summary>
        /// The result object shared with the caller and with FrmWaitWx. EnvExit and CreatePayOnly
        /// write the outcome into it.
        /// </summary>
        private WxReturnToProduct RT;
        //
        // 摘要:
        //     清理所有正在使用的资源。
        //
        // 参数:
        //   disposing:
        //     如果应释放托管资源，为 true；否则为 false。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out two panels that share one spot. pnlQueryOrder starts hidden at x 413, outside
        /// the 400-pixel client area, and btnGoQueryOrder_Click moves it onto pnlBarcode's
        /// location. KeyPreview is true, so FrmMain_KeyDown sees Enter, Escape, F1 and F2 before
        /// the focused text box does.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.label4 = new System.Windows.Forms.Label();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.TextBox();
            this.pbxCancel = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDetail = new System.Windows.Forms.LinkLabel();
            this.lblCopy = new System.Windows.Forms.LinkLabel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlBarcode = new System.Windows.Forms.Panel();
            this.btnGoQueryOrder = new System.Windows.Forms.Button();
            this.pnlQueryOrder = new System.Windows.Forms.Panel();
            this.btnGoPay = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOutTradeNo = new System.Windows.Forms.TextBox();
            this.numKeyBoard1 = new DalreVo.NumKeyBoard();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTradeNo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCancel)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlBarcode.SuspendLayout();
            this.pnlQueryOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(22, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "应付金额：";
            // 
            // txtAmt
            // 
            this.txtAmt.Enabled = false;
            this.txtAmt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmt.Location = new System.Drawing.Point(113, 48);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(207, 24);
            this.txtAmt.TabIndex = 18;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.Location = new System.Drawing.Point(113, 82);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(207, 24);
            this.txtBarCode.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(22, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 19;
            this.label1.Text = "手机条码：";
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(49, 116);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ReadOnly = true;
            this.lblMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.lblMessage.Size = new System.Drawing.Size(293, 48);
            this.lblMessage.TabIndex = 22;
            this.lblMessage.Visible = false;
            this.lblMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lblMessage_KeyDown);
            // 
            // pbxCancel
            // 
            this.pbxCancel.Image = ((System.Drawing.Image)(resources.GetObject("pbxCancel.Image")));
            this.pbxCancel.Location = new System.Drawing.Point(290, 225);
            this.pbxCancel.Name = "pbxCancel";
            this.pbxCancel.Size = new System.Drawing.Size(60, 54);
            this.pbxCancel.TabIndex = 23;
            this.pbxCancel.TabStop = false;
            this.pbxCancel.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(120, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 16);
            this.label2.TabIndex = 24;
            this.label2.Text = "微信支付";
            // 
            // lblDetail
            // 
            this.lblDetail.AutoSize = true;
            this.lblDetail.Location = new System.Drawing.Point(344, 119);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(29, 24);
            this.lblDetail.TabIndex = 25;
            this.lblDetail.TabStop = true;
            this.lblDetail.Text = "查看\r\n详情";
            this.lblDetail.Visible = false;
            this.lblDetail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDetail_LinkClicked);
            // 
            // lblCopy
            // 
            this.lblCopy.AutoSize = true;
            this.lblCopy.Location = new System.Drawing.Point(344, 152);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(29, 12);
            this.lblCopy.TabIndex = 26;
            this.lblCopy.TabStop = true;
            this.lblCopy.Text = "复制";
            this.lblCopy.Visible = false;
            this.lblCopy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblCopy_LinkClicked);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlBarcode);
            this.pnlMain.Controls.Add(this.pnlQueryOrder);
            this.pnlMain.Controls.Add(this.pbxCancel);
            this.pnlMain.Controls.Add(this.lblCopy);
            this.pnlMain.Controls.Add(this.lblDetail);
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Location = new System.Drawing.Point(1, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(397, 353);
            this.pnlMain.TabIndex = 27;
            // 
            // pnlBarcode
            // 
            this.pnlBarcode.Controls.Add(this.txtBarCode);
            this.pnlBarcode.Controls.Add(this.label1);
            this.pnlBarcode.Controls.Add(this.btnGoQueryOrder);
            this.pnlBarcode.Controls.Add(this.label2);
            this.pnlBarcode.Controls.Add(this.txtAmt);
            this.pnlBarcode.Controls.Add(this.label4);
            this.pnlBarcode.Location = new System.Drawing.Point(11, 3);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new System.Drawing.Size(380, 111);
            this.pnlBarcode.TabIndex = 29;
            // 
            // btnGoQueryOrder
            // 
            this.btnGoQueryOrder.Location = new System.Drawing.Point(268, 7);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new System.Drawing.Size(95, 23);
            this.btnGoQueryOrder.TabIndex = 27;
            this.btnGoQueryOrder.Text = "手工核销(F2)";
            this.btnGoQueryOrder.UseVisualStyleBackColor = true;
            this.btnGoQueryOrder.Visible = false;
            this.btnGoQueryOrder.Click += new System.EventHandler(this.btnGoQueryOrder_Click);
            // 
            // pnlQueryOrder
            // 
            this.pnlQueryOrder.Controls.Add(this.label3);
            this.pnlQueryOrder.Controls.Add(this.txtTradeNo);
            this.pnlQueryOrder.Controls.Add(this.btnGoPay);
            this.pnlQueryOrder.Controls.Add(this.label5);
            this.pnlQueryOrder.Controls.Add(this.label6);
            this.pnlQueryOrder.Controls.Add(this.txtOutTradeNo);
            this.pnlQueryOrder.Location = new System.Drawing.Point(413, 3);
            this.pnlQueryOrder.Name = "pnlQueryOrder";
            this.pnlQueryOrder.Size = new System.Drawing.Size(380, 113);
            this.pnlQueryOrder.TabIndex = 28;
            this.pnlQueryOrder.Visible = false;
            // 
            // btnGoPay
            // 
            this.btnGoPay.Location = new System.Drawing.Point(271, 7);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new System.Drawing.Size(95, 23);
            this.btnGoPay.TabIndex = 28;
            this.btnGoPay.Text = "微信支付(F1)";
            this.btnGoPay.UseVisualStyleBackColor = true;
            this.btnGoPay.Click += new System.EventHandler(this.btnGoPay_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(141, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 16);
            this.label5.TabIndex = 24;
            this.label5.Text = "手工核销";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(31, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 15);
            this.label6.TabIndex = 19;
            this.label6.Text = "商户单号";
            // 
            // txtOutTradeNo
            // 
            this.txtOutTradeNo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOutTradeNo.Location = new System.Drawing.Point(104, 42);
            this.txtOutTradeNo.Name = "txtOutTradeNo";
            this.txtOutTradeNo.Size = new System.Drawing.Size(243, 24);
            this.txtOutTradeNo.TabIndex = 20;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.Location = new System.Drawing.Point(47, 170);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(31, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 29;
            this.label3.Text = "交易单号";
            // 
            // txtTradeNo
            // 
            this.txtTradeNo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTradeNo.Location = new System.Drawing.Point(104, 79);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new System.Drawing.Size(243, 24);
            this.txtTradeNo.TabIndex = 21;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 358);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信支付";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmMain_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCancel)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            this.pnlQueryOrder.ResumeLayout(false);
            this.pnlQueryOrder.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns the amount parsed in the last btnOk_Click that got past the empty-barcode check;
        /// before that it is 0.
        /// </summary>
        public decimal ReturnMoney
        {
            get
            {
                return this._returnMoney;
            }
        }

        /// <summary>
        /// Only sets state here; FrmMain_Load decides which flow runs. The GParam full paths are
        /// global and are recomputed by every construction, including the extra instance
        /// CreatePayOnly creates.
        /// </summary>
        public FrmMain(WxPayInfo inpayinfo, WxReturnToProduct INRT)
        {
            this.InitializeComponent();
            GLog.WLog("FrmMain");
            this.payinfo = inpayinfo;
            // The result INI, the input text file and the pending-query INI all live beside the
            // executable; MakeModel checks the input file, and FrmMain_Load checks the
            // pending-query INI.
            GParam.ResultIniFullName = Path.Combine(Application.StartupPath, GParam.ResultIniName);
            GParam.InputTXTFullName = Path.Combine(Application.StartupPath, GParam.InputTXTName);
            GParam.LastQueryOrderIniFname = Path.Combine(Application.StartupPath, GParam.LastQueryOrderIni);


            this._isCancel = true;

            this.RT = INRT;
            // The size is set before centring because the Left and Top formulas read base.Width
            // and base.Height.
            this.Size = new Size(404, 386);
            this.StartPosition = FormStartPosition.Manual;
            // The "F0" round-trip rounds half the free width to a whole pixel. For a 1366-pixel
            // work area and the 404-pixel form set above, (1366 - 404) / 2 = 481.
            this.Left = int.Parse((((decimal)(Screen.PrimaryScreen.WorkingArea.Width - base.Width)) / 2M).ToString("F0"));
            this.Top = int.Parse((((decimal)(Screen.PrimaryScreen.WorkingArea.Height - base.Height)) / 2M).ToString("F0"));

        }
        //
        // 窗体 Load 事件，加载窗口变量
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The title carries the assembly file version, and FrmMain_Shown later finds this
            // window by that exact title, so the title must be final before Shown.
            this.Text = "微信支付  [程序:" + GetAppVer() + "]";
            GLog.WLog("FrmMain_Load   this.Text:" + this.Text);
            try
            {
                // The manual-check button stays hidden unless the caller enables it with 1, but
                // the F2 key opens the manual-check panel either way.
                if (this.payinfo.EnableQueryOrderBtn == 1)
                {
                    this.btnGoQueryOrder.Visible = true;
                }

                #region 续单功能2021.11.21
                // Sell way "A" is a sale. Any other value runs the refund branch below, while
                // btnOk_Click treats only "B" as non-pay.
                if (this.payinfo.sell_way.Trim().ToUpper() == "A")
                {
                    // The pending-query INI records a trade whose outcome is still unknown. It is
                    // reused only when the incoming flow_no matches case-insensitively and
                    // total_fee matches exactly; otherwise it is deleted.
                    if (File.Exists(GParam.LastQueryOrderIniFname))
                    {
                        string out_trade_no = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.LastQueryOrderIniFname);
                        string flow_no = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.LastQueryOrderIniFname);
                        string total_fee = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_fee", "", GParam.LastQueryOrderIniFname);
                        GLog.WLog("有未完成的查询单据:flow_no:" + flow_no + " total_fee：" + total_fee);
                        // Both the flow number and the amount in cents must match. For example, a
                        // file holding flow_no "F01" and total_fee "1500" is resumed only for flow
                        // "f01" with total_fee 1500; 1501 deletes the file.
                        if (flow_no.Trim().ToLower() == this.payinfo.flow_no.Trim().ToLower()
                            && SIString.TryInt(total_fee) == this.payinfo.total_fee)
                        {
                            GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                            string s = "有一笔未完成的{0}交易，商户单号{1},流水号{2},金额{3},是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。";
                            // The amount is shown in yuan: total_fee 1500 becomes 1500 / 100 =
                            // 15.00 with the "N2" format.
                            string msg = string.Format(s, GParam._payWayName, out_trade_no, flow_no, ((decimal)this.payinfo.total_fee / 100M).ToString("N2"));
                            DialogResult dlgrt = MU.ShowYNtop(msg);
                            GLog.WLog(string.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", msg, dlgrt.ToString()));
                            if (dlgrt == DialogResult.Yes)
                            {
                                GLog.WLog("转入查询逻辑");
                                // The stored merchant order number replaces any in the request, so
                                // the query asks about the earlier trade rather than a new one.
                                // MakeModel must run after this assignment because it encrypts
                                // out_trade_no.
                                this.payinfo.out_trade_no = out_trade_no;

                                this._copyPay = this.MakeModel(this.payinfo);

                                // This window drops TopMost while the dialog is up so the dialog
                                // can stay above it, and takes TopMost back afterwards.
                                this.TopMost = false;
                                FrmWaitWx fq = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, this.RT);
                                fq.TopMost = true;
                                fq.ShowDialog();
                                this.TopMost = true;
                                if (fq.trade_status == wxpay_trade_state.SUCCESS)
                                {
                                    this._isCancel = false;
                                    EnvExit();
                                    return;

                                }
                                // If the resumed query neither succeeded nor was cancelled, the
                                // message is shown and control falls through to the normal barcode
                                // entry. That path also applies when the cashier answers No.
                                if (!string.IsNullOrEmpty(fq.LabelReturnMsg))
                                {
                                    this.lblMessage.Visible = true;
                                    this.lblMessage.Text = fq.LabelReturnMsg;
                                }
                                if (fq.ManualCancel)
                                {
                                    this._isCancel = true;
                                    EnvExit();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            //发现不匹配，删除查询单据文件，只会影响到本次重新支付。
                            string msg = string.Format("传入的flow_no {0}和total_fee {1}与最后的查询单据对不上，准备删除：", this.payinfo.flow_no ?? "", this.payinfo.total_fee.ToString());
                            GLog.WLog(msg + GParam.LastQueryOrderIniFname);
                            File.Delete(GParam.LastQueryOrderIniFname);
                        }
                    }

                    // Pre-fills the sale amount in yuan; btnOk_Click later parses this text back
                    // into _returnMoney.
                    this.txtAmt.Text = ((decimal)this.payinfo.total_fee / 100M).ToString("N2");
                }


                #endregion
                else
                {
                    // The refund flow starts at once without a barcode. The amount is negated so
                    // that, with refund_fee 500, the box shows -5.00 and passes btnOk_Click's rule
                    // that a refund amount must be below zero.
                    this.txtBarCode.Enabled = false;
                    this.txtAmt.Text = (-((decimal)this.payinfo.refund_fee / 100M)).ToString("N2");
                    this.TopMost = false;

                    // The refund runs during Load, before the form is shown; BarCodeReturn ends in
                    // EnvExit on every path that does not throw, which closes the form.
                    btnOk_Click(null, null);


                }



                #region 窗口最大化
                // Only the string "1" maximises. The main panel is then centred in the maximised
                // form by the same halving used in the constructor, for example (1382 - 397) / 2 =
                // 492.5, which the "F0" format rounds to a whole pixel.
                if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
                {
                    this.WindowState = FormWindowState.Maximized;
                    int w = this.Width;
                    int h = this.Height;
                    int left = int.Parse((((decimal)(w - this.pnlMain.Width)) / 2M).ToString("F0"));
                    int top = int.Parse((((decimal)(h - this.pnlMain.Height)) / 2M).ToString("F0"));
                    this.pnlMain.Location = new Point(left, top);
                }
                #endregion




            }
            catch (Exception ex)
            {
                GLog.WLog("shown:" + ex.Message);

                // Any failure while loading ends the whole application, not just this window.
                Application.Exit();

            }

        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                this.TopMost = true;
                // Looks the window up by its title and brings it to the foreground, so scanner
                // input lands in txtBarCode.
                IntPtr Handle = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(Handle);
                this.txtBarCode.Focus();
                #region 测试通讯
                // The connectivity test runs only for a sale with interface_type 0 and
                // TestBeforePay 1. A failed test closes the form without EnvExit, so the result
                // object is not updated.
                if (this.payinfo.interface_type == 0 && this.payinfo.TestBeforePay == 1
                    && !string.IsNullOrEmpty(this.payinfo.sell_way) && this.payinfo.sell_way.ToUpper() == "A")
                {
                    FrmWaitWx fq = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.testbeforepay, RT);
                    fq.TopMost = true;
                    fq.ShowDialog();
                    if (!fq.NetTestRst)
                    {
                        MU.ShowOK_top("网络检查未通过！");
                        this.Close();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmMain_Shown:" + ex.Message);

            }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    {
                        // Enter has two meanings: on the barcode panel it submits a payment, and
                        // on the manual-check panel it runs CheckOder.
                        if (pnlBarcode.Visible)
                        {
                            // When the amount box has focus and the barcode box is usable, the
                            // first Enter only moves focus to the barcode box.
                            if (this.txtAmt.Focused && this.txtBarCode.Enabled)
                            {
                                this.txtBarCode.Focus();
                                return;
                            }
                            if (this.isBusy)
                            {
                                return;
                            }
                            this.btnOk_Click(sender, e);
                            // Cleared here because btnOk_Click sets the flag but never resets it;
                            // the next Enter can then start another attempt.
                            this.isBusy = false;
                        }
                        else
                        {
                            CheckOder();

                        }
                        return;
                    }

                case Keys.Escape:
                    GLog.WLog("主窗口ESC被按下");
                    if (this.isBusy)
                    {
                        return;
                    }
                    // With confirmation enabled, the question defaults to No (Button2), so an
                    // accidental second Enter does not close the form.
                    if (GParam._MainEscCfm == "1")
                    {
                        DialogResult dr_esc = MessageBox.Show("是否退出？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (dr_esc == DialogResult.No)
                        {
                            return;
                        }
                    }
                    this.btnEsc_Click(sender, e);
                    return;
                case Keys.F2:
                    {
                        btnGoQueryOrder_Click(null, null);
                        return;
                    }
                case Keys.F1:
                    {
                        btnGoPay_Click(null, null);
                        return;
                    }
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void FrmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void FrmMain_KeyUp(object sender, KeyEventArgs e)
        {
        }
        //
        // 方法 退出程序时需要回传值和ESC键退出的回传值。
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            this._isCancel = true;
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Hides the error text and links first, so a message left from an earlier attempt is
            // not mistaken for this one.
            this.isBusy = true;
            this.lblMessage.Visible = false;
            this.lblDetail.Visible = false;
            this.lblCopy.Visible = false;

            // Both the global and the result object's operation type go back to Common, because
            // CheckOder sets them to QueryOrder.
            GParam._curPayCliOperType = PayClientOperType.Common;//恢复标记

            this.RT.PayClientOperType = PayClientOperType.Common;//恢复标记



            if (string.IsNullOrEmpty(this.payinfo.wxpay_serverip))
            {
                this.lblMessage.Text = "服务地址未设置，微信付款失败！";
                this.lblMessage.Visible = true;
                return;
            }

            // Only sell way "B" is treated as a refund here; any other value, including empty,
            // takes the payment path.
            bool isPay = true;
            if (!string.IsNullOrEmpty(this.payinfo.sell_way) && this.payinfo.sell_way.Trim().ToUpper() == "B")
            {
                isPay = false;
            }

            string BarCodeText = this.txtBarCode.Text.Trim();
            // A refund needs no barcode, so the empty check applies only to payments.
            if (isPay && string.IsNullOrEmpty(BarCodeText))
            {
                this.lblMessage.Text = "手机条码不能为空！";
                this.lblMessage.Visible = true;
                this.txtBarCode.Focus();
                this.txtBarCode.SelectAll();
                return;
            }
            this._returnMoney = SIString.TryDec(this.txtAmt.Text.Trim());


            // Signs must agree with the direction: a sale needs an amount above 0 and a refund an
            // amount below 0. An amount of 0 is rejected either way.
            if (isPay && this._returnMoney <= 0)
            {
                this.lblMessage.Text = "销售微信付款金额不能小于等于0";
                this.lblMessage.Visible = true;
                this.txtAmt.Focus();
                this.txtAmt.SelectAll();
                return;
            }
            if (!isPay && this._returnMoney >= 0)
            {
                this.lblMessage.Text = "退货微信付款金额不能大于等于0";
                this.lblMessage.Visible = true;
                this.txtAmt.Focus();
                this.txtAmt.SelectAll();
                return;
            }



            try
            {
                // A fresh order number is built on every attempt. A sale stores it as out_trade_no
                // and a refund as out_refund_no, so a retried scan never reuses an earlier number.
                string outer_trade_no = MakeOutTradeNo(this.payinfo);

                this.payinfo.auth_code = BarCodeText;



                if (isPay)
                {
                    this.payinfo.out_trade_no = outer_trade_no;
                }
                else
                {
                    this.payinfo.out_refund_no = outer_trade_no;
                }

                // MakeModel reads out_trade_no and auth_code, so it must run after both are
                // assigned above.
                this._copyPay = this.MakeModel(this.payinfo);

                if (isPay)
                {
                    BarCodePay(this.payinfo, this._copyPay);
                }
                else
                {
                    BarCodeReturn(this.payinfo, this._copyPay);
                }

            }
            catch (Exception ex)
            {
                GLog.WLog("btnok:" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 条码付款
        /// </summary>
        /// <param name="payinfo"></param>
        public void BarCodePay(WxPayInfo payinfo, WxPayInfo copyPay)
        {
            // The payment itself runs inside the modal FrmWaitWx. This method only reacts to its
            // trade_status, LabelReturnMsg and ManualCancel.
            try
            {

                GLog.WLog("交易开始，商户单号：" + payinfo.out_trade_no);
                this.TopMost = false;
                FrmWaitWx fq = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.pay, RT);
                fq.TopMost = true;
                fq.ShowDialog();
                this.TopMost = true;
                this.txtBarCode.Text = string.Empty;
                this.txtBarCode.Focus();
                IntPtr Handle = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(Handle);
                // Success closes the form with the success flag. NOTPAY and PAYERROR clear the
                // barcode box for a new scan. Any other status leaves the form open with the
                // dialog's message unless the cashier cancelled there.
                if (fq.trade_status == wxpay_trade_state.SUCCESS)
                {

                    this._isCancel = false;
                    EnvExit();
                    return;

                }
                else if (fq.trade_status == wxpay_trade_state.NOTPAY || fq.trade_status == wxpay_trade_state.PAYERROR)
                {
                    this.txtBarCode.Text = string.Empty;
                    this.txtBarCode.Focus();
                }

                if (!string.IsNullOrEmpty(fq.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = fq.LabelReturnMsg;
                }
                if (fq.ManualCancel)
                {
                    this._isCancel = true;
                    EnvExit();
                    return;
                }


            }
            catch (Exception ex)
            {
                GLog.WLog("barcodepay:" + ex.Message);

            }
        }

        /// <summary>
        /// Unlike BarCodePay, this gives a refund exactly one attempt: success, manual cancel and
        /// every other outcome all end in EnvExit. Only success clears _isCancel.
        /// </summary>
        public void BarCodeReturn(WxPayInfo payinfo, WxPayInfo copyPay)
        {
            try
            {

                GLog.WLog("退款开始，商户单号：" + payinfo.out_trade_no + " 商户退款单号：" + payinfo.out_refund_no);
                this.TopMost = false;
                FrmWaitWx fq = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.refund, RT);
                fq.TopMost = true;
                fq.ShowDialog();
                this.TopMost = true;
                if (fq.refund_status == wxpay_refund_status.SUCCES)
                {
                    this._isCancel = false;
                    EnvExit();
                    return;
                }
                // A failure message is shown twice, in the red box and in a top-most dialog,
                // because the form closes right after.
                if (!string.IsNullOrEmpty(fq.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = fq.LabelReturnMsg;
                    MU.ShowOK_top(fq.LabelReturnMsg);
                }
                if (fq.ManualCancel)
                {
                    this._isCancel = true;
                    EnvExit();
                    return;
                }
                this._isCancel = true;
                EnvExit();


            }
            catch (Exception ex)
            {
                GLog.WLog("BarCodeReturn:" + ex.Message);
            }
        }


        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.btnEsc_Click(sender, e);
        }

        /// <summary>
        /// 退出并传回返回值
        /// </summary>
        public void EnvExit()
        {
            try
            {
                // The flag is the main result the caller reads: 0 means cancelled or failed, 1
                // means completed.
                if (this._isCancel)
                {
                    this.RT.wxpay_tradeflag = 0;

                    GLog.WLog("wxpay_tradeflag：0");
                }
                else
                {
                    this.RT.wxpay_tradeflag = 1;
                    GLog.WLog("wxpay_tradeflag：1");
                    // A completed sale returns the scanned auth_code, and a completed refund
                    // returns its refund numbers. Each field is copied only when set, so blanks
                    // never overwrite values already in the result object.
                    if (!string.IsNullOrEmpty(this.payinfo.sell_way) && this.payinfo.sell_way.Trim().ToUpper() == "A")
                    {
                        this.RT.auth_code = this.payinfo.auth_code;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.payinfo.out_refund_no))
                        {
                            this.RT.out_refund_no = this.payinfo.out_refund_no;
                        }
                        if (!string.IsNullOrEmpty(this._refund_id))
                        {
                            this.RT.refund_id = this._refund_id;
                        }


                    }

                }

                // These fields are written on success and on cancel alike, and each only when
                // non-empty.
                if (!string.IsNullOrEmpty(this._code_url))
                {
                    this.RT.code_url = this._code_url;
                }
                if (!string.IsNullOrEmpty(this.payinfo.out_trade_no))
                {
                    this.RT.out_trade_no = this.payinfo.out_trade_no;

                }
                if (!string.IsNullOrEmpty(this._transaction_id))
                {
                    this.RT.transaction_id = this._transaction_id;
                }


                // Passes on QueryOrder or Common, whichever of CheckOder and btnOk_Click ran last.
                this.RT.PayClientOperType = GParam._curPayCliOperType;
                if (!string.IsNullOrEmpty(this._time_end))
                {
                    this.RT.time_end = this._time_end;
                }

            }
            catch (Exception ex)
            {
                string eXmsg = "EnvExit时异常：" + ex.Message;
                GLog.WLog(eXmsg);
                MU.ShowOK_top(eXmsg);

            }
            finally
            {
                GLog.WLog("EnvExit,准备退出窗口");
                // Close runs in finally, so the form closes even when copying the results throws.
                Close();
            }
        }


        protected override void WndProc(ref Message m)
        {
            // While that press message carries the code 2, it is swallowed before base.WndProc, so
            // no title-bar drag can start. Every other message goes to the base handler.
            if (m.Msg == 0xA1)
            {
                //屏蔽在标题栏按下鼠标（禁止拖动窗体）
                if (m.WParam.ToInt32() == 2) { return; }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        public void ScanBarCodePay()
        {
            // Creates a QR-code order, saves the code image and ends in EnvExit on every path, so
            // the form closes after one call. Only the interface_type 2 success branch clears
            // _isCancel; the code_url and image path are stored in any successful reply.
            try
            {

                string outer_trade_no = MakeOutTradeNo(this.payinfo);
                this.payinfo.out_trade_no = outer_trade_no;
                // The order request is sent with a default notify_url when the caller gives none.
                if (string.IsNullOrEmpty(this.payinfo.notify_url))
                {
                    this.payinfo.notify_url = "baidu.com";
                }
                WxPayInfo copyPay = this.MakeModel(this.payinfo);

                string returnStr = string.Empty;
                WebClient wc = new WebClient();
                ((NameValueCollection)wc.Headers)["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string jsonData = JsonConvert.SerializeObject(copyPay);
                string url = this.payinfo.wxpay_serverip;
                GLog.WLog("创建扫码支付");
                // Posts the JSON copy built by MakeModel to the server address in payinfo on port
                // 18916; a network error goes to the outer catch, which also calls EnvExit.
                returnStr = wc.UploadString("http://" + url + ":18916/wxpay/unifiedorder", "POST", jsonData);
                GLog.WLog("创建扫码支付END:" + returnStr);
                WxPayReturnInfo wpri = null;
                try
                {
                    wpri = JsonConvert.DeserializeObject<WxPayReturnInfo>(returnStr);
                }
                catch (Exception exj)
                {
                    string r = "支付失败:无法接收服务器消息。" + exj.Message;
                    if (!string.IsNullOrEmpty(returnStr))
                    {
                        r = r + "RST:" + returnStr;
                    }
                    this.lblMessage.Text = r;
                    GLog.WLog(this.lblMessage.Text);
                    EnvExit();

                    return;
                }

                if (wpri != null)
                {
                    // Both return_code and result_code must be SUCCESS, compared after trimming
                    // and ignoring case, before the returned code_url is used.
                    if (!string.IsNullOrEmpty(wpri.return_code) && wpri.return_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(wpri.result_code) && wpri.result_code.Trim().ToUpper() == "SUCCESS")
                        {
                            this._code_url = wpri.code_url;
                            string fullFileName = string.Empty;
                            // The image is named after out_trade_no, so each order gets its own
                            // file under wx_qrcode.
                            GenQrCodeFromUrl(wpri.code_url, this.payinfo.out_trade_no, out fullFileName);

                            this.RT.qr_code_img_full_name = fullFileName;
                            this.RT.code_url = wpri.code_url;
                            #region 2019.09.18 当外部选择暂不支付时，防止因为轮询的线程安全问题引起错误的结果。
                            if (this.payinfo.interface_type == 2)
                            {
                                this._isCancel = false;
                                EnvExit();
                                return;
                            }
                            #endregion

                        }
                        else
                        {
                            this.lblMessage.Text = "支付失败:" + wpri.err_code + " " + wpri.err_code_des;
                            GLog.WLog(this.lblMessage.Text);

                        }
                    }
                    else
                    {
                        this.lblMessage.Text = "支付失败:" + wpri.return_msg;
                        GLog.WLog(this.lblMessage.Text);
                        MU.ShowOK_top(this.lblMessage.Text);
                    }
                }
                else
                {
                    this.lblMessage.Text = "支付失败:未能连接到服务。";
                    GLog.WLog(this.lblMessage.Text);


                }
                EnvExit();


            }
            catch (Exception ex)
            {
                this.lblMessage.Text = "支付失败" + ex.Message;
                GLog.WLog(this.lblMessage.Text);
                EnvExit();

            }
        }

        /// <summary>
        /// model转换
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        public WxPayInfo MakeModel(WxPayInfo payinfo)
        {

            // The nonce is 32 digits, each from random.Next(9), so every digit is 0 through 8. It
            // is written to payinfo itself before the copy is taken, so the caller's request and
            // the copy carry the same nonce.
            System.Random random = new Random();
            string nonce_str = string.Empty;
            for (int i = 1; i <= 32; i++)
            {
                nonce_str = nonce_str + random.Next(9);
            }
            payinfo.nonce_str = nonce_str;
            // Everything below changes only the copy, except the nonce above. payinfo keeps its
            // appid, key, amount and order number for later calls.
            WxPayInfo CopyModel = payinfo.ShallowCopy();

            var sb = new StringBuilder(2048);

            // Joins appid, mch_id, sub_mch_id, key, out_trade_no, total_fee in cents and auth_code
            // with newline separators; null strings become empty. For example, total_fee 1500
            // appears as the text 1500 between the order number and the barcode.
            string source = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}",
                payinfo.appid ?? "", "\n", payinfo.mch_id ?? "", "\n", payinfo.sub_mch_id ?? "", "\n",
                payinfo.key ?? "", "\n", payinfo.out_trade_no ?? "", "\n", payinfo.total_fee, "\n",
                (payinfo.auth_code ?? ""));
            // The barcode travels only inside the encrypted request_data, never as a plain field
            // of the copy.
            CopyModel.auth_code = "";

            // The presence of the input text file chooses the method: LibVersion2 and LibEncrypt
            // with a 2000 limit when it exists, LibVersion and RsaEncrypt with 2048 when it does
            // not.
            if (File.Exists(GParam.InputTXTFullName))
            {
                int len1 = 2048;
                StringBuilder sb_pub_key = new StringBuilder(len1);
                RsaHelper.LibDataDecrypt(GParam.InputTXTcontent, sb_pub_key, len1);

                RsaHelper.LibVersion2(sb, 2000);

                // The version is read from the builder before the encrypt call writes into the
                // same builder, so this order must be kept.
                CopyModel.version = sb.ToString();

                RsaHelper.LibEncrypt(source, sb, 2000);
                // An empty result shows a message and returns the copy with the four identity
                // fields blanked and request_data not set.
                if (string.IsNullOrEmpty(sb.ToString()))
                {
                    MU.ShowOK_top("参数为空。(MakeModel)");
                    CopyModel.appid = "";
                    CopyModel.mch_id = "";
                    CopyModel.sub_mch_id = "";
                    CopyModel.key = "";
                    return CopyModel;
                }


            }
            else
            {
                RsaHelper.LibVersion(sb, 2048);

                CopyModel.version = sb.ToString();

                RsaHelper.RsaEncrypt(source, sb, 2048);
            }
            CopyModel.request_data = sb.ToString();

            // After encryption, the identity fields, order number, amount and server address are
            // cleared, so the copy that gets serialised carries them only inside request_data.
            CopyModel.appid = "";
            CopyModel.mch_id = "";
            CopyModel.sub_mch_id = "";
            CopyModel.key = "";
            CopyModel.out_trade_no = "";
            CopyModel.total_fee = 0;
            CopyModel.wxpay_serverip = "";


            return CopyModel;
        }

        private void lblDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.reqExStr))
            {

                this.lblMessage.Text = this.reqExStr;
                this.lblCopy.Visible = true;
            }
        }

        private void lblMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all text in the read-only message box, which TextBox does not do by
            // default here.
            if (e.KeyCode == Keys.A && e.Control)
            {
                this.lblMessage.SelectAll();
            }
        }

        private void lblCopy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.reqExStr))
            {
                Clipboard.SetDataObject(this.reqExStr);
                MessageBox.Show("已复制到剪切板。");

            }

        }


        /// <summary>
        /// 交易撤销
        /// </summary>
        public void TransCancel()
        {
            // Reverses the current trade. The form stays open unless both return_code and
            // result_code are SUCCESS, in which case EnvExit reports success.
            WxPayInfo copyPay = this.MakeModel(this.payinfo);
            WxPayReturnInfo wpri = this.CancelCore(copyPay);
            if (wpri != null && !string.IsNullOrEmpty(wpri.return_code) && wpri.return_code.Trim().ToUpper() == "SUCCESS"
                && !string.IsNullOrEmpty(wpri.result_code) && wpri.result_code.Trim().ToUpper() == "SUCCESS")
            {
                this._isCancel = false;
                EnvExit();
            }
        }
        /// <summary>
        /// 撤消通讯
        /// </summary>
        /// <param name="copyPay"></param>
        /// <returns></returns>
        public WxPayReturnInfo CancelCore(WxPayInfo copyPay)
        {
            // Posts to the reverse endpoint on the same host and port as order creation. Network
            // and JSON errors are not caught here; they go to the caller.
            WebClient wc = new WebClient();
            ((NameValueCollection)wc.Headers)["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;
            string jsonData = JsonConvert.SerializeObject(copyPay);
            string url = this.payinfo.wxpay_serverip;
            GLog.WLog("撤销交易开始");
            string returnStr = wc.UploadString("http://" + url + ":18916/wxpay/reverse", "POST", jsonData);
            GLog.WLog("撤销交易结束：" + returnStr);
            WxPayReturnInfo wpri = JsonConvert.DeserializeObject<WxPayReturnInfo>(returnStr);
            return wpri;
        }

        private void CreateQuery()
        {
            // Runs QueryCore directly on a FrmWaitWx that is never shown and keeps the reply in
            // wpriQuery.
            WxPayInfo copyPay = this.MakeModel(this.payinfo);
            FrmWaitWx fq = new FrmWaitWx(this.payinfo, copyPay, MyTradeType.payquery, RT);
            this.wpriQuery = fq.QueryCore();
        }

        /// <summary>
        /// 获取程序版本号
        /// </summary>
        /// <returns></returns>
        public static string GetAppVer()
        {
            string ver = "1.0.0.0";
            try
            {
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyFileVersionAttribute fileAttribute = (AssemblyFileVersionAttribute)attributes[0];
                    ver = fileAttribute.Version;

                }
            }
            catch
            {

            }
            return ver;
        }

        public string MakeOutTradeNo(WxPayInfo payinfo)
        {

            System.Random random = new Random();
            string softDogid = payinfo.softdog_id;
            // A blank device id becomes eight zeros and a longer one is cut to eight characters; a
            // shorter one is kept as it is.
            if (string.IsNullOrEmpty(softDogid) || string.IsNullOrEmpty(softDogid.Trim()))
            {
                softDogid = "00000000";
            }
            if (softDogid.Length > 8)
            {
                softDogid = softDogid.Substring(0, 8);
            }
            string flowNo = payinfo.flow_no;
            string randomNo = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                randomNo = randomNo + random.Next(9);
            }
            // The number is device id, branch, flow number and GParam.RandomNoLen digits from 0 to
            // 8. For example, "ABCDEFGHIJ", branch "01", flow "123" and length 4 give "ABCDEFGH" +
            // "01" + "123" + for example "5803" = "ABCDEFGH011235803".
            string outer_trade_no = softDogid + payinfo.branch_no + flowNo + randomNo;

            return outer_trade_no;
        }

        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            pnlBarcode.Visible = false;
            pnlQueryOrder.Visible = true;
            // Moves the query panel into the barcode panel's slot, since the designer leaves it
            // outside the visible area.
            pnlQueryOrder.Location = pnlBarcode.Location;
            txtOutTradeNo.Focus();

        }

        private void btnGoPay_Click(object sender, EventArgs e)
        {
            pnlBarcode.Visible = true;
            pnlQueryOrder.Visible = false;
            txtBarCode.Focus();
            this.lblMessage.Text = "";
        }

        private void CheckOder()
        {
            // Marks the operation as a manual check in both places; EnvExit copies the value to
            // the result object and btnOk_Click resets it.
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;//恢复标记

            this.RT.PayClientOperType = PayClientOperType.QueryOrder;//恢复标记
            lblMessage.Visible = false;
            // Either number is enough; the request fails only when both boxes are blank after
            // trimming.
            if (string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()) && string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
            {
                lblMessage.Visible = true;
                lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
                return;
            }


            try
            {

                this.payinfo.evmetor_is_checkorder = "1";//手工核销

                if(!string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()))
                {
                    this.payinfo.out_trade_no = this.txtOutTradeNo.Text.Trim();
                }
                // When both numbers are entered, the transaction number wins and out_trade_no is
                // cleared, so the query uses transaction_id alone.
                if (!string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
                {
                    this.payinfo.transaction_id = this.txtTradeNo.Text.Trim();
                    this.payinfo.out_trade_no = string.Empty;
                }
                   

                GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", this.payinfo.out_trade_no ?? "", this.payinfo.transaction_id ?? ""));
                // Rebuilt after the numbers change because MakeModel encrypts out_trade_no into
                // request_data.
                this._copyPay = this.MakeModel(this.payinfo);

                this.TopMost = false;
                FrmWaitWx fq = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, RT);
                fq.TopMost = true;
                // Asks the dialog to close after a single query.
                fq.QueryThenCloseWin = true;
                fq.ShowDialog();
                this.TopMost = true;
                // Success closes with the success flag; otherwise the dialog's message is shown
                // and the panel stays open for another check unless the cashier cancelled.
                if (fq.trade_status == wxpay_trade_state.SUCCESS)
                {

                    this._isCancel = false;
                    EnvExit();
                    return;

                }

                if (!string.IsNullOrEmpty(fq.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = fq.LabelReturnMsg;

                }
                if (fq.ManualCancel)
                {
                    this._isCancel = true;
                    EnvExit();
                    return;
                }


            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {
            // The out value stays empty when either the URL or the file name is empty, and then no
            // image is written.
            fileFullName = "";
            string theExt = ".jpg";
            string fileName = theFileName + theExt;
            GLog.WLog("filename;" + fileName);
            string filePath = System.IO.Path.Combine(Application.StartupPath, "wx_qrcode");
            GLog.WLog("filepath;" + filePath);
            if (!string.IsNullOrEmpty(qr_code) && !string.IsNullOrEmpty(theFileName))
            {
                GLog.WLog("qr_code 不为空;");
                // Encodes the URL as bytes with QR version 8, error-correction level M and 4
                // pixels per module.
                QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeScale = 4;
                qrCodeEncoder.QRCodeVersion = 8;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                Image image = qrCodeEncoder.Encode(qr_code);
                System.IO.FileStream fs;
                try
                {
                    // A failure to create the folder is ignored; the FileStream below then throws
                    // to the caller.
                    if (!System.IO.Directory.Exists(filePath))
                    {
                        System.IO.Directory.CreateDirectory(filePath);
                    }
                }
                catch
                {
                    //没必要抛出异常,会在下一句找不到目录的FileStream时报错
                }
                string fFullName = System.IO.Path.Combine(filePath, fileName);
                fileFullName = fFullName;
                GLog.WLog("fFullName;" + fFullName);
                // Opens the file for writing, creating it when missing, and saves the image as
                // JPEG before closing the stream and disposing the image.
                fs = new System.IO.FileStream(fFullName, FileMode.OpenOrCreate, FileAccess.Write);

                image.Save(fs, ImageFormat.Jpeg);
                fs.Close();
                image.Dispose();

            }
        }


        /// <summary>
        /// Creates a payment without any dialog and records the reply in the result INI's "Wxpay"
        /// section and in the result object. A second FrmMain is built only to call MakeOutTradeNo
        /// and MakeModel on the shared payinfo.
        /// </summary>
        public void CreatePayOnly()
        {
            try
            {
                FrmMain fqB = new FrmMain(this.payinfo, this.RT);
                this.payinfo.out_trade_no = fqB.MakeOutTradeNo(this.payinfo);
                WxPayInfo copyPay = fqB.MakeModel(this.payinfo);
                FrmWaitWx fq = new FrmWaitWx(this.payinfo, copyPay, MyTradeType.pay, RT);
                string webC = fq.CreateTrans();
                // If the reply does not parse to an object, the first access to wpri throws and
                // the catch records "error".
                WxPayReturnInfo wpri = JsonConvert.DeserializeObject<WxPayReturnInfo>(webC);

                if (!string.IsNullOrEmpty(wpri.return_code))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "return_code", wpri.return_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(wpri.return_msg))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "return_msg", wpri.return_msg, GParam.ResultIniFullName);
                }

                if (!string.IsNullOrEmpty(wpri.result_code))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "result_code", wpri.result_code, GParam.ResultIniFullName);
                }
                this.RT.return_code = wpri.return_code;
                this.RT.return_msg = wpri.return_msg;
                this.RT.result_code = wpri.result_code;
                this.RT.err_code = wpri.err_code;
                this.RT.err_code_des = wpri.err_code_des;

                // Order details are copied and _isCancel is cleared only when both codes are
                // SUCCESS; total_fee goes through SIString.TryInt into the result object.
                if (!string.IsNullOrEmpty(wpri.return_code) && wpri.return_code.Trim().ToUpper() == "SUCCESS"
                    && !string.IsNullOrEmpty(wpri.result_code) && wpri.result_code.Trim().ToUpper() == "SUCCESS")
                {

                    if (!string.IsNullOrEmpty(wpri.out_trade_no))
                    {
                        this.RT.out_trade_no = wpri.out_trade_no;
                    }
                    if (!string.IsNullOrEmpty(wpri.transaction_id))
                    {
                        this.RT.transaction_id = wpri.transaction_id;
                    }
                    if (!string.IsNullOrEmpty(wpri.time_end))
                    {
                        this.RT.time_end = wpri.time_end;
                    }
                    if (!string.IsNullOrEmpty(wpri.total_fee))
                    {
                        this.RT.total_fee = SIString.TryInt(wpri.total_fee);
                    }
                    this._isCancel = false;

                }
                if (!string.IsNullOrEmpty(wpri.err_code))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "err_code", wpri.err_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(wpri.err_code_des))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "err_code_des", wpri.err_code_des, GParam.ResultIniFullName);
                }

            }
            catch (Exception ex)
            {
                SIIniFile.SetLocalSysParam("Wxpay", "err_code", "error", GParam.ResultIniFullName);
                this.RT.err_code = "error";
                // Connection and name-resolution failures keep err_code "error". Any other
                // WebException, such as a timeout after connecting, is recorded as USERPAYING in
                // both the INI and the result object.
                if (ex is WebException)
                {
                    WebException wex = (WebException)ex;
                    if (wex.Status != System.Net.WebExceptionStatus.ConnectFailure
                        && wex.Status != System.Net.WebExceptionStatus.NameResolutionFailure)
                    {
                        SIIniFile.SetLocalSysParam("Wxpay", "err_code", "USERPAYING", GParam.ResultIniFullName);
                        this.RT.err_code = "USERPAYING";
                    }
                }
                SIIniFile.SetLocalSysParam("Wxpay", "err_code_des", ex.Message, GParam.ResultIniFullName);
                this.RT.err_code_des = ex.Message;

                GLog.WLog("CreatePayOnly ex:" + MU.GED(ex));

            }
        }


    }



}
