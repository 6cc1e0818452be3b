/*
 * Holds process-wide static settings: the input and result INI names and their section, the server
 * address, the vendor token, and run flags that FrmInit.Start fills from the input INI before
 * dispatching.
 */
namespace QuariRel
{
    public class GM
    {
        
        /// <summary>
        /// 输入文件名
        /// </summary>
        public static string InputIniName = "DPPayInput.ini";
        /// <summary>
        /// 结果文件
        /// </summary>
        public static string ResultIniName = "DPPayResult.ini";
        /// <summary>
        /// 输入文件全名
        /// </summary>
        public static string InputIniFullName { get; set; }
        /// <summary>
        /// 结果文件全名
        /// </summary>
        public static string ResultIniFullName { get; set; }
        /// <summary>
        /// 呼入主节点
        /// </summary>
        public static string SecName = "DPPay";
        /// <summary>
        /// args.
        /// </summary>
        public static string argsStr { set; get; }
        /// <summary>
        /// 随机参吽长度，如果不部署，可能重复
        /// </summary>
        private static int _randomNoLen = 2;
        /// <summary>
        /// Start overwrites this from random_no_len, so the default of 2 holds only until then.
        /// </summary>
        public static int RandomNoLen
        {
            get { return GM._randomNoLen; }
            set { GM._randomNoLen = value; }
        }
        /// <summary>
        /// http超时时间 秒数
        /// </summary>
        public static int httpTimeOut = 30;
        /// <summary>
        /// 服务端端口
        /// </summary>
        public static string serverPort = "18711";
        /// <summary>
        /// 服务端IP
        /// </summary>
        public static string serverIp = "203.0.113.39";
        public static string phttp = "http";
        public static string ppath = "dppay";
        // 点评户通收款
        public static string dp_Token = "YOUR_VENDOR_TOKEN";

        /// <summary>
        /// Chooses the branch in FrmInit.Start; only values 1 through 12 do any work.
        /// </summary>
        public static int interface_type { get; set; }

        /// <summary>
        /// Joins plain fields before encryption; for example, 12 and 34 become "12[sp]34".
        /// </summary>
        public static string sp = "[sp]";

        public static bool use_app_exit { get; set; }

        public static bool dptesturl { get; set; }
    }
}
