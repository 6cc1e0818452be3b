namespace DalreVo
{
    /// <summary>
    /// Pay parameters handed in by the till (WeChat) or read from DPPayInput.ini (QuariRel). The
    /// copy that is sent (MakeModel) carries the secret fields only inside request_data.
    /// </summary>
    public class WxPayInfo
    {
        public string app_name { get; set; }
        public string softdog_id { get; set; }
        public string branch_no { get; set; }
        public string flow_no { get; set; }
        /// <summary>A sale, B refund.</summary>
        public string sell_way { get; set; }
        /// <summary>0 pay window, 2 unified order (QR), 3 query, 5 reverse, 6 pay without a window.</summary>
        public int interface_type { get; set; }
        public string wxpay_serverip { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string key { get; set; }
        public string body { get; set; }
        public string device_info { get; set; }
        public string notify_url { get; set; }
        public string nonce_str { get; set; }
        public string auth_code { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string out_refund_no { get; set; }
        /// <summary>Fen.</summary>
        public int total_fee { get; set; }
        /// <summary>Fen.</summary>
        public int refund_fee { get; set; }
        public string code_url { get; set; }
        public string payc_ver { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public int RandomNoLen { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int WindowMax { get; set; }
        public int EnableCancelWhenPay { get; set; }
        public int TestBeforePay { get; set; }
        public int TestNetTimeOut { get; set; }
        /// <summary>"1" when the order was checked by hand (F2).</summary>
        public string evmetor_is_checkorder { get; set; }

        // DPPay (QuariRel)
        public int vendorShopId { get; set; }
        public string vendorOrderId { get; set; }
        public string dpOrderCode { get; set; }
        public decimal amount { get; set; }
        public decimal noDiscountAmount { get; set; }

        public WxPayInfo ShallowCopy()
        {
            return (WxPayInfo)this.MemberwiseClone();
        }
    }
}
