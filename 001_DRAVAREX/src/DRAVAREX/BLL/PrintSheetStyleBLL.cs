/*
 * Loads and saves print-layout styles for each sheet type. Two separate sources are used: an XML
 * store addressed by paths built from UTILS settings, and a sheetstyle folder under the
 * application base. The XElement methods pick a customized XML file over the default one. Saving
 * writes only the customized copy, and resetting deletes it so the default is loaded again.
 * GetData scans the sheetstyle folder for a file matching the sheet type and page, again
 * preferring customer over default. It reads the font width from the file name and hands the file
 * to EvmetorFileAccess.GetSheetStyleFile to build the detail list.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;

namespace DRAVAREX.BLL
{
    /// <summary>
    /// 二代打印内容样式BLL
    /// </summary>
   public class PrintSheetStyleBLL
    {
       /// <summary>
       ///  获取列表数据
       /// </summary>
       /// <param name="PageId">页号</param>
       /// <param name="sheetType">单据类</param>
       /// <param name="FontWidth">字体宽度</param>
       /// <returns></returns>
       public static List<PrinterMOD.cybr_pr_format_detail> GetData(int PageId,int sheetType,out int FontWidth)
       {
           // The file name out value is thrown away, so the caller gets only the font width and
           // the list.
           string filename = "";
           return GetData(PageId, sheetType, out FontWidth, out filename);
       }
       /// <summary>
       /// 装入当前环境下的打印内核样式信息
       /// </summary>
       /// <param name="CurrentSheetType">单据规格</param>
       public static XElement GetElementByType(单据规格 CurrentSheetType)
       {
           XElement currentElements = null; 
           // GetfileName maps the sheet spec to a fixed base name, for example 单据规格.厨打80 gives
           // "3_80_42"; a value not listed there gives an empty name.
           string filename = GetfileName(CurrentSheetType);
           //如果系统客户化目录存在,优先使用该目录下对应的样式
           //判断客户目录是否存在
           if (File.Exists(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml"))
           {
               // The customized copy wins whenever it exists, so the default file is read only
               // when there is no customized file.
               currentElements = XElement.Load(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml");
           }
           //如果当前为空对象
           else if (currentElements == null && File.Exists(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容默认样式名称 + filename + ".xml"))
           {
               currentElements = XElement.Load(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容默认样式名称 + filename + ".xml");
           }
           // Still null here only when neither file exists, so callers get FileNotFoundException
           // and never a null element.
           if (currentElements == null)
           {
               throw new FileNotFoundException("打印格式文件不存在!");
           }
           return currentElements;
       }
       /// <summary>
       /// 获取列表数据
       /// </summary>
       /// <param name="PageId">页号</param>
       /// <param name="sheetType">单据类</param>
       /// <param name="FontWidth">字体宽度</param>
       /// <returns></returns>
       public static List<PrinterMOD.cybr_pr_format_detail> GetData(int PageId, int sheetType, out int FontWidth, out string Filename)
       {
           // Both out values are set first, so every return path, including the null ones, leaves
           // them as 0 and an empty string.
           FontWidth = 0;
           Filename = "";
          string path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle";
          // The folder is created on first use, so a fresh install reaches the empty-folder check
          // and returns null instead of throwing.
          if (!Directory.Exists(path))
          {
              Directory.CreateDirectory(path);
          }
          string[] files = Directory.GetFiles(path + "\\");
          if (files == null || files.Length == 0)
          {
              return null;
          }
          // Matches on the bare file name containing customer{sheetType}_{PageId}_. With sheetType
          // 3 and PageId 1, customer3_1_32.xml matches but customer3_11_32.xml does not. If
          // several files match, the first one in Directory.GetFiles order is used.
          var customEntity = files.FirstOrDefault(query => query.Substring(query.LastIndexOf('\\')+1).IndexOf("customer" + sheetType.ToString() + "_" + PageId.ToString() + "_")>=0);
          if ((customEntity ?? "").Trim().Length > 0)
          {
              string tmp = customEntity.Substring(customEntity.LastIndexOf('\\')+1);
              string[] tmp1 = tmp.Split('_');
              string tmp2 = tmp1[2];
              Filename = customEntity;
              // The width comes from the name: customer3_1_32.xml splits on '_' into customer3, 1
              // and 32.xml, and the text before the dot gives 32. A part that is not a number
              // makes int.Parse throw.
              FontWidth = int.Parse(tmp2.Split('.')[0]);
              return DRAVAREX.Printer.EvmetorFileAccess.GetSheetStyleFile(customEntity);
          }
          // Default files are searched only when no customized file matched, and they use the same
          // pattern and width parsing.
          var defaultEntity = files.FirstOrDefault(query => query.Substring(query.LastIndexOf('\\') + 1).IndexOf("default" + sheetType.ToString() + "_" + PageId.ToString() + "_") >= 0);
          if ((defaultEntity ?? "").Trim().Length > 0)
          {
              string tmp = defaultEntity.Substring(defaultEntity.LastIndexOf('\\') + 1);
              string[] tmp1 = tmp.Split('_');
              string tmp2 = tmp1[2];
              Filename = defaultEntity;
                FontWidth = int.Parse(tmp2.Split('.')[0]);
              return DRAVAREX.Printer.EvmetorFileAccess.GetSheetStyleFile(defaultEntity);
          }
          // Null here means the folder holds files, but none of them is for this sheet type and
          // page.
          return null;
       }
       public static List<PrinterMOD.cybr_pr_format_detail> GetData(int PageId, int sheetType, out string Filename)
       {
           int FontWidth = 0;
           // The font width is dropped, so this overload returns only the full path of the chosen
           // file.
           return GetData(PageId, sheetType, out FontWidth, out Filename);
       }
       /// <summary>
       /// 保存特定的单据样式
       /// </summary>
       /// <param name="CurrentSheetType">当前单据规格</param>
       /// <param name="currentElements">XElement对象</param>
       public static void SaveElementByType(单据规格 CurrentSheetType, XElement currentElements)
       {
           string filename = GetfileName(CurrentSheetType);
           //如果客户目录已经存在,则先删除
           if (File.Exists(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml"))
           {
               // The existing customized file is deleted before saving, and the default file is
               // never written, so it stays available for a reset.
               File.Delete(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml");
           }
           currentElements.Save(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml");
       }

       private static string GetfileName(单据规格 CurrentSheetType)
       {
           string filename = "";
           switch (CurrentSheetType)
           {
               case 单据规格.厨打58:
                   filename = "3_58_32";
                   break;
               case 单据规格.厨打76:
                   filename = "3_76_40";
                   break;
               case 单据规格.厨打80:
                   filename = "3_80_42";
                   break;
               case 单据规格.出品58:
                   filename = "4_58_32";
                   break;
               case 单据规格.出品76:
                   filename = "4_76_40";
                   break;
               case 单据规格.出品80:
                   filename = "4_80_42";
                   break;
               default:
                   break;
           }
           return filename;
       }
        /// <summary>
        /// 重置打印格式为缺省格式
        /// </summary>
        /// <param name="CurrentSheetType"></param>
       public static XElement ResetSheetStyleFile(单据规格 CurrentSheetType)
        {
            string filename = GetfileName(CurrentSheetType);
            //如果客户目录已经存在,则先删除
            if (File.Exists(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml"))
            {
                // With the customized file gone, GetElementByType falls back to the default file;
                // if that file is also missing, this call throws FileNotFoundException.
                File.Delete(DRAVAREX.UTILS.打印内容样式路径 + DRAVAREX.UTILS.打印内容客户化样式名称 + filename + ".xml");
            }
            return GetElementByType(CurrentSheetType);
        }
    }
}
