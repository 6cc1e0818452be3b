// The till's part, which the host program does: fill the pay info object from one INI section,
// field by field, point it at this machine, call the payment library's entry and print what it
// returns.   mono Till.exe <section> <input.ini>   section Wxpay: WeChat (005_DalreVo)
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using DalreVo;
using Newtonsoft.Json;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string section = args.Length > 0 ? args[0] : "Wxpay";
        string ini = Path.GetFullPath(args.Length > 1 ? args[1] : "TillInput.ini");
        object result;
        switch (section)
        {
            case "Wxpay":
                WxPayInfo wx = Fill(new WxPayInfo(), section, ini);
                wx.wxpay_serverip = "127.0.0.1";
                result = new EvmetorWxpayMain().Main(wx);
                break;
            default:
                Console.Error.WriteLine("unknown section " + section);
                return 2;
        }
        Console.WriteLine(JsonConvert.SerializeObject(result, Formatting.Indented));
        return 0;
    }

    /// <summary>
    /// Sets each property that has a key of the same name in the section.
    /// </summary>
    static T Fill<T>(T info, string section, string ini)
    {
        foreach (PropertyInfo p in typeof(T).GetProperties())
        {
            string v = SIIniFile.GetLocalSysParam(section, p.Name, "", ini);
            if (v == "" || !p.CanWrite) continue;
            p.SetValue(info, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, v)
                : Convert.ChangeType(v, p.PropertyType, CultureInfo.InvariantCulture));
        }
        return info;
    }
}
