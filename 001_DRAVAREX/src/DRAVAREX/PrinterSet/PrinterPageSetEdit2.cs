namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// The bill ("2", 帐单 5xxx) and summary ("3", 总单 6xxx) format editor that MainForm opens:
    /// PrinterPageSetEdit3 over the 单据规格2 template and the cybr_net_u_set rows of that var_type.
    /// </summary>
    public class PrinterPageSetEdit2 : PrinterPageSetEdit3
    {
        public PrinterPageSetEdit2(string SheetType, PageType PageType) : base(SheetType, PageType, true)
        {
        }
    }
}
