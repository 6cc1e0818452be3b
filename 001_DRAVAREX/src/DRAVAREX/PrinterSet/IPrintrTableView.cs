/*
 * Declares the contract for a PrintTablePresenter-driven form: it shows printer and area choices,
 * saves one or many table print records, and reports errors or success.
 */
using System.Collections.Generic;
using DRAVAREX.Common;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    public interface IPrintrTableView:IView<PrintTablePresenter>
    {

        void SetPrinterProject(IList<initData> CurrentProjects);
        void SetPrinterAreaProject(IList<initData> AreaProjects);
        void InitForm();


        void SaveOneData(cybr_cp_table_print DishPrint);
        /// <summary>
        /// Unlike SaveOneData, this also takes an area number, a boolean flag and a dish name along
        /// with the record.
        /// </summary>
        void SaveAllData(cybr_cp_table_print DishPrint,string AreaNo,bool TypeNo, string DishName);

        void ErrorInfo(string errorInfo);
        void Sussccess();


    }

    public interface IfrmSetOrder
    {
        void SetList(System.Collections.Generic.IList<DRAVAREX.StateOperation.打印机基本蜂鸣器> 打印机基本蜂鸣器列表);
    }
}
