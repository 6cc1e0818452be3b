/*
 * Carries the outcome of one Alipay 2.0 operation back to the till. Most fields take the names
 * used in the alipay_trade_* responses, plus the QR image path and the cancel failure text.
 */
namespace ObneNex
{
    /// <summary>
    /// 返回给收银机的结果；tradeflag 1 表示成功，0 表示取消或失败。
    /// </summary>
    public class Ali2ReturnToProduct
    {
        public int tradeflag { get; set; }
        public PayClientOperType PayClientOperType { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string trade_status { get; set; }
        public string auth_code { get; set; }
        public string refund_id { get; set; }
        /// <summary>
        /// Amounts are decimals here, while AlipayV2PayInfo carries total_amount as text.
        /// </summary>
        public decimal total_amount { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public string send_pay_date { get; set; }
        public string qr_code { get; set; }
        public string qr_code_img_full_name { get; set; }
        public string cancel_err_msg { get; set; }
    }
}
