/*
 * Builds Printer objects from settings strings, picking serial-port, socket or driver printers.
 * Each method rejects a null or whitespace-only string with ArgumentNullException, then reads
 * named values from it through ConnectionParse and passes them to the matching constructor.
 * WaitTime and Speed go through int.Parse, so a non-numeric value makes creation throw.
 */
using System;

namespace DRAVAREX.Printer
{
    public class PrinterFactory
    {
        public static Printer CreateComPrinter(string ComConnectioning,string FileName,string projectid)
        {
            if ((ComConnectioning ?? "").Trim().Length > 0)
            {
                // The gsorder flag is true only for the exact value "Y", so "y" or "N" gives
                // false.
                return new SerialPortPrinter(ComConnectioning, FileName, int.Parse(Evmetor.Util.ConnectionParse.ParseConnection(ComConnectioning, "WaitTime")), int.Parse(Evmetor.Util.ConnectionParse.ParseConnection(ComConnectioning, "Speed")), projectid, Evmetor.Util.ConnectionParse.ParseConnection(ComConnectioning, "gsorder") == "Y");
            }
            else
                throw new ArgumentNullException("配置字符串不存在!");
        }

        public static Printer CreateSocketPrinter(string SocketConnectioning, string FileName, string projectid)
        {
            if ((SocketConnectioning ?? "").Trim().Length > 0)
            {
                // Reads the same keys as the serial path, so one settings format serves both
                // printer kinds.
                return new SocketPortPrinter(SocketConnectioning, FileName, int.Parse(Evmetor.Util.ConnectionParse.ParseConnection(SocketConnectioning, "WaitTime")), int.Parse(Evmetor.Util.ConnectionParse.ParseConnection(SocketConnectioning, "Speed")), projectid, Evmetor.Util.ConnectionParse.ParseConnection(SocketConnectioning, "gsorder") == "Y");
            }
            else
                throw new ArgumentNullException("配置字符串不存在!");
        }

        public static Printer CreateDevicePrinter(string PrintName, string projectid)
        {
            if ((PrintName ?? "").Trim().Length > 0)
            {
                // The printer name comes from the "Print" key, and WaitTime and gsorder are not
                // read here.
                return new DriverPrinter(Evmetor.Util.ConnectionParse.ParseConnection(PrintName, "Print"), projectid, int.Parse(Evmetor.Util.ConnectionParse.ParseConnection(PrintName, "Speed")));
            }
            else
                throw new ArgumentNullException("配置字符串不存在!");
        }
    }
}
