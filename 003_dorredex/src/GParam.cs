/*
 * Process-wide static settings and state shared by the forms: server host, credentials,
 * application name, INI path, current trade fields, and the enums for operation state and trade
 * status. Each property is a plain get/set over a static field with no validation, so every value
 * holds whatever was assigned last.
 */
namespace dorredex
{
    public static class GParam
    {
        static string _WCFIP = "";
        public static string WCFIP
        {
            get { return _WCFIP; }
            set { _WCFIP = value; }
        }

        static string _UserPID = string.Empty;


        public static string UserPID
        {
            get { return _UserPID; }
            set { _UserPID = value; }
        }

        static string _MD5Key = string.Empty;


        public static string MD5Key
        {
            get { return _MD5Key; }
            set { _MD5Key = value; }
        }

        /// <summary>
        /// Defaults to a one-element array, so index 0 can be read before the startup arguments are
        /// assigned.
        /// </summary>
        public static string[] InArgs = { "0" };//启动参数数组0：付款 ，1：退款

        static string _AppName = "";

        /// <summary>
        /// FrmBase copies this into its caption both in the constructor and on Load.
        /// </summary>
        public static string AppName
        {
            get { return _AppName; }
            set { _AppName = value; }
        }

        static string _cusName = "";

        public static string Cus_Name
        {
            get { return GParam._cusName; }
            set { GParam._cusName = value; }
        }

        static bool _isDemo = false;
        public static bool IsDemo
        {
            get { return GParam._isDemo; }
            set { GParam._isDemo = value; }
        }


        static string _lockNo = string.Empty;

        public static string LockNo
        {
            get { return GParam._lockNo; }
            set { GParam._lockNo = value; }
        }

        static string _IniFile = "";

        /// <summary>
        /// Path that queryC passes to SIIniFile.SetLocalSysParam when it resets flow_sn.
        /// </summary>
        public static string IniFile
        {
            get { return GParam._IniFile; }
            set { GParam._IniFile = value; }
        }

        static string _ErrMsg = "";

        public static string ErrMsg
        {
            get { return GParam._ErrMsg; }
            set { GParam._ErrMsg = value; }
        }


        /// <summary>
        /// Explicit values 0 and 1, the same codes that the InArgs comment gives for pay and
        /// refund.
        /// </summary>
        public enum PosOpState
        {
            PAY = 0,
            RET = 1
        }
        static string _PosOpStateStr = string.Empty;

        public static string PosOpStateStr
        {
            get { return GParam._PosOpStateStr; }
            set { GParam._PosOpStateStr = value; }
        }

        /// <summary>
        /// FrmWait starts at NO_TRADE and sets TRADE_SUCCESS, TRADE_CLOSED or TRADE_BUSY from
        /// server replies; explicit numbers keep int casts stable if members are reordered.
        /// </summary>
        public enum TradeStatus
        {
            /// <summary>
            /// 支付宝返回的交易状态
            /// </summary>
            WAIT_BUYER_PAY = 0,//交易创建，等待买家付款
            TRADE_CLOSED = 1,//未付款交易超时关闭，或支付完成后全额退款                     
            TRADE_SUCCESS = 2,//交易支付成功

            /// <summary>
            /// 附加返回状态
            /// </summary>
            NO_TRADE = 3,//查询返回无此交易
            TRADE_EXCEPT = 4,//交易异常
            TRADE_BUSY = 5//交易正在工作
        }

        static string _BranchNo = string.Empty;

        public static string BranchNo
        {
            get { return GParam._BranchNo; }
            set { GParam._BranchNo = value; }
        }

        static string _FlowNo = string.Empty;

        public static string FlowNo
        {
            get { return GParam._FlowNo; }
            set { GParam._FlowNo = value; }
        }

        /// <summary>
        /// Decimal keeps currency amounts exact, with no binary floating-point rounding.
        /// </summary>
        static decimal _PayAmt = 0.0M;
        public static decimal PayAmt
        {
            get { return GParam._PayAmt; }
            set { GParam._PayAmt = value; }
        }

        static string _AliFlowNo = string.Empty;
        public static string AliFlowNo
        {
            get { return _AliFlowNo; }
            set { _AliFlowNo = value; }
        }

        public static int httpTimeOut = 30;
    }
}
