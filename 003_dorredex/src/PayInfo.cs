namespace dorredex
{
    /// <summary>
    /// 发往 PayServer (CreatAndPay1, PayQuery1, Refund1) 的参数；收银机填写 FrmPayBarCode.payinfo
    /// </summary>
    public class PayInfo
    {
        public string flow_no { get; set; }//商户单号
        /// <summary>
        /// The same field carries the refund amount. The pay form shows it with two decimals.
        /// </summary>
        public decimal pay_amt { get; set; }//付款或退款金额
        public string dynamic_id { get; set; }//顾客手机上的付款码
    }

    /// <summary>
    /// 创建交易并支付、退款的返回
    /// </summary>
    public class ReturnPayInfo
    {
        public string is_success { get; set; }//T 成功，F 失败
        public string error { get; set; }
        public string result_code { get; set; }//ORDER_SUCCESS_PAY_SUCCESS, ORDER_SUCCESS_PAY_INPROCESS, SUCCESS ...
        public string detail_error_des { get; set; }
    }

    /// <summary>
    /// 查询交易的返回
    /// </summary>
    public class ReturnQueryInfo
    {
        public string is_success { get; set; }
        public string result_code { get; set; }
        public string trade_no { get; set; }//支付宝单号
        public string trade_status { get; set; }//WAIT_BUYER_PAY, TRADE_CLOSED, TRADE_SUCCESS, TRADE_FINISHED, TRADE_PENDING
    }

    /// <summary>
    /// FrmPayBarCode only ever picks creatandpay or refund.
    /// </summary>
    public enum MyTradeType
    {
        creatandpay, refund, precreate, payquery
    }
}
