/*
 * Carries one printer status message: the project id in PrintName, plus the command, state, time
 * and PrintMsgType. Printer raises it to PrinterStateDel handlers through StateDel.
 */
using System;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
    public class PrintMsgArgs
    {
        public PrintMsgType ArgsType { get; set; }
        public string PrintName { get; set; }
        public string CommandContent { get; set; }
        public string CurrentState { get; set; }
        public DateTime ExecteTime { get; set; }
        public string CommandName { get; set; }
    }

    /// <summary>
    /// Listener for printer status messages (Printer.StateDel, PrinterSheetTaskManager).
    /// </summary>
    public delegate void PrinterStateDel(PrintMsgArgs args);
}
