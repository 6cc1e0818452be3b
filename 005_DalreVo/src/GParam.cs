/*
 * Holds process-wide static settings shared by the payment classes: ini and text file names and
 * their full paths, the http timeout, random number length, interface type, QR and window display
 * options, and the proxy flag. Main writes several of these on each call, and the values stay
 * until something changes them again.
 */
namespace DalreVo
{
    public class GParam
    {
       public static string InputIniName = "WxpayInput.ini";
       public static string ResultIniName = "WxpayResult.ini";

       public static string argsStr { get; set; }

       /// <summary>
       /// This stays null until assigned. Main writes the query's trade_state to ResultIniFullName
       /// under the Wxpay section.
       /// </summary>
       public static string InputIniFullName { get; set; }//传入参数全路径
       public static string ResultIniFullName { get; set; }//返回参数全路径

       /// <summary>
       /// _randomNoLen 随机数的长度
       /// </summary>
       private static int _randomNoLen = 2;
       public static int httpTimeOut = 28;//http请求的超时，收银机软件是30

       /// <summary>
       /// Main replaces the default of 2 only when the caller passes a value above 2.
       /// </summary>
       public static int RandomNoLen { get { return _randomNoLen; } set { _randomNoLen = value; } }//随机数的长度
       /// <summary>
       /// 接口类型，0：提交参数的界面，或不符合参数类型的参数列表（默认），1：生成微信二维码（旧的，二维码不需要客户用SC生成，收银机自己用） 2：扫码支付接口 3:查询 5撤销 6 直接支付
       /// </summary>
       public static int interface_type { get;set; }//接口类型，0：提交参数的界面，默认
       /// <summary>
       /// use_app_exit 开启掉用Application.Exit(); 3为0  
       /// </summary>
       public static bool use_app_exit { get; set; }
       /// <summary>
       /// gen_qrcode_img 显示不同类型 -- 1微信原生 3,4 微信收款码 5 美团6 收钱吧 所以型的码,只有1-静态码
       /// </summary>
       private static string _gen_qrcode_img = "1";
       public static string gen_qrcode_img { get { return _gen_qrcode_img; } set { _gen_qrcode_img = value; } }//是否生产二维码图片
       /// <summary>
       /// IniSectionName ini文件的SECTION段
       /// </summary>
       public static string IniSectionName = "Wxpay";

       public static string InputTXTName="WxpayInput.txt";
       public static string InputTXTFullName { get; set; }
       public static string InputTXTcontent { get; set; }//入参的字符串content

       public static string _payWayName = "微信";
       public static string LastQueryOrderIni = "WxLastQueryOrder.ini";//查询的时候，关闭订单，保存trade_id，下次进入时加载读出来
       public static string LastQueryOrderIniFname { get; set; }
       public static string _MainEscCfm = "0";//开启ESC退出
       /// <summary>
       /// The value is read as seconds, so 30 means the cancel button appears half a minute after
       /// waiting starts.
       /// </summary>
       public static int EnableCancelBtnTimeOut = 30;//单位秒，多少秒后显示取消按钮，按要求是30秒
       public static string WindowMax = "0";//0表示最小：有操作时有操作时最大，一段时间后，再恢复到小的样式，1:永久大的
       public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
       public static string EnableQueryOrderBtn = "0";//1可查询，0隐藏

       public static string BillTxtEncoding = "UTF-8";//读取查订单文本的编码格式

       /// <summary>
       /// Main resets this to true on every call and sets it to false only when its config file's
       /// proxy element says so.
       /// </summary>
       public static bool proxy_usesystemdefault = true;

    }
}
