/*
 * Drives a network printer over TCP sockets: the constructor picks command and state XML files and
 * sockets from the printer name, Open and Close manage the ports, and Print turns a list of
 * commands into byte chunks it sends to the data socket. Between chunks, Print either runs a
 * status query over the data socket or sleeps for a time derived from the command count and then
 * checks IsPrint. CommandExceted walks a chain of status commands over the status socket, and
 * CheckIsPrint and CheckAllPrint read the per-ticket control reply from the data socket. The
 * status and data sockets can be one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Util;
using System.IO;
using DRAVAREX.StateOperation;
using System.Threading;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// Status queries go through getDataSocket and print bytes through sendDataSocket, except
    /// 打印中的自检, CheckIsPrint and CheckAllPrint, which query the data socket.
    /// </summary>
    public class SocketPortPrinter : Printer
    {
        public IDev getDataSocket;//获取打印机状态
        public IDev sendDataSocket;//发送打印数据
        /// <summary>
        /// Set once in the constructor; in Print it picks between the status query with a 200 ms
        /// pause and the computed sleep followed by IsPrint.
        /// </summary>
        bool misgsorder; //true新的一票一控错误检查 false:旧的打印机速度检查。
        public SocketPortPrinter(string Connection, string FileName,  int waitTime, int printTimeSpeed, string projectid,bool isgsorder)
            : base( waitTime, printTimeSpeed, projectid)
        {
            // Command files are looked up under a PrintCommand folder beside the application base
            // directory, as FileName.xml and FileNameState.xml.
            string AppBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintCommand\\";
            string  _PrintCommandPath = "",_PrintStatePath = "";

            //设置打印指令和打印机状态指令的路径
            _PrintCommandPath = AppBase + FileName + ".xml";
            _PrintStatePath = AppBase + FileName + "State.xml";
            misgsorder = isgsorder;
            // Printers in this set get one SocketPortUtil on port 9100 that serves as both status
            // and data socket. All others get a status socket on port 4000 and a separate data
            // socket on port 9100. Each branch falls back to its own shared XML files when the
            // printer-specific ones do not exist.
            if(网口只支持9100的打印机集合.Instance.Find(FileName))
            {
                if (!File.Exists(_PrintCommandPath)) { _PrintCommandPath = AppBase + "PrinterCommand.xml"; }
                if (!File.Exists(_PrintStatePath)) { _PrintStatePath = AppBase + "PrinterState.xml"; }

                // The XML files are loaded before the sockets are built, so 当前打印机指令 is ready for
                // the later Print and status calls.
                this.InitXmlFiles(_PrintStatePath, _PrintCommandPath);
                this.getDataSocket = this.sendDataSocket = new SocketPortUtil(
                    ConnectionParse.ParseConnection(Connection, "IP"),
                    9100);
            }
            else
            {
                if (!File.Exists(_PrintCommandPath)) { _PrintCommandPath = AppBase + "WebPrinterCommand.xml"; }
                if (!File.Exists(_PrintStatePath)) { _PrintStatePath = AppBase + "WebPrinterState.xml"; }

                this.InitXmlFiles(_PrintStatePath, _PrintCommandPath);
                this.getDataSocket = new SocketPortUtil(
                    ConnectionParse.ParseConnection(Connection, "IP"),
                    4000);
                this.sendDataSocket = new SocketPortUtil(
                        ConnectionParse.ParseConnection(Connection, "IP"),
                        9100);
            }

        }

        /// <summary>
        /// 打开端口
        /// </summary>
        public override void Open()
        {
            try
            {
                // The status socket is always opened, but the data socket only when IsPrint()
                // returns true. On any failure both ports are closed before the exception is
                // rethrown, so a half-open pair is not left behind.
                getDataSocket.OpenPort();

                //是否需具体哪些设备使用2个端口
                if (this.IsPrint())
                {
                    sendDataSocket.OpenPort();
                }
            }
            catch (IOException e)
            {
                Close();
                throw e;
            }
            catch (Exception e)
            {
                Close();
                throw e;
            }
        }
        public override void Close()
        {
            // Each field is null-checked on its own. In the port-9100-only mode both fields hold
            // the same instance, so ClosePort is called twice on it.
            if (getDataSocket != null)
            {
                getDataSocket.ClosePort();
            }
            if (this.sendDataSocket != null)
            {
                sendDataSocket.ClosePort();
            }
        }
        /// <summary>
        /// 打印静态文件内容的
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public override bool Print(List<DRAVAREX.Printer.Printer.PirntCommands> Content)
        {
            try
            {
                // Bytes build up here and are flushed once they reach 1024 or the last command is
                // handled, so one socket write can carry many commands.
                List<Byte> bytePrintData = new List<byte>();//要发送的数据，全部转换成字节
                int PrintDataCount = 0;
                //佳能打印机的回车标准命令是 0D-0A,普通的打印机的回车标准命令是0A
                //打印机的设置需要的结束符。
                string PrintLiEnd = 当前打印机指令.获取打印指令("打印结束符");
                // A blank "打印结束符" entry falls back to the single line-feed byte 0A.
                if ((PrintLiEnd ?? "").Trim().Length == 0)
                {
                    PrintLiEnd = "0A";
                }
                // sendOrderId counts every command since the last flush, content or not, and
                // drives the wait time. sendOrderIdByPage counts only content commands.
                int sendOrderId = 0;//打印的序号总数量
                int sendOrderIdByPage = 0;//发送的序号
                foreach (DRAVAREX.Printer.Printer.PirntCommands ni in Content)
                {
                    sendOrderId += 1;
                    if (ni.IsContent) //打印内容 
                    {
                        sendOrderIdByPage += 1;
                        // Barcode output is the height, text position, font and start commands,
                        // then the encoded text, the end command, and the same encoded text
                        // appended a second time. No line terminator is added.
                        if (ni.CommandDesc == "条形码")//条形码形式走多一份不同于普通打印，加上条形码标识
                        {
                          
                            String _command =  当前打印机指令.获取打印指令("条形码高度");
                            bytePrintData.AddRange(HexBytes.HexToByte(_command));
                            _command = 当前打印机指令.获取打印指令("条形码字符位置");
                            bytePrintData.AddRange(HexBytes.HexToByte(_command));
                            _command = 当前打印机指令.获取打印指令("条形码字符型号");
                            bytePrintData.AddRange(HexBytes.HexToByte(_command));
                            _command = 当前打印机指令.获取打印指令("条形码");
                            bytePrintData.AddRange(HexBytes.HexToByte(_command));

                            // The text is turned into bytes with the system default encoding, read
                            // back as GB18030 and encoded again as GB18030, so the printer
                            // receives GB18030 bytes.
                            byte[] _comBytes = Encoding.Default.GetBytes(ni.Command);
                            char[] _newChars = Encoding.GetEncoding("GB18030").GetChars(_comBytes);
                            byte[] _comBytesGBK = Encoding.GetEncoding("GB18030").GetBytes(_newChars);
                            bytePrintData.AddRange(_comBytesGBK);
                            _command = 当前打印机指令.获取打印指令("条形码结束");
                            bytePrintData.AddRange(HexBytes.HexToByte(_command));
                            bytePrintData.AddRange(_comBytesGBK);
                        }
                        else if (ni.CommandDesc.IndexOf(";;;") == 0)//针对西铁城打印机加入的设置，，西铁城需要在端口发送打印转的指令。
                        {
                            // CommandStyle is split on ";;;" with empty parts dropped. Each part
                            // that names a command with a non-blank hex value adds that command's
                            // bytes; any other part is sent as literal GB18030 text. One line
                            // terminator follows the whole group.
                            string[] _dast = (ni.CommandStyle??"").Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string _da in _dast)
                            {
                                String _command = 当前打印机指令.获取打印指令(_da);
                                if ((_command ?? "").Trim().Length > 0)
                                {
                                    bytePrintData.AddRange(HexBytes.HexToByte(_command));
                                    SendCurrentState(_command, _da, "", DateTime.Now, Printer.PrintMsgType.SendContent);
                                }
                                else
                                {
                                    if ((_da ?? "").Length == 0)
                                    {
                                        continue;
                                    }
                                    byte[] _comBytes = Encoding.Default.GetBytes(_da);
                                    char[] _newChars = Encoding.GetEncoding("GB18030").GetChars(_comBytes);
                                    byte[] _comBytesGBK = Encoding.GetEncoding("GB18030").GetBytes(_newChars);
                                    bytePrintData.AddRange(_comBytesGBK);
                                    SendCurrentState("", _da, "打印", DateTime.Now, Printer.PrintMsgType.SendContent);
                                }
                            }
                            bytePrintData.AddRange(HexBytes.HexToByte(PrintLiEnd));//换行需要用LINE结束符回车
                        }
                        else //普通型打印
                        {
                            //将要打印的
                            byte[] _comBytes = Encoding.Default.GetBytes(ni.Command);
                            char[] _newChars = Encoding.GetEncoding("GB18030").GetChars(_comBytes);
                            byte[] _comBytesGBK = Encoding.GetEncoding("GB18030").GetBytes(_newChars);
                            bytePrintData.AddRange(_comBytesGBK);
                            SendCurrentState(PrintLiEnd, ni.Command, "打印", DateTime.Now, Printer.PrintMsgType.SendContent);
                            bytePrintData.AddRange(HexBytes.HexToByte(PrintLiEnd));//换行需要用LINE结束符回车
                            // PrintDataCount adds the character count of each plain line; the
                            // bytes sent do not depend on it.
                            PrintDataCount += ni.Command.Length;//打印的指令的长度
                        }
                    }
                    else
                    {
                        //机器打印指令
                        int myint = 0;
                        // Non-content commands are converted by 打印设置toByte, and a null result adds
                        // nothing.
                        byte[] _data = 打印设置toByte(ni.Command, ni.CommandDesc, out myint);
                        if (_data != null)
                        {
                            bytePrintData.AddRange(_data);
                            // For "进纸N行", CommandDesc is parsed as the line count and appended as
                            // one byte after the command bytes; text that does not parse sends 0.
                            if (ni.Command == "进纸N行")
                            {
                                int l = 0;
                                int.TryParse(ni.CommandDesc, out l);
                                bytePrintData.Add((byte)l);
                            }
                        }
                    }
                    //满足1K数据才发送,或者最后一行的时候发送
                    if ((bytePrintData.Count >= 1024) || ni == Content.Last())
                    {

                        // WriteData returns the number of bytes it wrote. A count that differs
                        // from the buffer length throws below, and the outer catch turns that into
                        // a false return.
                        int getsize = sendDataSocket.WriteData(bytePrintData.ToArray());
                        //记录发送的数据
                        try
                        {
                            this.SendCurrentState("", string.Format("传输字节[{0}] 总数量[{1}]", getsize, bytePrintData.Count), "打印", DateTime.Now, PrintMsgType.SendContent);
                            this.SendCurrentState("", string.Format("打印内容[{0}] misgsorder:[{1}] allcount:[{2}] _printTimeSpeed:[{3}]", bytePrintData.Count, misgsorder.ToString(), sendOrderId, this._printTimeSpeed.ToString()), "打印", DateTime.Now, PrintMsgType.SendContent);
                        }
                        catch (Exception e)
                        {
                            EvmetorFileAccess.WriteErrorFile2("SendCurrentState打印内容", e);
                        }
                        //传输文件实际长度与要传输的长度不一致说明传输失败
                        if (getsize != bytePrintData.Count)
                        {
                            EvmetorFileAccess.WriteErrorFile(new Exception(string.Format("传输打印机数据不完整或者失败,传输[{0}] 完整数据[{1}]", getsize, bytePrintData.Count)));
                            throw new Exception("传输打印机数据不完整或者失败");
                        }

                        // With per-ticket control on, each flush is followed by a status query
                        // over the data socket. That query throws CanotPrintException when no
                        // reply arrives within 5000, and Print then returns false.
                        if (misgsorder)//一票一控开启
                        {
                            //在打印中检查，主要是出现打印卡纸什么的
                            this.打印中的自检();
                            Thread.Sleep(200);
                        }
                        else//一票一控关闭
                        {
                                //假如打印机没有一票一控的情况
                                int waitintie = (int)((decimal)sendOrderId * 1 / this._printTimeSpeed * 1 * 1000);
                                //最低1000个字节
                                if (waitintie < 1000)
                                {
                                    waitintie = 1000;
                                }
                                // The wait is sendOrderId / _printTimeSpeed × 1000 ms with a floor
                                // of 1000. For example, 30 commands at speed 10 gives 3000 ms, and
                                // 5 commands gives 500, which is raised to 1000. A zero
                                // _printTimeSpeed makes the decimal division throw, and Print
                                // returns false.
                                System.Threading.Thread.Sleep(waitintie);
                                if (base.IsPrint() == false)//假如不是打印机
                                {
                                    throw new CanotPrintException();
                                }
                        }

                        //清除之前传入的内容
                        sendOrderIdByPage = 0;
                        // The counters are reset so the next chunk's wait is based only on the
                        // commands added after this flush.
                        sendOrderId = 0;
                        bytePrintData.Clear();
                    }

                }

                // An empty Content list sends nothing and still returns true.
                return true;
            }
            catch (System.Exception e)
            {
                // Every exception above, including CanotPrintException, ends here: it is logged as
                // an error message and reported as false instead of being thrown.
                SendCurrentState("", "打印中出现错误" + e.ToString(), "打印", DateTime.Now, PrintMsgType.ErrorMsg);
                return false;
            }

        }



        /// <summary>
        /// This sends the "发送状态" command over the data socket and logs each decoded state. It
        /// returns silently when that command is not defined, throws CanotPrintException when
        /// nothing comes back within 5000, and only logs an unrecognised reply.
        /// </summary>
        public override void 打印中的自检()
        {
            byte[] _data = new byte[4];
            DRAVAREX.StateOperation.打印指令 _printorder;
            //检查打印机当前状态是否正常
            if (!当前打印机指令.Try构建打印指令("发送状态", null, out _printorder))
            {
                return;
            }
            // The reply buffer is 4 bytes, so 获取当前状态 decodes at most that much of the reply.
            int getsize = sendDataSocket.SendCommand(_printorder.获取打印指令ToByte(null), ref _data, 5000);
            if (getsize == 0)
            {
                SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now, Printer.PrintMsgType.ConnectErrorMsg);
                throw new CanotPrintException();
            }
            var states = _printorder.获取当前状态(_data);
            if (states == null)
            {
                SendCurrentState("发送状态", _printorder.获取打印指令(null), "当前返回状态未知?" + HexBytes.ByteToHex(_data), DateTime.Now, Printer.PrintMsgType.Unrecognized);
            }
            else
            {
                foreach (返回状态 state in states)
                {
                    SendCurrentState("发送状态", _printorder.获取打印指令(null), state.状态 + "[" + state.状态值 + "]",
                        DateTime.Now, (state.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SmallMsg));
                }
            }
        }
        /// <summary>
        /// The walk starts at the command whose 步骤 is "开始". Each reply is sent on the status socket
        /// with _waitTime as the timeout and decoded, and 打印机状态机.下一个打印命令 then picks the next step
        /// from the decoded states. A failed CheckConnect or an undefined command returns false at
        /// once.
        /// </summary>
        protected override bool CommandExceted(Queue<打印机状态命令> 打印机状态命令集合)
        {
            bool isretun = true;
            byte[] _data = new byte[4];

            string _getstate = "";
            // A missing or blank start command is reported as a failure to get the command, and
            // the result is false.
            DRAVAREX.StateOperation.打印机状态命令 php = 打印机状态命令集合.FirstOrDefault(query => query.步骤 == "开始");
            if (php == null || (php.命令 ?? "").Trim().Length == 0)
            {
                SendCurrentState(_getstate, "获取指令", "获取指令失败", DateTime.Now, Printer.PrintMsgType.ErrorMsg);
                return false;
            }
            do
            {
                _getstate = php.命令;

                DRAVAREX.StateOperation.打印指令 _printorder;
                //检查打印机当前状态是否正常
                if (当前打印机指令.Try构建打印指令(_getstate, null, out _printorder))
                {
                    SendCurrentState(_getstate, _printorder.获取打印指令(null), "发送指令", DateTime.Now, Printer.PrintMsgType.SendMsg);
                    int getsize = getDataSocket.SendCommand(_printorder.获取打印指令ToByte(null), ref _data, _waitTime);
                    if (!CheckConnect(getsize))
                    { return false; }
                    var states = _printorder.获取当前状态(_data);
                    if (states == null)
                    {
                        // An unknown reply ends the walk with false. Once a reply forbids printing,
                        // the result stays false for the rest of the walk.
                        isretun = false;
                        SendCurrentState(_getstate, _printorder.获取打印指令(null),
                            "当前返回状态未知?" + HexBytes.ByteToHex(_data), DateTime.Now, Printer.PrintMsgType.Unrecognized);
                        break;
            
                    }
                    else
                    {
                        foreach (返回状态 state in states)
                        {
                            SendCurrentState(_getstate, _printorder.获取打印指令(null), state.状态 + "[" + state.状态值 + "]",
                                DateTime.Now, (state.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SmallMsg));
                        }
                        if (isretun) { isretun = _printorder.可以打印(states); }
                        php = 打印机状态机.下一个打印命令(php, 打印机状态命令集合, states);
                    }
                }
                else
                {
                    SendCurrentState(_getstate, "获取指令", "获取指令失败", DateTime.Now, Printer.PrintMsgType.ErrorMsg);
                    return false;
                }
            } while (php != null && ((php.命令 ?? "").Trim().Length > 0 || (php.步骤命令 != null && php.步骤命令.Count > 0)));
            return isretun;
        }



        /// <summary>
        /// This queries "一票一控开启" on the data socket with _printTimeSpeed as the timeout. It returns
        /// false when the command is undefined or the reply is unrecognised, and throws
        /// CanotPrintException on an empty reply or when any decoded state has type "错误". It
        /// returns true otherwise.
        /// </summary>
        public override bool CheckIsPrint()
        {
            byte[] _data = new byte[4];
            DRAVAREX.StateOperation.打印指令 _printorder;
            //检查打印机当前状态是否正常
            if (!当前打印机指令.Try构建打印指令("一票一控开启", null, out _printorder))
            {
                return false;
            }
            int getsize = sendDataSocket.SendCommand(_printorder.获取打印指令ToByte(null), ref _data, this._printTimeSpeed);
            if (getsize == 0)
            {
                SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now, Printer.PrintMsgType.ConnectErrorMsg);
                throw new CanotPrintException();
            }
            var states = _printorder.获取当前状态(_data);
            if (states == null)
            {
                SendCurrentState("发送状态", _printorder.获取打印指令(null), "当前返回状态未知?" + HexBytes.ByteToHex(_data), DateTime.Now, Printer.PrintMsgType.Unrecognized);
                return false;
            }
            else
            {
                foreach (返回状态 state in states)
                {
                    SendCurrentState("发送状态", _printorder.获取打印指令(null), state.状态 + "[" + state.状态值 + "]",
                        DateTime.Now, (state.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SmallMsg));
                }
            }
            if (states.FirstOrDefault(query => query.类型 == "错误") != null)
            {
                throw new CanotPrintException();
            }
            return true;
        }


        /// <summary>
        /// No command is sent; the method waits up to 2000 for data already coming back on the data
        /// socket and decodes it with the "一票一控开启" template. The cast requires sendDataSocket to be
        /// a SocketPortUtil, and the constructor always creates one.
        /// </summary>
        public override bool CheckAllPrint()
        {
            try
            {
                byte[] _data = ((SocketPortUtil)sendDataSocket).ReceiveData(2000);
                DRAVAREX.StateOperation.打印指令 _printorder;
                //检查打印机当前状态是否正常
                if (!当前打印机指令.Try构建打印指令("一票一控开启", null, out _printorder))
                {
                    return false;
                }
                var states = _printorder.获取当前状态(_data);
                if (states == null)
                {
                    SendCurrentState("发送状态", _printorder.获取打印指令(null), "当前返回状态未知?" + HexBytes.ByteToHex(_data), DateTime.Now, Printer.PrintMsgType.Unrecognized);
                    return false;
                }
                else
                {
                    foreach (返回状态 state in states)
                    {
                        SendCurrentState("发送状态", _printorder.获取打印指令(null), state.状态 + "[" + state.状态值 + "]",
                            DateTime.Now, (state.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SmallMsg));
                    }
                }
                if (states.FirstOrDefault(query => query.类型 == "错误") != null)
                {
                    // This exception is caught just below, so an error state makes CheckAllPrint
                    // return false rather than throw.
                    throw new CanotPrintException();
                }
                return true;
            }
            catch (Exception er)
            {
                // Every failure, including a receive timeout, a bad cast or an error state, is
                // logged and gives false.
                SendCurrentState("错误", er.ToString(), "错误", DateTime.Now, Printer.PrintMsgType.ErrorMsg);
            }
            return false;
        }

    }
}
