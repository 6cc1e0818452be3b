/*
 * Finds, saves and resets XML print-layout files for the bill kinds in 单据规格2. GetfileName turns
 * the kind into a style name, and every path is UTILS.打印内容样式路径2 plus a prefix, that name and
 * ".xml". Loading prefers the file with the customized prefix and falls back to the default
 * prefix. Saving and resetting touch only the customized file, so after a reset the next load
 * returns the default layout.
 */
using System.IO;
using System.Xml.Linq;
using DRAVAREX.DAL;

namespace DRAVAREX.BLL
{
    public class PrintSheetStyleBLL2
    {

        public static XElement GetElementByType(单据规格2 CurrentSheetType)
        {
            XElement ret = null;
            string styleName = GetfileName(CurrentSheetType);

            // Example: 帐单80 maps to "5_80_42", so the file checked first is the customized prefix
            // followed by "5_80_42.xml".
            if (File.Exists(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml"))
            {
                ret = XElement.Load(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml");
            }
            else if (ret == null && File.Exists(UTILS.打印内容样式路径2 + UTILS.打印内容默认样式名称 + styleName + ".xml"))
            {
                ret = XElement.Load(UTILS.打印内容样式路径2 + UTILS.打印内容默认样式名称 + styleName + ".xml");
            }

            // When neither the customized nor the default file exists, the caller gets a
            // FileNotFoundException instead of null.
            if (ret == null)
            {
                throw new FileNotFoundException("打印格式文件不存在!");
            }

            return ret;
        }

        public static void SaveElementByType(单据规格2 CurrentSheetType, XElement currentElements)
        {
            string styleName = GetfileName(CurrentSheetType);

            // The old customized file is removed before the new one is written, and the default
            // file is never changed here.
            if (File.Exists(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml"))
            {
                File.Delete(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml");
            }
            currentElements.Save(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml");
        }

        private static string GetfileName(单据规格2 CurrentSheetType)
        {
            string ret = "";

            switch (CurrentSheetType)
            {
                case 单据规格2.帐单58:
                    ret = "5_58_32";
                    break;
                case 单据规格2.帐单76:
                    ret = "5_76_40";
                    break;
                case 单据规格2.帐单80:
                    ret = "5_80_42";
                    break;
                case 单据规格2.总单58:
                    ret = "6_58_32";
                    break;
                case 单据规格2.总单76:
                    ret = "6_76_40";
                    break;
                case 单据规格2.总单80:
                    ret = "6_80_42";
                    break;
                case 单据规格2.外卖单58:
                    ret = "7_58_32";
                    break;
                case 单据规格2.外卖单76:
                    ret = "7_76_40";
                    break;
                case 单据规格2.外卖单80:
                    ret = "7_80_42";
                    break;
                // A kind with no case keeps the empty name, so the path ends in just the prefix
                // and ".xml".
                default:
                    break;
            }

            return ret;

        }

        public static XElement ResetSheetStyleFile(单据规格2 CurrentSheetType)
        {
            string styleName = GetfileName(CurrentSheetType);
            if (File.Exists(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml"))
            {
                File.Delete(UTILS.打印内容样式路径2 + UTILS.打印内容客户化样式名称 + styleName + ".xml");
            }
            // With the customized file gone, this load reads the default file, or throws if that
            // file is missing too.
            return GetElementByType(CurrentSheetType);
        }
    }
}
