/*
 * Runs one operation per launch from a borderless waiting window. The constructor resolves the
 * input and result INI paths beside the executable, and the Load handler runs Start. Start clears
 * the old result file, reads settings from the input INI into FrmMain.payinfo and GM, then
 * branches on GM.interface_type. Most branches build a dpreq whose request_data is the encrypted
 * "[sp]"-joined key fields and whose cv_content is a JSON model, send it through MU.HttpReq and
 * parse the ResultData reply; others build or show a QR code or run FrmWaitWx queries. Outcomes go
 * to the result INI, FrmMain._isCancel is set false when a branch succeeds, and every path through
 * Start ends in FrmMain.EnvExit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrivaTro;
using Newtonsoft.Json;
using System.Text;
using DalreVo;

namespace QuariRel
{
    public class FrmInit : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label lblLoading;
        private WxPayReturnInfo retinfo;
        private string not_show_init = "0";
        private string queryJsonStr = string.Empty;
        /// <summary>
        /// Releases the designer components only when disposing from code, then lets Form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a borderless, screen-centered waiting window kept out of the taskbar, with an
        /// image and a waiting label; hooking Load here is what makes the whole operation run as
        /// the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmInit));
            this.pictureBox1 = new PictureBox();
            this.lblLoading = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            base.SuspendLayout();
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(0x26, 0x12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x25, 0x25);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = Color.Transparent;
            this.lblLoading.Location = new Point(0x6c, 30);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(0x77, 12);
            this.lblLoading.TabIndex = 2;
            this.lblLoading.Text = "正在处理，请稍等...";
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            base.ClientSize = new Size(0x11c, 0x47);
            base.Controls.Add(this.lblLoading);
            base.Controls.Add(this.pictureBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmInit";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "正在处理";
            base.Load += new EventHandler(this.FrmInit_Load);
            base.Shown += new EventHandler(this.FrmInit_Shown);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// Gives FrmMain a fresh static payinfo before Load reads the input INI into it; any
        /// failure in this block is swallowed.
        /// </summary>
        public FrmInit()
        {

            InitializeComponent();
            try
            {
                // These paths must be set before Start, since every branch reads and writes
                // through GM.InputIniFullName and GM.ResultIniFullName.
                GM.InputIniFullName = Path.Combine(Application.StartupPath, GM.InputIniName);
                GM.ResultIniFullName = Path.Combine(Application.StartupPath, GM.ResultIniName);

                FrmMain.payinfo = new WxPayInfo();

                GLog.WLog("FrmInit -------------------------------------------");
            }
            catch
            {
            }


        }


        /// <summary>
        /// Start runs synchronously inside Load, including any modal dialogs it opens, so the
        /// operation completes before Load returns.
        /// </summary>
        private void FrmInit_Load(object sender, EventArgs e)
        {
            GLog.WLog("FrmInit_Load");
            Start();
        }
        private void FrmInit_Shown(object sender, EventArgs e)
        {
        }
        #region start创建支付
        /// <summary>
        /// Reads the input once, then dispatches on GM.interface_type; each branch returns after
        /// FrmMain.EnvExit, and any exception, such as Int32.Parse on an empty or non-numeric INI
        /// value, lands in the final catch, which logs it and calls EnvExit as well.
        /// </summary>
        private void Start()
        {
            // This single FrmMain instance is the modal window for type 5 and the EnvExit target
            // for every outcome.
            FrmMain frm = new FrmMain();
            try
            {
                #region 查询文件是否存在
                // Deleting the previous result file first keeps the caller from reading values
                // left by an earlier run; resetting the attributes lets Delete succeed on a
                // read-only file, and any failure is ignored.
                if (File.Exists(GM.ResultIniFullName))
                {
                    try
                    {
                        File.SetAttributes(GM.ResultIniFullName, FileAttributes.Normal);
                        File.Delete(GM.ResultIniFullName);
                    }
                    catch
                    {
                    }
                }
                #endregion

                // A non-empty command-line argument replaces the built-in server address that
                // MU.GMU turns into each request URL.
                if (!string.IsNullOrEmpty(GM.argsStr))
                {
                    GM.serverIp = GM.argsStr;
                }
                // Only the file's presence matters: it turns on test mode, which every request
                // carries in dpreq.dptesturl and which picks the test QR base in type 7.
                if (File.Exists(Path.Combine(Application.StartupPath, "dptesturl.txt")))
                {
                    GM.dptesturl = true;
                }

                FrmMain.payinfo.app_name = SIIniFile.GetLocalSysParam(GM.SecName, "app_name", "", GM.InputIniFullName);
                FrmMain.payinfo.softdog_id = SIIniFile.GetLocalSysParam(GM.SecName, "softdog_id", "", GM.InputIniFullName);
                FrmMain.payinfo.sell_way = SIIniFile.GetLocalSysParam(GM.SecName, "sell_way", "", GM.InputIniFullName);
                FrmMain.payinfo.flow_no = SIIniFile.GetLocalSysParam(GM.SecName, "flow_no", "", GM.InputIniFullName);
                FrmMain.payinfo.branch_no = SIIniFile.GetLocalSysParam(GM.SecName, "branch_no", "", GM.InputIniFullName);

                // These reads use SIString.TryInt and TryDec, while several branches below re-read
                // vendorShopId with Int32.Parse, which throws FormatException on an empty or
                // non-numeric value.
                FrmMain.payinfo.vendorShopId = SIString.TryInt(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                FrmMain.payinfo.amount = SIString.TryDec(SIIniFile.GetLocalSysParam(GM.SecName, "amount", "", GM.InputIniFullName));
                FrmMain.payinfo.noDiscountAmount = SIString.TryDec(SIIniFile.GetLocalSysParam(GM.SecName, "noDiscountAmount", "", GM.InputIniFullName));
                string _random_no_len = SIIniFile.GetLocalSysParam(GM.SecName, "random_no_len", "", GM.InputIniFullName);
                // The second TryInt argument is 2, the same value as the default in GM.
                GM.RandomNoLen = SIString.TryInt(_random_no_len, 2);
                // The INI default is "0", which matches no branch and goes straight to EnvExit.
                GM.interface_type = SIString.TryInt(SIIniFile.GetLocalSysParam(GM.SecName, "interface_type", "0", GM.InputIniFullName), 0);

                // The value is handed to FrmMain._code_url; no branch in Start reads it.
                FrmMain._code_url = SIIniFile.GetLocalSysParam(GM.SecName, "code_url", "", GM.InputIniFullName);
                GLog.WLog(" server ip:" + FrmMain.payinfo.wxpay_serverip);
                GLog.WLog("已进入interface_type:" + GM.interface_type);
                // Type 1 uploads this shop's mapping to the server.
                if (GM.interface_type == 1)//上传 ShopMapping
                {
                    string url = MU.GMU(GM.serverIp) + "/uploadShopMapping";
                    PrivaTro.MappingShop localShopMapping = new PrivaTro.MappingShop();
                    localShopMapping.dpShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "dpShopId", "", GM.InputIniFullName));
                    localShopMapping.vendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    localShopMapping.shopName = SIIniFile.GetLocalSysParam(GM.SecName, "shopName", "", GM.InputIniFullName);
                    localShopMapping.shopAddress = SIIniFile.GetLocalSysParam(GM.SecName, "shopAddress", "", GM.InputIniFullName);
                    localShopMapping.shopAccountId = long.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "shopAccountId", "0", GM.InputIniFullName));
                    localShopMapping.phone = SIIniFile.GetLocalSysParam(GM.SecName, "phone", "", GM.InputIniFullName);
                    // The three ids form the encrypted payload; for example, dpShopId 12,
                    // vendorShopId 34 and shopAccountId 56 give "12[sp]34[sp]56".
                    string jsonStr_content = localShopMapping.dpShopId + GM.sp +
                localShopMapping.vendorShopId + GM.sp +
                localShopMapping.shopAccountId; ;
                    // The ids are zeroed after being copied into the payload, so the plain JSON in
                    // cv_content carries only name, address and phone.
                    localShopMapping.dpShopId = 0;
                    localShopMapping.vendorShopId = 0;
                    localShopMapping.shopAccountId = 0;
                    //提交
                    PrivaTro.dpreq reqdata = new PrivaTro.dpreq();
                    reqdata.dptesturl = GM.dptesturl;
                    // Each call gets a fresh GUID, which is logged so every request can be told
                    // apart in the log.
                    reqdata.session_id = Guid.NewGuid().ToString();
                    GLog.WLog("session_id " + reqdata.session_id);
                    reqdata.cv_content = JsonConvert.SerializeObject(localShopMapping);
                    reqdata.version = MU.DllVersion();
                    reqdata.request_data = MU.DllEncrypt(jsonStr_content);
                    string reqJsonStr = JsonConvert.SerializeObject(reqdata);
                    // The reply string is logged and also written to uploadShopMapping.txt before
                    // parsing, so a failed parse still leaves the raw reply on disk.
                    string spost = MU.HttpReq(url, reqJsonStr);//json字符串 
                    GLog.WLog("映射： " + spost);
                    GLog.WTxtByControl(spost, "uploadShopMapping.txt");
                    ResultData resultdata = JsonConvert.DeserializeObject<ResultData>(spost);
                    // Both 200 and 1350 count as an accepted reply in every server branch; any
                    // other code writes nothing to the result file and leaves _isCancel as it was.
                    if (resultdata.code == 200 || resultdata.code == 1350)
                    {
                        PrivaTro.dpJsonResult content = JsonConvert.DeserializeObject<PrivaTro.dpJsonResult>(resultdata.content);
                        // Only the first uploaded shop's status is recorded, as its integer enum
                        // value; an empty or missing list is not treated as success.
                        if (content.successfullyUploadedShops != null && content.successfullyUploadedShops.Count > 0)
                        {
                            FrmMain._isCancel = false;
                            SIIniFile.SetLocalSysParam(GM.SecName, "status", ((int)content.successfullyUploadedShops[0].status).ToString(), GM.ResultIniFullName);
                        }
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 2)//查询 ShopMapping
                {
                    // Type 2 checks whether a mapping exists, sending a default-constructed
                    // MappedSearch as cv_content.
                    string url = MU.GMU(GM.serverIp) + "/queryShopMapping";
                    PrivaTro.MappedSearch msrc = new PrivaTro.MappedSearch();
                    int DpShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "dpShopId", "", GM.InputIniFullName));
                    int VendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    int dptesturl = 0;
                    // The payload leads with the local 0; for example, shop ids 12 and 34 give
                    // "0[sp]12[sp]34".
                    string jsonStr_content = dptesturl + GM.sp + DpShopId + GM.sp + VendorShopId;
                    PrivaTro.dpreq reqdata = new PrivaTro.dpreq();
                    reqdata.dptesturl = GM.dptesturl;
                    reqdata.session_id = Guid.NewGuid().ToString();
                    GLog.WLog("session_id " + reqdata.session_id);
                    reqdata.cv_content = JsonConvert.SerializeObject(msrc);
                    reqdata.version = MU.DllVersion();
                    reqdata.request_data = MU.DllEncrypt(jsonStr_content);
                    string reqJsonStr = JsonConvert.SerializeObject(reqdata);
                    string spost = MU.HttpReq(url, reqJsonStr);//json字符串 
                    GLog.WLog("映射查询： " + spost);
                    GLog.WTxtByControl(spost, "queryShopMapping.txt");
                    ResultData resultdata = JsonConvert.DeserializeObject<ResultData>(spost);
                    if (resultdata.code == 200 || resultdata.code == 1350)
                    {
                        PrivaTro.MappedSearchReturn content = JsonConvert.DeserializeObject<PrivaTro.MappedSearchReturn>(resultdata.content);
                        if (content.shopMappingInfo != null && content.shopMappingInfo.Count > 0)
                        {
                            PrivaTro.shopMappingInfo ret_shopMappingInfo = content.shopMappingInfo[0];
                            // Success needs the first returned mapping to match both requested
                            // ids; if another shop's mapping comes first, the result stays a
                            // failure.
                            if (ret_shopMappingInfo.dpShopId == DpShopId && ret_shopMappingInfo.vendorShopId == VendorShopId)
                            {
                                FrmMain._isCancel = false;
                            }
                        }
                    }

                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 3)//普通查询接口
                {
                    // Type 3 looks up a voucher; the payload is the serial number then the shop
                    // id, e.g. "SN1[sp]34".
                    string url = MU.GMU(GM.serverIp) + "/simplequerydealinfor";
                    PrivaTro.simplequerydealinfor msrc = new PrivaTro.simplequerydealinfor();
                    string serialNumber = SIIniFile.GetLocalSysParam(GM.SecName, "serialNumber", "", GM.InputIniFullName);
                    int VendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    string jsonStr_content = serialNumber + GM.sp + VendorShopId;
                    PrivaTro.dpreq reqdata = new PrivaTro.dpreq();
                    reqdata.dptesturl = GM.dptesturl;
                    reqdata.session_id = Guid.NewGuid().ToString();
                    GLog.WLog("session_id " + reqdata.session_id);
                    reqdata.cv_content = JsonConvert.SerializeObject(msrc);
                    reqdata.version = MU.DllVersion();
                    reqdata.request_data = MU.DllEncrypt(jsonStr_content);
                    string reqJsonStr = JsonConvert.SerializeObject(reqdata);
                    string spost = MU.HttpReq(url, reqJsonStr);//json字符串 
                    GLog.WLog("团购-普通查询接口： " + spost);
                    GLog.WTxtByControl(spost, "simplequerydealinfor.txt");
                    ResultData resultdata = JsonConvert.DeserializeObject<ResultData>(spost);
                    if (resultdata.code == 200 || resultdata.code == 1350)
                    {
                        simplequerydealinforReturnContent content = JsonConvert.DeserializeObject<simplequerydealinforReturnContent>(resultdata.content);
                        // All four fields are written straight from the reply content without
                        // checking them, so the caller interprets status and code itself;
                        // _isCancel is not touched here.
                        SIIniFile.SetLocalSysParam(GM.SecName, "status", content.status.ToString(), GM.ResultIniFullName);
                        SIIniFile.SetLocalSysParam(GM.SecName, "code", content.code.ToString(), GM.ResultIniFullName);
                        SIIniFile.SetLocalSysParam(GM.SecName, "marketPrice", content.marketPrice.ToString(), GM.ResultIniFullName);
                        SIIniFile.SetLocalSysParam(GM.SecName, "price", content.price.ToString(), GM.ResultIniFullName);
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 4)//普通消费接口
                {
                    // Type 4 redeems a voucher, using the same payload shape as type 3 and the
                    // same default query model as cv_content.
                    string url = MU.GMU(GM.serverIp) + "/simpleconsume";
                    PrivaTro.simplequerydealinfor msrc = new PrivaTro.simplequerydealinfor();
                    string serialNumber = SIIniFile.GetLocalSysParam(GM.SecName, "serialNumber", "", GM.InputIniFullName);
                    int VendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    string jsonStr_content = serialNumber + GM.sp + VendorShopId;
                    PrivaTro.dpreq reqdata = new PrivaTro.dpreq();
                    reqdata.dptesturl = GM.dptesturl;
                    reqdata.session_id = Guid.NewGuid().ToString();
                    GLog.WLog("session_id " + reqdata.session_id);
                    reqdata.cv_content = JsonConvert.SerializeObject(msrc);
                    reqdata.version = MU.DllVersion();
                    reqdata.request_data = MU.DllEncrypt(jsonStr_content);
                    string reqJsonStr = JsonConvert.SerializeObject(reqdata);
                    string spost = MU.HttpReq(url, reqJsonStr);//json字符串 
                    GLog.WLog("团购-普通验券接口： " + spost);
                    GLog.WTxtByControl(spost, "simpleconsume.txt");
                    ResultData resultdata = JsonConvert.DeserializeObject<ResultData>(spost);
                    if (resultdata.code == 200 || resultdata.code == 1350)
                    {
                        // The content is keyed by the serial number. The single-voucher object is
                        // cut out of it by position (from after "serial": to the brace before the
                        // last one) rather than parsed as a whole, so it relies on the exact text
                        // layout of the response.
                        int iFirst = resultdata.content.IndexOf(serialNumber) + serialNumber.Length + 2;
                        // For serial ABC and content {"ABC":{"code":0,"message":"ok"}}, IndexOf
                        // returns 2, so iFirst is 2+3+2 = 7, the inner opening brace; the length
                        // runs up to the outer closing brace, which leaves
                        // {"code":0,"message":"ok"}.
                        string _content = resultdata.content.Substring(iFirst, resultdata.content.LastIndexOf("}") - iFirst);
                        simpleconsumeSingleResult content = JsonConvert.DeserializeObject<simpleconsumeSingleResult>(_content);
                        // Only code and message are kept for the caller; this branch never changes
                        // _isCancel.
                        SIIniFile.SetLocalSysParam(GM.SecName, "code", content.code.ToString(), GM.ResultIniFullName);
                        SIIniFile.SetLocalSysParam(GM.SecName, "message", content.message, GM.ResultIniFullName);
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 5)//展示九维码
                {
                    // Type 5 shows FrmMain itself as a topmost modal window; Start resumes only
                    // after it closes.
                    frm.TopMost = true;
                    frm.ShowDialog();
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 6)//通知退货（支付失败通知）
                {
                    // Type 6 sends a refund notice to huiOrderRefundNotify; the payload is the
                    // shop id then the order code, e.g. "34[sp]D1".
                    string url = MU.GMU(GM.serverIp) + "/huiOrderRefundNotify";
                    PrivaTro.MappedSearch msrc = new PrivaTro.MappedSearch();
                    string dpOrderCode = SIIniFile.GetLocalSysParam(GM.SecName, "dpOrderCode", "", GM.InputIniFullName);
                    int VendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    string jsonStr_content = VendorShopId + GM.sp + dpOrderCode;
                    PrivaTro.dpreq reqdata = new PrivaTro.dpreq();
                    reqdata.dptesturl = GM.dptesturl;
                    reqdata.session_id = Guid.NewGuid().ToString();
                    GLog.WLog("session_id " + reqdata.session_id);
                    reqdata.cv_content = JsonConvert.SerializeObject(msrc);
                    reqdata.version = MU.DllVersion();
                    reqdata.request_data = MU.DllEncrypt(jsonStr_content);
                    string reqJsonStr = JsonConvert.SerializeObject(reqdata);
                    string spost = MU.HttpReq(url, reqJsonStr);//json字符串 
                    GLog.WLog("huiOrderRefundNotify： " + spost);
                    GLog.WTxtByControl(spost, "huiOrderRefundNotify.txt");
                    ResultData resultdata = JsonConvert.DeserializeObject<ResultData>(spost);
                    if (resultdata.code == 200 || resultdata.code == 1350)
                    {
                        PrivaTro.huiOrderRefundNotifyReturn content = JsonConvert.DeserializeObject<PrivaTro.huiOrderRefundNotifyReturn>(resultdata.content);
                        if (content != null)
                        {
                            // refundStatus is written whenever the content parses, but only the
                            // success value clears _isCancel.
                            SIIniFile.SetLocalSysParam(GM.SecName, "refundStatus", ((int)content.refundStatus).ToString(), GM.ResultIniFullName);
                            if (content.refundStatus == PrivaTro.refundStatus.成功)
                            {
                                FrmMain._isCancel = false;
                            }
                        }
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 7)//创建订单
                {
                    #region 二维码生成

                    string url_n = "http://m.51ping.com/hui/pay/tms?";

                    string url_t = "http://m.dianping.com/hui/pay/tms?";

                    // Type 7 makes no server call: the QR text is built locally from payinfo, on
                    // the test base when dptesturl.txt was found.
                    string qr_code = string.Empty;
                    qr_code = url_t;
                    if (GM.dptesturl)
                    {
                        qr_code = url_n;
                    }
                    // MU.MakeOrderNo derives the order number from softdog_id, flow_no and
                    // branch_no; the same value is written below as both orderId and
                    // vendorOrderId.
                    string vendorOrderId = MU.MakeOrderNo(FrmMain.payinfo.softdog_id, FrmMain.payinfo.flow_no, FrmMain.payinfo.branch_no);
                    qr_code += "vendorShopId=" + FrmMain.payinfo.vendorShopId + "&";
                    qr_code += "orderId=" + vendorOrderId + "&";
                    qr_code += "amount=" + FrmMain.payinfo.amount + "&";
                    qr_code += "noDiscountAmount=" + FrmMain.payinfo.noDiscountAmount + "&";
                    qr_code += "vendor=" + GM.dp_Token;
                    // MU.GenQrCode receives the order number along with the text.
                    MU.GenQrCode(qr_code, vendorOrderId);

                    #endregion
                    // Building the code counts as success at once; the payment itself is not
                    // checked in this branch.
                    FrmMain._isCancel = false;
                    SIIniFile.SetLocalSysParam(GM.SecName, "orderId", vendorOrderId, GM.ResultIniFullName);
                    SIIniFile.SetLocalSysParam(GM.SecName, "vendorOrderId", vendorOrderId, GM.ResultIniFullName);
                    SIIniFile.SetLocalSysParam(GM.SecName, "qr_code", qr_code, GM.ResultIniFullName);
                    // The QR text is also saved as ASCII, the same encoding type 10 uses to read
                    // dpqrcode_in.txt.
                    GLog.WTxtASCII(qr_code, "dpqrcode_out.txt");
                    string msg = "创建订单成功,商户单号" + vendorOrderId;
                    // In test mode a topmost message gives a mock-scan link built from the same
                    // token, shop, order and amounts, and the message is also saved to a text
                    // file, so a payment can be simulated before querying.
                    if (GM.dptesturl)
                    {
                        msg = "[只有测试环境会看到此提示]创建订单成功,请输入以下网址模拟手机端成功付款，最后调用查询交易：" +
                            string.Format("http://e.51ping.com/mpi/mock/scan?vendor={0}&vendorShopId={1}&orderId={2}&amount={3}&noDiscountAmount={4}",
                            GM.dp_Token, FrmMain.payinfo.vendorShopId, vendorOrderId, FrmMain.payinfo.amount, FrmMain.payinfo.noDiscountAmount);
                        GLog.WTxtByControl(msg, "dp模拟正扫.txt");
                        MU.ShowOK_top(msg);
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 8)//主动查询交易
                {
                    // Type 8 queries the order named in the INI through FrmWaitWx in pay3query
                    // mode.
                    FrmMain.payinfo.vendorOrderId = SIIniFile.GetLocalSysParam(GM.SecName, "vendorOrderId", "", GM.InputIniFullName);
                    // Blocks until the wait dialog closes. A paid order (trade status SUCCESS) is
                    // the only outcome that counts as success.
                    FrmWaitWx frmQuery = new FrmWaitWx(MyTradeType.pay3query);
                    frmQuery.TopMost = true;
                    frmQuery.ShowDialog();
                    if (frmQuery.trade_status == wxpay_trade_state.SUCCESS)
                    {
                        FrmMain._isCancel = false;
                        frm.EnvExit();
                        return;
                    }
                    // On any outcome other than success, the dialog's message is shown first, if
                    // there is one.
                    if (!string.IsNullOrEmpty(frmQuery.LabelReturnMsg))
                    {
                        System.Windows.Forms.MessageBox.Show(frmQuery.LabelReturnMsg);
                    }
                    // A manual cancel sets _isCancel true explicitly; other failures leave it as
                    // it was.
                    if (frmQuery.ManualCancel)
                    {
                        FrmMain._isCancel = true;
                        frm.EnvExit();
                        return;
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 9)//解除映射conf/delShopMapping
                {
                    // Type 9 removes the mapping; the payload is the shop id read earlier with
                    // TryInt plus a value from MU.GetTimeStamp.
                    string url = MU.GMU(GM.serverIp) + "/delShopMapping";
                    PrivaTro.MappingShop localShopMapping = new PrivaTro.MappingShop();
                    string jsonStr_content = FrmMain.payinfo.vendorShopId + GM.sp + MU.GetTimeStamp(DateTime.Now);
                    localShopMapping.dpShopId = 0;
                    localShopMapping.vendorShopId = 0;
                    localShopMapping.shopAccountId = 0;
                    //提交
                    PrivaTro.dpreq reqdata = new PrivaTro.dpreq();
                    reqdata.dptesturl = GM.dptesturl;
                    reqdata.session_id = Guid.NewGuid().ToString();
                    GLog.WLog("session_id " + reqdata.session_id);
                    reqdata.cv_content = JsonConvert.SerializeObject(localShopMapping);
                    reqdata.version = MU.DllVersion();
                    reqdata.request_data = MU.DllEncrypt(jsonStr_content);
                    string reqJsonStr = JsonConvert.SerializeObject(reqdata);
                    string spost = MU.HttpReq(url, reqJsonStr);//json字符串 
                    GLog.WLog("DEL映射： " + spost);
                    GLog.WTxtByControl(spost, "delShopMapping.txt");
                    ResultData resultdata = JsonConvert.DeserializeObject<ResultData>(spost);
                    if (resultdata.code == 200 || resultdata.code == 1350)
                    {
                        m_delShopMapping content = JsonConvert.DeserializeObject<m_delShopMapping>(resultdata.content);
                        // Here an accepted reply alone clears _isCancel; resultCode is written so
                        // the caller can judge the actual outcome.
                        FrmMain._isCancel = false;
                        SIIniFile.SetLocalSysParam(GM.SecName, "resultCode", content.resultCode.ToString(), GM.ResultIniFullName);
                    }
                    frm.EnvExit();
                    return;

                }
                else if (GM.interface_type == 10)//展示入参指定的二维码
                {
                    // Type 10 shows a QR code supplied by the caller; if dpqrcode_in.txt exists,
                    // its ASCII text overrides the qr_code INI value.
                    FrmMain.payinfo.vendorOrderId = SIIniFile.GetLocalSysParam(GM.SecName, "vendorOrderId", "", GM.InputIniFullName);
                    string qr_code = SIIniFile.GetLocalSysParam(GM.SecName, "qr_code", "", GM.InputIniFullName);
                    string filename = Path.Combine(Application.StartupPath, "dpqrcode_in.txt");
                    if (File.Exists(filename)) qr_code = File.ReadAllText(filename, Encoding.ASCII);
                    MU.GenQrCode(qr_code, FrmMain.payinfo.vendorOrderId);
                    // No server call is made, so this branch reports success as soon as GenQrCode
                    // returns.
                    FrmMain._isCancel = false;
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 11)//查询二维码订单
                {
                    // Type 11 sets the order and shop on payinfo, then calls FrmWaitWx.QueryCore
                    // directly without showing the form and reads the raw reply from QueryRst.
                    FrmMain.payinfo.vendorOrderId = SIIniFile.GetLocalSysParam(GM.SecName, "vendorOrderId", "", GM.InputIniFullName);
                    FrmMain.payinfo.vendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    FrmWaitWx frmWait = new FrmWaitWx(MyTradeType.none);
                    frmWait.QueryCore();
                    if (!string.IsNullOrEmpty(frmWait.QueryRst))
                    {
                        PrivaTro.ResultData qr = JsonConvert.DeserializeObject<PrivaTro.ResultData>(frmWait.QueryRst);
                        if (qr.code == 200 || qr.code == 1350)
                        {
                            // The shared static _thirdQueryRet is replaced with this reply.
                            FrmWaitWx._thirdQueryRet = null;
                            FrmWaitWx._thirdQueryRet = JsonConvert.DeserializeObject<PrivaTro.huiVendorOrderQueryNotifyReturn>(qr.content);
                            // Success needs both a parsed order and a paid status.
                            if (FrmWaitWx._thirdQueryRet != null && FrmWaitWx._thirdQueryRet.tmsOrderDTO != null
                                && FrmWaitWx._thirdQueryRet.tmsOrderDTO.status == huiStatus.已支付)
                            {
                                FrmMain._isCancel = false;
                            }
                        }
                        // code is written whenever a reply came back, even if it was neither 200
                        // nor 1350.
                        SIIniFile.SetLocalSysParam(GM.SecName, "code", qr.code.ToString(), GM.ResultIniFullName);
                    }
                    frm.EnvExit();
                    return;
                }
                else if (GM.interface_type == 12)//确认订单
                {
                    //团购验券确认订单接口huiOrderVerifyNotify
                    FrmMain.payinfo.dpOrderCode = SIIniFile.GetLocalSysParam(GM.SecName, "dpOrderCode", "", GM.InputIniFullName);
                    // Type 12 confirms a voucher order through FrmWaitWx.ConfirmOrder, again
                    // without showing the form, using the dpOrderCode and shop id set on payinfo.
                    FrmMain.payinfo.vendorShopId = Int32.Parse(SIIniFile.GetLocalSysParam(GM.SecName, "vendorShopId", "", GM.InputIniFullName));
                    FrmWaitWx frmWait = new FrmWaitWx(MyTradeType.none);
                    frmWait.ConfirmOrder();
                    if (!string.IsNullOrEmpty(frmWait.strConfirmOrder))
                    {
                        PrivaTro.ResultData qr = JsonConvert.DeserializeObject<PrivaTro.ResultData>(frmWait.strConfirmOrder);
                        if (qr.code == 200 || qr.code == 1350)
                        {
                            PrivaTro.huiOrderVerifyNotifyReturn content = null;
                            content = JsonConvert.DeserializeObject<PrivaTro.huiOrderVerifyNotifyReturn>(qr.content);
                            // An already-consumed order counts as success along with a fresh
                            // verification, so repeating the confirmation still succeeds.
                            if (content.verifyStatus == content_verifyStatus.成功 || content.verifyStatus == content_verifyStatus.订单已消费)
                            {
                                FrmMain._isCancel = false;

                            }
                            // The three statuses are written as integers in this order;
                            // tmsOrderDTO must be present, or the second write throws into the
                            // outer catch after the first has been saved.
                            SIIniFile.SetLocalSysParam(GM.SecName, "content_verifyStatus", ((int)content.verifyStatus).ToString(), GM.ResultIniFullName);
                            SIIniFile.SetLocalSysParam(GM.SecName, "tmsOrderDTO_VerifyStatus", ((int)content.tmsOrderDTO.verifyStatus).ToString(), GM.ResultIniFullName);
                            SIIniFile.SetLocalSysParam(GM.SecName, "status", ((int)content.tmsOrderDTO.status).ToString(), GM.ResultIniFullName);
                        }
                    }
                    frm.EnvExit();
                    return;
                }
                else
                {
                    // Any other interface_type, including the default 0, only exits.
                    frm.EnvExit();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; any result values written before the throw
                // stay in the result file.
                GLog.WLog("异常[start]:" + ex.Message);
                frm.EnvExit();
            }

        }

        #endregion



        #region 创建支付订单

        /// <summary>
        /// 创建支付订单
        /// </summary>
        private void CreateQuery()
        {

            try
            {
                FrmMain frm = new FrmMain();
                frm.MakeModel();
                FrmWaitWx frmWait1 = new FrmWaitWx(MyTradeType.pay3query);
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
