/*
 * Loads, saves or resets the XML print-sheet style for a 单据规格2 value through PrintSheetStyleBLL2
 * and reports the outcome to the view via SetData or Successed. Load and reset take an integer
 * page id and silently return when it isn't a defined enum value.
 */
using System;
using System.Xml.Linq;
using DRAVAREX.BLL;
using DRAVAREX.DAL;

namespace DRAVAREX.PrinterSet
{
    public class PrinterPageSetEditPresenter3
    {
        private IPrinterPageSetEditView2 iview;
        public PrinterPageSetEditPresenter3(IPrinterPageSetEditView2 view)
        {
            this.iview = view;
        }
        public void SaveData(单据规格2 current单据, XElement currentXElement)
        {
            PrintSheetStyleBLL2.SaveElementByType(current单据, currentXElement);
            // Reached only if SaveElementByType returns without throwing.
            this.iview.Successed();
        }
        public void GetData(int PageId)
        {
            if (!Enum.IsDefined(typeof(单据规格2), PageId))
            {
                return;
            }
            XElement current = PrintSheetStyleBLL2.GetElementByType(
                (单据规格2)Enum.Parse(typeof(单据规格2), PageId.ToString()));
            this.iview.SetData(current);
        }

        public void RestData(int PageId)
        {
            if (!Enum.IsDefined(typeof(单据规格2), PageId))
            {
                return;
            }
            // Same check and conversion as GetData, but the view receives the element returned by
            // the reset.
            XElement current = PrintSheetStyleBLL2.ResetSheetStyleFile(
                (单据规格2)Enum.Parse(typeof(单据规格2), PageId.ToString()));
            this.iview.SetData(current);
        }
    }
}
