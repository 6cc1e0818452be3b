/*
 * Opens a serial port by its device path, reads its control block, clears the abort-on-error bit,
 * writes the block back and closes the handle. The port is opened with share mode 0, so this has
 * to run while no other handle holds the port. A failure to open, read or write raises an
 * IOException carrying the Win32 error as its HRESULT.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// Clears the "abort on error" flag of a Windows serial port, which otherwise makes every
    /// read and write fail after one line error until the port is reopened. Other systems have no
    /// such flag, and nothing is done there.
    /// </summary>
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            // Opens for read and write, unshared, as an existing device (3), with the overlapped
            // flag. The \\.\ device prefix also reaches ports numbered above COM9.
            IntPtr handle = CreateFile(@"\\.\" + portName, 0xC0000000, 0, IntPtr.Zero, 3, 0x40000000, IntPtr.Zero);
            // -1 is the invalid handle value that CreateFile returns on failure.
            if (handle == new IntPtr(-1))
            {
                throw new IOException("串口打开失败:" + portName, Marshal.GetHRForLastWin32Error());
            }
            try
            {
                Dcb dcb = new Dcb();
                // GetCommState needs DCBlength set to the structure's size.
                dcb.DCBlength = (uint)Marshal.SizeOf(typeof(Dcb));
                if (!GetCommState(handle, ref dcb))
                {
                    throw new IOException("读取串口设置失败:" + portName, Marshal.GetHRForLastWin32Error());
                }
                // Every other bit of Flags is written back exactly as it was read.
                dcb.Flags &= ~(1u << 14); // fAbortOnError
                if (!SetCommState(handle, ref dcb))
                {
                    throw new IOException("修改串口设置失败:" + portName, Marshal.GetHRForLastWin32Error());
                }
            }
            finally
            {
                // The handle is closed even when reading or writing the settings throws.
                CloseHandle(handle);
            }
        }

        /// <summary>
        /// Field order and sizes follow the Win32 DCB, whose one-bit options all share the Flags
        /// word; changing the order breaks the marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct Dcb
        {
            public uint DCBlength;
            public uint BaudRate;
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool GetCommState(IntPtr hFile, ref Dcb lpDCB);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetCommState(IntPtr hFile, ref Dcb lpDCB);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);
    }
}
