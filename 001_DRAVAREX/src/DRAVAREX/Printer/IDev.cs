using System.Collections.Generic;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// A printer port (TCP socket, serial port or Windows driver) as the printers use it.
    /// </summary>
    public interface IDev
    {
        void OpenPort();
        void ClosePort();
        /// <summary>Sends the bytes and returns how many were sent.</summary>
        int WriteData(byte[] msg);
        /// <summary>Sends a command and reads the reply into ReceiveData; returns the bytes read.</summary>
        int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime);
        string DevName { get; }
        void PrinterData(List<Printer.PirntCommands> 打印指令);
    }

    public delegate void DataReceivedEventHandler(DataReceivedEventArgs e);
}
