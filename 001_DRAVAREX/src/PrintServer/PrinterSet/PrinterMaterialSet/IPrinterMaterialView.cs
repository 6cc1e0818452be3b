/*
 * Declares a dish-print form contract with no presenter base interface. It fills printer and area
 * choices, initialises, saves records and reports errors or success.
 */
using System.Collections.Generic;
using DRAVAREX.Common;
using System.Windows.Forms;
using PrinterMOD;

namespace PrintServer.PrinterSet.PrinterMaterialSet
{
    public interface IPrinterMaterialView
    {

        void SetPrinterProject(IList<initData> CurrentProjects);
        void SetPrinterAreaProject(IList<initData> AreaProjects);
        void InitForm();


        void SaveOneData(cybr_cp_dish_print DishPrint);
        /// <summary>
        /// Here both the class and type numbers are strings.
        /// </summary>
        void SaveAllData(cybr_cp_dish_print DishPrint,string ClassNo ,string TypeNo, string DishName);

        void ErrorInfo(string errorInfo);
        void Sussccess();


    }
}
