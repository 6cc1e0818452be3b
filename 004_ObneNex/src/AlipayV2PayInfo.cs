/*
 * Holds every input of one Alipay 2.0 call: routing, store and order identifiers, amounts, keys
 * and network-test settings. ShallowCopy gives a separate object to send onward.
 */
namespace ObneNex
{
    /// <summary>
    /// 支付宝2.0的传入参数，由收银机填写后传给 FrmMain；MakeModel 用 ShallowCopy 生成发给服务端的副本。
    /// </summary>
    public class AlipayV2PayInfo
    {
        /// <summary>
        /// 接口类型 0：界面(sell_way A 付款，B 退款) 2：扫码支付 3：查询 4：二维码图片 5：撤销 6：直接支付 7：下载对账单
        /// </summary>
        public int interface_type { get; set; }
        /// <summary>
        /// Only read when interface_type is 0.
        /// </summary>
        public string sell_way { get; set; }//A 付款，B 退款
        public string server_ip { get; set; }
        public string app_id { get; set; }
        public string store_id { get; set; }
        public string branch_no { get; set; }
        public string softdog_id { get; set; }
        public string flow_no { get; set; }
        /// <summary>
        /// Kept as text, like refund_amount; nothing here parses or checks the value.
        /// </summary>
        public string total_amount { get; set; }
        public string refund_amount { get; set; }
        public string auth_code { get; set; }//顾客手机条码
        public string out_trade_no { get; set; }
        public string out_request_no { get; set; }//退款单号
        public string trade_no { get; set; }
        public string timeout_express { get; set; }
        public string goods_detail { get; set; }
        public string qr_code { get; set; }
        public string bill_date { get; set; }
        public string evmetor_is_checkorder { get; set; }
        public string privite_key_str { get; set; }
        public string privite_key_str_p1 { get; set; }
        public string alipay_publick_key_str { get; set; }
        public string alipay_publick_key_str_p1 { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }//加密后的参数
        /// <summary>
        /// Int flags, unlike the string values above; TestNetTimeOut is in seconds and only matters
        /// when TestBeforePay is 1.
        /// </summary>
        public int TestBeforePay { get; set; }//1：付款前先检查网络
        public int TestNetTimeOut { get; set; }//检查网络的超时（秒）

        /// <summary>
        /// Every property is a string or an int, so setting a property on the copy leaves the
        /// original unchanged.
        /// </summary>
        public AlipayV2PayInfo ShallowCopy()
        {
            return (AlipayV2PayInfo)this.MemberwiseClone();
        }
    }
}
