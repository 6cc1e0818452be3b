using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

/// <summary>
/// Helpers shared by the payment parts (QuariRel, dorredex, ObneNex, DalreVo): server address,
/// HTTP posts, order numbers, QR images, top-most message boxes and exception details.
/// </summary>
public static partial class MU
{
    /// <summary>
    /// Seconds an HTTP post may take when the caller gives no timeout.
    /// </summary>
    public static int HttpTimeOut = 30;

    /// <summary>
    /// Base address of the DPPay service on the given host, e.g. http://127.0.0.1:18711/dppay.
    /// </summary>
    public static string GMU(string ip)
    {
        return QuariRel.GM.phttp + "://" + ip + ":" + QuariRel.GM.serverPort + "/" + QuariRel.GM.ppath;
    }

    /// <summary>
    /// Posts a JSON body (UTF-8) and returns the response text. Network and HTTP errors throw.
    /// </summary>
    public static string HttpReq(string url, string json)
    {
        return HttpReq(url, json, HttpTimeOut);
    }

    public static string HttpReq(string url, string json, int timeOutSeconds)
    {
        byte[] data = Encoding.UTF8.GetBytes(json ?? "");
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        req.Method = "POST";
        req.ContentType = "application/json;charset=utf-8";
        req.Timeout = timeOutSeconds * 1000;
        req.ReadWriteTimeout = timeOutSeconds * 1000;
        req.ContentLength = data.Length;
        using (Stream s = req.GetRequestStream())
        {
            s.Write(data, 0, data.Length);
        }
        using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
        using (StreamReader sr = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
        {
            return sr.ReadToEnd();
        }
    }

    /// <summary>
    /// softdog_id (00000000 when blank), branch_no, flow_no and GM.RandomNoLen random digits.
    /// </summary>
    public static string MakeOrderNo(string softdog_id, string flow_no, string branch_no)
    {
        Random rd = new Random();
        string soddid = softdog_id;
        if (string.IsNullOrEmpty(soddid) || string.IsNullOrEmpty(soddid.Trim())) soddid = "00000000";
        string rdm = string.Empty;
        for (int i = 1; i <= QuariRel.GM.RandomNoLen; i++) { rdm += rd.Next(9).ToString(); }
        return soddid + branch_no + flow_no + rdm;
    }

    /// <summary>
    /// Saves the QR image of text as dp_qrcode\name.jpg beside the exe and returns its full path,
    /// or an empty string when the text is empty.
    /// </summary>
    public static string GenQrCode(string text, string name)
    {
        if (string.IsNullOrEmpty(text)) return string.Empty;
        QRCodeEncoder enc = new QRCodeEncoder();
        enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
        enc.QRCodeScale = 4;
        enc.QRCodeVersion = 0;
        enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
        string dir = Path.Combine(Application.StartupPath, "dp_qrcode");
        if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, name + ".jpg");
        using (Image image = enc.Encode(text))
        {
            image.Save(file, ImageFormat.Jpeg);
        }
        return file;
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static string GetTimeStamp(DateTime dt)
    {
        return ((long)(dt.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
    }

    /// <summary>
    /// Type, message and stack of an exception and of its inner exceptions, for the log.
    /// </summary>
    public static string GED(Exception ex)
    {
        StringBuilder sb = new StringBuilder();
        for (Exception e = ex; e != null; e = e.InnerException)
        {
            sb.AppendFormat("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", e.GetType().Name, e.Message, e.StackTrace);
        }
        return sb.ToString();
    }

    public static DialogResult ShowOK_top(string msg)
    {
        return ShowTop(msg, MessageBoxButtons.OK);
    }

    public static DialogResult ShowYNtop(string msg)
    {
        return ShowTop(msg, MessageBoxButtons.YesNo);
    }

    public static DialogResult ShowOKCancel_top(string msg)
    {
        return ShowTop(msg, MessageBoxButtons.OKCancel);
    }

    public static DialogResult ShowYesNoCancel_top(string msg)
    {
        return ShowTop(msg, MessageBoxButtons.YesNoCancel);
    }

    /// <summary>
    /// A message box owned by a top-most form, so it is not hidden behind the till's window.
    /// </summary>
    private static DialogResult ShowTop(string msg, MessageBoxButtons buttons)
    {
        using (Form owner = new Form())
        {
            owner.TopMost = true;
            owner.ShowInTaskbar = false;
            return MessageBox.Show(owner, msg, "提示", buttons);
        }
    }

    public static void DownLoadFile(string url, string fileFullName)
    {
        using (WebClient wc = new WebClient())
        {
            wc.DownloadFile(url, fileFullName);
        }
    }
}
