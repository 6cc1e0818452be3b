/*
 * Starts the program by running MainForm's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace DRAVAREX
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
