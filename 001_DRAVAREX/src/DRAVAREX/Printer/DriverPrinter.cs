/*
 * Sends a list of printer commands to a Windows printer. Print cuts the list into groups, each
 * starting at an "初始化打印机" command, and passes each group to DriverUtil as its own print job,
 * pausing after each one. Open must run before Print, because DriverUtil.OpenPort is what attaches
 * the page handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVAREX.Printer
{
    public class DriverPrinter:Printer
    {
        IDev util;
        public DriverPrinter(string Connection,string projectid,int printspeed)
            : base(0,printspeed,projectid)
        {
            util = new DriverUtil(Connection);
        }
        public override void Open()
        {
            util.OpenPort();
        }
        public override void Close()
        {
            util.ClosePort();
        }
        public override bool Print(List<PirntCommands> Content)
        {
            try
            {
                List<PirntCommands> t = new List<PirntCommands>();
                // i is the first command not yet grouped, and the inner loop advances it. For
                // example, [初始化打印机, A, 初始化打印机, B] gives the jobs [初始化打印机, A] and [初始化打印机, B].
                int i = 0;
                while (i < Content.Count)
                {
                    bool canPrint = false;
                    t.Clear();
                    for (int j = i; j < Content.Count; j++)
                    {
                        if (Content[j].Command == "初始化打印机")
                        {
                            // A marker opens a group only when it is the group's first command;
                            // any later marker closes the group.
                            if (canPrint)
                                break;
                        }
                        t.Add(Content[i]);
                        canPrint = true;
                        i++;
                    }
                    util.PrinterData(t);
                    // The pause also follows the last job: printspeed 2 waits 2000 ms each time.
                    // An empty list sends nothing and returns true.
                    System.Threading.Thread.Sleep(_printTimeSpeed * 1000);
                }
            }
            catch (Exception ex) { throw ex; }
            return true;
        }

        public override bool IsPrint()
        {
            // Skips the base self-check lookup, so this printer needs no state XML to be loaded.
            return true;
        }

        public override void 打印中的自检()
        {
            
        }
    }
}
