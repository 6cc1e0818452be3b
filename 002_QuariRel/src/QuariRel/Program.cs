/*
 * Entry point. A named mutex allows one instance; a second launch shows a notice and returns. A
 * missing argument also ends the run, otherwise the first argument goes into GM.argsStr. Unhandled
 * UI-thread and non-UI exceptions are routed to message boxes before FrmInit runs the message
 * loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace QuariRel
{
    static class Program
    {
        static Mutex appMutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string strMutex = "JalneVia";
            bool ret;
            // The first instance owns the named mutex JalneVia; a second launch gets ret false,
            // shows a notice and returns. The static field keeps the mutex reachable for the life
            // of the process.
            appMutex = new Mutex(true /*初始时拥有此互斥对象*/, strMutex, out ret);
            if (!ret)
            {
                appMutex.Close();
                appMutex = null;
                MessageBox.Show("思迅支付服务已开启，进程为" + strMutex + "！", "提示");
                return;
            }
            try
            {
                // A launch without arguments shows a notice and returns before any form opens.
                if (args == null || args.Length == 0)
                {
                    MessageBox.Show("args为null");
                    return;
                }                
                // Only the first argument is kept; any further arguments are ignored.
                if (args != null && args.Length > 0)
                    GM.argsStr = args[0];
                // 设置应用程序处理异常方式：ThreadException处理
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                // 处理UI线程异常
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // 处理非UI线程异常
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the message loop ends; failures thrown while creating FrmInit land
                // in the catch below.
                Application.Run(new FrmInit());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only shows the message; for non-UI thread exceptions the runtime still ends the process
        /// after this handler.
        /// </summary>
        static private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception objExp = e.ExceptionObject as Exception;
            if(objExp!=null)
            {
                MessageBox.Show(objExp.Message);
            }
        }

        /// <summary>
        /// With CatchException mode set, UI-thread exceptions arrive here and the message loop
        /// keeps running after the message.
        /// </summary>
        static private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception objExp = e.Exception;
            if (objExp != null)
            {
                MessageBox.Show(objExp.Message);
            }
        }
    }
}
