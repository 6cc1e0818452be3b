using System.Xml.Linq;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// The kitchen ticket format editor.
    /// </summary>
    public interface IPrinterPageSetEditView : IView<PrinterPageSetEditPresenter>
    {
        void SetData(XElement Details);
        void Successed();
    }

    /// <summary>
    /// The bill, summary and take-out format editor (PrinterPageSetEdit3).
    /// </summary>
    public interface IPrinterPageSetEditView2 : IView<PrinterPageSetEditPresenter2>
    {
        void SetData(XElement Details);
        void Successed();
    }
}
