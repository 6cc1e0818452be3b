using System;
using System.Collections.Generic;
using Evmetor.Util;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// Printer on a serial port: status queries and print data share the one port, and commands
    /// and states come from the same XML files as a network printer's.
    /// </summary>
    public class SerialPortPrinter : SocketPortPrinter
    {
        public SerialPortPrinter(string Connection, string FileName, int waitTime, int printTimeSpeed, string projectid, bool isgsorder)
            : base(Connection, FileName, waitTime, printTimeSpeed, projectid, isgsorder)
        {
            this.getDataSocket = this.sendDataSocket = new SerialPort(new SerialPortUtil(
                ConnectionParse.ParseConnection(Connection, "Com"),
                ConnectionParse.ParseConnection(Connection, "Baudrate"),
                ConnectionParse.ParseConnection(Connection, "Parity"),
                ConnectionParse.ParseConnection(Connection, "SerialPortDatabits"),
                ConnectionParse.ParseConnection(Connection, "StopBits"),
                ConnectionParse.ParseConnection(Connection, "Handshake")));
        }

        /// <summary>
        /// SerialPortUtil reports 1 for a finished write; the printer counts bytes, so a finished
        /// write reports its length here.
        /// </summary>
        class SerialPort : IDev
        {
            readonly SerialPortUtil port;
            public SerialPort(SerialPortUtil port) { this.port = port; }
            public void OpenPort() { port.OpenPort(); }
            public void ClosePort() { port.ClosePort(); }
            public int WriteData(byte[] msg) { port.WriteData(msg); return msg.Length; }
            public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime) { return port.SendCommand(SendData, ref ReceiveData, Overtime); }
            public string DevName { get { return port.DevName; } }
            public void PrinterData(List<PirntCommands> 打印指令) { port.PrinterData(打印指令); }
        }
    }
}
