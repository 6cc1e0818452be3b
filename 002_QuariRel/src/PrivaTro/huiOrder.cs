/*
 * Holds the request and reply shapes for the order calls: submit with the customer's code, query
 * by vendor order id, refund, and verify. It also holds the status enums these replies use. Each
 * request names the vendor shop plus an order id or platform order code. The submit, query and
 * verify replies carry a tmsOrderDTO, and FrmWaitWx builds the requests from FrmMain.payinfo and
 * reads back the replies.
 */
namespace PrivaTro
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum huiStatus
    {
        /// <summary>
        /// Json.NET maps a numeric status onto these members by value, so the numbers must stay as
        /// they are.
        /// </summary>
        未支付 = 0,
        已支付 = 1,
        已退款 = 2,
        已关闭 = 3
    }

    /// <summary>
    /// 退款状态
    /// </summary>
    public enum refundStatus
    {
        处理中 = 0,
        成功 = 1,
        失败 = 2
    }

    /// <summary>
    /// 验券(确认订单)状态
    /// </summary>
    public enum content_verifyStatus
    {
        失败 = 0,
        成功 = 1,
        订单已消费 = 2
    }

    /// <summary>
    /// The order as the platform keeps it.
    /// </summary>
    public class tmsOrderDTO
    {
        public string dpOrderCode { get; set; }
        public string vendorOrderId { get; set; }
        public string vendorShopId { get; set; }
        public string serialNumber { get; set; }
        public string userPayAmount { get; set; }
        public string originAmount { get; set; }
        public string vendorDiscountAmount { get; set; }
        public string dpActivityAmount { get; set; }
        public string vendorNoDiscountAmount { get; set; }
        /// <summary>
        /// Concatenating this into a string gives the member name, so FrmWaitWx's message reads,
        /// for example, 交易已关闭.
        /// </summary>
        public huiStatus status { get; set; }
        /// <summary>0 not verified, 1 verified.</summary>
        public int verifyStatus { get; set; }
    }

    public class vendorOrderInfo
    {
        public string vendorShopId { get; set; }
        public string vendorOrderId { get; set; }
        /// <summary>
        /// FrmWaitWx fills both amounts from the ToString of payinfo's values.
        /// </summary>
        public string amount { get; set; }
        public string noDiscountAmount { get; set; }
    }

    /// <summary>
    /// 商户提交订单 (the customer's code and the order)
    /// </summary>
    public class huiVendorSwipeNotify
    {
        /// <summary>
        /// This is filled from payinfo.auth_code.
        /// </summary>
        public string dpCodeString { get; set; }
        public vendorOrderInfo vendorOrderInfo { get; set; }
    }

    /// <summary>
    /// 凭第三方订单号查询
    /// </summary>
    public class huiVendorOrderQueryNotify
    {
        public string vendorShopId { get; set; }
        public string vendorOrderId { get; set; }
    }

    /// <summary>
    /// content of huiVendorSwipeNotify and huiVendorOrderQueryNotify
    /// </summary>
    public class huiVendorOrderQueryNotifyReturn
    {
        /// <summary>
        /// FrmWaitWx treats a missing order here as still unpaid and keeps polling.
        /// </summary>
        public tmsOrderDTO tmsOrderDTO { get; set; }
    }

    /// <summary>
    /// 订单退款
    /// </summary>
    public class huiOrderRefundNotify
    {
        public string vendorShopId { get; set; }
        public string dpOrderCode { get; set; }
    }

    public class huiOrderRefundNotifyReturn
    {
        /// <summary>
        /// FrmWaitWx counts only 成功 as a refund; 处理中 and 失败 both count as failure.
        /// </summary>
        public refundStatus refundStatus { get; set; }
    }

    /// <summary>
    /// 订单确认(验券)
    /// </summary>
    public class huiOrderVerifyNotify
    {
        public string vendorShopId { get; set; }
        /// <summary>
        /// This is filled from payinfo.dpOrderCode.
        /// </summary>
        public string orderString { get; set; }
    }

    public class huiOrderVerifyNotifyReturn
    {
        public content_verifyStatus verifyStatus { get; set; }
        public tmsOrderDTO tmsOrderDTO { get; set; }
    }
}
