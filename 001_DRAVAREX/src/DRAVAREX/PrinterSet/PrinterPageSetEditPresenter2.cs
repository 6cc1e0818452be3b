using System;
using System.Windows.Forms;

using DRAVAREX.BLL;
using DRAVAREX.DAL;
namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// Presenter, acts as a broker between models and view.
    /// </summary>
    public class PrinterPageSetEditPresenter2
    {
        private IPrinterPageSetEditView2 iview;


        /// <summary>
        /// Initializes a new instance of the PrinterPageSetEditPresenter2 class.
        /// </summary>
        /// <param name="view">ViewInterface to PrinterPageSetEdit</param>
        public PrinterPageSetEditPresenter2(IPrinterPageSetEditView2 view)
        {
            this.iview = view;
        }

        /// <summary>
        /// Invokes save method to save data of current tab. 
        /// </summary>
        /// <param name="current单据">Document type of current tab.</param>
        /// <param name="currentXElement">Layout data of current tab.</param>
        public void SaveData(单据规格2 current单据, System.Xml.Linq.XElement currentXElement)
        {
            PrintSheetStyleBLL2.SaveElementByType(current单据, currentXElement);
            // Successed is only reached when SaveElementByType returns without throwing.
            iview.Successed();
        }

        public void GetData(int PageId)
        {
            // An id that is not a defined 单据规格2 value is ignored without calling the view, so the
            // screen keeps its current layout.
            if (!Enum.IsDefined(typeof(单据规格2), PageId)) return;
            // Parse on the id's text yields the same member as a direct cast, since the id is
            // already known to be defined.
            System.Xml.Linq.XElement element = PrintSheetStyleBLL2.GetElementByType((单据规格2)Enum.Parse(typeof(单据规格2), PageId.ToString()));
            iview.SetData(element);
        }

        public void RestData(int PageId)
        {
            if (!Enum.IsDefined(typeof(单据规格2), PageId))
                return;
            // The layout returned by the reset is shown straight away, so the screen matches the
            // restored default.
            System.Xml.Linq.XElement element = PrintSheetStyleBLL2.ResetSheetStyleFile((单据规格2)Enum.Parse(typeof(单据规格2), PageId.ToString()));
            iview.SetData(element);
        }
    }
}
