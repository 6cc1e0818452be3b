/*
 * Drives a device over a serial port through System.IO.Ports.SerialPort and reports received or
 * error text through the DataReceived event. The constructor parses every line setting from
 * strings and creates the port closed. OpenPort applies the stored settings again and opens the
 * port, and the write, command and receive methods then work on that connection. ReceiveEventFlag
 * is raised while this class writes or waits for a reply, and the receive handler ignores incoming
 * bytes while it is set. The Settings values ComPrintFixFlag and ComPrintMode add a port fixer
 * step before creation and a finaliser suppression paired across OpenPort and ClosePort.
 */
using System;

using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DRAVAREX.Printer;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
	/// <summary>
	/// 串口工具类
	/// </summary>   

	public class SerialPortUtil :IDev
	{
		//串口名称
		private string _portName = "COM1";
		//波特率
		private SerialPortBaudRates _baudRate = SerialPortBaudRates.BaudRate_57600;
		//奇偶位设置
		private Parity _parity = Parity.None;
		//停止位设置
		private StopBits _stopBits = StopBits.One;
		//数据位设置
		private SerialPortDatabits _dataBits = SerialPortDatabits.EightBits;
		//握手协议设置
		private Handshake _handshake = Handshake.None;
		
		//端字位
		public byte EndByte = 0x23;//#

		//声明串口类
		private SerialPort comPort;

		/// <summary>
		/// 声明串口数据接受事件
		/// </summary>
		public event DataReceivedEventHandler DataReceived;
		
		/// <summary>
		/// 判断是否接受另一个串口对象的数据
		/// </summary>
		public bool ReceiveEventFlag = false;

		/// <summary>
		/// 获取和设置串口名称
		/// </summary>
		public string PortName
		{
			set { _portName	=	value; }
			get{ return _portName;}
		}

		/// <summary>
		/// 波特率设置
		/// </summary>
		public SerialPortBaudRates BaudRate
		{
			set { _baudRate = value;}
			get { return _baudRate;}
		}

		/// <summary>
		/// 奇偶位
		/// </summary>
		public Parity Parity
		{
			set { _parity	= value; }
			get { return _parity;}
		}

		/// <summary>
		/// 数据位
		/// </summary>
		public SerialPortDatabits DataBits
		{
			set { _dataBits = value; }
			get { return _dataBits;}
		}

		/// <summary>
		/// 停止位
		/// </summary>
		public StopBits StopBits 
		{
			set {_stopBits =value;}
			get { return _stopBits; }
		}

		/// <summary>
		/// 设置握手协议
		/// </summary>
		public Handshake Handshakes 
		{
			set { _handshake =  value; }
			get { return _handshake; }
		}

		/// <summary>
		/// 构造串口工具
		/// </summary>
		public SerialPortUtil(string name, string baud, string par, string dBits, string sBits, string sHandshake)
		{
			//对象实例化时对串口名，波特率，奇偶位，数据位，停止位，握手协议进行赋值
			_portName = name;			
			// Each string must be an enum member name or its numeric value, or Enum.Parse throws.
			// The baud and data-bit enums are later cast to int, so their underlying values serve
			// as the actual rate and bit count.
			_baudRate = (SerialPortBaudRates)Enum.Parse(typeof(SerialPortBaudRates), baud);
			_parity = (Parity)Enum.Parse(typeof(Parity),par);
			_dataBits =(SerialPortDatabits)Enum.Parse(typeof(SerialPortDatabits),dBits);
			_stopBits = (StopBits)Enum.Parse(typeof(StopBits),sBits);
			_handshake = (Handshake)Enum.Parse(typeof(Handshake),sHandshake);

            // SerialPortFixer runs on the port name before the SerialPort object exists, and only
            // when ComPrintFixFlag is 1.
            if (DRAVAREX.Common.Settings.Instance.ComPrintFixFlag == 1)
            {
                //com1要修复
                SerialPortFixer.Execute(_portName);
            }
            

			// Creating the SerialPort does not open it. Reads and writes both time out after 5000
			// ms, and RTS and DTR are asserted.
			comPort = new SerialPort(_portName, (int)_baudRate, _parity, (int)_dataBits, _stopBits);
			//事件控制
			comPort.Handshake = _handshake;
			//串口超时
			comPort.WriteTimeout = 5000;
			comPort.ReadTimeout = 5000;
            comPort.RtsEnable = true;

            comPort.DtrEnable = true;
		}

        public bool IsOpen
        {
            get
            {
                return comPort.IsOpen;
            }
        }



        public void OpenPort()
        {
            // An open port is left as it is, so changes made through the properties take effect
            // only at the next open after a close.
            if (comPort.IsOpen)
            {
                return;
            }
            // The stored fields are copied back to comPort because the properties only change the
            // fields.
            comPort.PortName = _portName;
            comPort.BaudRate = (int)_baudRate;
            comPort.Parity = _parity;
            comPort.DataBits = (int)_dataBits;
            comPort.StopBits = _stopBits;
            comPort.Handshake = _handshake;
            comPort.WriteTimeout = 5000;
            comPort.ReadTimeout = 5000;
            comPort.RtsEnable = true;
            comPort.DtrEnable = true;
            comPort.Open();
            // With ComPrintMode 1 the base stream's finaliser is suppressed here and re-registered
            // in ClosePort, so both calls depend on the same mode value.
            if (DRAVAREX.Common.Settings.Instance.ComPrintMode == 1)
            {
                GC.SuppressFinalize(comPort.BaseStream);
            }
        }

		public void ClosePort()
		{
            try
            {
                //GC.ReRegisterForFinalize 如果之前　未调用_SuppressFinalize 方法导致内存泄露的话,这时候手动回收资源
                if (DRAVAREX.Common.Settings.Instance.ComPrintMode == 1)
                {
                    // Undoes the SuppressFinalize done in OpenPort before closing. Any
                    // exception on close is swallowed, so ClosePort never throws.
                    GC.ReRegisterForFinalize(comPort.BaseStream);
                }

                if (comPort.IsOpen)
                    comPort.Close();
            }
            catch (Exception)
            {
            }
		}
		
		/// <summary>
		/// 丢弃来自串口驱动程序的接收和发送缓冲区的数据
		/// </summary>
		public void DiscardBuffer()
		{
			// Clears both driver buffers; SerialPort throws if the port is not open.
			comPort.DiscardInBuffer();
			comPort.DiscardOutBuffer();
		}

		/// <summary>
		/// 串口数据接收事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// While ReceiveEventFlag is set, incoming bytes are left in the buffer for the sending
			// method to read.
			try
			{
				//如果不是本身接受事件
				if(ReceiveEventFlag)
				{
					return;
				}
				
				//接受的字节数组
				List<byte> ibuffer = new List<byte>();

				//结束
				bool isOver = false;
                
                

				// Bytes are kept only from a read that returns exactly one byte, and that byte
				// ends the loop. A read returning several bytes keeps none, and the loop reads
				// again while bytes remain. For example, reads of 4 and then 1 bytes leave a
				// one-byte result.
				while (comPort.IsOpen && comPort.BytesToRead > 0&&!isOver)
				{
					//接受的字节数组
					byte[] rcbuffer = new byte[comPort.ReadBufferSize + 1];
					
					//实际接收到字节数
					int bytes = comPort.Read(rcbuffer, 0, comPort.ReadBufferSize);
					//添加进列表
					for(int i = 0; i < bytes  && bytes == 1 ; i++)
					{
						ibuffer.Add(rcbuffer[i]);
						isOver = true;
					}

                    System.Windows.Forms.MessageBox.Show(Evmetor.Util.HexBytes.ByteToHex(rcbuffer));
				}
				//把字节数组 变成 字符串
				string receiveString = System.Text.Encoding.Default.GetString(ibuffer.ToArray(),0,ibuffer.Count);
				//触发事件
				if(DataReceived != null)
				{
					// Subscribers get the kept bytes decoded with the system default encoding; on
					// failure they get the exception text followed by myerror.
					DataReceived(new DataReceivedEventArgs(receiveString));
				}
			}
			catch(Exception ex)
			{
				//触发事件
				if(DataReceived != null)
				{
					DataReceived(new DataReceivedEventArgs(ex.ToString () + "myerror"));
				}
			}
		}

		/// <summary>
		/// 串口出错事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comPort_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
		{
			
			// Serial errors go out through the same DataReceived event as data, as the text of the
			// event arguments.
			if(DataReceived!=null)
			{
				DataReceived(new DataReceivedEventArgs(e.ToString()));									
			}		
		}

        /// <summary>
        /// Throws when the port is closed rather than opening it. ReceiveEventFlag is raised around
        /// the write so the receive handler stays out of the way.
        /// </summary>
        public void WriteData(string msg)
        {
            if (!comPort.IsOpen)
            {
                throw new Exception("已断开");
            }
            //通知串口 要发送数据
            ReceiveEventFlag = true;

            comPort.Write(msg);

            //通知串口 发送数据已发完
            ReceiveEventFlag = false;
        }


        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="msg"></param>
        public int WriteData(byte[] msg)
        {
            // Unlike the other write methods, this overload opens a closed port itself, and it
            // returns 1 however many bytes were written.
            if (!comPort.IsOpen)
            {
                comPort.Open();
            }
            //通知串口 要发送数据
            ReceiveEventFlag = true;

            comPort.Write(msg, 0, msg.Length);

            //通知串口 发送数据已发完
            ReceiveEventFlag = false;
            return 1;

        }


		/// <summary>
		/// 发送数据
		/// </summary>
		/// <param name="msg"></param>
		public void WriteData(byte[] msg,int offset,int count)
		{
			if(!comPort.IsOpen)
			{
                throw new Exception("已断开");
			}
			//通知串口 要发送数据
			ReceiveEventFlag = true;

			comPort.Write(msg,offset,count);

			//通知串口 发送数据已发完
			ReceiveEventFlag = false;
            
		}

        /// <summary>
        /// 发送指令在超时时间内接收到的字节列数
        /// </summary>
        /// <param name="SendData"></param>
        /// <param name="ReceiveData"></param>
        /// <param name="Overtime"></param>
        /// <returns></returns>
        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            // Stale input is discarded before sending, so only the reply is counted. Reads then
            // fill ReceiveData until it is full or 10000 ms have passed since the call began. Each
            // read asks for at most the remaining bytes and never more than 1024. A read that
            // times out after 5000 ms is swallowed and counts as zero. For example, an 8-byte
            // ReceiveData that gets 5 and then 3 bytes returns 8; if only 5 arrive, 5 is returned
            // after the deadline.
            int num = 0;
            int ReceiveDataSize = ReceiveData.Length;
            int ReceiveNum = 0;




            byte[] ReceiveBuffer = new byte[1024];
            DateTime start = DateTime.Now;

            if (!comPort.IsOpen)
            {
                throw new Exception("已断开");
            }
            //通知串口 要发送数据
            ReceiveEventFlag = true;

            comPort.DiscardInBuffer();
            comPort.Write(SendData, 0, SendData.Length);

            while (num < ReceiveDataSize && start.AddMilliseconds(10000) >= DateTime.Now)
            {
                try
                {
                    ReceiveNum = 0;
                    ReceiveNum = comPort.Read(ReceiveBuffer, 0, Math.Min(ReceiveBuffer.Length, ReceiveDataSize - num));
                }
                catch (TimeoutException)
                {
                }
                if (ReceiveNum != 0)
                {
                    //数据copy
                    Array.Copy(ReceiveBuffer, 0, ReceiveData, num, ReceiveNum);
                    num += ReceiveNum;
                    System.Threading.Thread.Sleep(20);
                }

            }

            //通知串口 发送数据已发完
            ReceiveEventFlag = false;

            return num;
        }

        /// <summary>
        /// 接收串口信息
        /// </summary>
        /// <param name="Overtime"></param>
        /// <returns></returns>
        public byte[] ReceiveData(int Overtime)
        {

            // Clears pending input, then does one Read into a 1024-byte buffer and trims the
            // buffer to the count read. Read waits for at least one byte and throws
            // TimeoutException after the 5000 ms ReadTimeout.
            byte[] ReceiveData = new byte[1024];

            if (!comPort.IsOpen)
            {
                throw new Exception("已断开");
            }
            //通知串口 要发送数据
            ReceiveEventFlag = true;

            comPort.DiscardInBuffer();

            int num = comPort.Read(ReceiveData, 0, ReceiveData.Length);

            Array.Resize(ref ReceiveData, num);

            return ReceiveData;
        }




        /// <summary>
        /// 检查是否存在指定的串口
        /// </summary>
        /// <param name="port_name"></param>
        /// <returns></returns>
        public static bool Exists(string port_name)
        {
            // Exact, case-sensitive comparison against the port names the system reports.
            foreach (string _portName in SerialPort.GetPortNames())
            {
                if (_portName == port_name)
                {
                    return true;
                }
            }
            return false;
        }

        #region IDev 成员

        public string DevName
        {
            get { return this._portName; }
        }

        #endregion

        #region IDev 成员




        /// <summary>
        /// Command lists are not printed through this class; the call throws NotSupportedException.
        /// </summary>
        public void PrinterData(List<PirntCommands> 打印指令)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
	
	
	/// <summary>
	/// 串口事件参数类
	/// </summary>
	public class DataReceivedEventArgs : EventArgs
	{
		/// <summary>
		/// Holds received text, serial error text or exception text, each as a single string.
		/// </summary>
		public string DataReceived;
		public DataReceivedEventArgs(string m_DataReceived)
		{
			DataReceived = m_DataReceived;
		}
	}
	
}
