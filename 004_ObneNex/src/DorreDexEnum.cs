namespace ObneNex
{
    /// <summary>
    ///     支付接口，由淘宝提供的开关类型
    /// </summary>
    public enum MyTradeType
    {
        /// <summary>
        ///     提交付款
        /// </summary>
        pay,

        /// <summary>
        ///     退款
        /// </summary>
        refund,

        /// <summary>
        ///     查询订单情况
        /// </summary>
        payquery,

        /// <summary>
        ///     扫码支付获取二维码
        /// </summary>
        precreate,

        /// <summary>
        ///     支付宝测试支付
        /// </summary>
        testbeforepay
    }

    /// <summary>
    ///     支付宝交易返回结果
    /// </summary>
    public enum alipayv2_trade_state
    {
        /// <summary>
        ///     交易成功,且可对该交易做操作,如:多级分润、退款等.
        /// </summary>
        TRADE_SUCCESS,

        /// <summary>
        ///     未付款交易的超时时间.到期后交易会自动关闭
        /// </summary>
        WAIT_BUYER_PAY,

        /// <summary>
        ///     未付款交易超时关闭或支付完成后全额退款
        /// </summary>
        TRADE_CLOSED,

        /// <summary>
        ///     交易成功,且不可退款.
        /// </summary>
        TRADE_FINISHED
    }

    /// <summary>
    /// Nothing in these files reads these modes, so the names are the only guide to how the client
    /// behaves.
    /// </summary>
    public enum PayClientOperType
    {
        Common,

        /// <summary>
        /// Query mode is kept apart from Common, letting a client only ask about order state
        /// without making payment requests.
        /// </summary>
        QueryOrder
    }
}
