namespace DalreVo
{
    /// <summary>
    /// What EvmetorWxpayMain.Main hands back to the till. wxpay_tradeflag 1 means done, 0
    /// cancelled or failed; total_fee is in fen.
    /// </summary>
    public class WxReturnToProduct
    {
        public int wxpay_tradeflag { get; set; }
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string trade_state { get; set; }
        public string auth_code { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string out_refund_no { get; set; }
        public string refund_id { get; set; }
        public int total_fee { get; set; }
        public string time_end { get; set; }
        public string code_url { get; set; }
        public string qr_code_img_full_name { get; set; }
        /// <summary>QueryOrder when the sale was settled by the manual check (F2).</summary>
        public PayClientOperType PayClientOperType { get; set; }
    }
}
