/*
 * Connects to a network printer over TCP and offers byte-level write, command and receive calls
 * through IDev. OpenPort reuses currentSocket while a zero-byte probe in isContected succeeds.
 * Otherwise it connects with a 5-second wait, and on timeout it logs Ping and port checks before
 * trying one blocking reconnect. Each send and receive runs the probe first and throws 已断开 when no
 * live socket is held. isClosed lets ClosePort act once per open, and DataReceived reports a
 * successful connect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
    public class SocketPortUtil : IDev
    {
        private Exception socketexception;

        public Socket currentSocket;

        private string _ipAddress;
        private int _ipPort;
        private int _waittime = 300;

        public SocketPortUtil(string ip, int port)
        {
            this._ipAddress = ip;
            this._ipPort = port;
        }



        public SocketPortUtil(string ip, int port, int waittime)
        {
            this._ipAddress = ip;
            this._ipPort = port;
            this._waittime = waittime;
        }

        public int WaitTime
        {
            get { return _waittime; }
            set { _waittime = value; }
        }

        /// <summary>
        /// 已关闭
        /// </summary>
        public bool isClosed { get; set; }


        /// <summary>
        /// Reads currentSocket directly, and reports false when no socket is held.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return currentSocket != null && currentSocket.Connected;
            }
        }


        /// <summary>
        /// Probes the connection by sending zero bytes in non-blocking mode, which transfers no
        /// data. On SocketException it closes currentSocket and sets it to null so the next
        /// OpenPort reconnects. On ObjectDisposedException it returns false but keeps the
        /// reference. The previous blocking mode is restored only after a successful probe. Callers
        /// must ensure currentSocket is not null.
        /// </summary>
        private bool isContected()
        {
            bool blockingState = currentSocket.Blocking;
            bool errFlag = false;
            try
            {
                byte[] tmp = new byte[1];
                currentSocket.Blocking = false;
                currentSocket.Send(tmp, 0, SocketFlags.None);
            }
            catch (SocketException)
            {
                try
                {
                    currentSocket.Close();
                }
                catch (Exception ex)
                {
                    EvmetorFileAccess.WriteErrorFile(ex);
                    
                }
                
                currentSocket = null;
                errFlag = true;
                return false;
            }
            catch (ObjectDisposedException)
            {
                errFlag = true;
                return false;
            }
            finally
            {
                if (!errFlag)
                {
                    currentSocket.Blocking = blockingState;
                }
            }
            return true;
 
        }


        
        /// <summary>
        /// 打开端口
        /// </summary>
        /// <returns></returns>
        public void OpenPort()
        {
            // A socket that passes the probe is kept; a failed probe has already cleared it.
            if (currentSocket != null && isContected())
            {
                return;
            }
            currentSocket = null;
            socketexception = null;
            Socket clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.SendTimeout = 5000;
            clientSocket.ReceiveTimeout = 5000;
            isClosed = false;
            // The 5000 ms wait on BeginConnect limits the connect time, because the socket
            // timeouts above apply only to sending and receiving. OpenPort calls EndConnect itself
            // after the wait, and EndConnect rethrows the error if the attempt completed by
            // failing, so CallBackMethod has nothing to do.
            IAsyncResult asyncresult = clientSocket.BeginConnect(_ipAddress, _ipPort, new AsyncCallback(CallBackMethod), clientSocket);
            if (asyncresult.AsyncWaitHandle.WaitOne(5000, false))
            {
                clientSocket.EndConnect(asyncresult);
                currentSocket = clientSocket;
                if (clientSocket.Connected)
                {
                    // Success reaches DataReceived subscribers as 连接成功.
                    SendMsg("连接成功");
                }
                else
                {
                    throw new Exception("连接上不,不存在4000/9100的端口");
                }
            }
            else
            {
                // On timeout, the attempt is logged along with a Ping and a separate TCP connect
                // check. If either check succeeds, a new socket gets one more try.
                EvmetorFileAccess2.WritePrintConnectLogs(string.Format("5秒未连上打印机:{0},{1}", _ipAddress, _ipPort.ToString()));

                if (!clientSocket.Connected)
                {

                    EvmetorFileAccess2.WritePrintConnectLogs(string.Format("Socket 连接失败"));
                }
                else
                {

                    EvmetorFileAccess2.WritePrintConnectLogs(string.Format("Socket 连接成功"));
                }


                bool pingSucess = false;
                try
                {
                    pingSucess = Ping(_ipAddress);
                    EvmetorFileAccess2.WritePrintConnectLogs(string.Format("Ping {0} {1} ", _ipAddress, pingSucess ? "连接成功" : "连接失败"));
                }
                catch (Exception ex)
                {
                    EvmetorFileAccess2.WritePrintConnectLogs(string.Format("Ping {0} 失败:{1}", _ipAddress, ex.ToString()));
                }

                bool telnetSucess = false;
                try
                {
                    telnetSucess = TelNet(_ipAddress, _ipPort);

                    EvmetorFileAccess2.WritePrintConnectLogs(string.Format("Telnet检测 {0} {1} {2} ", _ipAddress, _ipPort.ToString(), telnetSucess ? "连接成功" : "连接失败"));
                }

                catch (Exception ex)
                {
                    EvmetorFileAccess2.WritePrintConnectLogs(string.Format("Telnet检测 {0} {1} 失败:{2}", _ipAddress, _ipPort.ToString(), ex.ToString()));
                }

                if (pingSucess || telnetSucess)
                {
                    // IPAddress.Parse needs a literal IP address, so a host name accepted by
                    // BeginConnect throws FormatException here.
                    IPAddress address = IPAddress.Parse(_ipAddress);
                    //根据IP地址和端口创建端口
                    IPEndPoint ip = new IPEndPoint(address, _ipPort);

                    //创建Socket对象
                    currentSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // This Connect blocks and is not limited by the 5-second wait above; on
                    // failure the first socket is closed and the timeout message is thrown.
                    try
                    {
                        //通过IP和端口发送信息到打印机，建立连接成功后，等待打印失败信息反馈
                        currentSocket.Connect(ip);
                    }
                    catch (Exception ex)
                    {
                        EvmetorFileAccess2.WritePrintConnectLogs(string.Format("currentSocket 再次打开连接失败 :{0}", ex.ToString()));

                        clientSocket.Close();
                        throw new Exception("5秒内未能连上打印机");
                    }
                }
                else
                {
                    clientSocket.Close();
                    throw new Exception("5秒内未能连上打印机");
                }
            }
        }

        /// <summary>
        /// 检测打印机是否在网络中
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public bool Ping(string ip)
        {
            // Sends one ICMP echo with a 10-byte ASCII payload, no fragmentation and a 1000 ms
            // timeout, and only IPStatus.Success counts as reachable. Ping.Send throws
            // PingException for failures such as an unresolvable name, and OpenPort catches and
            // logs it.
            Ping p = new Ping();  
            PingOptions opt = new PingOptions();
            opt.DontFragment = true;  
            string data = "Test Data!";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data); 
            int timeout = 1000;
            PingReply reply = p.Send(ip, timeout, buffer, opt);
            if (reply.Status == IPStatus.Success) { return true;}
            return false;
        }

        /// <summary>
        /// 建立某个指定的IP的Port端口的连接
        /// </summary>
        /// <param name="ipAddress">目标IP</param>
        /// <param name="port">端口号</param>
        /// <returns></returns>
        public bool TelNet(string ipAddress, int port)
        {
            // Opens and at once closes a plain TCP connection. It returns true on success, while a
            // refused or failed connect comes out as the rethrown SocketException. IPAddress.Parse
            // sits outside the try, so a non-literal address throws FormatException.
            bool b = false;
            IPAddress address = IPAddress.Parse(ipAddress);
            try
            {
                //根据IP地址和端口创建端口
                IPEndPoint ip = new IPEndPoint(address, port);
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.ReceiveTimeout = 5000;
                    socket.SendTimeout = 5000;
                    socket.Connect(ip);
                    b = true;
                    Console.WriteLine("连接{0}成功!", ip);
                    socket.Close();
                }
            }
            catch (SocketException ex)
            {
                throw ex;
            }
            return b;
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        public void ClosePort()
        {
            // Acts only once per open: isClosed is set before closing, close errors are logged,
            // and the socket is dropped so IsOpen reports false.
            if (currentSocket != null && !isClosed)
            {
                isClosed = true;
                try
                {
                    currentSocket.Close();
                }
                catch (Exception ex)
                {
                    EvmetorFileAccess.WriteErrorFile(ex);
                }
                currentSocket = null;
            }
        }

        /// <summary>
        /// Sends the whole buffer, then makes one Receive with a 5000 ms timeout and returns the
        /// bytes read, which may be fewer than ReceiveData holds. A timeout throws SocketException.
        /// </summary>
        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            if (currentSocket == null || !isContected())
            {
                throw new Exception("已断开");
            }
            currentSocket.Send(SendData);
            int num = 0;
            currentSocket.ReceiveTimeout = 5000;
            num = currentSocket.Receive(ReceiveData);
            return num;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="msg"></param>
        public int WriteData(byte[] msg)
        {

            if (currentSocket == null || !isContected())
            {
                throw new Exception("已断开");
            }
            // Returns the byte count that Send reports.
            int num = currentSocket.Send(msg);
            return num;
        }



        /// <summary>
        /// 返回状态
        /// </summary>
        /// <param name="errorstring"></param>
        private void SendMsg(string errorstring)
        {
            if (this.DataReceived != null)
            {
                DataReceived(new DataReceivedEventArgs(errorstring));
            }
        }

        /// <summary>
        /// 连接回话
        /// </summary>
        /// <param name="asyncresult"></param>
        private void CallBackMethod(IAsyncResult asyncresult)
        {

        }

        public byte[] ReceiveData(int Overtime)
        {
            if (currentSocket == null || !isContected())
            {
                throw new Exception("已断开");
            }
            // Does one Receive into a 1024-byte buffer and trims it to the count read. A remote
            // close gives an empty array, and 5000 ms of silence throws SocketException.
            byte[] ReceiveData = new byte[1024];
            int num = 0;
            currentSocket.ReceiveTimeout = 5000;
            num = currentSocket.Receive(ReceiveData);
            Array.Resize(ref ReceiveData, num);
            return ReceiveData;
        }

        /// <summary>
        /// 声明串口数据接受事件
        /// </summary>
        public event DataReceivedEventHandler DataReceived;



        #region IDev 成员

        public string DevName
        {
            // The address and port are joined with no separator.
            get { return this._ipAddress + this._ipPort.ToString(); }
        }

        #endregion

        #region IDev 成员

        public void PrinterData(List<PirntCommands> 打印指令)
        {
            // Command lists are not sent through this class; the call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion
    }
}
