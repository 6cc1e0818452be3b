namespace DalreVo
{
    /// <summary>
    /// Reply of the wxpay service (micropay, orderquery, refund, refundquery, reverse,
    /// unifiedorder); org_xml_wx is WeChat's own XML reply.
    /// </summary>
    public class WxPayReturnInfo
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string trade_state { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string total_fee { get; set; }
        public string time_end { get; set; }
        public string refund_id { get; set; }
        public int refund_count { get; set; }
        public string recall { get; set; }
        public string code_url { get; set; }
        public string org_xml_wx { get; set; }
    }
}
