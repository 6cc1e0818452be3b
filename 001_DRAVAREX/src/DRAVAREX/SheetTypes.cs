namespace DRAVAREX
{
    /// <summary>
    /// Paper width in mm; MainForm parses it from the menu item tags "58", "76" and "80".
    /// </summary>
    public enum PageType
    {
        Page58 = 58,
        Page76 = 76,
        Page80 = 80
    }

    /// <summary>
    /// Kitchen ticket (3) and dispatch ticket (4) templates: the kind times 1000 plus 1, 2, 3 for
    /// 58, 76 and 80mm paper, the ids PrinterSetPresenter offers (3001 to 4003).
    /// </summary>
    public enum 单据规格
    {
        厨打58 = 3001,
        厨打76 = 3002,
        厨打80 = 3003,
        出品58 = 4001,
        出品76 = 4002,
        出品80 = 4003
    }
}

namespace DRAVAREX.DAL
{
    /// <summary>
    /// Bill (5), summary (6) and take-out (7) templates, numbered like 单据规格: PrinterPageSetEdit3
    /// builds the id as kind * 1000 + 1 + paper index, and PrinterSheetTaskManager keys them 5001 to 7003.
    /// </summary>
    public enum 单据规格2
    {
        帐单58 = 5001,
        帐单76 = 5002,
        帐单80 = 5003,
        总单58 = 6001,
        总单76 = 6002,
        总单80 = 6003,
        外卖单58 = 7001,
        外卖单76 = 7002,
        外卖单80 = 7003
    }
}
