namespace PrivaTro
{
    /// <summary>
    /// The body of every DPPay request: cv_content is the request object as JSON text,
    /// request_data its key fields joined by GM.sp and encrypted (MU.DllEncrypt), version the key
    /// version (MU.DllVersion).
    /// </summary>
    public class dpreq
    {
        public bool dptesturl { get; set; }
        public string session_id { get; set; }
        public string cv_content { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
    }

    /// <summary>
    /// The reply of every DPPay request: code 200 (or 1350) is success, content the result
    /// object as JSON text.
    /// </summary>
    public class ResultData
    {
        public int code { get; set; }
        public string msg { get; set; }
        public string content { get; set; }
    }
}
