using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

// The jobs share one X display (xdotool types into whatever has the focus): one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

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
        static Process running;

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

        /// <summary>Runs one DPPay job; "keys" fills [DPPay]; "whileOpen" acts on the window (xdotool).</summary>
        public Dictionary<string, string> Run(string keys, Action whileOpen = null, string arg = "127.0.0.1")
        {
            File.WriteAllText(Path.Combine(Dir, "DPPayInput.ini"), "[DPPay]\r\n" + keys.Replace(";", "\r\n") + "\r\n");
            Start("QuariRel.exe", arg, p => whileOpen?.Invoke());
            return Ini("DPPayResult.ini");
        }

        /// <summary>Runs examples/Till for WeChat with [Wxpay] filled from "keys"; returns what Main returned.</summary>
        public JObject Wx(string keys, Action<Process> whileOpen = null)
        {
            File.Delete(Path.Combine(Dir, "WxpayResult.ini"));
            File.WriteAllText(Path.Combine(Dir, "TillInput.ini"), "[Wxpay]\r\napp_name=POS\r\nsoftdog_id=12345678\r\nbranch_no=01\r\nmch_id=1900000109\r\nbody=条码支付-test\r\n"
                + keys.Replace(";", "\r\n") + "\r\n");
            string output = Start("Till.exe", "Wxpay TillInput.ini", whileOpen);
            return output.Trim().Length == 0 ? null : JObject.Parse(output);
        }

        public string Start(string exe, string args, Action<Process> whileOpen)
        {
            Process p = running = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, exe) + "\" " + args) { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardOutput = true });
            var output = p.StandardOutput.ReadToEndAsync();
            whileOpen?.Invoke(p);
            if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(exe + " did not end"); }
            return output.Result;
        }

        public Dictionary<string, string> Ini(string name)
        {
            string file = Path.Combine(Dir, name);
            return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
        }

        /// <summary>A test's own call to the stand-in: /control/paid, /control/voucher.</summary>
        public static void Control(string name, string json)
        {
            using (WebClient wc = new WebClient { Encoding = Encoding.UTF8 })
                wc.UploadString("http://127.0.0.1:18711/control/" + name, json);
        }

        public static string Paid(string key, string value)
        {
            Control("paid", "{\"" + key + "\":\"" + value + "\"}");
            return value;
        }

        /// <summary>
        /// Waits until a window whose title starts with title is shown and its program is idle,
        /// puts the pointer on it (with no window manager the keyboard follows the pointer), types text and presses the keys (xdotool),
        /// letting the program take each before the next. Returns the window.
        /// </summary>
        public static string Xdo(string title, string text, params string[] keys)
        {
            string id = null;
            for (Stopwatch sw = Stopwatch.StartNew(); id == null; Thread.Sleep(200))
            {
                // One name at a time: a multi-line label's name spans several output lines.
                foreach (string w in Tool("search --onlyvisible --name .").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    if (id == null && Tool("getwindowname " + w).StartsWith(title)) id = w;
                if (id == null && (sw.Elapsed.TotalSeconds > 90 || running.HasExited))
                    throw new TimeoutException("no window " + title + (running.HasExited ? " (program ended)" : "") + ": " + Tool("search --name . getwindowname %@").Replace("\n", "|"));
            }
            Idle();
            Tool("mousemove --sync --window " + id + " 20 20");
            Idle();
            if (text != null) { Tool("type --delay 50 " + text); Idle(); }
            foreach (string k in keys) { Tool("key " + k); Idle(); }
            return id;
        }

        /// <summary>Waits until the window is gone (a dialog answered).</summary>
        public static void Gone(string id)
        {
            for (Stopwatch sw = Stopwatch.StartNew(); Tool("search --onlyvisible --name .").Split('\n').Contains(id); Thread.Sleep(200))
                if (sw.Elapsed.TotalSeconds > 60) throw new TimeoutException("window " + id + " stays");
        }

        /// <summary>Waits (at most 30 s) until the running program used no CPU for half a second: it has taken its input.</summary>
        static void Idle()
        {
            Func<string> cpu = () => { try { return string.Join(" ", File.ReadAllText("/proc/" + running.Id + "/stat").Split(')')[1].Split(' ').Skip(12).Take(2)); } catch (Exception) { return ""; } };
            string last = cpu();
            for (Stopwatch sw = Stopwatch.StartNew(); sw.Elapsed.TotalSeconds < 30; )
            {
                Thread.Sleep(500);
                string now = cpu();
                if (now == last) return;
                last = now;
            }
        }

        static string Tool(string args)
        {
            Process x = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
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
