using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QuariRel.Tests
{
    /// <summary>
    /// Does a till's part: starts the PayServer stand-in (unless one already answers), writes
    /// DPPayInput.ini beside a copy of QuariRel.exe, runs it with 127.0.0.1 and reads
    /// DPPayResult.ini back.
    /// </summary>
    public sealed class Till : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "till-" + Guid.NewGuid().ToString("N"));
        readonly Process server;

        public Till()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Dir);
            foreach (string f in Directory.GetFiles(bin).Where(f => !Path.GetFileName(f).StartsWith("xunit") && !Path.GetFileName(f).StartsWith("Microsoft.")))
                File.Copy(f, Path.Combine(Dir, Path.GetFileName(f)));
            if (Answers()) return;
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "PayServer.exe") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Answers(); i++) Thread.Sleep(100);
        }

        static bool Answers()
        {
            try { using (new TcpClient("127.0.0.1", 18711)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>Runs one job; "keys" fills [DPPay]; "whileOpen" acts on the window (xdotool).</summary>
        public Dictionary<string, string> Run(string keys, Action whileOpen = null, string arg = "127.0.0.1")
        {
            File.WriteAllText(Path.Combine(Dir, "DPPayInput.ini"), "[DPPay]\r\n" + keys.Replace(";", "\r\n") + "\r\n");
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "QuariRel.exe") + "\" " + arg) { WorkingDirectory = Dir, UseShellExecute = false});
            whileOpen?.Invoke();
            if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException("QuariRel did not end"); }
            string result = Path.Combine(Dir, "DPPayResult.ini");
            return File.Exists(result) ? File.ReadAllLines(result).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
        }

        /// <summary>A test's own call to the stand-in: /control/paid, /control/voucher.</summary>
        public static void Control(string name, string json)
        {
            using (WebClient wc = new WebClient { Encoding = Encoding.UTF8 })
                wc.UploadString("http://127.0.0.1:18711/control/" + name, json);
        }

        /// <summary>Types into the window titled title and presses the keys (xdotool).</summary>
        public static void Xdo(string title, string text, params string[] keys)
        {
            for (int i = 0; i < 100 && !Tool("search --name . getwindowname %@").Split('\n').Contains(title); i++) Thread.Sleep(100);
            Thread.Sleep(300);
            if (text != null) Tool("type --delay 30 " + text);
            foreach (string k in keys) { Thread.Sleep(300); Tool("key " + k); }
        }

        static string Tool(string args)
        {
            Process x = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = x.StandardOutput.ReadToEnd();
            x.WaitForExit(20000);
            return output;
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited) server.Kill();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
