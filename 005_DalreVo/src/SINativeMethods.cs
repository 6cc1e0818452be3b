using System;
using System.Runtime.InteropServices;

/// <summary>
/// user32 calls the pay windows use to bring themselves to the front.
/// </summary>
public static class SINativeMethods
{
    [DllImport("user32", EntryPoint = "FindWindow", CharSet = CharSet.Ansi)]
    public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32", EntryPoint = "SetForegroundWindow")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);
}
