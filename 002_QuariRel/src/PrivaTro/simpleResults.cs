namespace PrivaTro
{
    /// <summary>
    /// content of simplequerydealinfor: one voucher's state and prices.
    /// </summary>
    public class simplequerydealinforReturnContent
    {
        public int status { get; set; }
        public int code { get; set; }
        public string message { get; set; }
        public decimal marketPrice { get; set; }
        public decimal price { get; set; }
    }

    /// <summary>
    /// One voucher's entry in the content of simpleconsume, which is keyed by serial number.
    /// </summary>
    public class simpleconsumeSingleResult
    {
        public int code { get; set; }
        public string message { get; set; }
    }
}
