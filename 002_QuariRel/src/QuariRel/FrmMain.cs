/*
 * Runs one payment or refund from a small form and records its outcome before exiting. The static
 * payinfo must be set before the form loads, because FrmMain_Load and btnOk_Click read it without
 * a null check. btnOk_Click checks the input, puts a generated order number on payinfo, builds a
 * stripped request with MakeModel, and opens a modal FrmWaitWx. The result goes into the static
 * _isCancel. EnvExit writes _isCancel and the order fields to an INI file and then ends the
 * application. ScanBarCodePay is a separate path: it posts unifiedorder, saves the returned
 * code_url as a QR image and waits on a polling dialog.
 */
using System;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;
using System.Net;
using PrivaTro;
using DalreVo;

namespace QuariRel
{
    /// <summary>
    /// 微信正扫
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Set at the start of btnOk_Click. The Enter handler ignores further presses while it is
        /// set and clears it once btnOk_Click returns.
        /// </summary>
        bool isBusy = false;//是否在执行
        /// <summary>
        /// 支付信息
        /// </summary>
        public static WxPayInfo payinfo = null;
        /// <summary>
        /// Starts true, so any exit before a confirmed success records the trade as not done.
        /// EnvExit turns it into dppay_tradeflag "0" (true) or "1" (false).
        /// </summary>
        public static bool _isCancel = true;
        /// <summary>
        /// Filled only by ScanBarCodePay, and only when the polling dialog reports a non-empty id.
        /// </summary>
        public static string _transaction_id = string.Empty;
        /// <summary>
        /// The code_url from the last successful unifiedorder response; it is also the text encoded
        /// into the saved QR image.
        /// </summary>
        public static string _code_url = string.Empty;
        public static int httpTimeOut = 30;

        //应付金额
        private decimal _returnMoney = 0;
        /// <summary>
        /// Amount parsed from txtAmt in btnOk_Click. It is positive on the pay path and negative on
        /// the refund path, because FrmMain_Load negates the amount there.
        /// </summary>
        public decimal ReturnMoney { get { return _returnMoney; } }
        
        private string _refund_id = string.Empty;
        /// <summary>
        /// Text for the detail and copy links; both links do nothing while it is empty.
        /// </summary>
        private string reqExStr = "";

        /// <summary>
        /// Raw response bodies kept by CreateTrans and CreateRefund; neither method parses them.
        /// </summary>
        private string strCTRst = string.Empty;
        private string strCRefund = string.Empty;

        WxPayReturnInfo wpriQuery;//查询订单状态结果
        /// <summary>
        /// Request copy built in btnOk_Click. CreateRefund serializes this field, so it sends
        /// whatever model the last submit produced.
        /// </summary>
        private WxPayInfo _copyPay = new WxPayInfo();
        private int _queryRetryCount = 0;//查询次数

        /// <summary>
        /// 支付或者退款
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            GLog.WLog("FrmMain");
        }
        private void FrmMain_Load(object sender, EventArgs e)
        {
            GLog.WLog("FrmMain_Load");
            try
            {
                // The form-style path shows the amount and waits for a barcode to be entered.
                // Every other interface type starts a refund at once.
                if (GM.interface_type == MyType.表单式正扫)
                {
                    // "N2" gives two decimals with group separators, e.g. 1234.5 shows as
                    // "1,234.50" under a culture that uses commas. btnOk_Click parses this display
                    // text back.
                    txtAmt.Text = payinfo.amount.ToString("N2");
                    // With GM.dptesturl set, a fixed barcode is prefilled so the pay path can be
                    // submitted without scanning.
                    if (GM.dptesturl)
                    {
                        txtBarCode.Text = "185189673928827800";
                    }
                }
                else//反扫
                {
                    txtBarCode.Enabled = false;
                    // The amount is shown negated, e.g. 12.30 becomes "-12.30". btnOk_Click
                    // rejects a refund whose parsed amount is not below zero.
                    txtAmt.Text = (-payinfo.amount).ToString("N2");
                    this.TopMost = false;
                    // The refund runs synchronously inside Load, before the form is shown. Its
                    // modal dialog and EnvExit therefore happen during loading.
                    this.btnOk_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading, including a null payinfo, is shown and the
                // application is asked to exit.
                MessageBox.Show("shown:" + ex.Message);
                Application.Exit();
            }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
        }
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter in the amount box moves focus to an editable barcode box instead of
                    // submitting. When the barcode box is disabled, Enter falls through to submit.
                    if (txtAmt.Focused)
                    {
                        if (this.txtBarCode.Enabled)
                        {
                            this.txtBarCode.Focus();
                            return;
                        }
                    }
                    if (isBusy) return;
                    btnOk_Click(sender, e);
                    // The wait dialogs are modal, so by this point the submit has fully finished.
                    isBusy = false;
                    break;
                case Keys.Escape:
                    btnEsc_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Escape and the picture click both come here. They record a cancel and leave through
        /// EnvExit, which writes tradeflag "0".
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            DialogResult = DialogResult.Cancel;
            this.EnvExit();
        }
        /// <summary>
        /// Each validation failure shows the red message box and returns without a request. isBusy
        /// stays set until the Enter handler clears it, which covers only key-driven calls.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            isBusy = true;
            lblMessage.Visible = false;
            lblDetail.Visible = false;
            lblCopy.Visible = false;

            //服务地址校验
            if (String.IsNullOrEmpty(GM.serverIp))
            {
                lblMessage.Text = "服务地址未设置，微信付款失败！";
                lblMessage.Visible = true;
                return;
            }

            //正扫退款时不需要使用此控件
            bool bPay = true;
            // Any interface type other than 表单式正扫 is treated as a refund.
            if (GM.interface_type != MyType.表单式正扫)
            {
                bPay = false;
            }

            // A barcode is required only when paying. On refund the box is disabled, and its text,
            // possibly empty, still goes into auth_code.
            string str_barcode = txtBarCode.Text.Trim();
            if (bPay && string.IsNullOrEmpty(str_barcode))
            {
                lblMessage.Text = "手机条码不能为空！";
                lblMessage.Visible = true;
                txtBarCode.Focus();
                txtBarCode.SelectAll();
                return;
            }

            // The amount is re-read from the display text rather than taken from payinfo.amount. A
            // pay of "0.00" fails the next check, and a refund shown as "-12.30" passes the one
            // after it.
            _returnMoney = SIString.TryDec(txtAmt.Text.Trim());
            if (bPay && (_returnMoney <= 0))
            {
                lblMessage.Text = "销售付款金额不能小于等于0";
                lblMessage.Visible = true;
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }
            if (!bPay && (_returnMoney >= 0))
            {
                lblMessage.Text = "退货付款金额不能大于等于0";
                lblMessage.Visible = true;
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }

            try
            {
                // The same generated number becomes either vendorOrderId for a pay or
                // out_refund_no for a refund.
                string moddid = MU.MakeOrderNo(payinfo.softdog_id, payinfo.flow_no, payinfo.branch_no);
                payinfo.auth_code = str_barcode;
                if (bPay)
                    payinfo.vendorOrderId = moddid;
                else
                {
                    payinfo.out_refund_no = moddid;
                }

                // This must follow the order number assignment, because MakeModel folds
                // payinfo.vendorOrderId into the encrypted request_data.
                _copyPay = MakeModel();
                if (bPay)
                    BarCodePay(payinfo, _copyPay);
                else
                {
                    BarCodeReturn(payinfo, _copyPay);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// FrmMain drops TopMost while the pay dialog runs so the dialog stays in front, then
        /// restores it. On success or a manual cancel the application exits. Any other result
        /// leaves this form open with the dialog's message, so Enter can retry with a new order
        /// number.
        /// </summary>
        public void BarCodePay(WxPayInfo payinfo, WxPayInfo copyPay)
        {
            try
            {
                GLog.WLog("交易开始，单号：" + payinfo.vendorOrderId);
                this.TopMost = false;
                FrmWaitWx fw1 = new FrmWaitWx(MyTradeType.pay);
                fw1.TopMost = true;
                fw1.ShowDialog();
                this.TopMost = true;
                if (fw1.trade_status == wxpay_trade_state.SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                // The dialog's message is shown before the cancel check, so it appears even on a
                // path that then exits.
                if (!string.IsNullOrEmpty(fw1.LabelReturnMsg))
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = fw1.LabelReturnMsg;
                }
                if (fw1.ManualCancel)
                {
                    _isCancel = true;
                    EnvExit();
                    return;//手动取消
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("barcodepay:" + ex.Message);
            }
        }

        //用于退款
        public void BarCodeReturn(WxPayInfo payinfo, WxPayInfo copyPay)
        {
            try
            {
                GLog.WLog("退款开始，商户单号：" + payinfo.vendorOrderId + " 商户退款单号：" + payinfo.out_refund_no);
                this.TopMost = false;
                FrmWaitWx fw1 = new FrmWaitWx(MyTradeType.refund);
                fw1.TopMost = true;
                fw1.ShowDialog();
                this.TopMost = true;
                // Only the dialog's 退款成功 state counts as a completed refund.
                if (fw1.refund_status == FrmWaitWx.en_refund_status.退款成功)
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                if (!string.IsNullOrEmpty(fw1.LabelReturnMsg))
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = fw1.LabelReturnMsg;
                }
                if (fw1.ManualCancel)
                {
                    _isCancel = true;
                    EnvExit();
                    return;//手动取消
                }
                // A refund that neither succeeded nor was cancelled by hand also exits as
                // cancelled. Unlike the pay path, a refund never returns to the form for another
                // try.
                _isCancel = true;
                EnvExit();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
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

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.btnEsc_Click(sender, e);
        }
        /// <summary>
        /// Writes to section GM.SecName of the file GM.ResultIniFullName. The inner catch swallows
        /// write failures, so the finally block still exits.
        /// </summary>
        public void EnvExit()
        {
            try
            {
                try
                {//异常后仍然要退出程序
                    if (_isCancel)
                        SIIniFile.SetLocalSysParam(GM.SecName, "dppay_tradeflag", "0", GM.ResultIniFullName);
                    else
                        SIIniFile.SetLocalSysParam(GM.SecName, "dppay_tradeflag", "1", GM.ResultIniFullName);
                    // vendorOrderId is written only when set. On the refund path that is whatever
                    // value payinfo arrived with.
                    if ((payinfo != null) && (!string.IsNullOrEmpty(payinfo.vendorOrderId)))
                    {
                        SIIniFile.SetLocalSysParam(GM.SecName, "vendorOrderId", payinfo.vendorOrderId, GM.ResultIniFullName);
                    }
                    // These values come from static state left by FrmWaitWx. Empty strings are not
                    // written, so missing fields produce no key.
                    if (FrmWaitWx._thirdQueryRet != null && FrmWaitWx._thirdQueryRet.tmsOrderDTO != null)
                    {
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.dpOrderCode))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "dpOrderCode", FrmWaitWx._thirdQueryRet.tmsOrderDTO.dpOrderCode, GM.ResultIniFullName);
                        }
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.serialNumber))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "serialNumber", FrmWaitWx._thirdQueryRet.tmsOrderDTO.serialNumber, GM.ResultIniFullName);
                        }
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.userPayAmount))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "userPayAmount", FrmWaitWx._thirdQueryRet.tmsOrderDTO.userPayAmount, GM.ResultIniFullName);
                        }
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.originAmount))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "originAmount", FrmWaitWx._thirdQueryRet.tmsOrderDTO.originAmount, GM.ResultIniFullName);
                        }
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.vendorDiscountAmount))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "vendorDiscountAmount", FrmWaitWx._thirdQueryRet.tmsOrderDTO.vendorDiscountAmount, GM.ResultIniFullName);
                        }
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.dpActivityAmount))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "dpActivityAmount", FrmWaitWx._thirdQueryRet.tmsOrderDTO.dpActivityAmount, GM.ResultIniFullName);
                        }
                        if (!string.IsNullOrEmpty(FrmWaitWx._thirdQueryRet.tmsOrderDTO.vendorNoDiscountAmount))
                        {
                            SIIniFile.SetLocalSysParam(GM.SecName, "vendorNoDiscountAmount", FrmWaitWx._thirdQueryRet.tmsOrderDTO.vendorNoDiscountAmount, GM.ResultIniFullName);
                        }
                        // status is written as its integer value, e.g. an enum value of 2 becomes
                        // "2". It is written whenever the DTO exists, even if every other field is
                        // empty.
                        SIIniFile.SetLocalSysParam(GM.SecName, "status", ((int)FrmWaitWx._thirdQueryRet.tmsOrderDTO.status).ToString(), GM.ResultIniFullName);
                    }
                    GLog.WLog("EnvExit,准备退出程序");
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // GM.use_app_exit chooses Application.Exit, which closes forms through the message
                // loop. Otherwise Environment.Exit(0) ends the process immediately with exit code
                // 0.
                if (GM.use_app_exit)
                {
                    Application.Exit();
                }
                else
                {
                    Environment.Exit(0);
                }
            }
        }
        //屏蔽拖动标题栏移动窗口
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_NCLBUTTONDOWN = 0x00A1;
            const int HTCAPTION = 2;
            // A left-button press on the caption bar is dropped before reaching the base handler,
            // which stops the window from being dragged. All other messages pass through.
            if (m.Msg == WM_NCLBUTTONDOWN)
            {
                if (m.WParam.ToInt32() == HTCAPTION)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        public void ScanBarCodePay()
        {
            try
            {
                Random rd = new Random();
                string soddid = payinfo.softdog_id;
                // A blank or whitespace softdog_id is replaced with "00000000" so the order number
                // keeps a fixed prefix.
                if (string.IsNullOrEmpty(soddid) || string.IsNullOrEmpty(soddid.Trim())) soddid = "00000000";
                string flowno = payinfo.flow_no;
                string rdm = string.Empty;
                for (int i = 1; i <= GM.RandomNoLen; i++) { rdm += rd.Next(9).ToString(); }
                // The order number joins softdog id, branch_no, flow_no and GM.RandomNoLen random
                // digits. For example, "12345678", "01", "0007" and three digits "352" give
                // "12345678010007352".
                string moddid = soddid + payinfo.branch_no + flowno + rdm;
                payinfo.vendorOrderId = moddid;
                // Fills an empty notify_url so the request always carries a non-empty one.
                if (string.IsNullOrEmpty(payinfo.notify_url))
                    payinfo.notify_url = "baidu.com";
                WxPayInfo copyPay = MakeModel();
                string strRst = string.Empty;
                System.Net.WebClient wc = new System.Net.WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = System.Text.Encoding.UTF8;
                string parameter = JsonConvert.SerializeObject(copyPay);
                string ip = payinfo.wxpay_serverip;
                // Posts the stripped copy as JSON to port 18916 on payinfo.wxpay_serverip. Network
                // or HTTP errors from UploadString fall to the outer catch, which reports them and
                // exits.
                strRst = wc.UploadString("http://" + ip + ":18916/wxpay/unifiedorder", "POST", parameter);
                WxPayReturnInfo ret = null;
                // A body that cannot be deserialized is reported with the raw text appended, and
                // the application exits.
                try { ret = JsonConvert.DeserializeObject<WxPayReturnInfo>(strRst); }
                catch (Exception ex)
                {
                    string strT = "支付失败:无法接收服务器消息。" + ex.Message;
                    if (!string.IsNullOrEmpty(strRst)) strT += "RST:" + strRst;
                    lblMessage.Text = strT;
                    MessageBox.Show(lblMessage.Text);
                    this.EnvExit();
                    return;
                }
                if (ret != null)
                {
                    // Both return_code and result_code must equal SUCCESS after trimming and
                    // upper-casing, so " success " also passes.
                    if (!String.IsNullOrEmpty(ret.return_code) && ret.return_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(ret.result_code) && ret.result_code.Trim().ToUpper() == "SUCCESS")
                        {
                            _code_url = ret.code_url;
                            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                            qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                            qrCodeEncoder.QRCodeScale = 4;
                            // Version 8 fixes the symbol at 49×49 modules, each drawn 4 pixels
                            // wide, with byte mode and error correction level M.
                            qrCodeEncoder.QRCodeVersion = 8;
                            qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                            System.Drawing.Image image = qrCodeEncoder.Encode(ret.code_url);
                            string filename = payinfo.vendorOrderId + ".jpg";
                            // The image is stored as <vendorOrderId>.jpg in wx_qrcode next to the
                            // executable. Folder creation errors are ignored here; a failure then
                            // surfaces from the FileStream into the outer catch.
                            string filepath = Path.Combine(Application.StartupPath, "wx_qrcode");
                            try
                            {
                                if (!Directory.Exists(filepath)) Directory.CreateDirectory(filepath);
                            }
                            catch { }
                            string fileinfo = Path.Combine(filepath, filename);
                            FileStream fs = new FileStream(fileinfo, FileMode.OpenOrCreate, FileAccess.Write);
                            image.Save(fs, ImageFormat.Jpeg);
                            fs.Close();
                            image.Dispose();

                            // In 自动正扫 mode the trade is recorded with tradeflag "1" as soon as the
                            // image is saved, without waiting for payment status.
                            if (GM.interface_type == MyType.自动正扫)
                            {
                                _isCancel = false;
                                EnvExit();
                                return;
                            }

                            int width = SystemInformation.PrimaryMonitorSize.Width;
                            int height = SystemInformation.PrimaryMonitorSize.Height;
                            //弹窗显示二维码
                            FrmCusScanBarcode frm = new FrmCusScanBarcode(fileinfo);
                            frm.StartPosition = FormStartPosition.Manual;
                            // The QR window is placed at one third of the primary screen's size,
                            // e.g. (640, 360) on 1920×1080. The polling dialog sits directly to
                            // its right.
                            frm.Location = new System.Drawing.Point(width / 3, height / 3);
                            frm.Show();
                            frm.TopLevel = true;
                            //开始检测交易状态                            
                            FrmWaitWx fw1 = new FrmWaitWx(MyTradeType.pay3query);
                            fw1.StartPosition = FormStartPosition.Manual;
                            fw1.Location = new System.Drawing.Point(frm.Location.X + frm.Size.Width, frm.Location.Y);
                            // Blocks until polling ends, and only then closes the QR window.
                            fw1.ShowDialog();
                            frm.Close();
                            if (!string.IsNullOrEmpty(fw1._transaction_id))
                            {
                                _transaction_id = fw1._transaction_id;
                            }
                            // Only a SUCCESS state from polling counts as paid. The flag is
                            // written by the EnvExit call after these branches.
                            if (fw1.trade_status.Equals(wxpay_trade_state.SUCCESS))
                            {
                                _isCancel = false;
                            }
                            else
                            {
                                _isCancel = true;
                            }
                        }
                        else
                        {
                            string strT = "支付失败:" + ret.err_code + " " + ret.err_code_des;
                            lblMessage.Text = strT;
                            System.Windows.Forms.MessageBox.Show(lblMessage.Text);
                        }
                    }
                    else
                    {
                        string strT = "支付失败:" + ret.return_msg;
                        lblMessage.Text = strT;
                        System.Windows.Forms.MessageBox.Show(lblMessage.Text);
                    }
                }
                else
                {

                    lblMessage.Text = "支付失败:未能连接到服务。";
                    System.Windows.Forms.MessageBox.Show(lblMessage.Text);
                }
                // Every path through this method, including both catch branches, ends in EnvExit.
                this.EnvExit();
            }
            catch (Exception ex)
            {
                this.lblMessage.Text = "支付失败" + ex.Message;
                System.Windows.Forms.MessageBox.Show(lblMessage.Text);
                this.EnvExit();
            }
        }

        
        /// <summary>
        /// 创建交易
        /// </summary>
        public WxPayInfo MakeModel()
        {
            //1 随机字符串
            Random rd = new Random();
            // Builds a 32-digit nonce from rd.Next(9) and stores it on payinfo before the copy is
            // made.
            string strRd = string.Empty;
            for (int i = 1; i <= 32; i++) { strRd += rd.Next(9); }
            payinfo.nonce_str = strRd;
            WxPayInfo copyPay = payinfo.ShallowCopy();

            System.Text.StringBuilder stb = new System.Text.StringBuilder(2048);
            //接口
            RsaHelper.LibVersion(stb, 2048);
            copyPay.version = stb.ToString();

            //加密
            string crywordResult = "\n";
            // Six fields joined by "\n" in a fixed order: appid, mch_id, sub_mch_id, key,
            // vendorOrderId, amount. For example, amount 12.30m contributes its decimal text
            // "12.30".
            string alldata = payinfo.appid + crywordResult + payinfo.mch_id + crywordResult + payinfo.sub_mch_id + crywordResult + payinfo.key + crywordResult + payinfo.vendorOrderId + crywordResult + payinfo.amount;
            RsaHelper.RsaEncrypt(alldata, stb, 2048);
            copyPay.request_data = stb.ToString();
            //清除不需要发送的一些信息
            copyPay.appid = "";
            copyPay.mch_id = "";
            copyPay.sub_mch_id = "";
            copyPay.key = "";
            copyPay.vendorOrderId = "";
            copyPay.amount = 0m;
            return copyPay;
        }

   
        private void lblDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Replaces the message text with reqExStr and reveals the copy link.
            if (!string.IsNullOrEmpty(reqExStr))
            {
                lblMessage.Text = reqExStr;
                lblCopy.Visible = true;
            }
        }

        private void lblMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control)
            {
                lblMessage.SelectAll();
            }
        }

        private void lblCopy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(reqExStr))
            {
                // Clipboard access needs an STA thread, which Main provides through [STAThread].
                Clipboard.SetDataObject(reqExStr);
                MessageBox.Show("已复制到剪切板。");
            }
        }

        //发起交易撤销
        public void TransCancel()
        {
            // Uses a fresh model, so a new nonce is generated. Only a reply with both codes
            // SUCCESS records success and exits; otherwise control returns to the caller
            // unchanged.
            WxPayInfo copyPay = MakeModel();

            WxPayReturnInfo ret = this.CancelCore(copyPay);
            if (ret!=null)
            { 
                if (!String.IsNullOrEmpty(ret.return_code) && ret.return_code.Trim().ToUpper() == "SUCCESS" && !String.IsNullOrEmpty(ret.result_code) && ret.result_code.Trim().ToUpper() == "SUCCESS")
                {
                    _isCancel = false;
                    EnvExit();
                }
            }           
        }

        /// <summary>
        /// There is no catch here; request or JSON errors propagate to the caller.
        /// </summary>
        public WxPayReturnInfo CancelCore(WxPayInfo copyPay)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = System.Text.Encoding.UTF8;
            string parameter = JsonConvert.SerializeObject(copyPay);
            string ip = payinfo.wxpay_serverip;
            GLog.WLog("撤销交易开始");
            string strRst = wc.UploadString("http://" + ip + ":18916/wxpay/reverse", "POST", parameter);
            GLog.WLog("撤销交易结束：" + strRst);
            WxPayReturnInfo ret = JsonConvert.DeserializeObject<WxPayReturnInfo>(strRst);
            return ret;
        }

        void CreateTrans(WxPayInfo copyPay)
        {
            string parameter = JsonConvert.SerializeObject(copyPay);
            string ip = payinfo.wxpay_serverip;
            string strUrl = "http://" + ip + ":18916/wxpay/micropay";
            GLog.WLog("创建交易，通讯开始");
            strCTRst = MU.HttpReq(strUrl, parameter);
            GLog.WLog("创建交易，通讯结束:" + strCTRst);
        }
        /// <summary>
        /// 发起交易查询
        /// </summary>
        void CreateQuery()
        {
            MakeModel();
            FrmWaitWx fw1 = new FrmWaitWx(MyTradeType.pay3query);
        }

        /// <summary>
        /// 发起退款
        /// </summary>
        void CreateRefund()
        {
            // Sends _copyPay as built by the last btnOk_Click, not a newly made model.
            string parameter = JsonConvert.SerializeObject(_copyPay);
            string ip = payinfo.wxpay_serverip;
            string strUrl = "http://" + ip + ":18916/wxpay/refund";
            GLog.WLog("退款开始");
            strCRefund = MU.HttpReq(strUrl, parameter);
            GLog.WLog("退款结束:" + strCRefund);
        }

    }
}
