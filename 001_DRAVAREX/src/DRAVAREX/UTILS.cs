/*
 * Holds shared read-only paths under the application's base directory for print task folders,
 * style folders and a print-content XML file, along with two style names, and supplies the font
 * used for printing. Every path is fixed when the class is first used.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;

namespace DRAVAREX
{
    public static class UTILS
    {

        #region 静态全局变量
        public readonly static string 打印任务路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintTaskDir\\";
        public readonly static string 打印内容命令完全路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle\\PrientContent.xml";
        public readonly static string 打印内容样式路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle\\";
        public readonly static string 打印内容默认样式名称 = "default";
        public readonly static string 打印内容客户化样式名称 = "customer";
        /// <summary>
        /// Returns the enum member's name, so any rename in the enum changes the result; an
        /// undefined numeric value comes back as its digits.
        /// </summary>
        public static string 获取单据规格名称(单据规格 当前规格)
        {
            return 当前规格.ToString();
        }
        private readonly static string 打印字体路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintFont\\printfont.TTF";
        /// <summary>
        /// Each call builds a new collection, loads the font file into it and returns the first
        /// family; a missing file makes AddFontFile throw.
        /// </summary>
        public static System.Drawing.FontFamily CurrentFamily()
        {
            System.Drawing.Text.PrivateFontCollection fontcol = new System.Drawing.Text.PrivateFontCollection();
            //Create a Private Font Collection

            fontcol.AddFontFile(UTILS.打印字体路径);
            //Add your font path here

            // Mono's libgdiplus draws no glyphs from a private font collection; there the same
            // family, installed on the system, is drawn instead.
            return Type.GetType("Mono.Runtime") != null ? new System.Drawing.FontFamily(fontcol.Families[0].Name) : fontcol.Families[0];
            //Get checked your font 
        }

        /// <summary>
        /// A second pair of task and style folders built the same way as the first.
        /// </summary>
        public readonly static string 打印任务路径2 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintTaskDir2\\";
        public readonly static string 打印内容样式路径2 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle2\\";
        #endregion
    }
}
