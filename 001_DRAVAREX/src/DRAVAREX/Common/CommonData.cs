/*
 * Supplies fixed pick lists for project and printer settings as key/display pairs. Most lists go
 * through GetDataByKey with a factory. The cutter and barcode lists use string keys, so their
 * factories are called directly, because the GetData delegate only yields int-keyed lists. Every
 * property read builds a new list, so callers can edit or bind one without affecting another.
 */
using System.Collections.Generic;

namespace DRAVAREX.Common
{
    public static class CommonData
    {
        /// <summary>
        /// Factory signature for the int-keyed lists passed to GetDataByKey.
        /// </summary>
        private delegate List<initData> GetData();

        public static List<initData> ProjectType
        {
            get
            {
                return GetDataByKey("ProjectType", GetProjectType);
            }
        }

        public static List<initData> PrintNums
        {
            get
            {
                return GetDataByKey("PrintNums", GetPrintNums);
            }
        }

        public static List<initData> PrintCom
        {
            get
            {
                return GetDataByKey("PrintCom", GetPrintComs);
            }
        }

        public static List<initData> PrintHandshake
        {
            get
            {
                return GetDataByKey("PrintHandshake", GetPrintHandshake);
            }
        }

        public static List<initData> PrintBaudRate
        {
            get
            {
                return GetDataByKey("PrintBaudRate", GetPrintBaudRate);
            }
        }

        public static List<initData> PrintSheetType
        {
            get
            {
                return GetDataByKey("PrintSheetType", GetPrintSheetType);
            }
        }
        /// <summary>
        /// The key is the single-letter code N, A or S, and DataShow holds its display text.
        /// </summary>
        public static List<initData1> PrintCutterType
        {
            get
            {
                return GetCutterType();
            }
        }


        public static List<initData1> PrintBarCodeType
        {
            get
            {
                return GetBarCodeType();
            }
        }

        #region private func
        /// <summary>
        /// Runs the given factory on every call, since the local starts null each time, and returns
        /// its list; a null factory yields null.
        /// </summary>
        private static List<initData> GetDataByKey(string Keys, GetData currentData)
        {
            List<initData> data = null;
            if (data == null)
            {
                if (currentData != null)
                {
                    data = currentData();
                };
            }
            return data;
        }



        private static List<initData> GetProjectType()
        {
            return new List<initData>()
           {
               new initData(1,"一菜一单"),
               new initData(2,"一小类一单"),
               new initData(3,"一大类一单"),
               new initData(4,"一桌一单")
           };
        }

        private static List<initData> GetPrintNums()
        {
            return new List<initData>()
           {
               new initData(1,"1份"),
               new initData(2,"2份"),
               new initData(3,"3份"),
               new initData(4,"4份")
           };
        }
        /// <summary>
        /// Builds 30 entries, COM1 to COM30, whose key is the port number; for example, i = 3 gives
        /// key 3 shown as "COM3".
        /// </summary>
        private static List<initData> GetPrintComs()
        {
            List<initData> data = new List<initData>();
            for (int i = 1; i <= 30; i++)
            {
                data.Add(new initData(i, "COM" + i));
            }
            return data;
        }

        private static List<initData> GetPrintHandshake()
        {
            return new List<initData>()
           {
               new initData(1,"无握手"),
               new initData(2,"Xon/Xoff"),
               new initData(3,"硬件握手")
           };
        }

        /// <summary>
        /// Here the key is the baud rate itself, so the selected key can be used as the rate with
        /// no lookup.
        /// </summary>
        private static List<initData> GetPrintBaudRate()
        {
            return new List<initData>()
           {
               new initData(1200,"1200"),
               new initData(2400,"2400"),
               new initData(4800,"4800"),
               new initData(9600,"9600"),
               new initData(19200,"19200"),
               new initData(38400,"38400"),
               new initData(57600,"57600")
           };
        }

        private static List<initData> GetPrintComType()
        {

            return new List<initData>(){
                new initData(1,"串口"),
                new initData(2,"网口"),
                new initData(3,"驱动")
            };
        }


        private static List<initData> GetPrintSheetType()
        {

            // Unlike the other int lists, this one starts at key 0 for the entry covering all
            // sheet types.
            return new List<initData>(){
                new initData(0,"全部"),
                new initData(1,"厨打"),
                new initData(2,"出品")
            };
        }

        private static List<initData1> GetCutterType()
        {

            return new List<initData1>(){
                new initData1("N","无"),
                new initData1("A","全切"),
                new initData1("S","半切")
            };
        }


        private static List<initData1> GetBarCodeType()
        {

            return new List<initData1>(){
                new initData1("N","无"),
                new initData1("Y","打印"),
                new initData1("L","仅打印条码字符")
            };
        }

        #endregion

        /// <summary>
        /// Like the others, reading this property builds the list again through GetDataByKey.
        /// </summary>
        public static List<initData> PrintComType
        {
            get
            {
                return GetDataByKey("PrintComType", GetPrintComType);
            }
        }




    }

    /// <summary>
    /// Int-keyed value/text pair; both properties stay settable after construction.
    /// </summary>
    public class initData
    {
        public initData(int key, string title)
        {
            DataKey = key;
            DataShow = title;

        }
        public int DataKey { get; set; }
        public string DataShow { get; set; }
    }
    /// <summary>
    /// Same pair shape with a string key, used by the cutter and barcode lists.
    /// </summary>
    public class initData1
    {
        public initData1(string key, string title)
        {
            DataKey = key;
            DataShow = title;

        }
        public string DataKey { get; set; }
        public string DataShow { get; set; }        
    }
}
