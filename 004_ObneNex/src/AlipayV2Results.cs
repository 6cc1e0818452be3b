/*
 * Types that Alipay 2.0 replies are read into. Each AlipayV2*Result wraps one response object in a
 * property named exactly after the reply's JSON node, so a name-matching deserializer fills it.
 * All response types share code, msg, sub_code and sub_msg from alipay_response; per the comment
 * below, code 10000 is success.
 */
using System;

namespace ObneNex
{
    /// <summary>
    /// 支付宝2.0接口返回的公共部分：code 10000 成功，10003/20000 需要查询
    /// </summary>
    [Serializable]
    public class alipay_response
    {
        /// <summary>
        /// Per the summary, 10003 or 20000 means the outcome is unknown yet and must be queried.
        /// </summary>
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    [Serializable]
    public class alipay_trade_pay_response : alipay_response
    {
        /// <summary>
        /// The pay and query replies both carry total_amount, receipt_amount and buyer_pay_amount
        /// as decimals.
        /// </summary>
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public decimal total_amount { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public string gmt_payment { get; set; }
    }

    [Serializable]
    public class alipay_trade_query_response : alipay_response
    {
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        /// <summary>
        /// The status text, such as a success or closed state, that callers compare after a query.
        /// </summary>
        public string trade_status { get; set; }
        public decimal total_amount { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public string send_pay_date { get; set; }
    }

    /// <summary>
    /// A refund reply adds no fields, so success is read from the inherited code alone.
    /// </summary>
    [Serializable]
    public class alipay_trade_refund_response : alipay_response
    {
    }

    [Serializable]
    public class alipay_trade_precreate_response : alipay_response
    {
        public string trade_no { get; set; }
        public string qr_code { get; set; }
    }

    [Serializable]
    public class alipay_trade_cancel_response : alipay_response
    {
        /// <summary>
        /// When this is Y, a cancel that failed should be sent again.
        /// </summary>
        public string retry_flag { get; set; }//Y：需要重试撤销
    }

    /// <summary>
    /// A close reply also carries only the common fields.
    /// </summary>
    [Serializable]
    public class alipay_trade_close_response : alipay_response
    {
    }

    [Serializable]
    public class alipay_data_dataservice_bill_downloadurl_query_response : alipay_response
    {
        public string bill_download_url { get; set; }
    }

    [Serializable]
    public class AlipayV2PayResult
    {
        /// <summary>
        /// The property name must match the reply's node name, or it stays null after
        /// deserializing.
        /// </summary>
        public alipay_trade_pay_response alipay_trade_pay_response { get; set; }

        /// <summary>
        /// Starts true, so a result counts as verified until code sets CheckSignSuccess to false;
        /// nothing in this file does.
        /// </summary>
        private bool _checkSignSuccess = true;
        /// <summary>
        /// 获取或设置是否验签通过, 默认为 true
        /// </summary>
        public bool CheckSignSuccess
        {
            get { return _checkSignSuccess; }
            set { _checkSignSuccess = value; }
        }
    }

    [Serializable]
    public class AlipayV2QueryResult
    {
        public alipay_trade_query_response alipay_trade_query_response { get; set; }
    }

    [Serializable]
    public class AlipayV2RefundResult
    {
        public alipay_trade_refund_response alipay_trade_refund_response { get; set; }
    }

    [Serializable]
    public class AlipayV2PrecreateResult
    {
        public alipay_trade_precreate_response alipay_trade_precreate_response { get; set; }
    }

    [Serializable]
    public class AlipayV2CancelResult
    {
        public alipay_trade_cancel_response alipay_trade_cancel_response { get; set; }
    }

    [Serializable]
    public class AlipayV2BillUrlResult
    {
        /// <summary>
        /// Its response carries bill_download_url, a link the caller can fetch.
        /// </summary>
        public alipay_data_dataservice_bill_downloadurl_query_response alipay_data_dataservice_bill_downloadurl_query_response { get; set; }
    }
}
