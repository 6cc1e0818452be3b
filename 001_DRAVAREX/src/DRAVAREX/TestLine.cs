namespace DRAVAREX
{
    /// <summary>
    /// One printer's line test result: commands sent, replies and their kinds, and the shares of
    /// the sends.
    /// </summary>
    public class TestLine
    {
        public string 打印机名 { get; set; }
        /// <summary>Seconds from the start to the stop of the test.</summary>
        public int 时长 { get; set; }
        public int 发送指令数 { get; set; }
        public int 返回状态数 { get; set; }
        public int 正常状态 { get; set; }
        public int 错误状态 { get; set; }
        public double 返回占比 { get; set; }
        public double 正常状态占比 { get; set; }
        public double 错误状态占比 { get; set; }
    }
}
