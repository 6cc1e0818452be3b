/*
 * Holds a parsed trade-close reply: the response body, its signature string, and a flag for
 * whether signature checking passed.
 */
using System;

namespace ObneNex
{
    [Serializable]
    public class AlipayV2CloseResult
    {
        /// <summary>
        /// 获取或设置关闭订单结果基本对象
        /// </summary>
        public alipay_trade_close_response alipay_trade_close_response { get; set; }

        /// <summary>
        /// 获取或设置签名字符串
        /// </summary>
        public string sign { get; set; }

        /// <summary>
        /// Starts true, so a result never checked reads as passed until something sets it false.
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
}
