/*
 * Process-wide static settings and state for the Alipay 2.0 client. The file names are fixed, and
 * the full-path properties are set at run time. Flags are held as "0"/"1" strings, and
 * trade_status and cancel_err_msg keep the last query or cancel outcome for later reads.
 */
namespace ObneNex
{
    public class GParam
    {
        public static string InputIniName = "AlipayV2Input.ini";
        public static string ResultIniName = "AlipayV2Result.ini";
        public static string InputIniFullName { get; set; }//传入参数全路径
        public static string ResultIniFullName { get; set; }//返回参数全路径
        public static string InputTXTName = "AlipayV2Input.txt";
        public static string InputTXTFullName { get; set; }
        public static string InputTXTcontent { get; set; }//入参的字符串content
        public static string InputXmlName = "AlipayV2Input.xml";
        public static string InputXmlFullName { get; set; }
        public static string IniSectionName = "AlipayV2";
        public static string LastQueryOrderIni = "Ali2LastQueryOrder.ini";//查询的时候，关闭订单，保存out_trade_no，下次进入时加载读出来
        public static string LastQueryOrderIniFname { get; set; }

        /// <summary>
        /// Held as text, ready to join into a URL.
        /// </summary>
        public static string serverPort = "18911";
        public static int interface_type { get; set; }
        /// <summary>
        /// MakeOrderNo appends this many random digits.
        /// </summary>
        public static int RandomNoLen = 2;//随机数的长度
        public static string gen_qrcode_img = "1";//1：扫码支付时生成二维码图片
        public static string _payWayName = "支付宝";
        public static string _MainEscCfm = "0";//开启ESC退出
        public static string WindowMax = "0";//1:永久大的
        public static string EnableQueryOrderBtn = "0";//1可查询，0隐藏
        /// <summary>
        /// Defaults to Common until an operation changes it.
        /// </summary>
        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
        /// <summary>
        /// Static, so each new query overwrites the previous status.
        /// </summary>
        public static string trade_status { get; set; }//查询所得的交易状态
        public static string cancel_err_msg { get; set; }//撤销失败的原因
    }
}
