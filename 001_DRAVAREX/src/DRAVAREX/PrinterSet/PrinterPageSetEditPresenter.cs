/*
 * Loads, saves and resets the XML layout of a sheet spec picked by its enum value, passing the
 * resulting element to the view.
 */
using DRAVAREX.BLL;
using System;
using System.Xml.Linq;

namespace DRAVAREX.PrinterSet
{
    public class PrinterPageSetEditPresenter
    {
        IPrinterPageSetEditView iview;
        public PrinterPageSetEditPresenter(IPrinterPageSetEditView view)
        {
            iview = view;
        }

        public void SaveData(单据规格 current单据, XElement currentXElement)
        {
            PrintSheetStyleBLL.SaveElementByType(current单据, currentXElement);
            // Reached only if the save returns without throwing.
            iview.Successed();
        }

        public void GetData(int PageId)
        {
            // Ids that are no defined 单据规格 value return silently, leaving the view unchanged.
            if (!Enum.IsDefined(typeof(单据规格), PageId))
            {
                return;
            }
            XElement element = PrintSheetStyleBLL.GetElementByType((单据规格)Enum.Parse(typeof(单据规格), PageId.ToString()));
            iview.SetData(element);
        }

        public void RestData(int PageId)
        {
            if (!Enum.IsDefined(typeof(单据规格), PageId))
            {
                return;
            }
            // The reset returns the restored element, which is shown just as GetData does.
            XElement element = PrintSheetStyleBLL.ResetSheetStyleFile((单据规格)Enum.Parse(typeof(单据规格), PageId.ToString()));
            iview.SetData(element);
        }
    }
}
