namespace DalreVo
{
    /// <summary>
    /// 传给企业的状态
    /// </summary>
    public enum ReturnToProductStatus
    {
        /// <summary>
        /// The enum members have Chinese names, so any code that stores or compares their names
        /// must keep that exact text.
        /// </summary>
        创建,
        成功,
        查询,
        失败,
        取消,
    }
    /// <summary>
    /// 微信交易状态
    /// </summary>
    public enum wxpay_trade_state
    {
        /// <summary>
        /// 支付成功
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 转入退款
        /// </summary>
        REFUND,
        /// <summary>
        /// 未支付
        /// </summary>
        NOTPAY,
        /// <summary>
        /// 已关闭
        /// </summary>
        CLOSED,
        /// <summary>
        /// 已撤销（刷卡支付）
        /// </summary>
        REVOKED,
        /// <summary>
        /// 用户支付中
        /// </summary>
        USERPAYING,
        /// <summary>
        /// 未知
        /// </summary>
        NOPAY,
        /// <summary>
        /// 支付失败(其他原因，如银行返回失败)
        /// </summary>
        PAYERROR
    }
    /// <summary>
    /// 退款状态
    /// </summary>
    public enum wxpay_refund_status
    {
        /// <summary>
        /// 退款成功
        /// </summary>
        SUCCES,
        /// <summary>
        /// 退款失败
        /// </summary>
        FAIL,
        /// <summary>
        /// 退款处理中
        /// </summary>
        PROCESSING,
        /// <summary>
        /// 未确定，需要商户原退款单号重新发起
        /// </summary>
        NOTSURE,
        /// <summary>
        /// 转入代发，退款到银行发现用户的卡作废或者冻结了，导致原路退款银行卡失败，资金回流到商户的现金帐号，需要商户人工干预，通过线下或者财付通转账的方式进行退款。
        /// </summary>
        CHANGE
    }

     /// <summary>
     /// Common is the default value of GParam._curPayCliOperType.
     /// </summary>
     public enum PayClientOperType
    {
        Common,
        QueryOrder
    }
     public enum MyTradeType
     {
         /// <summary>
         /// testbeforepay corresponds to the TestBeforePay request and response timing class.
         /// </summary>
         pay, refund, payquery, testbeforepay,
         /// <summary>
         /// QuariRel's wait dialog: pay3query polls a DPPay order; none runs a single call
         /// (QueryCore, ConfirmOrder) without showing the dialog.
         /// </summary>
         pay3query, none
     }
}
