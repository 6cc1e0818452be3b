/*
 * Runs Alipay operations for a host caller as a Windows Forms dialog: it takes an AlipayV2PayInfo
 * request and an Ali2ReturnToProduct result object, and FrmMain_Load branches on interface_type to
 * either show a barcode entry screen or run a headless operation (QR image, query, cancel,
 * create-only pay, bill download). Most paths first create a merchant order number with
 * MakeOutTradeNo. MakeModel then turns the request into a copy whose sensitive fields are folded
 * into an encrypted request_data. The request and that copy go to a modal FrmWaitWx or straight to
 * the PayServer HTTP endpoints. Outcomes are written into RT, and EnvExit turns the shared
 * _isCancel flag into RT.tradeflag before closing the form. The constructor fills the GParam file
 * paths, which Load and MakeModel read later.
 */
namespace ObneNex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using DalreVo;
    using ThoughtWorks.QRCode.Codec;

    public class FrmMain : Form
    {
        private IContainer components;
        private Label label4;
        private TextBox txtAmt;
        private TextBox txtBarCode;
        private Label label1;
        private NumKeyBoard numKeyBoard1;
        private TextBox lblMessage;
        private PictureBox pictureBox1;
        private Label label2;
        private Panel pnlBarcode;
        private Button btnGoQueryOrder;
        private Panel pnlQueryOrder;
        private Label label3;
        private TextBox txtTradeNo;
        private Button btnGoPay;
        private Label label5;
        private Label label6;
        private TextBox txtOutTradeNo;
        private Panel pnlMain;
        /// <summary>
        /// Set by btnOk_Click and cleared by FrmMain_KeyDown after that call returns; while true,
        /// Enter does not resubmit and Escape does nothing.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// The caller's request object; it is changed in place (out_trade_no, out_request_no,
        /// auth_code, timeout_express, trade_no) as the operations run.
        /// </summary>
        public AlipayV2PayInfo payinfo;
        /// <summary>
        /// Amount parsed from txtAmt in btnOk_Click: positive for a sale, negative for a "B" refund
        /// (e.g. "-5.00" gives -5).
        /// </summary>
        private decimal _returnMoney;
        /// <summary>
        /// Result object shared with the caller and handed to every FrmWaitWx; codes, messages,
        /// amounts and tradeflag are written here.
        /// </summary>
        private Ali2ReturnToProduct RT;
        /// <summary>
        /// Starts true so any exit that does not explicitly record success reports tradeflag 0 from
        /// EnvExit.
        /// </summary>
        public bool _isCancel = true;

        public string _trade_no = string.Empty;
        public string _out_trade_no = string.Empty;
        /// <summary>
        /// EnvExit copies this into RT.refund_id on a successful exit whose sell_way is not "A",
        /// but only when it is non-empty.
        /// </summary>
        public string _refund_id = string.Empty;
        public string _receipt_amount = "0";
        public string _buyer_pay_amount = "0";

        /// <summary>
        /// Raw response text of the last MU.HttpReq call made by CreateTrans or DownloadBill.
        /// </summary>
        private string strRst = string.Empty;

        private string reqExStr = "";

        /// <summary>
        /// The MakeModel output for the current operation; it starts as an empty instance so
        /// FrmMain_Shown's network test has a non-null object before any MakeModel call.
        /// </summary>
        private AlipayV2PayInfo _copyPay = new AlipayV2PayInfo();

        private string _strRefund = string.Empty;
        private string _strPrecreate = string.Empty;
        public string _send_pay_date = string.Empty;
        public string _total_amount = "0";

        public decimal ReturnMoney
        {
            get
            {
                return this._returnMoney;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlBarcode and pnlQueryOrder share one size, and btnGoQueryOrder_Click moves the query
        /// panel onto the barcode panel, so only one shows at a time. KeyPreview lets
        /// FrmMain_KeyDown see F1, F2, Enter and Escape before the focused text box. txtAmt is
        /// disabled, so the amount comes only from payinfo. lblMessage is a read-only multiline
        /// TextBox used as a hidden error area.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            this.label4 = new Label();
            this.txtAmt = new TextBox();
            this.txtBarCode = new TextBox();
            this.label1 = new Label();
            this.lblMessage = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.pnlBarcode = new Panel();
            this.btnGoQueryOrder = new Button();
            this.pnlQueryOrder = new Panel();
            this.label3 = new Label();
            this.txtTradeNo = new TextBox();
            this.btnGoPay = new Button();
            this.label5 = new Label();
            this.label6 = new Label();
            this.txtOutTradeNo = new TextBox();
            this.numKeyBoard1 = new NumKeyBoard();
            this.pnlMain = new Panel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.pnlBarcode.SuspendLayout();
            this.pnlQueryOrder.SuspendLayout();
            this.pnlMain.SuspendLayout();
            base.SuspendLayout();
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label4.Location = new Point(0x1c, 0x2a);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x52, 15);
            this.label4.TabIndex = 0x11;
            this.label4.Text = "应付金额：";
            this.txtAmt.Enabled = false;
            this.txtAmt.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtAmt.Location = new Point(0x77, 0x27);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new Size(0xcf, 0x18);
            this.txtAmt.TabIndex = 0x12;
            this.txtBarCode.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtBarCode.Location = new Point(0x77, 0x4b);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new Size(0xcf, 0x18);
            this.txtBarCode.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(0x1c, 0x4e);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x52, 15);
            this.label1.TabIndex = 0x13;
            this.label1.Text = "手机条码：";
            this.lblMessage.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(0x2a, 0x75);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ReadOnly = true;
            this.lblMessage.ScrollBars = ScrollBars.Both;
            this.lblMessage.Size = new Size(0x128, 0x30);
            this.lblMessage.TabIndex = 0x16;
            this.lblMessage.Visible = false;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(0x116, 0xe2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x3b, 0x35);
            this.pictureBox1.TabIndex = 0x17;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label2.ForeColor = Color.Blue;
            this.label2.Location = new Point(0x80, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x3b, 0x10);
            this.label2.TabIndex = 0x18;
            this.label2.Text = "支付宝";
            this.pnlBarcode.Controls.Add(this.btnGoQueryOrder);
            this.pnlBarcode.Controls.Add(this.txtBarCode);
            this.pnlBarcode.Controls.Add(this.label2);
            this.pnlBarcode.Controls.Add(this.label4);
            this.pnlBarcode.Controls.Add(this.txtAmt);
            this.pnlBarcode.Controls.Add(this.label1);
            this.pnlBarcode.Location = new Point(11, 9);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new Size(360, 0x6b);
            this.pnlBarcode.TabIndex = 0x19;
            this.btnGoQueryOrder.Location = new Point(0xea, 9);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new Size(0x5f, 0x17);
            this.btnGoQueryOrder.TabIndex = 28;
            this.btnGoQueryOrder.Text = "手工核销(F2)";
            this.btnGoQueryOrder.UseVisualStyleBackColor = true;
            this.btnGoQueryOrder.Visible = false;
            this.btnGoQueryOrder.Click += new EventHandler(this.btnGoQueryOrder_Click);
            this.pnlQueryOrder.Controls.Add(this.label3);
            this.pnlQueryOrder.Controls.Add(this.txtTradeNo);
            this.pnlQueryOrder.Controls.Add(this.btnGoPay);
            this.pnlQueryOrder.Controls.Add(this.label5);
            this.pnlQueryOrder.Controls.Add(this.label6);
            this.pnlQueryOrder.Controls.Add(this.txtOutTradeNo);
            this.pnlQueryOrder.Location = new Point(0x1b9, 10);
            this.pnlQueryOrder.Name = "pnlQueryOrder";
            this.pnlQueryOrder.Size = new Size(360, 0x6b);
            this.pnlQueryOrder.TabIndex = 0x1d;
            this.pnlQueryOrder.Visible = false;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label3.Location = new Point(0x1a, 0x54);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x43, 15);
            this.label3.TabIndex = 0x1d;
            this.label3.Text = "交易单号";
            this.txtTradeNo.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtTradeNo.Location = new Point(0x63, 0x4e);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new Size(0xf3, 0x18);
            this.txtTradeNo.TabIndex = 0x15;
            this.btnGoPay.Location = new Point(0xf7, 5);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new Size(0x5f, 0x17);
            this.btnGoPay.TabIndex = 28;
            this.btnGoPay.Text = "支付宝(F1)";
            this.btnGoPay.UseVisualStyleBackColor = true;
            this.btnGoPay.Click += new EventHandler(this.btnGoPay_Click);
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label5.ForeColor = Color.Blue;
            this.label5.Location = new Point(0x79, 12);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x4c, 0x10);
            this.label5.TabIndex = 0x18;
            this.label5.Text = "手工核销";
            this.label6.AutoSize = true;
            this.label6.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label6.Location = new Point(0x1a, 0x2f);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x43, 15);
            this.label6.TabIndex = 0x13;
            this.label6.Text = "商户单号";
            this.txtOutTradeNo.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtOutTradeNo.Location = new Point(0x63, 0x29);
            this.txtOutTradeNo.Name = "txtOutTradeNo";
            this.txtOutTradeNo.Size = new Size(0xf3, 0x18);
            this.txtOutTradeNo.TabIndex = 20;
            this.numKeyBoard1.BackColor = Color.FromArgb(0xe0, 0xe3, 0xe8);
            this.numKeyBoard1.BackgroundImage = (Image)resources.GetObject("numKeyBoard1.BackgroundImage");
            this.numKeyBoard1.Location = new Point(0x23, 0xab);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new Size(0x131, 0xa4);
            this.numKeyBoard1.TabIndex = 0x15;
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Controls.Add(this.pnlQueryOrder);
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.pnlBarcode);
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Location = new Point(1, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(0x184, 0x15c);
            this.pnlMain.TabIndex = 30;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(390, 354);
            base.Controls.Add(this.pnlMain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmMain";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "支付宝2.0";
            base.TopMost = true;
            base.Load += new EventHandler(this.FrmMain_Load);
            this.Shown += new EventHandler(this.FrmMain_Shown);
            base.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            this.pnlQueryOrder.ResumeLayout(false);
            this.pnlQueryOrder.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run first because later steps read Width and Height; the GParam
        /// paths are all rooted at the program folder so MakeModel and the ini helpers find their
        /// files.
        /// </summary>
        public FrmMain(AlipayV2PayInfo inpayinfo, Ali2ReturnToProduct inrt)
        {
            this.InitializeComponent();
            this.payinfo = inpayinfo;
            this.RT = inrt;
            GParam.InputIniFullName = Path.Combine(Application.StartupPath, GParam.InputIniName);
            GParam.ResultIniFullName = Path.Combine(Application.StartupPath, GParam.ResultIniName);
            GParam.InputTXTFullName = Path.Combine(Application.StartupPath, GParam.InputTXTName);
            GParam.LastQueryOrderIniFname = Path.Combine(Application.StartupPath, GParam.LastQueryOrderIni);
            GParam.InputXmlFullName = Path.Combine(Application.StartupPath, GParam.InputXmlName);
            // A null inpayinfo makes the interface_type read throw; the error is only shown, and
            // the form still gets positioned.
            try
            {
                GParam.interface_type = this.payinfo.interface_type;
                if (GParam.interface_type != 0)
                {
                    // Every interface_type other than 0 runs without cashier input, so the window
                    // is hidden and minimized.
                    base.Visible = false;
                    base.WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {
                MU.ShowOK_top("FrmMain:" + ex.Message);
            }
            // Manual overrides the designer's CenterScreen so the computed Left and Top take
            // effect; e.g. a working area 1520 pixels wider than the form gives Left 760, with a
            // half pixel rounded by the "F0" format.
            base.StartPosition = FormStartPosition.Manual;
            base.Left = int.Parse(((decimal) (Screen.PrimaryScreen.WorkingArea.Width - base.Width) / 2M).ToString("F0"));
            base.Top = int.Parse(((decimal) (Screen.PrimaryScreen.WorkingArea.Height - base.Height) / 2M).ToString("F0"));
        }

        /// <summary>
        /// Dispatches on interface_type: 4 writes a QR image, 0 is the interactive sale or refund,
        /// 2 precreate, 3 query, 5 cancel, 6 create-only pay, 7 bill download; for any other value
        /// no branch runs and the form stays open.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // FrmMain_Shown and BarCodePay find this window by its title, so the version suffix
            // must be added here, before Shown fires.
            this.Text = this.Text + " [程序：" + GetAppVer() + "]";
            GLog.WLog("FrmMain_Load   this.Text:" + this.Text);
            try
            {
                // Type 4 is handled before the app_id check, so producing a QR file needs no
                // app_id; the file path goes back to the caller through RT.
                if (payinfo.interface_type == 4)
                {
                    string fileFullName = "";
                    GenQrCodeFromUrl(payinfo.qr_code, payinfo.out_trade_no, out fileFullName);
                    this.RT.qr_code_img_full_name = fileFullName;
                    this._isCancel = false;
                    this.EnvExit();
                    return;
                }
                // All later modes need app_id; Application.Exit ends the message loop, and return
                // stops the rest of Load.
                if (string.IsNullOrEmpty(this.payinfo.app_id) || string.IsNullOrEmpty(this.payinfo.app_id.Trim()))
                {
                    MessageBox.Show("app_id参数为空！");
                    Application.Exit();
                    return;
                }
                // The app_id is logged only when a logPtn.txt file exists in the program folder.
                string fname = Path.Combine(Application.StartupPath, "logPtn.txt");
                if (File.Exists(fname))
                {
                    GLog.WLog("app_id:" + this.payinfo.app_id);
                }
                if (GParam.EnableQueryOrderBtn == "1")
                {
                    this.btnGoQueryOrder.Visible = true;
                }
                // Sell_way "A" is a sale; any other non-empty value takes the else branch, which
                // starts a refund immediately.
                if (this.payinfo.interface_type == 0)
                {
                    if (string.IsNullOrEmpty(this.payinfo.sell_way) || string.IsNullOrEmpty(this.payinfo.sell_way.Trim()))
                    {
                        GLog.WLog("参数sell_way为空。");
                        MU.ShowOK_top("参数sell_way为空。");
                        Application.Exit();
                        return;
                    }
                    if (this.payinfo.sell_way.Trim().ToUpper() == "A")
                    {
                        // The ini file records the last order left in a query state; it is resumed
                        // only when flow_no (trimmed, case-insensitive) and amount match, e.g.
                        // stored "10.0" and passed "10.00" both give 10 through TryDec. On a
                        // mismatch the file is deleted; if the cashier answers No, it is left in
                        // place.
                        if (File.Exists(GParam.LastQueryOrderIniFname))
                        {
                            string str2 = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.LastQueryOrderIniFname);
                            string str3 = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.LastQueryOrderIniFname);
                            string str4 = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_amount", "", GParam.LastQueryOrderIniFname);
                            GLog.WLog("有未完成的查询单据:flow_no:" + str3 + " 金额：" + str4);
                            if (((str3.Trim().ToLower() == this.payinfo.flow_no.Trim().ToLower()) && (SIString.TryDec(str4) == SIString.TryDec(this.payinfo.total_amount))))
                            {
                                GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                                string text = string.Format("有一笔未完成的{0}交易，商户单号{1},流水号{2},金额{3},是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。", new object[] { GParam._payWayName, str2, str3, str4 });
                                DialogResult result = MU.ShowYNtop(text);
                                GLog.WLog(string.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", text, result));
                                // The stored out_trade_no is reused and FrmWaitWx only queries it;
                                // success or a manual cancel ends the form, and any other result
                                // falls through to the normal sale screen with the returned
                                // message shown.
                                if (result == DialogResult.Yes)
                                {
                                    GLog.WLog("转入查询逻辑");
                                    this.payinfo.out_trade_no = str2;
                                    this._copyPay = this.MakeModel(this.payinfo);
                                    // This form is made non-topmost so the modal FrmWaitWx can sit
                                    // above it; topmost is restored once the dialog returns.
                                    this.TopMost = false;
                                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, this.RT);
                                    wx.TopMost = true;
                                    wx.ShowDialog();
                                    this.TopMost = true;
                                    if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                                    {
                                        this._isCancel = false;
                                        this.EnvExit();
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                                    {
                                        this.lblMessage.Visible = true;
                                        this.lblMessage.Text = wx.LabelReturnMsg;
                                    }
                                    if (wx.ManualCancel)
                                    {
                                        this._isCancel = true;
                                        this.EnvExit();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                string tipMsg = string.Format("传入的flow_no {0}和金额{1}与最后的查询单据对不上，准备删除：", (this.payinfo.flow_no ?? ""), (this.payinfo.total_amount ?? ""));
                                GLog.WLog(tipMsg + GParam.LastQueryOrderIniFname);
                                File.Delete(GParam.LastQueryOrderIniFname);
                            }
                        }
                        // The amount field is disabled, so the sale amount shown and later parsed
                        // is always the caller's total_amount.
                        this.txtAmt.Text = this.payinfo.total_amount;
                    }
                    else
                    {
                        // For a refund the barcode is not needed and the amount gets a minus sign,
                        // e.g. refund_amount "5.00" shows "-5.00", which passes btnOk_Click's
                        // check that a "B" amount is below zero.
                        this.txtBarCode.Enabled = false;
                        this.txtAmt.Text = "-" + this.payinfo.refund_amount;
                        this.btnOk_Click(null, null);
                    }
                }
                else if (this.payinfo.interface_type == 2)
                {
                    // ScanBarCodePay ends in EnvExit by itself on every outcome.
                    this.ScanBarCodePay();
                }
                else if (this.payinfo.interface_type == 3)
                {
                    // TransQuery calls EnvExit itself on TRADE_SUCCESS; this call covers every
                    // other result, which then reports tradeflag 0 from the default _isCancel.
                    this.TransQuery();
                    this.EnvExit();
                }
                else if (this.payinfo.interface_type == 5)
                {
                    // A failed cancel leaves its reason in RT.cancel_err_msg, and this exit
                    // reports tradeflag 0.
                    this.TransCancel();
                    this.EnvExit();
                }
                else if (this.payinfo.interface_type == 6)
                {
                    // CreatePayOnly only sets _isCancel and RT fields, so this EnvExit is what
                    // reports the outcome and closes the form.
                    this.CreatePayOnly();
                    this.EnvExit();
                }
                else if (this.payinfo.interface_type == 7)
                {
                    // These are cleared before DownloadBill calls MakeModel so that no order
                    // number or caller amount goes into the bill request.
                    this.payinfo.out_trade_no = "";
                    this.payinfo.total_amount = "0";
                    this.DownloadBill();
                    this.EnvExit();
                }
                
            }
            catch (Exception exception2)
            {
                // A message box appears only in the headless modes; type 0 only logs the error,
                // and then the program exits.
                string str5 = "load:" + exception2.Message;
                GLog.WLog(str5);
                if (GParam.interface_type != 0)
                {
                    MU.ShowOK_top(str5);
                }
                Application.Exit();
            }
        }


        /// <summary>
        /// Runs after Load; it brings the window forward, focuses the barcode box and can run a
        /// network check before a sale.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                int width;
                int height;
                int num3;
                int num4;
                if (!string.IsNullOrEmpty(GParam.WindowMax) && (GParam.WindowMax == "1"))
                {
                    base.WindowState = FormWindowState.Maximized;
                    width = base.Width;
                    height = base.Height;
                    // Centres the panel in the maximized form, e.g. form width 1000 and panel
                    // width 388 give x = 306.
                    num3 = int.Parse((((decimal) (width - this.pnlMain.Width)) / 2M).ToString("F0"));
                    num4 = int.Parse((((decimal) (height - this.pnlMain.Height)) / 2M).ToString("F0"));
                    this.pnlMain.Location = new Point(num3, num4);
                }
                base.TopMost = true;
                // The lookup is by window title, which Load has already given its version suffix.
                IntPtr window = SINativeMethods.FindWindow(null, base.Text);
                SINativeMethods.SetForegroundWindow(window);
                this.txtBarCode.Focus();
                // The network test runs only for interactive sales with TestBeforePay set to 1. On
                // failure the form closes directly, not through EnvExit, so RT.tradeflag is not
                // written on this path.
                if (((this.payinfo.interface_type == 0) && (this.payinfo.TestBeforePay == 1)) && (!string.IsNullOrWhiteSpace(this.payinfo.sell_way) && (this.payinfo.sell_way.ToUpper() == "A")))
                {
                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.testbeforepay, this.RT);
                    wx.TopMost = true;
                    wx.ShowDialog();
                    if (!wx.NetTestRst)
                    {
                        MU.ShowOK_top("网络检查未通过！");
                        base.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("FrmMain_Shown:" + exception.Message);
            }
        }

        /// <summary>
        /// F1 and F2 switch between the sale panel and the manual query panel. Enter moves from the
        /// amount box to the barcode box or submits the visible panel, and Escape leaves unless a
        /// submission is running.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.btnGoPay_Click(null, null);
                    return;
                case Keys.F2:
                    this.btnGoQueryOrder_Click(null, null);
                    return;
                case Keys.Return:
                    if (this.pnlBarcode.Visible)
                    {
                        if (this.txtAmt.Focused && this.txtBarCode.Enabled)
                        {
                            this.txtBarCode.Focus();
                            return;
                        }
                        if (!this.isBusy)
                        {
                            this.btnOk_Click(sender, e);
                            // btnOk_Click runs its FrmWaitWx dialogs synchronously and never
                            // clears the flag itself, so it is reset here once the whole
                            // submission returns.
                            this.isBusy = false;
                        }
                        return;
                    }
                    this.CheckOder();
                    return;

                case Keys.Escape:
                    GLog.WLog("主窗口ESC被按下");
                    if (!this.isBusy)
                    {
                        if (GParam._MainEscCfm == "1")
                        {
                            // The confirmation appears only when _MainEscCfm is "1", and No is the
                            // default button, so Enter on this prompt keeps the form open.
                            DialogResult result = MessageBox.Show("是否退出？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }
                        this.btnEsc_Click(sender, e);
                    }
                    return;


            }
        }

        /// <summary>
        /// Cancelling always reports tradeflag 0 and gives the dialog result Cancel before EnvExit
        /// closes the form.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            this._isCancel = true;
            base.DialogResult = DialogResult.Cancel;
            this.EnvExit();
        }

        /// <summary>
        /// Checks the server address, app_id, barcode and amount sign in that order and stops at
        /// the first failure with a message. flag is true for a sale (any sell_way but "B") and
        /// false for a "B" refund. The new number becomes out_trade_no for a sale or out_request_no
        /// for a refund.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.isBusy = true;
            this.lblMessage.Visible = false;
            GParam._curPayCliOperType = PayClientOperType.Common;
            this.RT.PayClientOperType = PayClientOperType.Common;
            if (string.IsNullOrEmpty(this.payinfo.server_ip))
            {
                this.lblMessage.Text = "服务地址未设置，付款失败！";
                this.lblMessage.Visible = true;
            }
            else if (string.IsNullOrEmpty(this.payinfo.app_id))
            {
                this.lblMessage.Text = "app_id未设置，付款失败！";
                this.lblMessage.Visible = true;
            }
            else
            {
                bool flag = true;
                if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "B"))
                {
                    flag = false;
                }
                string text = this.txtBarCode.Text.Trim();
                // Only a sale needs a scanned barcode; a refund continues with an empty auth_code.
                if ((flag && string.IsNullOrEmpty(text)))
                {
                    this.lblMessage.Text = "手机条码不能为空！";
                    this.lblMessage.Visible = true;
                    this.txtBarCode.Focus();
                    this.txtBarCode.SelectAll();
                }
                else
                {
                    this._returnMoney = SIString.TryDec(this.txtAmt.Text.Trim());
                    // A sale must be above zero and a refund below zero, which is why Load
                    // prefixes the refund amount with a minus sign.
                    if ((flag && (this._returnMoney <= 0M)))
                    {
                        this.lblMessage.Text = "销售付款金额不能小于等于0";
                        this.lblMessage.Visible = true;
                        this.txtAmt.Focus();
                        this.txtAmt.SelectAll();
                    }
                    else if ((!flag && (this._returnMoney >= 0M)))
                    {
                        this.lblMessage.Text = "退货付款金额不能大于等于0";
                        this.lblMessage.Visible = true;
                        this.txtAmt.Focus();
                        this.txtAmt.SelectAll();
                    }
                    else
                    {
                        try
                        {
                            string str2 = this.MakeOutTradeNo(this.payinfo);
                            // auth_code has to be set before MakeModel, which folds it into the
                            // encrypted request_data and blanks it on the copy.
                            this.payinfo.auth_code = text;
                            if (flag)
                            {
                                this.payinfo.out_trade_no = str2;
                            }
                            else
                            {
                                this.payinfo.out_request_no = str2;
                            }
                            this._copyPay = this.MakeModel(this.payinfo);
                            if (flag)
                            {
                                this.BarCodePay(this.payinfo, this._copyPay);
                            }
                            else
                            {
                                this.BarCodeReturn(this.payinfo, this._copyPay);
                            }
                        }
                        catch (Exception exception)
                        {
                            GLog.WLog("btnok:" + exception.Message);
                            MU.ShowOK_top(exception.Message);
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Posts the serialized copy as JSON to the PayServer AlipayV2pay endpoint at server_ip and
        /// GParam.serverPort, and keeps the raw reply in strRst without parsing it.
        /// </summary>
        private void CreateTrans(AlipayV2PayInfo copyPay)
        {
            GLog.WLog("进入CreateTrans");
            string requestJson = JsonConvert.SerializeObject(copyPay);
            string str2 = this.payinfo.server_ip;
            string requestUri = "http://" + str2 + ":" + GParam.serverPort + "/PayServer/AlipayV2pay";
            GLog.WLog("创建交易，通讯开始");
            this.strRst = MU.HttpReq(requestUri, requestJson);
            GLog.WLog("创建交易，通讯结束:" + this.strRst);
        }

        /// <summary>
        /// Shows FrmWaitWx for the pay. Afterwards the barcode box is cleared for a fresh scan and
        /// the window is brought forward. Success or a manual cancel ends the form; any other
        /// result keeps it open with the message so the cashier can rescan.
        /// </summary>
        public void BarCodePay(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
                }
                this.TopMost = false;
                // The dialog receives the _copyPay field; btnOk_Click sets that field to the same
                // object it passes as copyPay.
                FrmWaitWx wx = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.pay, this.RT);
                wx.TopMost = true;
                wx.ShowDialog();
                this.TopMost = true;
                this.txtBarCode.Clear();
                this.txtBarCode.Focus();
                GLog.WLog("重新顶置本窗口");
                IntPtr window = SINativeMethods.FindWindow(null, base.Text);
                SINativeMethods.SetForegroundWindow(window);
                if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                    }
                    if (wx.trade_status == alipayv2_trade_state.TRADE_CLOSED)
                    {
                        // A closed trade replaces the returned message with fixed guidance to scan
                        // again.
                        this.lblMessage.Text = "交易已关闭，顾客未付款成功。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";
                    }
                    if (wx.ManualCancel)
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("barcodepay:" + exception.Message);
            }
        }

        /// <summary>
        /// Defaults timeout_express on the caller's object (1h for precreate type 2, 1m otherwise)
        /// and then shallow-copies it. Seven fields are joined with "[sp]" (app_id, store_id,
        /// total_amount, trade_no, the two key parts, auth_code), e.g. f1[sp]f2[sp]…[sp]f7. The
        /// joined text is encrypted into request_data, and the plain copies of those fields are
        /// nulled.
        /// </summary>
        private AlipayV2PayInfo MakeModel(AlipayV2PayInfo payinfo)
        {
            if (string.IsNullOrEmpty(payinfo.timeout_express) || string.IsNullOrEmpty(payinfo.timeout_express.Trim()))
            {
                if (payinfo.interface_type == 2)
                {
                    payinfo.timeout_express = "1h";
                }
                else
                {
                    payinfo.timeout_express = "1m";
                }
            }
            string str = payinfo.privite_key_str_p1 ?? "";
            string str2 = payinfo.alipay_publick_key_str_p1 ?? "";
            AlipayV2PayInfo info = payinfo.ShallowCopy();
            StringBuilder outData = new StringBuilder(2000);
            string str3 = "[sp]";
            string str4 = payinfo.app_id + str3 + (payinfo.store_id ?? "") + str3 + (payinfo.total_amount ?? "") + str3 + (payinfo.trade_no ?? "") + str3 + str + str3 + str2 + str3 + (payinfo.auth_code ?? "");
            // The copy never carries the barcode in plain form; it travels only inside the
            // encrypted string.
            info.auth_code = "";
            // Whether the InputTXT file exists selects which pair of RsaHelper calls builds the
            // version and the encrypted text.
            if (File.Exists(GParam.InputTXTFullName))
            {
                int capacity = 0x800;
                StringBuilder content = new StringBuilder(capacity);
                RsaHelper.LibDataDecrypt(GParam.InputTXTcontent, content, capacity);
                RsaHelper.LibVersion2(outData, 0x7d0);
                // info.version is read from outData before the same buffer is handed to the
                // encryption call; 0x7d0 is 2000, the capacity outData was created with.
                info.version = outData.ToString();
                RsaHelper.LibEncrypt(str4, outData, 0x7d0);
                // Empty encryption output returns early with app_id and the private key fields
                // nulled, but request_data is not set and store_id, trade_no and the public key
                // fields are left as they are.
                if (string.IsNullOrEmpty(outData.ToString()))
                {
                    MU.ShowOK_top("参数为空。(MakeModel)");
                    info.app_id = null;
                    info.privite_key_str = null;
                    info.privite_key_str_p1 = null;
                    return info;
                }
            }
            else
            {
                RsaHelper.LibVersion(outData, 0x7d0);
                info.version = outData.ToString();
                RsaHelper.RsaEncrypt(str4, outData, 0x7d0);
            }
            // From here on the copy carries those values only in request_data; server_ip is
            // dropped too because it only picks the URL.
            info.request_data = outData.ToString();
            info.app_id = null;
            info.store_id = null;
            info.total_amount = null;
            info.trade_no = null;
            info.server_ip = null;
            info.privite_key_str = null;
            info.privite_key_str_p1 = null;
            info.alipay_publick_key_str = null;
            info.alipay_publick_key_str_p1 = null;
            return info;
        }

        /// <summary>
        /// Runs the refund in a modal FrmWaitWx. Unlike BarCodePay, every result that is not
        /// success also ends the form with tradeflag 0, so the form never stays open after a refund
        /// attempt.
        /// </summary>
        public void BarCodeReturn(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_request_no) && !string.IsNullOrEmpty(payinfo.trade_no))
                {
                    GLog.WLog("商户退款单号：" + payinfo.out_request_no + " trade_no：" + payinfo.trade_no);
                }
                this.TopMost = false;
                FrmWaitWx wx = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.refund, this.RT);
                wx.TopMost = true;
                wx.ShowDialog();
                this.TopMost = true;
                if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                    }
                    if (wx.ManualCancel)
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                    else
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("barcodereturn:" + exception.Message);
            }
        }

        /// <summary>
        /// Clicking the image acts like Escape, but without the busy check or the exit
        /// confirmation.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.btnEsc_Click(sender, e);
        }

        /// <summary>
        /// Writes tradeflag 1 on success and 0 otherwise, copies auth_code for an "A" sale or
        /// refund_id for other successes, and always stores the operation type. Close runs in
        /// finally even if these writes fail, so callers must return right after calling this.
        /// </summary>
        public void EnvExit()
        {
            try
            {
                if (this._isCancel)
                {
                    this.RT.tradeflag = 0;
                    GLog.WLog("tradeflag：0");
                }
                else
                {
                    this.RT.tradeflag = 1;
                    GLog.WLog("tradeflag：1");
                    if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "A"))
                    {
                        this.RT.auth_code = this.payinfo.auth_code;
                    }
                    else if (!string.IsNullOrEmpty(this._refund_id))
                    {
                        this.RT.refund_id = this._refund_id;
                    }
                }
                this.RT.PayClientOperType = GParam._curPayCliOperType;
            }
            catch (Exception exception)
            {
                string tipMsg = "EnvExit时异常：" + exception.Message;
                GLog.WLog(tipMsg);
                MU.ShowOK_top(tipMsg);
            }
            finally
            {
                GLog.WLog("EnvExit");
                base.Close();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // This one message and WParam pair is dropped before default handling; every other
            // message goes to the base WndProc.
            if ((m.Msg == 0xa1) && (m.WParam.ToInt32() == 2))
            {
                return;
            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Renders qr_code as a QR image (byte mode, scale 4, version 8, error correction M) and
        /// saves it as a JPEG named after theFileName in an ali_qrcode folder under the program
        /// folder. An empty qr_code writes nothing, and fileFullName stays "".
        /// </summary>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {
            fileFullName = "";
            string filename = theFileName + ".jpg";
            GLog.WLog("filename;" + filename);
            string filepath = Path.Combine(Application.StartupPath, "ali_qrcode");
            GLog.WLog("filepath;" + filepath);
            if (!string.IsNullOrEmpty(qr_code))
            {
                GLog.WLog("qr_code 不为空;");
                QRCodeEncoder encoder = new QRCodeEncoder();
                encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                encoder.QRCodeScale = 4;
                encoder.QRCodeVersion = 8;
                encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                Image image = encoder.Encode(qr_code);
                try
                {
                    // Errors from creating the folder are ignored here; if the folder is still
                    // missing, the FileStream below throws to the caller.
                    if (!Directory.Exists(filepath))
                    {
                        Directory.CreateDirectory(filepath);
                    }
                }
                catch
                {
                }
                string filenames = Path.Combine(filepath, filename);
                fileFullName = filenames;
                GLog.WLog("fFullName;" + filenames);
                FileStream fstream = new FileStream(filenames, FileMode.OpenOrCreate, FileAccess.Write);
                image.Save(fstream, ImageFormat.Jpeg);
                fstream.Close();
                image.Dispose();
            }
        }

        /// <summary>
        /// Precreate path: makes a fresh out_trade_no and the encrypted copy, then waits in
        /// FrmWaitWx. Every outcome ends in EnvExit, and an exception shows its message and exits
        /// with the default _isCancel of true.
        /// </summary>
        public void ScanBarCodePay()
        {
            try
            {
                this.payinfo.out_trade_no = this.MakeOutTradeNo(this.payinfo);
                this._copyPay = this.MakeModel(this.payinfo);
                this.TopMost = false;
                FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.precreate, this.RT);
                wx.TopMost = true;
                wx.ShowDialog();
                this.TopMost = true;
                if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                    }
                    if (wx.ManualCancel)
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                    else
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                this.lblMessage.Text = "支付失败" + exception.Message;
                MU.ShowOK_top(this.lblMessage.Text);
                this.EnvExit();
            }
        }

        

        /// <summary>
        /// Builds softdog_id + branch_no + flow_no + random digits. A blank softdog_id becomes
        /// "00000000" and a longer one is cut to 8 characters; null branch_no or flow_no add
        /// nothing. E.g. "1234567890", "01", "F9" with RandomNoLen 3 gives "1234567801F9" followed
        /// by three random digits.
        /// </summary>
        public string MakeOutTradeNo(AlipayV2PayInfo payinfo)
        {
            Random random = new Random();
            string softdog_id = payinfo.softdog_id;
            if (string.IsNullOrEmpty(softdog_id) || string.IsNullOrEmpty(softdog_id.Trim()))
            {
                softdog_id = "00000000";
            }
            if (softdog_id.Length > 8)
            {
                softdog_id = softdog_id.Substring(0, 8);
            }
            string flow_no = payinfo.flow_no;
            string str3 = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                // Each pass appends one digit from random.Next(9); the loop runs
                // GParam.RandomNoLen times, and none when that value is zero or less.
                str3 = str3 + random.Next(9);
            }
            return (softdog_id + payinfo.branch_no + flow_no + str3);
        }

        /// <summary>
        /// Queries without showing FrmWaitWx by calling its QueryCore directly. code, msg and their
        /// sub fields are always copied to RT. Only code "10000" copies the trade numbers, and only
        /// a TRADE_SUCCESS status fills the amounts and reports success.
        /// </summary>
        public void TransQuery()
        {
            GLog.WLog("TransQuery - out trade no:" + (payinfo.out_trade_no ?? "") + "  trade no:" + (payinfo.trade_no ?? ""));
            AlipayV2PayInfo copyPay = this.MakeModel(payinfo);
            FrmWaitWx wx2 = new FrmWaitWx(payinfo, copyPay, MyTradeType.payquery, RT);
            AlipayV2QueryResult re = wx2.QueryCore();
            if ((re != null) && (re.alipay_trade_query_response != null))
            {
                alipay_trade_query_response rs = re.alipay_trade_query_response;
                this.RT.code = rs.code;
                this.RT.msg = rs.msg;
                this.RT.sub_code = rs.sub_code;
                this.RT.sub_msg = rs.sub_msg;
                if ((!string.IsNullOrEmpty(rs.code) && (rs.code.Trim().ToUpper() == "10000")))
                {
                    this.RT.trade_no = rs.trade_no;
                    this.RT.out_trade_no = rs.out_trade_no;
                    // When the reply has no status the local value stays WAIT_BUYER_PAY, and
                    // RT.trade_status and GParam.trade_status are left unchanged.
                    string tradestate = "WAIT_BUYER_PAY";
                    if (!string.IsNullOrEmpty(rs.trade_status) && !string.IsNullOrEmpty(rs.trade_status.Trim()))
                    {
                        tradestate = rs.trade_status.Trim().ToUpper();
                        this.RT.trade_status = tradestate;
                        GParam.trade_status = tradestate;
                        GLog.WLog("PayExpProc,trade_state:" + tradestate);
                    }
                    if (tradestate == "TRADE_SUCCESS")
                    {
                        this.RT.receipt_amount = decimal.Parse(rs.receipt_amount.ToString());
                        this.RT.buyer_pay_amount = decimal.Parse(rs.buyer_pay_amount.ToString());
                        this._isCancel = false;
                        this.EnvExit();
                    }
                }
            }
        }

        /// <summary>
        /// A retry_flag of "Y" takes precedence over the code; only code "10000" without it counts
        /// as success. Otherwise the non-empty code, msg, sub_code and sub_msg are appended with
        /// spaces, e.g. "40004" and "Business Failed" give "撤销失败： 40004 Business Failed".
        /// </summary>
        private void TransCancel()
        {
            AlipayV2PayInfo copyPay = this.MakeModel(payinfo);
            AlipayV2CancelResult re = this.CancelCore(copyPay);
            if ((re != null) && (re.alipay_trade_cancel_response != null))
            {
                alipay_trade_cancel_response rs = re.alipay_trade_cancel_response;
                this.RT.code = rs.code;
                this.RT.msg = rs.msg;
                this.RT.sub_code = rs.sub_code;
                this.RT.sub_msg = rs.sub_msg;
                if (!string.IsNullOrEmpty(rs.retry_flag) && (rs.retry_flag.Trim().ToUpper() == "Y"))
                {
                    GParam.cancel_err_msg = "需要重试撤销";
                    this.RT.cancel_err_msg = "需要重试撤销";
                }
                else if ((!string.IsNullOrEmpty(rs.code) && (rs.code.Trim().ToUpper() == "10000")))
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
                else
                {
                    string str = "撤销失败：";
                    if (!string.IsNullOrEmpty(rs.code))
                    {
                        str = str + " " + rs.code;
                    }
                    if (!string.IsNullOrEmpty(rs.msg))
                    {
                        str = str + " " + rs.msg;
                    }
                    if (!string.IsNullOrEmpty(rs.sub_code))
                    {
                        str = str + " " + rs.sub_code;
                    }
                    if (!string.IsNullOrEmpty(rs.sub_msg))
                    {
                        str = str + " " + rs.sub_msg;
                    }
                    GParam.cancel_err_msg = str;
                    this.RT.cancel_err_msg = str;
                }
            }
        }

        /// <summary>
        /// Posts the copy as UTF-8 JSON to the PayServer AlipayV2cancel endpoint and deserializes
        /// the reply. Network errors are not caught here; for type 5 they reach FrmMain_Load's
        /// catch.
        /// </summary>
        public AlipayV2CancelResult CancelCore(AlipayV2PayInfo copyPay)
        {
            WebClient webClient = new WebClient();
            webClient.Headers["Content-Type"] = "application/json";
            webClient.Encoding = Encoding.UTF8;
            string requestJson = JsonConvert.SerializeObject(copyPay);
            string str2 = this.payinfo.server_ip;
            GLog.WLog("撤销交易开始");
            string s = webClient.UploadString("http://" + str2 + ":" + GParam.serverPort + "/PayServer/AlipayV2cancel", "POST", requestJson);
            GLog.WLog("撤销交易结束：" + s);
            AlipayV2CancelResult result = JsonConvert.DeserializeObject<AlipayV2CancelResult>(s);
            return result;
        }

        public static string GetAppVer()
        {
            string str = "1.0.0.0";
            try
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (customAttributes.Length > 0)
                {
                    str = ((AssemblyFileVersionAttribute) customAttributes[0]).Version;
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Creates the pay once through FrmWaitWx.CreateTrans without polling. Non-empty reply
        /// fields go to the result ini, all four go to RT, and code "10000" also records the
        /// numbers and amounts and marks success. A null reply or response object throws and is
        /// handled by the catch.
        /// </summary>
        private void CreatePayOnly()
        {
            try
            {
                this.payinfo.out_trade_no = this.MakeOutTradeNo(this.payinfo);
                AlipayV2PayInfo copyPay = this.MakeModel(this.payinfo);
                FrmWaitWx wx = new FrmWaitWx(this.payinfo, copyPay, MyTradeType.pay, this.RT);
                string str = wx.CreateTrans();
                AlipayV2PayResult result = JsonConvert.DeserializeObject<AlipayV2PayResult>(str);
                alipay_trade_pay_response rs = result.alipay_trade_pay_response;
                if (!string.IsNullOrEmpty(rs.code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", rs.code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(rs.msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", rs.msg, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(rs.sub_code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_code", rs.sub_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(rs.sub_msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_msg", rs.sub_msg, GParam.ResultIniFullName);
                }
                this.RT.code = rs.code;
                this.RT.msg = rs.msg;
                this.RT.sub_code = rs.sub_code;
                this.RT.sub_msg = rs.sub_msg;
                if (rs.code.Trim().ToUpper() == "10000")
                {
                    this.RT.out_trade_no = this.payinfo.out_trade_no;
                    if (!string.IsNullOrEmpty(rs.trade_no))
                    {
                        this.RT.trade_no = rs.trade_no;
                    }
                    this.RT.receipt_amount = rs.receipt_amount;
                    this.RT.buyer_pay_amount = rs.buyer_pay_amount;
                    this._isCancel = false;
                }
            }
            catch (Exception exception)
            {
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "error", GParam.ResultIniFullName);
                this.RT.code = "error";
                // Every exception sets code "error", except a WebException whose status is neither
                // ConnectFailure nor NameResolutionFailure, which is recorded as "10003" in both
                // the ini and RT.
                if (exception is WebException)
                {
                    WebException exception2 = (WebException) exception;
                    if ((exception2.Status != WebExceptionStatus.ConnectFailure) && (exception2.Status != WebExceptionStatus.NameResolutionFailure))
                    {
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "10003", GParam.ResultIniFullName);
                        this.RT.code = "10003";
                    }
                }
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", exception.Message, GParam.ResultIniFullName);
                this.RT.msg = exception.Message;
                GLog.WLog("CreatePayOnly ex:" + MU.GED(exception));
            }
        }

        /// <summary>
        /// Fills four payinfo fields by position from "[sp]"-separated text: app_id, total_amount,
        /// trade_no, server_ip; input with fewer than four parts throws IndexOutOfRangeException.
        /// </summary>
        private void splitInput2014(string inputstr)
        {
            string[] separator = new string[] { "[sp]" };
            string[] strArray = inputstr.Split(separator, StringSplitOptions.None);
            this.payinfo.app_id = strArray[0];
            this.payinfo.total_amount = strArray[1];
            this.payinfo.trade_no = strArray[2];
            this.payinfo.server_ip = strArray[3];
        }

        /// <summary>
        /// Reads key=value lines split on "\n"; keys are matched by case-insensitive prefix, and a
        /// later matching line overwrites an earlier one.
        /// </summary>
        private void splitInput2016(string inputstr)
        {
            string[] separator = new string[] { "\n" };
            string[] strArray = inputstr.Split(separator, StringSplitOptions.None);
            foreach (string str in strArray)
            {
                if (str.ToLower().StartsWith("app_id"))
                {
                    this.payinfo.app_id = this.GetKValue(str);
                }
                if (str.ToLower().StartsWith("total_amount"))
                {
                    this.payinfo.total_amount = this.GetKValue(str);
                }
                if (str.ToLower().StartsWith("trade_no"))
                {
                    this.payinfo.trade_no = this.GetKValue(str);
                }
                if (str.ToLower().StartsWith("server_ip"))
                {
                    this.payinfo.server_ip = this.GetKValue(str);
                }
            }
        }

        /// <summary>
        /// Returns the text after the last '=', e.g. "server_ip=a=b" gives "b"; a blank string, no
        /// '=' or a trailing '=' gives "".
        /// </summary>
        private string GetKValue(string kv)
        {
            string str = string.Empty;
            if ((string.IsNullOrEmpty(kv) || string.IsNullOrEmpty(kv.Trim())) || !kv.Contains("="))
            {
                return str;
            }
            if (kv.Length == (kv.LastIndexOf("=") + 1))
            {
                return str;
            }
            return kv.Substring(kv.LastIndexOf("=") + 1);
        }

        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            this.pnlBarcode.Visible = false;
            this.pnlQueryOrder.Visible = true;
            // The query panel takes the barcode panel's place because the designer puts it far to
            // the right.
            this.pnlQueryOrder.Location = this.pnlBarcode.Location;
            this.txtOutTradeNo.Focus();
        }

        private void btnGoPay_Click(object sender, EventArgs e)
        {
            this.pnlBarcode.Visible = true;
            this.pnlQueryOrder.Visible = false;
            this.txtBarCode.Focus();
            // The message text is cleared but its visibility is not changed.
            this.lblMessage.Text = "";
        }

        /// <summary>
        /// Manual verification of an existing order from either number. A trade number wins over a
        /// merchant number because out_trade_no is cleared when both are given. FrmWaitWx runs with
        /// QueryThenCloseWin set, and the form stays open on anything but success or a manual
        /// cancel.
        /// </summary>
        private void CheckOder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            this.RT.PayClientOperType = PayClientOperType.QueryOrder;
            this.lblMessage.Visible = false;
            if (string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()) && string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
            {
                this.lblMessage.Visible = true;
                this.lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
            }
            else
            {
                try
                {
                    // The caller's payinfo keeps this "1" marker from here on, so the MakeModel
                    // copy below includes it.
                    this.payinfo.evmetor_is_checkorder = "1";
                    if (!string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()))
                    {
                        this.payinfo.out_trade_no = this.txtOutTradeNo.Text.Trim();
                    }
                    if (!string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
                    {
                        this.payinfo.trade_no = this.txtTradeNo.Text.Trim();
                        this.payinfo.out_trade_no = string.Empty;
                    }
                    GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", (this.payinfo.out_trade_no ?? ""), (this.payinfo.trade_no ?? "")));
                    this._copyPay = this.MakeModel(this.payinfo);
                    this.TopMost = false;
                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, this.RT);
                    wx.TopMost = true;
                    wx.QueryThenCloseWin = true;
                    wx.ShowDialog();
                    this.TopMost = true;
                    if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                    {
                        this._isCancel = false;
                        this.EnvExit();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                        {
                            this.lblMessage.Visible = true;
                            this.lblMessage.Text = wx.LabelReturnMsg;
                        }
                        if (wx.ManualCancel)
                        {
                            this._isCancel = true;
                            this.EnvExit();
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = exception.Message;
                }
            }
        }

        /// <summary>
        /// Serializes the copy with DefaultValueHandling.Ignore, so default-valued fields are left
        /// out of the JSON. The call is timed and logged, with an extra line at 6 seconds or more.
        /// On code "10000" the URL and its length go to the result ini, the zip is downloaded to
        /// Temp\Ali2Bill\{bill_date}.zip, its path is recorded, and success is marked.
        /// </summary>
        private void DownloadBill()
        {
            try
            {
                this._copyPay = this.MakeModel(this.payinfo);
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DefaultValueHandling = DefaultValueHandling.Ignore;
                string requestJson = JsonConvert.SerializeObject(this._copyPay, settings);
                string str2 = this.payinfo.server_ip;
                string requestUri = "http://" + str2 + ":" + GParam.serverPort + "/PayServer/AlipayV2billurl";
                GLog.WLog(" 通讯开始");
                DateTime now = DateTime.Now;
                this.strRst = MU.HttpReq(requestUri, requestJson);
                DateTime time2 = DateTime.Now;
                double totalSeconds = (time2 - now).TotalSeconds;
                string str4 = " 耗时：" + totalSeconds.ToString("N2") + "秒";
                GLog.WLog(" 通讯结束:" + str4 + " 。" + this.strRst);
                if (totalSeconds >= 6.0)
                {
                    GLog.WLog("通讯耗时超过6秒" + str4);
                }
                AlipayV2BillUrlResult result = JsonConvert.DeserializeObject<AlipayV2BillUrlResult>(this.strRst);
                if ((result != null) && (result.alipay_data_dataservice_bill_downloadurl_query_response != null))
                {
                    if ((result.alipay_data_dataservice_bill_downloadurl_query_response.code != null) && (result.alipay_data_dataservice_bill_downloadurl_query_response.code == "10000"))
                    {
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url", result.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, GParam.ResultIniFullName);
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url_len", result.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url.Length.ToString(), GParam.ResultIniFullName);
                        string folderFullName = Path.Combine(Application.StartupPath, "Temp");
                        folderFullName = Path.Combine(folderFullName, "Ali2Bill");
                        if (!Directory.Exists(folderFullName))
                        {
                            Directory.CreateDirectory(folderFullName);
                        }
                        string fileFullName = Path.Combine(folderFullName, this.payinfo.bill_date + ".zip");
                        MU.DownLoadFile(result.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, fileFullName);
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_zip_fullname", fileFullName, GParam.ResultIniFullName);
                        this._isCancel = false;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure, including the download itself, is written as err_code in the result
                // ini, and _isCancel stays true, so type 7 then reports tradeflag 0.
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "err_code", exception.Message, GParam.ResultIniFullName);
                GLog.WLog("down bill ex:" + MU.GED(exception));
            }
        }
    }
}
