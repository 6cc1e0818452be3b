// The till's part, which the host program does: fill the pay info object from one INI section,
// field by field, point it at this machine, call the payment library's entry and print what it
// returns.   mono Till.exe <section> <input.ini>   section Wxpay: WeChat (005_DalreVo),
// AlipayV2: Alipay 2.0 (004_ObneNex), Alipay: old Alipay (003_dorredex; InArgs 0 pay, 1 refund).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using DalreVo;
using dorredex;
using ObneNex;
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
            case "AlipayV2":
                AlipayV2PayInfo ali2 = Fill(new AlipayV2PayInfo(), section, ini);
                ali2.server_ip = "127.0.0.1";
                Ali2ReturnToProduct rt = new Ali2ReturnToProduct();
                new ObneNex.FrmMain(ali2, rt).ShowDialog();
                result = rt;
                break;
            case "Alipay":
                dorredex.GParam.WCFIP = "127.0.0.1";
                dorredex.GParam.InArgs = new[] { SIIniFile.GetLocalSysParam(section, "InArgs", "0", ini) };
                dorredex.GParam.AppName = "Till";
                FrmPayBarCode.payinfo = Fill(new PayInfo(), section, ini);
                FrmPayBarCode frm = new FrmPayBarCode();
                frm.ShowDialog();
                result = new { frm.IsCancel, FrmPayBarCode._returnMoney, FrmPayBarCode._returnMemo };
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
