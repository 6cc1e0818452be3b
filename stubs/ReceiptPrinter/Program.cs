// Stands in for a network receipt printer (ESC/POS over raw TCP): print data on port 9100,
// status queries on port 4000. It answers the status commands the state sets send
// (DLE EOT n, GS r n, GS a n) with a ready printer's bytes and writes every job it receives
// as readable text (GB18030 decoded, control sequences dropped or shown simply) to a file.
//
//   mono ReceiptPrinter.exe <loopback address> [output file] [--paper-out]
//
// A job is what one connection on 9100 carries; each is appended to the output file
// (default receipt-<address>.txt) under a "=== job" line. --paper-out answers paper end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ReceiptPrinter
{
    static class Program
    {
        static string outFile;
        static bool paperOut;
        static int jobs;
        static readonly object fileLock = new object();
        static readonly Encoding gb = Encoding.GetEncoding("GB18030");

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ReceiptPrinter <loopback address> [output file] [--paper-out]");
                return 2;
            }
            IPAddress ip = IPAddress.Parse(args[0]);
            outFile = "receipt-" + args[0] + ".txt";
            foreach (string a in args)
            {
                if (a == "--paper-out") paperOut = true;
                else if (a != args[0]) outFile = a;
            }
            var data = new TcpListener(ip, 9100);
            var status = new TcpListener(ip, 4000);
            data.Start();
            status.Start();
            Console.WriteLine("listening on {0}:9100 and :4000, writing to {1}", ip, Path.GetFullPath(outFile));
            new Thread(() => Accept(status, false)) { IsBackground = true }.Start();
            Accept(data, true);
            return 0;
        }

        static void Accept(TcpListener listener, bool isData)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, isData)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Reads one connection to its end, answering status queries as they come.</summary>
        static void Serve(TcpClient client, bool isData)
        {
            var text = new StringBuilder();
            var line = new List<byte>();
            try
            {
                using (client)
                using (NetworkStream s = client.GetStream())
                {
                    var parser = new EscPos(s, line, text);
                    byte[] buf = new byte[4096];
                    int n;
                    while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    {
                        for (int i = 0; i < n; i++) parser.Feed(buf[i]);
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            if (line.Count > 0) text.AppendLine(gb.GetString(line.ToArray()));
            if (isData && text.ToString().Trim().Length > 0)
            {
                lock (fileLock)
                {
                    jobs++;
                    File.AppendAllText(outFile, "=== job " + jobs + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ===\n" + text, new UTF8Encoding(false));
                }
                Console.WriteLine("job {0}: {1} characters", jobs, text.Length);
            }
        }

        /// <summary>
        /// Byte-by-byte ESC/POS reader: text bytes gather into the current line, LF ends it,
        /// commands are skipped with their parameter bytes, status queries are answered.
        /// </summary>
        class EscPos
        {
            readonly Stream s;
            readonly List<byte> line;
            readonly StringBuilder text;
            readonly List<byte> cmd = new List<byte>();
            int need;          // parameter bytes still to skip for the command in cmd
            bool barcode;      // inside GS k m d1..dk NUL
            int barcodeLen = -1;

            public EscPos(Stream s, List<byte> line, StringBuilder text)
            {
                this.s = s; this.line = line; this.text = text;
            }

            public void Feed(byte b)
            {
                if (barcode)
                {
                    // GS k m: data up to NUL (m < 65) or a length byte and that many bytes.
                    if (barcodeLen == -2) { barcodeLen = b; if (b == 0) EndBarcode(); return; }
                    if (barcodeLen == -1 && b == 0) { EndBarcode(); return; }
                    line.Add(b);
                    if (line.Count == barcodeLen) EndBarcode();
                    return;
                }
                if (cmd.Count > 0)
                {
                    cmd.Add(b);
                    if (cmd.Count == 2) need = Params(cmd[0], cmd[1], cmd);
                    else need--;
                    if (need <= 0 && cmd.Count >= 2) Done();
                    return;
                }
                switch (b)
                {
                    case 0x0A: EndLine(); break;
                    case 0x1B: case 0x1C: case 0x1D: case 0x10: cmd.Add(b); break;
                    default:
                        if (b >= 0x20) line.Add(b);
                        break;
                }
            }

            void EndLine()
            {
                text.AppendLine(gb.GetString(line.ToArray()).TrimEnd());
                line.Clear();
            }

            void EndBarcode()
            {
                text.AppendLine("[barcode " + Encoding.ASCII.GetString(line.ToArray()) + "]");
                line.Clear();
                barcode = false;
            }

            /// <summary>Number of parameter bytes after the two command bytes.</summary>
            static int Params(byte a, byte b, List<byte> cmd)
            {
                if (a == 0x1B)
                {
                    switch ((char)b)
                    {
                        case '@': case '2': case '<': return 0;
                        case 'p': return 3;
                        case 'B': case '*': return 2;
                        case 'D': return 0; // tab stops, NUL-terminated: handled as plain bytes after
                        default: return 1;
                    }
                }
                if (a == 0x1C)
                {
                    switch ((char)b)
                    {
                        case '&': case '.': return 0;
                        case 'p': return 2;
                        default: return 1;
                    }
                }
                if (a == 0x1D)
                {
                    switch ((char)b)
                    {
                        case 'V': return 1; // m; for m >= 65 one more byte, added in Done
                        case 'L': case 'W': return 2;
                        case 'k': return 1;
                        default: return 1;
                    }
                }
                if (a == 0x10)
                {
                    return b == 0x04 || b == 0x05 ? 1 : b == 0x14 ? 3 : 0;
                }
                return 0;
            }

            void Done()
            {
                byte a = cmd[0], b = cmd[1];
                byte p = cmd.Count > 2 ? cmd[2] : (byte)0;
                if (a == 0x1D && b == 'V' && p >= 65 && cmd.Count == 3) { need = 1; return; }
                cmd.Clear();
                if (a == 0x10 && b == 0x04)
                {
                    // DLE EOT n: one status byte; bits 1 and 4 are always set.
                    byte r = 0x12;
                    if (paperOut && p == 4) r |= 0x60;
                    if (paperOut && p == 2) r |= 0x20;
                    Answer(new[] { r });
                }
                else if (a == 0x1D && b == 'r')
                {
                    Answer(new[] { (byte)(paperOut && p == 1 ? 0x0F : 0x00) });
                }
                else if (a == 0x1D && b == 'a')
                {
                    // Automatic status back: four bytes, paper end in the third.
                    Answer(new byte[] { 0x10, 0x00, (byte)(paperOut ? 0x0C : 0x00), 0x00 });
                }
                else if (a == 0x1D && b == 'V')
                {
                    if (line.Count > 0) EndLine();
                    text.AppendLine("-------- cut --------");
                }
                else if (a == 0x1B && b == 'd')
                {
                    if (line.Count > 0) EndLine();
                    for (int i = 0; i < p; i++) text.AppendLine();
                }
                else if (a == 0x1D && b == 'k')
                {
                    if (line.Count > 0) EndLine();
                    barcode = true;
                    barcodeLen = p >= 65 ? -2 : -1;
                }
            }

            void Answer(byte[] reply)
            {
                s.Write(reply, 0, reply.Length);
                s.Flush();
            }
        }
    }
}
