using System.Runtime.InteropServices;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// Calls into cdtadds.dll with ANSI strings and stdcall. Init must succeed before the other
    /// calls.
    /// </summary>
    public class clDllPoxy
    {
        /// <summary>
        /// Set by the caller after Init succeeds; Exit checks it so UnInit runs only once.
        /// </summary>
        public static bool isInit = false;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="lpszDbHost">数据库主机名或IP地址</param>
        /// <param name="lpszDbName">数据库名称</param>
        /// <param name="lpszDbUsr">数据库用户帐号</param>
        /// <param name="lpszDbPass">数据库用户密码</param>
        /// <param name="path">.net端口程序路径</param>
        /// <returns></returns>
        [DllImport("cdtadds.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Init(string lpszDbHost, string lpszDbName, string lpszDbUsr, string lpszDbPass, string path);

        /// <summary>
        /// 数据回调方法
        /// </summary>
        /// <param name="flag">标志位  ok表示更新成功 其他表示错误日志</param>
        /// <param name="data">数据</param>
        public delegate void OnDataCallback([MarshalAs(UnmanagedType.LPStr)] string flag, [MarshalAs(UnmanagedType.LPStr)] string data);
        /// <summary>
        /// 错误日志回调方法
        /// </summary>
        /// <param name="log">日志</param>
        public delegate void OnErrorCallback([MarshalAs(UnmanagedType.LPStr)] string log);
        /// <summary>
        /// 回调函数封装
        /// </summary>
        /// <param name="pCallbackErrorLog"></param>
        /// <param name="pCallbackData"></param>
        /// <returns></returns>
        [DllImport("cdtadds.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetCallBacks(OnErrorCallback pCallbackErrorLog, OnDataCallback pCallbackData);

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="minute">获取前minute分钟数据</param>
        /// <param name="second">临时：获取前second秒数据</param>
        [DllImport("cdtadds.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void GetPrintData(int minute, int second);
        /// <summary>
        /// 资源释放
        /// </summary>
        [DllImport("cdtadds.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void UnInit();
        /// <summary>
        /// 退出中文编码程序
        /// </summary>
        public static void Exit()
        {
            if (isInit)
            {
                UnInit();
                isInit = false;
            }
        }


    }

}
