/*
 * Windows Forms test panel that sends one request per button to an address built from
 * MU.GMU(GM.serverIp) plus an endpoint name. Each handler reads the shared text boxes into a
 * payload object and serializes it with Json.NET into the cv_content string of a dpreq. It
 * serializes that wrapper again, posts it with MU.HttpReq, parses the reply as ResultData and
 * finally shows the raw reply text. Because parsing runs before MessageBox.Show, a reply that
 * makes a parse throw shows only the exception message, never the reply itself. The QR button
 * instead builds a query-string URL, hands it to MU.GenQrCode and opens the returned path in
 * mspaint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using PrivaTro;


namespace QuariRel
{
    /// <summary>
    /// Every request handler follows the same try block: build URL, fill payload, double-serialize,
    /// post, parse, show; any exception anywhere in that chain ends in the catch and a message box,
    /// so no handler lets an error escape to the UI thread.
    /// </summary>
    public class FrmTest : Form
    {
        #region 窗体事件
        /// <summary>
        /// InitializeComponent must run here because it creates every text box and button the
        /// handlers read and wires their Click events; no handler can fire before it.
        /// </summary>
        public FrmTest()
        {
            InitializeComponent();
        }
        #endregion
        #region 门店映射相关测试
        /// <summary>
        /// 上传门店映射
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnuploadShopMapping_Click(object sender, EventArgs e)
        {
            // int.Parse and Int64.Parse below throw FormatException on empty or non-numeric text
            // and OverflowException out of range; the catch turns that into a message box, and
            // nothing is posted.
            try
            {
                string requrl = "";
                string ulr =MU.GMU(GM.serverIp);
                requrl = ulr + "/uploadShopMapping";
                MappingShop shop = new MappingShop();
                // With the default text, "3866794" parses to 3866794.
                shop.dpShopId =int.Parse( txtdpShopId.Text.Trim());
                shop.vendorShopId = int.Parse(txtvendorShopId.Text.Trim());
                shop.shopName = txtshopName.Text.Trim();
                shop.shopAddress = txtshopAddress.Text.Trim();
                // The account id is parsed as Int64, so values above int.MaxValue (2147483647) are
                // accepted here while the two shop ids are not.
                shop.shopAccountId = Int64.Parse(txtshopAccountId.Text.Trim());
                shop.phone = txtphone.Text.Trim();
                dpreq req = new dpreq();
                // The payload is serialized into a string field, so the outer JSON written next
                // carries it as one escaped string value rather than as a nested object.
                req.cv_content = JsonConvert.SerializeObject(shop);
                
                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq( requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                // The content string is parsed a second time as dpJsonResult; if this throws, the
                // catch shows the exception message in place of the reply.
                dpJsonResult result = JsonConvert.DeserializeObject<dpJsonResult>(rapiReturn.content);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void btn_queryShopMapping_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/queryShopMapping";
                MappedSearch shop = new MappedSearch();
                shop.isTotalQuery = false;
                // Each id list gets a single element from the form; the dp id is parsed to int
                // while the vendor id stays text, so "112233" is sent as the string "112233".
                shop.dpShopIdList = new int[1]{ int.Parse(txtdpShopId.Text.Trim())};
                shop.vendorShopIdList = new string[1] { txtvendorShopId.Text.Trim()};
                string shopJson = JsonConvert.SerializeObject(shop);
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(shop);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MappedSearchReturn result = JsonConvert.DeserializeObject<MappedSearchReturn>(rapiReturn.content);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The button for this handler is created with Visible set to false, so it only runs if
        /// that setting is changed.
        /// </summary>
        private void btn_delShopMapping_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/delShopMapping";
                MappingShop shop = new MappingShop();
                // Only vendorShopId is set; the other MappingShop fields are serialized with their
                // default values.
                shop.vendorShopId = int.Parse(txtvendorShopId.Text.Trim());
                string shopJson = JsonConvert.SerializeObject(shop);
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(shop);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region 点评接口
        private void btn_huiVendorSwipeNotify_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/huiVendorSwipeNotify";
                vendorOrderInfo order = new vendorOrderInfo();
                // The order fields are sent as trimmed text without parsing, so "0.01" goes out as
                // the string "0.01" and no number check happens before the post.
                order.vendorShopId = txtvendorShopId.Text.Trim();
                order.vendorOrderId = txtvendorOrderId.Text.Trim();
                order.amount = txtamount.Text.Trim();
                order.noDiscountAmount = txtnoDiscountAmount.Text.Trim();
                huiVendorSwipeNotify hui = new huiVendorSwipeNotify();
                hui.dpCodeString = txt_dpCodeString.Text.Trim();
                hui.vendorOrderInfo = order;
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(hui);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        private void btnhuiOrderVerifyNotify_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/huiOrderVerifyNotify";
                huiOrderVerifyNotify order = new huiOrderVerifyNotify();
                order.vendorShopId = txtvendorShopId.Text.Trim();
                // orderString is a fixed literal rather than form input; the refund and
                // vendor-order query handlers send the same literal.
                order.orderString = "H0DNFLYE";
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(order);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void btnhuiOrderRefundNotify_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/huiOrderRefundNotify";
                huiOrderRefundNotify order = new huiOrderRefundNotify();
                order.vendorShopId = txtvendorShopId.Text.Trim();
                order.dpOrderCode = "H0DNFLYE";
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(order);
                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void btnhuiVendorOrderQueryNotify_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/huiVendorOrderQueryNotify";
                huiVendorOrderQueryNotify order = new huiVendorOrderQueryNotify();
                order.vendorShopId = txtvendorShopId.Text.Trim();
                order.vendorOrderId = "H0DNFLYE";
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(order);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 二维码测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btntms_Click(object sender, EventArgs e)
        {
            try
            {
                string urlold = "http://m.51ping.com/hui/pay/tms?";
                string urlnew = "http://m.dianping.com/hui/pay/tms?";
                string strUrl = string.Empty; ;
                // Yes selects urlnew and No selects urlold; closing the box without a choice is
                // not possible with YesNo buttons.
                DialogResult dr = MessageBox.Show("是否使用正式环境URL？", "", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)//不要使用正式环境的URL
                {
                    strUrl = urlold;
                }
                else
                {
                    strUrl = urlnew;
                }
                // Values are appended without URL encoding in the order vendorShopId, orderId,
                // amount, noDiscountAmount, vendor; with the default text the tail reads
                // vendorShopId=112233&orderId=TEST002&amount=0.01&noDiscountAmount=0& followed by
                // vendor= and GM.dp_Token.
                strUrl = strUrl + "vendorShopId=" + this.txtvendorShopId.Text.Trim() + "&";
                strUrl = strUrl + "orderId=" + this.txtvendorOrderId.Text.Trim() + "&";
                strUrl = strUrl + "amount=" + this.txtamount.Text.Trim() + "&";
                strUrl = strUrl + "noDiscountAmount=" + this.txtnoDiscountAmount.Text.Trim() + "&";
                strUrl = strUrl + "vendor=" + GM.dp_Token;
                // The second argument is the order id followed by 14 digits of local time, e.g.
                // TEST002 then yyyyMMddHHmmss, so two clicks within the same second produce the
                // same value.
                string path = MU.GenQrCode(strUrl, this.txtvendorOrderId.Text.Trim() + DateTime.Now.ToString("yyyyMMddHHmmss"));
                if (!string.IsNullOrEmpty(path))
                {
                    // Quotes are stripped from the path and the whole path is wrapped in quotes,
                    // so a path containing spaces reaches mspaint as one argument.
                    System.Diagnostics.Process.Start("mspaint", " \"" + path.Replace("\"", "") + "\"");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        private void btn_simplequerydealinfor_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/simplequerydealinfor";
                simplequerydealinfor query = new simplequerydealinfor();
                // Here vendorShopId is parsed to int, unlike the notify handlers that send it as
                // text, so non-numeric input fails before any request.
                query.vendorShopId = int.Parse(txtvendorShopId.Text.Trim());
                query.serialNumbers = new string[1] { txt_serialNumbers.Text.Trim() };
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(query);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_simpleconsume_Click(object sender, EventArgs e)
        {
            try
            {
                string requrl = "";
                string ulr = MU.GMU(GM.serverIp);
                requrl = ulr + "/simpleconsume";
                simpleconsume query = new simpleconsume();
                query.vendorShopId = int.Parse(txtvendorShopId.Text.Trim());
                // serialNumbers carries exactly one element, taken from txt_serialNumbers.
                query.serialNumbers = new string[1] { txt_serialNumbers.Text.Trim() };
                dpreq req = new dpreq();
                req.cv_content = JsonConvert.SerializeObject(query);

                string jsonstring = JsonConvert.SerializeObject(req);
                string responsetext = MU.HttpReq(requrl, jsonstring);
                ResultData rapiReturn = JsonConvert.DeserializeObject<ResultData>(responsetext);
                MessageBox.Show(responsetext);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// runs, which disposes the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        private GroupBox groupBox1;
        private TextBox txt_serialNumbers;
        private Label label12;
        private Button btn_simpleconsume;
        private Button btn_simplequerydealinfor;
        private Button btnhuiOrderRefundNotify;
        private Button btnhuiVendorOrderQueryNotify;
        private Button btntms;
        private Button btnhuiOrderVerifyNotify;
        private TextBox txtvendorOrderId;
        private Label label11;
        private TextBox txtnoDiscountAmount;
        private Label label10;
        private TextBox txtamount;
        private Label label9;
        private TextBox txt_dpCodeString;
        private Label label8;
        private Button btn_delShopMapping;
        private Button btn_queryShopMapping;
        private Button btn_huiVendorSwipeNotify;
        /// <summary>
        /// Every handler in this form reads txtvendorShopId, so its text affects all ten requests
        /// and the QR URL.
        /// </summary>
        private TextBox txtvendorShopId;
        private Label label7;
        private TextBox txtshopName;
        private Label label6;
        private TextBox txtshopAddress;
        private Label label5;
        private TextBox txtphone;
        private Label label4;
        private TextBox txtshopAccountId;
        private Label label3;
        private TextBox txtdpShopId;
        private Label label1;
        private Button btnuploadShopMapping;

        private IContainer components = null;
        /// <summary>
        /// SuspendLayout and ResumeLayout batch the control setup; btn_delShopMapping is added to
        /// the form itself rather than to groupBox1 and sits below it at y 530.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_serialNumbers = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btn_simpleconsume = new System.Windows.Forms.Button();
            this.btn_simplequerydealinfor = new System.Windows.Forms.Button();
            this.btnhuiOrderRefundNotify = new System.Windows.Forms.Button();
            this.btnhuiVendorOrderQueryNotify = new System.Windows.Forms.Button();
            this.btntms = new System.Windows.Forms.Button();
            this.btnhuiOrderVerifyNotify = new System.Windows.Forms.Button();
            this.txtvendorOrderId = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtnoDiscountAmount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtamount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_dpCodeString = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_delShopMapping = new System.Windows.Forms.Button();
            this.btn_queryShopMapping = new System.Windows.Forms.Button();
            this.btn_huiVendorSwipeNotify = new System.Windows.Forms.Button();
            this.txtvendorShopId = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtshopName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtshopAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtphone = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtshopAccountId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtdpShopId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnuploadShopMapping = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_serialNumbers);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.btn_simpleconsume);
            this.groupBox1.Controls.Add(this.btn_simplequerydealinfor);
            this.groupBox1.Controls.Add(this.btnhuiOrderRefundNotify);
            this.groupBox1.Controls.Add(this.btnhuiVendorOrderQueryNotify);
            this.groupBox1.Controls.Add(this.btntms);
            this.groupBox1.Controls.Add(this.btnhuiOrderVerifyNotify);
            this.groupBox1.Controls.Add(this.txtvendorOrderId);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtnoDiscountAmount);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtamount);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txt_dpCodeString);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btn_queryShopMapping);
            this.groupBox1.Controls.Add(this.btn_huiVendorSwipeNotify);
            this.groupBox1.Controls.Add(this.txtvendorShopId);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtshopName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtshopAddress);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtphone);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtshopAccountId);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtdpShopId);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnuploadShopMapping);
            this.groupBox1.Location = new System.Drawing.Point(12, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(533, 467);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "测试";
            // 
            // txt_serialNumbers
            // 
            this.txt_serialNumbers.Location = new System.Drawing.Point(120, 338);
            this.txt_serialNumbers.Name = "txt_serialNumbers";
            this.txt_serialNumbers.Size = new System.Drawing.Size(100, 21);
            this.txt_serialNumbers.TabIndex = 46;
            this.txt_serialNumbers.Text = "8000020150114";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(27, 341);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 45;
            this.label12.Text = "券号";
            // 
            // btn_simpleconsume
            // 
            this.btn_simpleconsume.Location = new System.Drawing.Point(173, 371);
            this.btn_simpleconsume.Name = "btn_simpleconsume";
            this.btn_simpleconsume.Size = new System.Drawing.Size(111, 23);
            this.btn_simpleconsume.TabIndex = 44;
            this.btn_simpleconsume.Text = "普通验券接口";
            this.btn_simpleconsume.UseVisualStyleBackColor = true;
            this.btn_simpleconsume.Click += new System.EventHandler(this.btn_simpleconsume_Click);
            // 
            // btn_simplequerydealinfor
            // 
            this.btn_simplequerydealinfor.Location = new System.Drawing.Point(29, 371);
            this.btn_simplequerydealinfor.Name = "btn_simplequerydealinfor";
            this.btn_simplequerydealinfor.Size = new System.Drawing.Size(111, 23);
            this.btn_simplequerydealinfor.TabIndex = 43;
            this.btn_simplequerydealinfor.Text = "普通查询接口";
            this.btn_simplequerydealinfor.UseVisualStyleBackColor = true;
            this.btn_simplequerydealinfor.Click += new System.EventHandler(this.btn_simplequerydealinfor_Click);
            // 
            // btnhuiOrderRefundNotify
            // 
            this.btnhuiOrderRefundNotify.Location = new System.Drawing.Point(383, 275);
            this.btnhuiOrderRefundNotify.Name = "btnhuiOrderRefundNotify";
            this.btnhuiOrderRefundNotify.Size = new System.Drawing.Size(111, 23);
            this.btnhuiOrderRefundNotify.TabIndex = 42;
            this.btnhuiOrderRefundNotify.Text = "订单退款";
            this.btnhuiOrderRefundNotify.UseVisualStyleBackColor = true;
            this.btnhuiOrderRefundNotify.Click += new System.EventHandler(this.btnhuiOrderRefundNotify_Click);
            // 
            // btnhuiVendorOrderQueryNotify
            // 
            this.btnhuiVendorOrderQueryNotify.Location = new System.Drawing.Point(173, 302);
            this.btnhuiVendorOrderQueryNotify.Name = "btnhuiVendorOrderQueryNotify";
            this.btnhuiVendorOrderQueryNotify.Size = new System.Drawing.Size(156, 23);
            this.btnhuiVendorOrderQueryNotify.TabIndex = 41;
            this.btnhuiVendorOrderQueryNotify.Text = "凭第三方订单号查询接口";
            this.btnhuiVendorOrderQueryNotify.UseVisualStyleBackColor = true;
            this.btnhuiVendorOrderQueryNotify.Click += new System.EventHandler(this.btnhuiVendorOrderQueryNotify_Click);
            // 
            // btntms
            // 
            this.btntms.Location = new System.Drawing.Point(43, 302);
            this.btntms.Name = "btntms";
            this.btntms.Size = new System.Drawing.Size(111, 23);
            this.btntms.TabIndex = 40;
            this.btntms.Text = "二维码生成";
            this.btntms.UseVisualStyleBackColor = true;
            this.btntms.Click += new System.EventHandler(this.btntms_Click);
            // 
            // btnhuiOrderVerifyNotify
            // 
            this.btnhuiOrderVerifyNotify.Location = new System.Drawing.Point(383, 246);
            this.btnhuiOrderVerifyNotify.Name = "btnhuiOrderVerifyNotify";
            this.btnhuiOrderVerifyNotify.Size = new System.Drawing.Size(111, 23);
            this.btnhuiOrderVerifyNotify.TabIndex = 39;
            this.btnhuiOrderVerifyNotify.Text = "订单确认";
            this.btnhuiOrderVerifyNotify.UseVisualStyleBackColor = true;
            this.btnhuiOrderVerifyNotify.Click += new System.EventHandler(this.btnhuiOrderVerifyNotify_Click);
            // 
            // txtvendorOrderId
            // 
            this.txtvendorOrderId.Location = new System.Drawing.Point(164, 266);
            this.txtvendorOrderId.Name = "txtvendorOrderId";
            this.txtvendorOrderId.Size = new System.Drawing.Size(100, 21);
            this.txtvendorOrderId.TabIndex = 37;
            this.txtvendorOrderId.Text = "TEST002";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 269);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 12);
            this.label11.TabIndex = 36;
            this.label11.Text = "vendorOrderId";
            // 
            // txtnoDiscountAmount
            // 
            this.txtnoDiscountAmount.Location = new System.Drawing.Point(164, 245);
            this.txtnoDiscountAmount.Name = "txtnoDiscountAmount";
            this.txtnoDiscountAmount.Size = new System.Drawing.Size(100, 21);
            this.txtnoDiscountAmount.TabIndex = 35;
            this.txtnoDiscountAmount.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 248);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 34;
            this.label10.Text = "noDiscountAmount";
            // 
            // txtamount
            // 
            this.txtamount.Location = new System.Drawing.Point(164, 212);
            this.txtamount.Name = "txtamount";
            this.txtamount.Size = new System.Drawing.Size(100, 21);
            this.txtamount.TabIndex = 33;
            this.txtamount.Text = "0.01";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 215);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 32;
            this.label9.Text = "amount";
            // 
            // txt_dpCodeString
            // 
            this.txt_dpCodeString.Location = new System.Drawing.Point(158, 186);
            this.txt_dpCodeString.Name = "txt_dpCodeString";
            this.txt_dpCodeString.Size = new System.Drawing.Size(144, 21);
            this.txt_dpCodeString.TabIndex = 31;
            this.txt_dpCodeString.Text = "185189673928827800";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(2, 189);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "dpCodeString";
            // 
            // btn_delShopMapping
            // 
            this.btn_delShopMapping.Location = new System.Drawing.Point(41, 530);
            this.btn_delShopMapping.Name = "btn_delShopMapping";
            this.btn_delShopMapping.Size = new System.Drawing.Size(90, 23);
            this.btn_delShopMapping.TabIndex = 29;
            this.btn_delShopMapping.Text = "门店映射删除";
            this.btn_delShopMapping.UseVisualStyleBackColor = true;
            this.btn_delShopMapping.Visible = false;
            this.btn_delShopMapping.Click += new System.EventHandler(this.btn_delShopMapping_Click);
            // 
            // btn_queryShopMapping
            // 
            this.btn_queryShopMapping.Location = new System.Drawing.Point(398, 43);
            this.btn_queryShopMapping.Name = "btn_queryShopMapping";
            this.btn_queryShopMapping.Size = new System.Drawing.Size(91, 23);
            this.btn_queryShopMapping.TabIndex = 28;
            this.btn_queryShopMapping.Text = "门店映射查询";
            this.btn_queryShopMapping.UseVisualStyleBackColor = true;
            this.btn_queryShopMapping.Click += new System.EventHandler(this.btn_queryShopMapping_Click);
            // 
            // btn_huiVendorSwipeNotify
            // 
            this.btn_huiVendorSwipeNotify.Location = new System.Drawing.Point(383, 187);
            this.btn_huiVendorSwipeNotify.Name = "btn_huiVendorSwipeNotify";
            this.btn_huiVendorSwipeNotify.Size = new System.Drawing.Size(111, 23);
            this.btn_huiVendorSwipeNotify.TabIndex = 27;
            this.btn_huiVendorSwipeNotify.Text = "商户提交订单接口";
            this.btn_huiVendorSwipeNotify.UseVisualStyleBackColor = true;
            this.btn_huiVendorSwipeNotify.Click += new System.EventHandler(this.btn_huiVendorSwipeNotify_Click);
            // 
            // txtvendorShopId
            // 
            this.txtvendorShopId.Location = new System.Drawing.Point(164, 41);
            this.txtvendorShopId.Name = "txtvendorShopId";
            this.txtvendorShopId.Size = new System.Drawing.Size(100, 21);
            this.txtvendorShopId.TabIndex = 26;
            this.txtvendorShopId.Text = "112233";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "vendorShopId";
            // 
            // txtshopName
            // 
            this.txtshopName.Location = new System.Drawing.Point(164, 68);
            this.txtshopName.Name = "txtshopName";
            this.txtshopName.Size = new System.Drawing.Size(100, 21);
            this.txtshopName.TabIndex = 24;
            this.txtshopName.Text = "示例门店测试店";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "shopName";
            // 
            // txtshopAddress
            // 
            this.txtshopAddress.Location = new System.Drawing.Point(164, 94);
            this.txtshopAddress.Name = "txtshopAddress";
            this.txtshopAddress.Size = new System.Drawing.Size(100, 21);
            this.txtshopAddress.TabIndex = 22;
            this.txtshopAddress.Text = "示例路1号示例大厦1楼";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "shopAddress";
            // 
            // txtphone
            // 
            this.txtphone.Location = new System.Drawing.Point(164, 117);
            this.txtphone.Name = "txtphone";
            this.txtphone.Size = new System.Drawing.Size(100, 21);
            this.txtphone.TabIndex = 20;
            this.txtphone.Text = "00000000-0000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "phone";
            // 
            // txtshopAccountId
            // 
            this.txtshopAccountId.Location = new System.Drawing.Point(161, 148);
            this.txtshopAccountId.Name = "txtshopAccountId";
            this.txtshopAccountId.Size = new System.Drawing.Size(100, 21);
            this.txtshopAccountId.TabIndex = 18;
            this.txtshopAccountId.Text = "123456";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "shopAccountId";
            // 
            // txtdpShopId
            // 
            this.txtdpShopId.Location = new System.Drawing.Point(164, 16);
            this.txtdpShopId.Name = "txtdpShopId";
            this.txtdpShopId.Size = new System.Drawing.Size(100, 21);
            this.txtdpShopId.TabIndex = 16;
            this.txtdpShopId.Text = "3866794";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "dpShopId";
            // 
            // btnuploadShopMapping
            // 
            this.btnuploadShopMapping.Location = new System.Drawing.Point(398, 14);
            this.btnuploadShopMapping.Name = "btnuploadShopMapping";
            this.btnuploadShopMapping.Size = new System.Drawing.Size(82, 23);
            this.btnuploadShopMapping.TabIndex = 14;
            this.btnuploadShopMapping.Text = "门店映射";
            this.btnuploadShopMapping.UseVisualStyleBackColor = true;
            this.btnuploadShopMapping.Click += new System.EventHandler(this.btnuploadShopMapping_Click);
            // 
            // FrmTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 580);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_delShopMapping);
            this.Name = "FrmTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmTest";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
