/*
 * Draws lists of printer commands as Windows print jobs. PrinterData stores the list and calls
 * PrintDocument.Print. The PrintPage handler then draws one page per "初始化打印机"-led group through
 * DrawFontSheet.CreateSheet until the list is used up, and EndPrint drops the list. OpenPort sets
 * the printer name and attaches the handler, so it must come before PrinterData. ClosePort
 * detaches the handler and disposes the document.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using DRAVAREX.PrintSheetCreate;
using System.Drawing;

namespace DRAVAREX.Printer
{
    public class DriverUtil : IDev
    {
        PrintDocument printDocumenter;
        /// <summary>
        /// StandardPrintController spools pages without the progress dialog that PrintDocument's
        /// default controller shows.
        /// </summary>
        PrintController printController = new StandardPrintController();
        List<Printer.PirntCommands> page指令
            = new List<Printer.PirntCommands>();
        private List<Printer.PirntCommands> 打印指令;
        private string mPrinterName;
        /// <summary>
        /// The index in 打印指令 of the next command to draw. It carries over between PrintPage calls
        /// of one job and goes back to 0 after the last page.
        /// </summary>
        private int currentIdex;
        public DriverUtil(string PrinterName)
        {
            printDocumenter = new PrintDocument();
            printDocumenter.PrintController = printController;
            mPrinterName = PrinterName;
            printDocumenter.EndPrint += new PrintEventHandler(printDocumenter_EndPrint);
        }

        void printDocumenter_EndPrint(object sender, PrintEventArgs e)
        {
            打印指令 = null;
        }

        private void printDocumenter_PrintPage(object sender, PrintPageEventArgs e)
        {
            page指令.Clear();
            bool canPrint = false;
            // Uses the same grouping as DriverPrinter.Print. For [初始化打印机, A, 初始化打印机, B], page one
            // takes indices 0–1 and leaves currentIdex at 2, and page two takes 2–3.
            for (int i = currentIdex; i < 打印指令.Count; i++)
            {
                if (打印指令[i].Command == "初始化打印机")
                {
                    if (canPrint)
                        break;
                }
                page指令.Add(打印指令[currentIdex]);
                canPrint = true;
                currentIdex++;
            }
            DrawFontSheet.CreateSheet(page指令, e.Graphics); ;
            // Reaching Count ends the job and rewinds currentIdex for the next PrinterData. Groups
            // from DriverPrinter.Print hold at most one marker, at their start, so each prints as
            // a single page.
            e.HasMorePages = currentIdex == 打印指令.Count ? false : true;
            currentIdex = currentIdex != 打印指令.Count ? currentIdex : 0;
        }

        #region IDev 成员
        public void OpenPort()
        {
            printDocumenter.PrinterSettings.PrinterName = mPrinterName;
            printDocumenter.DefaultPageSettings.Landscape = false;
            // Removing the handler first stops a repeated OpenPort from attaching it twice, which
            // would run the paging logic twice per page.
            printDocumenter.PrintPage -= new PrintPageEventHandler(printDocumenter_PrintPage);
            printDocumenter.PrintPage += new PrintPageEventHandler(printDocumenter_PrintPage);
        }
        public void ClosePort()
        {
            printDocumenter.PrintPage -= new PrintPageEventHandler(printDocumenter_PrintPage);
            printDocumenter.PrinterSettings.PrinterName = null;
            // The PrintDocument is created only in the constructor, and nothing here recreates it
            // after this Dispose.
            printDocumenter.Dispose();
        }
        /// <summary>
        /// 打印函数：
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int WriteData(byte[] msg)
        {
            return 1;
        }

        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            throw new NotSupportedException();
        }

        public string DevName
        {
            get
            {
                return this.mPrinterName;
            }
        }

        public void PrinterData(List<Printer.PirntCommands> 打印指令)
        {
            this.打印指令 = 打印指令;
            // A new GUID gives each spooled job its own document name.
            printDocumenter.DocumentName = Guid.NewGuid().ToString();
            // Print raises PrintPage for each page and then EndPrint, which clears 打印指令. Without
            // OpenPort, no PrintPage handler draws the commands.
            printDocumenter.Print();
        }
        #endregion
    }
}
