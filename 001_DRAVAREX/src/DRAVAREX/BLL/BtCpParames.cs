using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    /// <summary>
    /// 保存基站参数
    /// </summary>
    public class BtCpParames : AccessorBase<cybr_bt_cp, PrinterSetContext>
    {
    }
}
