/*
 * Declares what PrinterSetPresenter can push into the printer project screen: the cybr_cp_project
 * rows, the new, edit, cancel and delete states, error text, and the choice lists for bill types,
 * serial port settings, cutters, bar codes, ticket templates and printer names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DRAVAREX.Common;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    public interface IPrinterSetView : IView<PrinterSetPresenter>
    {
        /// <summary>
        /// A BindingList raises ListChanged when rows are added or removed, so bound controls
        /// follow those changes.
        /// </summary>
        void SetDataList(BindingList<cybr_cp_project> DataList);
        void SetNewData();
        void SetEditData(int point);
        void SetCanCelEdit();
        void SetDelData(int point);
        void SetErrorInfo(string errorInfo);

        /// <summary>
        /// Bill types and serial port settings use initData; cutter and bar code types use
        /// initData1.
        /// </summary>
        void SetInitBillType(IList<initData> BillTypes);
        void SetInitPrintBaudRates(IList<initData> BaudRates);
        void SetInitPrintComs(IList<initData> Coms);
        void SetInitPrintHandshake(IList<initData> Handshakes);
        void SetInitPrintNums(IList<initData> Nums);
        void SetPrintComTypes(IList<initData> ComTypes);
        void SetPrintCutterTypes(IList<initData1> CutterTypes);
        void SetPrintBarCodeTypes(IList<initData1> BarCodeTypes);

        /// <summary>
        /// Templates offered for kitchen (CD), dispatch (CP), bill (CB), summary (AP) and take-out
        /// (WM) tickets.
        /// </summary>
        void SetInitCDSheetTypes(IList<cybr_pr_format> SheetTypes);
        void SetInitCPSheetTypes(IList<cybr_pr_format> SheetTypes);
        void SetInitCBSheetTypes(IList<cybr_pr_format> SheetTypes);
        void SetInitAPSheetTypes(IList<cybr_pr_format> SheetTypes);
        void SetInitWMSheetTypes(IList<cybr_pr_format> SheetTypes);
        /// <summary>
        /// Names of the installed driver printers, or one "无驱动" entry.
        /// </summary>
        void SetPrinterInfo(IList<string> Printers);
    }
}
