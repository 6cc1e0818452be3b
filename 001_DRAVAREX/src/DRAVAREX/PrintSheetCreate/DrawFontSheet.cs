/*
 * Turns a print-format definition, one order master and its detail rows into kitchen ticket
 * output, either as a list of printer commands or as drawing on a Graphics surface. Format rows
 * are split by Ft_area into header '1', body '2' and end '3', ordered by Ft_no and grouped by
 * Ft_row_spacing, so each group forms one line layout (repeated per detail row in the body).
 * Command building passes its layout state (tracked size, column index, pending pieces) by ref
 * through getcontext and AddAllCommand, which packs each line into one content command whose
 * CommandStyle joins its pieces with ";;;". The Graphics renderers replay such a list, or draw
 * directly, moving a running rectangle downward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Evmetor.Util;
using DRAVAREX;
using BarcodeLib;
using System.Text.RegularExpressions;
using PrinterMOD;

namespace DRAVAREX.PrintSheetCreate
{
    /// <summary>
    /// The only static field is the font family; every overload takes its data and output target as
    /// arguments, so calls for different sheets share nothing else.
    /// </summary>
    public class DrawFontSheet
    {
        #region 打印字帖测试内容  FrmPrintFontSheet

        /// <summary>
        /// Font family for the Graphics renderers: the 9-point base font in CreateSheet(list,
        /// Graphics) and the 18-point fonts DrawStringPrint builds for sizes 8 and 81. It is
        /// assigned once, before any member of the class runs.
        /// </summary>
        static FontFamily currentFontFamily;

        /// <summary>
        /// Runs once before the class is first used; if UTILS.CurrentFamily throws, the type fails
        /// to initialize and every later call into DrawFontSheet throws
        /// TypeInitializationException.
        /// </summary>
        static DrawFontSheet()
        {
            currentFontFamily = DRAVAREX.UTILS.CurrentFamily();
        }
        /// <summary>
        /// Emits the commands that move the printer from the tracked size fontsize to the wanted
        /// size currentfontsize. Nothing is added when they match. Otherwise the active enlargement
        /// (8 or 81) is cancelled first, then the wanted one (8 or 81) is switched on; 9 and any
        /// other value add nothing in either switch, so they act as the plain size. Example: 81 to
        /// 8 adds both 81 cancel commands, then both 8 commands; 8 to 9 adds only the two 8
        /// cancels.
        /// </summary>
        static int 字体(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, int fontsize, int currentfontsize)
        {
            if (currentfontsize != fontsize)
            {
                switch (fontsize)
                {
                    case 8:
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "取消倍高", CommandDesc = "取消倍高", IsContent = false });
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "取消汉字倍高", CommandDesc = "取消汉字倍高", IsContent = false });
                        break;
                    case 81:
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "取消倍宽倍高", CommandDesc = "取消倍宽倍高", IsContent = false });
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "取消汉字倍宽倍高", CommandDesc = "取消汉字倍宽倍高", IsContent = false });
                        break;

                }

                switch (currentfontsize)
                {
                    case 8:
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "倍高", CommandDesc = "倍高", IsContent = false });
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "汉字倍高", CommandDesc = "汉字倍高", IsContent = false });
                        break;
                    case 81:
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "倍宽倍高", CommandDesc = "倍宽倍高", IsContent = false });
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "汉字倍宽倍高", CommandDesc = "汉字倍宽倍高", IsContent = false });
                        break;

                }
            }
            // Returned even when nothing was emitted, so callers that write fontsize = 字体(...)
            // always keep the last requested size as their tracked state.
            fontsize = currentfontsize;
            return fontsize;
        }

        /// <summary>
        /// Same change-tracking pattern for alignment: a command is added only when the wanted
        /// value differs from the tracked one. Values other than the three literals add no command
        /// yet still become the tracked value, because the assignment sits inside the inequality
        /// check, not inside the switch.
        /// </summary>
        static string 对齐方式(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, string fontpointx, string currentpointx)
        {
            if (fontpointx != currentpointx)
            { 
                switch (currentpointx)
                {
                    case "左对齐":
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符左对齐", CommandDesc = "字符左对齐", IsContent = false });
                        break;
                    case "右对齐":
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符右对齐", CommandDesc = "字符右对齐", IsContent = false });
                        break;
                    case "居中对齐":
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符居中", CommandDesc = "字符居中", IsContent = false });
                        break;

                }
                fontpointx = currentpointx;
            }
            return fontpointx;
        }

        /// <summary>
        /// Graphics entry point for a sheet: builds the whole command list with the
        /// command-building CreateSheet, then replays it onto e, so the drawn sheet follows the
        /// printed layout. The list is built with barcode mode 'Y', cutter code '1', no buzzer,
        /// black text, zero feed lines and an empty scheme name; FontWidth becomes the line width
        /// in character columns.
        /// </summary>
        public  static void CreateSheet(IList<cybr_pr_format_detail> currentInfos, cybr_u_cp cpmaster, IList<cybr_u_cp_detail> cpdetails, int FontWidth, Graphics e, bool 打印条码, IList<cybr_cp_orderdish_memo> cpdetailmemos)
        {
            List<Printer.Printer.PirntCommands> list = new List<Printer.Printer.PirntCommands>();
            // Cutter code '1' matches neither 'A' nor 'S', so no cut command is queued; a feed
            // count of 0 gives the feed command CommandDesc "0" and, because the dot loop needs a
            // positive count, no dot lines.
            CreateSheet(currentInfos, cpmaster, cpdetails, list, FontWidth, 'Y', '1', false, "2", Color.Black, 0, "", "", "", cpdetailmemos);
            CreateSheet(list, e);
        }

        /// <summary>
        /// Replays a command list onto e. Control commands only update the tracked size; content
        /// commands are drawn at the running rectangle, whose Height is the distance already used
        /// from the top. A content command is drawn as a barcode when CommandDesc is "条形码", as
        /// styled segments when CommandDesc starts with ";;;", and as a plain line otherwise.
        /// </summary>
        public static void CreateSheet(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, Graphics e)
        {
            // Line width in character columns, 32 unless a dash separator line says otherwise; the
            // per-column pixel width is derived from it.
            int fontwith = 32;
            Graphics newGraphicse = e;
            //以像素（GraphicsUnit.Pixel）为底层图形单位
            newGraphicse.PageUnit = GraphicsUnit.Pixel;

            newGraphicse.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            newGraphicse.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // Starting colour for the sheet: red when any control command's text contains "字符红色"
            // as a substring. Styled rows set the same brush per segment, so this colour holds
            // only until the first styled row.
            bool 红色 = 打印指令.Any(query => ((query.Command ?? "").IndexOf("字符红色") >= 0 && !query.IsContent));

            using (SolidBrush redBrush = new SolidBrush(红色 ? Color.Red : Color.Black))
            {
                using (Font CurrentFont = new Font(currentFontFamily, 9, FontStyle.Regular, GraphicsUnit.Point))
                {
                    using (StringFormat currentStringFormt = new StringFormat())
                    {
                        using (Pen blackPen = new Pen(redBrush))
                        {
                            // The first content line made only of dashes (regex ^-+$) is taken as
                            // the full-width separator and its length becomes the column count.
                            // Example: a 48-dash line sets fontwith to 48, so text is measured
                            // against 48 columns instead of 32.
                            DRAVAREX.Printer.Printer.PirntCommands temp = 打印指令.FirstOrDefault(query => { return query.IsContent && Regex.IsMatch(query.Command ?? "", @"^-+$"); });
                            if (temp != null)
                            {
                                fontwith = temp.Command.Length;
                            }
                            //绘图的起始位置
                            RectangleF currentRectangle = new RectangleF(0, 0, 0, 0);
                            // Tracked size for plain lines: 9 normal, 8 after "倍高", 81 after
                            // "倍宽倍高", back to 9 after either cancel. Only these exact texts change
                            // it, so the "汉字" variants have no effect here.
                            int fontsize = 9;
                            // Colour carried between styled rows through maxFont's ref parameter,
                            // so a colour token in one row still applies to the next styled row.
                            Color curcolor = 红色 ? Color.Red : Color.Black;
                            // Size of the last drawn segment; styled rows read its Width to place
                            // the next segment and its Height to advance the line.
                            SizeF size = new SizeF();
                            foreach (DRAVAREX.Printer.Printer.PirntCommands oneline in 打印指令)
                            {

                                if (!oneline.IsContent && oneline.Command == "倍宽倍高")
                                {
                                    fontsize = 81;
                                }
                                else if (!oneline.IsContent && oneline.Command == "倍高")
                                {
                                    fontsize = 8;
                                }
                                else if (!oneline.IsContent && oneline.Command == "取消倍高")
                                {
                                    fontsize = 9;
                                }
                                else if (!oneline.IsContent && oneline.Command == "取消倍宽倍高")
                                {
                                    fontsize = 9;
                                }
                                if (oneline.IsContent)
                                {
                                    // Barcode line: a Code 39 image encoded 1000 wide and 38
                                    // 96-dpi pixels high, converted to device pixels by pxTopx.
                                    // The bar width is then chosen so the whole code fits inside
                                    // the text width and is centred under it.
                                    if (oneline.CommandDesc == "条形码")
                                    {
                                        Barcode b = new Barcode();
                                        TYPE type = TYPE.CODE39;
                                        b.Alignment = AlignmentPositions.CENTER;
                                        b.IncludeLabel = false;
                                        b.LabelPosition = LabelPositions.BOTTOMCENTER;

                                        e.ResetTransform();
                                        // Pixel width of a full line of fontwith 'X' characters,
                                        // measured with no transform; the barcode and its caption
                                        // are fitted into this width.
                                        SizeF textsize = e.MeasureString("".PadLeft(fontwith, 'X'), CurrentFont);

                                        int miniwith = 38;
                                        using (Bitmap image = (Bitmap)b.Encode(type, oneline.Command, 1000, (int)pxTopx(newGraphicse.DpiY, miniwith)))
                                        {
                                            // Device pixels per 96-dpi pixel, truncated: 1 at 96
                                            // or 180 dpi, 2 at 203 dpi, 3 at 300 dpi. It caps the
                                            // width of one bar module.
                                            int shengWith = (int)(e.DpiX / 96.0);
                                            // Module width is the fitted width divided by the
                                            // number of characters in EncodedValue, then capped at
                                            // shengWith. Example: textsize 400 px and 200 encoded
                                            // characters give 398/200 = 1, so b.Width becomes
                                            // 1*200+2 = 202 and pleft is (400-202)/2 = 99.
                                            int maxWith = (int)(textsize.Width - 2) / b.EncodedValue.Length;
                                            maxWith = maxWith > shengWith ? shengWith : maxWith;
                                            b.Width = maxWith * b.EncodedValue.Length + 2;
                                            using (SolidBrush blackBrush = new SolidBrush(Color.Black))
                                            {
                                                float pwidth = textsize.Width;
                                                float pleft = (pwidth - b.Width) / 2;
                                                // Top edge is the running bottom of drawn content,
                                                // both parts truncated to whole pixels.
                                                float ptop = (int)currentRectangle.Height + (int)currentRectangle.Top;
                                                b.Draw_Print(newGraphicse, pleft, ptop);
                                                // The encoded text is drawn centred across the line,
                                                // starting b.Height plus 2 pixels below the barcode
                                                // top, in a box one barcode height tall.
                                                e.DrawString(oneline.Command ?? "", CurrentFont, redBrush, new RectangleF(2, (int)currentRectangle.Height + (int)currentRectangle.Top + 2 + (int)b.Height, textsize.Width - 2, (int)b.Height),
                                         new StringFormat() { Alignment = StringAlignment.Center });

                                            }
                                        }
                                        int height = b.Height;
                                    }
                                    else if (oneline.CommandDesc.IndexOf(";;;") == 0)
                                    {
                                        if ((oneline.CommandStyle ?? "").Length > 0)
                                        {
                                            // RemoveEmptyEntries drops the empty strings left by
                                            // consecutive separators, so ";;;;;;.;;;;;;" yields
                                            // just ".".
                                            string[] barr = oneline.CommandStyle.Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                                            if (barr.Length > 0)
                                            {
                                                int newMaxFontSize = 0;
                                                List<printStruct> listStructFont = maxFont(barr, out newMaxFontSize, fontsize, ref curcolor);
                                                RectangleF barrFontRectangle = new RectangleF();
                                                barrFontRectangle.X = currentRectangle.X;
                                                barrFontRectangle.Height = currentRectangle.Height;
                                                // Reset so the first segment starts exactly at
                                                // currentRectangle.X.
                                                size.Width = 0;
                                                size.Height = 0;
                                                int lastSize = 0;
                                                foreach (var strfont in listStructFont)
                                                {

                                                    // Every segment, control or text, sets the shared
                                                    // brush colour, so plain lines after this row keep
                                                    // the colour of its last segment.
                                                    redBrush.Color = strfont.fontcolor;
                                                    barrFontRectangle.X = barrFontRectangle.X + size.Width;
                                                    lastSize = strfont.fontSize;
                                                    // Each segment is drawn with the row's maximum size,
                                                    // which lets DrawStringPrint drop size-9 text to
                                                    // line up with taller neighbours; control tokens
                                                    // arrive with an empty fontName.
                                                    DrawStringPrint(strfont.fontName, e, fontwith, CurrentFont, redBrush, strfont.fontSize, ref barrFontRectangle, newMaxFontSize, out  size);
                                                    // Later plain lines inherit the size of the row's
                                                    // last segment.
                                                    fontsize = strfont.fontSize; ;
                                                }
                                                currentRectangle.X = 0;
                                                // Line advance: the last segment's height, doubled
                                                // when that segment was size 9 in a row whose
                                                // maximum is larger, because DrawStringPrint pushed
                                                // such text down by one 9-size line. Example:
                                                // segments at 81 then 9 give newMaxFontSize 81 and
                                                // lastSize 9, so Height grows by two 9-size heights.
                                                if (lastSize == newMaxFontSize || lastSize != 9)
                                                {
                                                    currentRectangle.Height = currentRectangle.Height + size.Height;
                                                }
                                                else
                                                {
                                                    currentRectangle.Height = currentRectangle.Height + size.Height * 2;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Plain line: drawn with its own size as the maximum, so
                                        // no downward offset applies; X then returns to the left
                                        // edge and Height grows by one line of the chosen font.
                                        DrawStringPrint(oneline.Command ?? "", e, fontwith, CurrentFont, redBrush, fontsize, ref currentRectangle, fontsize, out  size);
                                        currentRectangle.X = 0;
                                        currentRectangle.Height = currentRectangle.Height + size.Height;
                                    }
                                }
                            }


                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts a length in 96-dpi pixels to device pixels at the given resolution. Example: 38
        /// at 203 dpi gives 38*203/96, about 80.35.
        /// </summary>
        public static float pxTopx(float NewGraphicse, float px)
        {
            return ((float)px * NewGraphicse / 96);
        }

        /// <summary>
        /// Direct Graphics rendering without a command list: draws a 500 by 1000 frame, a reprint
        /// notice chosen by ch_nocomplete ('4', '5' or '6'), then the header, body and end areas
        /// through the Graphics overloads of NewCreateData, NewBodyData and NewEndData. Every line
        /// goes through DrawString, which moves the running rectangle down by twice the measured
        /// text height.
        /// </summary>
        public static void CreateSheet(IList<cybr_pr_format_detail> currentInfos, cybr_u_cp cpmaster, IList<cybr_u_cp_detail> cpdetails, int FontWidth, Graphics e, bool 打印条码,int test)
        {
            Graphics newGraphicse = e;

            using (SolidBrush redBrush = new SolidBrush(Color.Black))
            {
                // NSimSun is requested by name; if it is not installed, GDI+ substitutes another
                // family.
                using (Font CurrentFont = new Font("NSimSun", 9, FontStyle.Regular, GraphicsUnit.Point))
                {
                    using (Font CurrentBoldFont = new Font("NSimSun", 9, FontStyle.Bold, GraphicsUnit.Point))
                    {
                        using (StringFormat currentStringFormt = new StringFormat())
                        {
                            using (Pen blackPen = new Pen(redBrush))
                            {
                                //绘图的起始位置
                                RectangleF currentRectangle = new RectangleF(0, 0, 0, 0);
                                // Frame at the origin in the current page units of e, before any
                                // text.
                                newGraphicse.DrawRectangle(blackPen, 0, 0, 500, 1000);
                                if (cpmaster.ch_nocomplete.HasValue)
                                {
                                    if (cpmaster.ch_nocomplete.Value == '4')
                                    {
                                        DrawString("此单可能没有打印完全,现重打", e, FontWidth, CurrentFont, redBrush, 8, ref currentRectangle);
                                    }
                                }
                                if (cpmaster.ch_nocomplete.HasValue)
                                {
                                    if (cpmaster.ch_nocomplete.Value == '5')
                                    {
                                        DrawString("重打此单", e, FontWidth, CurrentFont, redBrush, 8, ref currentRectangle);
                                    }
                                }
                                if (cpmaster.ch_nocomplete.HasValue)
                                {
                                    if (cpmaster.ch_nocomplete.Value == '6')
                                    {
                                        DrawString("补打此单", e, FontWidth, CurrentFont, redBrush, 8, ref currentRectangle);
                                    }
                                }

                                // Header rows: area '1' with Ft_de "1", ordered by Ft_no, then
                                // grouped by Ft_row_spacing. GroupBy keeps first-appearance order,
                                // so groups come out in order of their lowest Ft_no and each
                                // group's rows stay in Ft_no order; rows with equal spacing share
                                // a line even when other rows sit between them. The query runs
                                // when the callee enumerates it.
                                var headdatas = from query in currentInfos
                                                where query.Ft_area.HasValue && query.Ft_area.Value == '1' && query.Ft_de == "1"
                                                orderby query.Ft_no
                                                group query by query.Ft_row_spacing into gquery
                                                select gquery;

                                NewCreateData(cpmaster, ref currentRectangle, headdatas, e, redBrush, currentStringFormt, FontWidth, CurrentFont, CurrentBoldFont);

                                // Body rows, same filter and grouping for area '2'; the callee
                                // repeats each group once per detail row.
                                var bodydatas = from query in currentInfos
                                                where query.Ft_area.HasValue && query.Ft_area.Value == '2' && query.Ft_de == "1"
                                                orderby query.Ft_no
                                                group query by query.Ft_row_spacing into gquery
                                                select gquery;

                                NewBodyData(cpdetails, ref currentRectangle, bodydatas, e, redBrush, currentStringFormt, FontWidth, CurrentFont);

                                // End rows for area '3'; totals in these groups are computed over
                                // all detail rows.
                                var enddatas = from query in currentInfos
                                               where query.Ft_area.HasValue && query.Ft_area.Value == '3' && query.Ft_de == "1"
                                               orderby query.Ft_no
                                               group query by query.Ft_row_spacing into gquery
                                               select gquery;
                                NewEndData(cpdetails, ref currentRectangle, enddatas, e, redBrush, currentStringFormt, FontWidth, 打印条码, CurrentFont);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alternate renderer with stronger quality hints and a fixed NSimSun font. Control
        /// commands track 81, 8 and 9, but "取消倍宽倍高" is not matched, so 81 stays until "取消倍高".
        /// Barcodes are drawn as a labelled 140 by 40 image 2 pixels from the left and 2 below the
        /// running bottom; styled rows draw only their first two CommandStyle tokens as text,
        /// without maxFont processing.
        /// </summary>
        public static void CreateSheet2(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, Graphics e)
        {
            int fontwith = 32;
            Graphics newGraphicse = e;
            newGraphicse.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            newGraphicse.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            newGraphicse.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            newGraphicse.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            newGraphicse.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;


            using (SolidBrush redBrush = new SolidBrush(Color.Black))
            {
                using (Font CurrentFont = new Font("NSimSun", 9, FontStyle.Regular, GraphicsUnit.Point))
                {
                    using (StringFormat currentStringFormt = new StringFormat())
                    {
                        using (Pen blackPen = new Pen(redBrush))
                        {
                            DRAVAREX.Printer.Printer.PirntCommands temp = 打印指令.FirstOrDefault(query => { return query.IsContent && Regex.IsMatch(query.Command ?? "", @"^-+$"); });
                            if (temp != null)
                            {
                                fontwith = temp.Command.Length;
                            }
                            //绘图的起始位置
                            RectangleF currentRectangle = new RectangleF(0, 0, 0, 0);
                            int fontsize = 9;
                            foreach (DRAVAREX.Printer.Printer.PirntCommands oneline in 打印指令)
                            {

                                if (!oneline.IsContent && oneline.Command == "倍宽倍高")
                                {
                                    fontsize = 81;
                                }
                                else if (!oneline.IsContent && oneline.Command == "倍高")
                                {
                                    fontsize = 8;
                                }
                                else if (!oneline.IsContent && oneline.Command == "取消倍高")
                                {
                                    fontsize = 9;
                                }
                                if (oneline.IsContent)
                                {
                                    if (oneline.CommandDesc == "条形码")
                                    {

                                        Barcode b = new Barcode();
                                        TYPE type = TYPE.CODE39;
                                        b.Alignment = AlignmentPositions.CENTER;
                                        b.IncludeLabel = true;
                                        b.LabelPosition = LabelPositions.BOTTOMCENTER;
                                        e.DrawImage(b.Encode(type, oneline.Command, 140, 40), 2, currentRectangle.Height + currentRectangle.Top + 2);
                                        int height = b.Height;
                                    }
                                    else if (oneline.CommandDesc.IndexOf(";;;") == 0)
                                    {
                                        if ((oneline.CommandStyle ?? "").Length > 0)
                                        {
                                            string[] barr = oneline.CommandStyle.Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                                            if (barr.Length > 0)
                                            {
                                                // The first token goes through
                                                // DrawTableNoStringPrint, which moves
                                                // barrFontRectangle right by the token's width and
                                                // down by two text heights; the second token then
                                                // starts at half of that X.
                                                RectangleF barrFontRectangle = new RectangleF();
                                                barrFontRectangle.X = currentRectangle.X;
                                                barrFontRectangle.Height = currentRectangle.Height;
                                                DrawTableNoStringPrint(barr[0], e, fontwith, CurrentFont, redBrush, fontsize, ref barrFontRectangle);
                                                if (barr.Length > 1)
                                                {
                                                    SizeF size1 = new SizeF();
                                                    size1.Width = currentRectangle.X;
                                                    currentRectangle.X = barrFontRectangle.X / 2;
                                                    DrawStringPrint(barr[1] ?? "", e, fontwith, CurrentFont, redBrush, fontsize, ref currentRectangle, 81, out  size1);
                                                    // After the second token, X becomes that token's
                                                    // computed width.
                                                    currentRectangle.X = size1.Width;

                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Plain lines are drawn with maximum size 81, so size-9
                                        // text gets DrawStringPrint's one-line downward offset;
                                        // the out parameter overwrites the preset width.
                                        SizeF size = new SizeF();
                                        size.Width = currentRectangle.X;
                                        DrawStringPrint(oneline.Command ?? "", e, fontwith, CurrentFont, redBrush, fontsize, ref currentRectangle, 81, out  size);

                                    }
                                }

                            }


                        }
                    }
                }
            }
        }
        /// <summary>
        /// Graphics header builder: concatenates a group's fields into one string and draws it once
        /// at the group's size from 字体(head). Fields are read from cybr_u_cp by property name, and
        /// only names that exist as public properties are read, so unknown Ft_item values add
        /// nothing. vch_tablename is drawn at once as caption plus size-81 value and does not join
        /// the string.
        /// </summary>
        static void NewCreateData(cybr_u_cp cpmaster, ref RectangleF currentRectangle, IEnumerable<IGrouping<int?, cybr_pr_format_detail>> headdatas, Graphics g, SolidBrush redBrush, StringFormat currentStringFormt, int FontNum, Font currentFont, Font currentBoldFont)
        {
            // Reflected once per call and used only to check that Ft_item names a real property
            // before reading it.
            PropertyInfo[] properties = typeof(cybr_u_cp).GetProperties();
            string PrintInfos = "";
            string curtype;
            foreach (var head in headdatas)
            {
                foreach (var oneitem in head)
                {
                    curtype = "";
                    if (oneitem.Ft_item == "vch_type")
                    {
                        // The sheet type prints the title from GetSheetName, padded to half the
                        // line width.
                        PrintInfos += TextHelper.FormatLenStr(GetSheetName(cpmaster.vch_type_show, out curtype), FontNum / 2, " ");
                    }
                    else
                    {
                        if (oneitem.Ft_item == "-")
                        {
                            // Separator: caption plus a dash, padded with '-' to the full width.
                            // The argument is a string, which String.Format does not format, so
                            // Ft_data_fr has no effect; a Ft_data_fr containing braces makes the
                            // composite format invalid and throws FormatException.
                            PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + string.Format("{0:" + oneitem.Ft_data_fr + "}", "-"), FontNum, "-");
                        }
                        else if (oneitem.Ft_item == "vch_tablename")
                        {
                            RectangleF rect = new RectangleF();
                            rect.Height = currentRectangle.Height;
                            rect.X = currentRectangle.X;
                            // The caption is drawn first at size 9 through DrawTableNoString,
                            // which moves rect right by the caption width and down two caption
                            // heights; the table name starts at that X as a size-81 bitmap, padded
                            // to half the width left after the caption (FontNum 32 and a
                            // 4-character caption give 14). X is restored so later fields are
                            // unaffected.
                            DrawTableNoString(oneitem.Ft_caption, g, 0, currentFont, redBrush, 9, ref  rect);
                            float currentwith = currentRectangle.X;
                            currentRectangle.X = rect.X;
                            DrawString(TextHelper.FormatLenStr((cpmaster.vch_tablename ?? ""), (FontNum - (oneitem.Ft_caption ?? "").Length) / 2, " ", true), g, 0, currentFont, redBrush, 81, ref currentRectangle);
                            currentRectangle.X = currentwith;
                        }
                        else
                        {
                            if (properties.FirstOrDefault(query => query.Name == oneitem.Ft_item) != null)
                            {

                                object value = Artech.FastInvoker.PropertyAccessor.Get(cpmaster, oneitem.Ft_item);
                                // The value is turned into a string before formatting, so
                                // Ft_data_fr does not change numbers or dates here; the text is
                                // fitted to Ft_num, or the full width, with the right-alignment
                                // flag set when Ft_alignment is "右对齐".
                                PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + string.Format("{0:" + oneitem.Ft_data_fr + "}", (value ?? "").ToString()),
                                    oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                            }

                        }
                    }
                }
                // Drawn only when the group produced visible text; PrintInfos is reset only here,
                // so whitespace-only text is carried into the next group's string.
                if ((PrintInfos ?? "").Trim().Length > 0)
                {
                    DrawString(PrintInfos ?? "", g, FontNum, currentFont, redBrush, 字体(head), ref currentRectangle);
                    PrintInfos = "";
                }
            }
        }
        /// <summary>
        /// Graphics body builder: for each group, one line per detail row, so two body groups print
        /// every detail row twice in different layouts. Order numbers continue across groups: with
        /// three rows and two groups the second group shows 4. to 6.
        /// </summary>
        static void NewBodyData(IList<cybr_u_cp_detail> cpdetails, ref RectangleF currentRectangle, IEnumerable<IGrouping<int?, cybr_pr_format_detail>> headdatas, Graphics g, SolidBrush redBrush, StringFormat currentStringFormt, int FontNum, Font currentFont)
        {
            PropertyInfo[] properties = typeof(cybr_u_cp_detail).GetProperties();
            string PrintInfos = "";
            int Order = 1;
            foreach (var head in headdatas)
            {
                foreach (var onedata in cpdetails)
                {
                    foreach (var oneitem in head)
                    {
                        if (oneitem.Ft_item == "序号")
                        {
                            PrintInfos += TextHelper.FormatLenStr(Order.ToString() + ".", oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, true);
                        }
                        else if (oneitem.Ft_item == "vch_dishname")
                        {
                            string valuestring = "";
                            object value = Artech.FastInvoker.PropertyAccessor.Get(onedata, oneitem.Ft_item);
                            valuestring += (value as string ?? "");
                            value = Artech.FastInvoker.PropertyAccessor.Get(onedata, "vch_spec");
                            string value1 = (value as string ?? "");
                            valuestring += (value1.Trim().Length == 0 ? "" : "(" + value1 + ")");
                            PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + valuestring,
                                         oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                        }
                        else if (oneitem.Ft_item == "做法")
                        {
                            // Notes: vch_memo split on ';' with empty parts dropped; the first
                            // note starts a new line after the "做法：" label, later ones start a new
                            // line indented by six spaces. Example: "A;;B" becomes "\n\r做法：A"
                            // followed by "\n\r" plus six spaces and "B".
                            string valuestring = "";
                            string value = onedata.vch_memo ?? "";
                            if (value.Trim().Length > 0)
                            {
                                foreach (string one in value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    if ((valuestring ?? "").Trim().Length > 0)
                                    {
                                        valuestring += "\n\r";
                                        valuestring += "      ";
                                    }
                                    else
                                    {
                                        valuestring += "\n\r";
                                        valuestring += "做法：";
                                    }
                                    valuestring += one;
                                }
                                PrintInfos += valuestring;
                            }
                        }
                        else
                        {
                            if (properties.FirstOrDefault(query => query.Name == oneitem.Ft_item) != null)
                            {
                                object value = Artech.FastInvoker.PropertyAccessor.Get(onedata, oneitem.Ft_item);
                                if (value == null)
                                {
                                    value = "";
                                }
                                // Unlike the header, the value object itself is formatted, so
                                // Ft_data_fr applies to numbers and dates; a null value becomes an
                                // empty string first.
                                PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + string.Format("{0:" + oneitem.Ft_data_fr + "}", value),
                                             oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                            }

                        }
                    }
                    // Incremented once per detail row in every group, whether or not the group has
                    // a 序号 field.
                    Order++;
                    DrawString(PrintInfos ?? "", g, FontNum, currentFont, redBrush, 字体(head), ref currentRectangle);
                    PrintInfos = "";
                }
            }
        }
        /// <summary>
        /// Graphics end builder: each group becomes one string of totals, time and separators drawn
        /// at the group's size; other Ft_item values add nothing. When 打印条码 is true, the first
        /// detail row's int_barcode (0 when null) is drawn as a labelled Code 39 image, so at least
        /// one detail row is required.
        /// </summary>
        static void NewEndData(IList<cybr_u_cp_detail> cpdetails, ref RectangleF currentRectangle, IEnumerable<IGrouping<int?, cybr_pr_format_detail>> headdatas, Graphics g, SolidBrush redBrush, StringFormat currentStringFormt, int FontNum, bool 打印条码, Font currentFont)
        {
            PropertyInfo[] properties = typeof(cybr_u_cp_detail).GetProperties();
            string PrintInfos = "";
            foreach (var head in headdatas)
            {
                foreach (var oneitem in head)
                {
                    if (oneitem.Ft_item == "合计")
                    {
                        PrintInfos += TextHelper.FormatLenStr(oneitem.Ft_caption ?? "",
                                            oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else if (oneitem.Ft_item == "数量")
                    {
                        // Sum over nullable decimals skips nulls and returns 0 for an empty list.
                        // With the default format "#", zero prints as an empty string and no
                        // decimals are shown.
                        decimal? value = cpdetails.Sum(query => query.num_num);
                        PrintInfos += TextHelper.FormatLenStr((!value.HasValue ? (0).ToString(oneitem.Ft_data_fr ?? "#") : ((decimal)value).ToString(oneitem.Ft_data_fr ?? "#")),
                                            oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else if (oneitem.Ft_item == "金额")
                    {
                        // Amount is the sum of price times quantity; a row with either value null
                        // gives a null product, which Sum skips.
                        decimal? value = cpdetails.Sum(query => query.num_price * query.num_num);
                        PrintInfos += TextHelper.FormatLenStr((!value.HasValue ? (0).ToString(oneitem.Ft_data_fr ?? "#") : ((decimal)value).ToString(oneitem.Ft_data_fr ?? "#")),
                                            oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else if (oneitem.Ft_item == "-")
                    {
                        PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + string.Format("{0:" + oneitem.Ft_data_fr + "}", "-"), FontNum, "-");
                    }
                    else if (oneitem.Ft_item == "时间")
                    {
                        // Current local time when the sheet is drawn, default pattern yyyy-MM-dd
                        // HH:mm:ss.
                        PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + DateTime.Now.ToString(oneitem.Ft_data_fr ?? "yyyy-MM-dd HH:mm:ss")
                                            , oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                }
                if ((PrintInfos ?? "").Length > 0)
                {
                    DrawString(PrintInfos ?? "", g, FontNum, currentFont, redBrush, 字体(head), ref currentRectangle);
                }
                PrintInfos = "";
            }
            // The barcode image is drawn 2 pixels from the left and 2 below the running bottom;
            // the running rectangle is not moved afterwards.
            if (打印条码)
            {
                Barcode b = new Barcode();
                TYPE type = TYPE.CODE39;
                b.Alignment = AlignmentPositions.CENTER;
                b.IncludeLabel = true;
                b.LabelPosition = LabelPositions.BOTTOMCENTER;
                g.DrawImage(b.Encode(type, (cpdetails[0].int_barcode ?? 0).ToString(), 140, 40), 2, currentRectangle.Height + currentRectangle.Top + 2);
            }
        }
        /// <summary>
        /// Sets fontSizeMatrix to a horizontal shift for the alignment of the group's first row and
        /// returns the rectangle unchanged, so the result is carried only by the matrix. Example:
        /// FontWidth 300 and width 100 shift 200 for right and 100 for centre; other values leave
        /// the identity matrix.
        /// </summary>
        static RectangleF 位置(int FontWidth, System.Drawing.Drawing2D.Matrix fontSizeMatrix, RectangleF currentRectangle, IGrouping<int?, cybr_pr_format_detail> oneheaddata)
        {
            fontSizeMatrix.Reset();
            switch (oneheaddata.ElementAt(0).Ft_alignment)
            {
                case "左对齐":
                    fontSizeMatrix.Translate(0, 0);
                    break;
                case "右对齐":
                    fontSizeMatrix.Translate(FontWidth - currentRectangle.Width, 0);
                    break;
                case "居中对齐":
                    fontSizeMatrix.Translate((FontWidth - currentRectangle.Width) / 2, 0);
                    break;

            }
            return currentRectangle;
        }

        /// <summary>
        /// Group size for the Graphics builders: the first row's Ft_font_type, or 8 when it is
        /// null. ElementAt(0) is safe because GroupBy never yields an empty group.
        /// </summary>
        static int 字体(IGrouping<int?, cybr_pr_format_detail> oneheaddata)
        {
            return oneheaddata.ElementAt(0).Ft_font_type == null ? 8 : oneheaddata.ElementAt(0).Ft_font_type.Value;
        }

        /// <summary>
        /// Resets fontSizeMatrix and scales it 1x2 for size 8 and 2x2 for 81, reading the first
        /// row's size with 9 as the null default. The returned style is Regular in every branch,
        /// whatever was passed in.
        /// </summary>
        static FontStyle 字体(FontStyle fontStyle, System.Drawing.Drawing2D.Matrix fontSizeMatrix, IGrouping<int?, cybr_pr_format_detail> oneheaddata)
        {
            fontSizeMatrix.Reset();
            switch (oneheaddata.ElementAt(0).Ft_font_type == null ? 9 : oneheaddata.ElementAt(0).Ft_font_type.Value)
            {
                case 8:
                    fontSizeMatrix.Scale(1, 2);
                    fontStyle = FontStyle.Regular;
                    break;
                case 81:
                    fontSizeMatrix.Scale(2, 2);
                    fontStyle = FontStyle.Regular;
                    break;
                default:
                    fontStyle = FontStyle.Regular;
                    break;

            }
            return fontStyle;
        }
        /// <summary>
        /// Resolves the printed title for a bill type code. The base name comes from the first
        /// BtCpParames row whose trimmed vch_typeno equals the code, using vch_typenewname when
        /// non-blank, else vch_typename. Codes 5 to 8 and B, Z, F, E, N, X replace it with forms
        /// built on the hang or call alias from system parameters; 7, 8, 9, B, Z, F, E and N also
        /// return a bare prefix in fixName, X only when an alias exists. An empty result becomes
        /// "未知打单" plus the code.
        /// </summary>
        static string GetSheetName(string type, out string fixName)
        {
            fixName = "";
            string sheetname = "";
            BLL.BtCpParames BtCpBll = new BLL.BtCpParames();
            cybr_bt_cp bt_cp = BtCpBll.FirstOrDefault(query => query.vch_typeno.Trim() == (type ?? ""));
            sheetname = bt_cp == null ? "" : ((bt_cp.vch_typenewname ?? "").Trim().Length > 0 ? bt_cp.vch_typenewname : bt_cp.vch_typename);
            switch (type)
            {
                case "5"://挂起
                    // Example: without a cp_hung_alias value this yields "挂起单"; with alias value V
                    // it yields V followed by "单".
                    sheetname = SetSheetName("挂起", "cp_hung_alias") + "单";
                    break;
                case "6"://叫起
                    sheetname = SetSheetName("叫起", "cp_call_alias") + "单";
                    break;
                case "7"://挂起
                    sheetname = SetSheetName("挂起", "cp_hung_alias");
                    // fixName holds the alias alone, which the command header prints at size 81;
                    // sheetname becomes the alias followed by "出品单".
                    fixName = sheetname;
                    sheetname = string.Format("{0}出品单", sheetname);

                    break;
                case "8"://叫起
                    sheetname = SetSheetName("叫起", "cp_call_alias");
                    fixName = sheetname;
                    sheetname = string.Format("{0}出品单", sheetname);
                    break;
                case "9":
                    // Code 9 keeps the looked-up base name and only sets fixName.
                    fixName = "催菜";
                    break;
                case "B"://整单叫起
                    sheetname = SetSheetName("叫起", "cp_call_alias");
                    fixName = sheetname;
                    sheetname = string.Format("整单{0}单", (sheetname));
                    break;
                case "Z"://整单叫起
                    sheetname = SetSheetName("叫起", "cp_call_alias");
                    fixName = sheetname;
                    sheetname = string.Format("整单{0}出品单", sheetname);
                    break;
                case "F":
                    sheetname = SetSheetName("挂起", "cp_hung_alias");
                    fixName = sheetname;
                    sheetname = string.Format("同单{0}单", sheetname); ;
                    break;
                case "E":
                    // An empty default lets the code tell whether an alias exists: without one the
                    // fixed texts are used, with one the alias is wrapped as "同单" + alias + "出品单".
                    sheetname = SetSheetName("", "cp_hung_alias");
                    if ((sheetname ?? "").Trim().Length == 0)
                    {
                        sheetname = "挂起出品单";
                        fixName = "挂起";
                    }
                    else
                    {
                        fixName = sheetname;
                        sheetname = string.Format("同单{0}出品单", sheetname);
                    }
                    break;
                case "N"://叫起
                    sheetname = SetSheetName("叫起", "cp_call_alias");
                    fixName = sheetname;
                    sheetname = string.Format("同单{0}单", (sheetname));
                    break;
                case "X":
                    // Same as E with the call alias, except fixName stays empty when no alias
                    // exists, so the header prints no size-81 prefix.
                    sheetname = SetSheetName("", "cp_call_alias");
                    if ((sheetname ?? "").Trim().Length == 0)
                    {
                        sheetname = "叫起出品单";
                    }
                    else
                    {
                        fixName = sheetname;
                        sheetname = string.Format("同单{0}出品单", sheetname);
                    }
                    break;
            }
            if ((sheetname ?? "").Trim().Length == 0)
            {
                // Example: an unknown code "Q" with no BtCpParames match gives "未知打单Q"; a null
                // code gives "未知打单".
                sheetname = "未知打单" + type;
            }
            return sheetname;
        }



        /// <summary>
        /// Table text for headers: a non-blank tablemaster prefixes tablein as "[master]...". For
        /// types D and R both tables are shown as "[out]到[in]", using the prefixed tablein.
        /// Example: master "A", in "5", out "3" and type "D" give "[3]到[[A]...5]"; type "T" gives
        /// just "[A]...5".
        /// </summary>
        static string GetMasterTableName(string type, string tableout, string tablein, string tablemaster)
        {
            if ((tablemaster ?? "").Trim().Length > 0)
            {
                tablein = "[" + tablemaster.Trim() + "]..." + tablein;
            }
            string tablestr = (tablein ?? "");
            switch (type)
            {
                case "D":
                case "R":
                    tablestr = "[" + (tableout ?? "") + "]到[" + (tablein ?? "") + "]";
                    break;
            }
            return tablestr;
        }

        /// <summary>
        /// Marker "(转)" for code "D" and "(退)" for "T"; any other code gives an empty string.
        /// </summary>
        static string GetDetailHead(string type)
        {
            string detail = "";
            switch (type)
            {
                case "D":
                    detail = "(转)";
                    break;
                case "T":
                    detail = "(退)";
                    break;
            }
            return detail;
        }

        /// <summary>
        /// Only code "T" counts; the command body builder negates quantities for it.
        /// </summary>
        static bool IsReturn(string type)
        {
            return type == "T";
        }

        /// <summary>
        /// Returns the trimmed value of the named system parameter when that row exists and the
        /// value is not blank; otherwise the passed default comes back unchanged, which may be
        /// empty.
        /// </summary>
        static string SetSheetName(string sheetname, string parameter)
        {
            BLL.SysParames bll = new BLL.SysParames();
            cybr_sys_parameter alias = bll.FirstOrDefault(query => query.vch_parameter == parameter);
            if (alias != null)
            {
                if ((alias.vch_value ?? "").Trim().Length > 0)
                {
                    sheetname = (alias.vch_value ?? "").Trim();
                }
            }
            return sheetname;
        }

        /// <summary>
        /// 写入正常字符
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="e"></param>
        /// <param name="FontNum"></param>
        /// <param name="ICurrentFont"></param>
        /// <param name="CurrentBrush"></param>
        /// <param name="字号"></param>
        /// <param name="CurrentF"></param>
        /// <param name="max字号"></param>
        /// <param name="currentSize"></param>
        static void DrawStringPrint(string Content, Graphics e, int FontNum, Font ICurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF, int max字号, out SizeF currentSize)
        {
            // Draws one segment at CurrentF and reports its width on the layout's column grid and
            // its line height. Width is computed, not measured: the pixel width of FontNum 'x'
            // characters in the base font, divided by FontNum, times TextHelper.Text_Length of the
            // content, doubled for size 81. Example: 32 'x' measuring 256 px give 8 px per column,
            // so a length of 5 at size 81 reports 80 px. ResetTransform clears the scale left by
            // an earlier call.
            e.ResetTransform();
            currentSize = new SizeF();

            StringFormat stringFormat = StringFormat.GenericTypographic;
            stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // MeasureTrailingSpaces keeps spaces in the measurement, and GenericTypographic
            // removes GDI+'s extra padding, so the per-column width is not inflated.
            SizeF sz = e.MeasureString("".PadLeft(FontNum, 'x'), ICurrentFont, 0, stringFormat);

            float currentwidth = sz.Width / (FontNum * 1.0f) * TextHelper.Text_Length(Content) * (字号 == 81 ? 2 : 1);


            Font CurrentFont = null;
            bool 正常 = false;
            bool 强制 = false;
            SizeF szz;
            switch (字号)
            {
                // Size 8: an 18-point font squeezed to half width by the 0.5 horizontal scale
                // gives double-height text at normal width. The scale also halves X, so X is
                // doubled when drawing (强制) to land at CurrentF.X: X 100 is passed as 200 and
                // lands at 100.
                case 8:
                    e.ScaleTransform(0.5f, 1);
                    CurrentFont = new Font(currentFontFamily, 18, FontStyle.Regular, GraphicsUnit.Point);
                    强制 = true;
                    break;
                // Size 81: the same 18-point font at full scale, twice the base size in both
                // directions.
                case 81:
                    e.ScaleTransform(1, 1);
                    CurrentFont = new Font(currentFontFamily, 18, FontStyle.Regular, GraphicsUnit.Point);
                    break;
                // Any other size uses the caller's base font; 正常 selects the branch that may push
                // the text down.
                default:
                    e.ScaleTransform(1, 1);
                    CurrentFont = ICurrentFont;
                    正常 = true;
                    break;
            }
            // Line height is the height of "x" in the chosen font, so an 81 segment reports an
            // 18-point line and a 9 segment a 9-point line.
            szz = e.MeasureString("x", CurrentFont, 0, stringFormat);
            if (!正常)
            {
                e.DrawString(Content, CurrentFont, CurrentBrush, CurrentF.X * (强制 ? 2 : 1), CurrentF.Top + CurrentF.Height, stringFormat);
            }
            else
            {
                // Size-9 text in a row whose maximum is larger is moved down by one base line
                // height, so it sits at the bottom of the taller row; CreateSheet then advances by
                // two such heights.
                e.DrawString(Content, CurrentFont, CurrentBrush, CurrentF.X, CurrentF.Top + CurrentF.Height + ((字号 == 9 && max字号 != 9) ? szz.Height : 0),
                    stringFormat);
            }
            currentSize.Width = currentwidth;
            currentSize.Height = szz.Height;
        }


        /// <summary>
        /// Draws Content on e at the base font size, bold for size 81 and regular otherwise, then
        /// moves CurrentF right by the text width and down by two text heights. The text top is Top
        /// + 2*Height + one text height, so its position depends on the Height already gathered.
        /// The scale set on the offscreen Graphics g stays on g and does not reach e.
        /// </summary>
        static void DrawTableNoStringPrint(string Content, Graphics e, int FontNum, Font CurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF)
        {
            e.ResetTransform();
            SizeF sz = e.MeasureString(Content, CurrentFont);
            Font CurrentBoldFont = null;

            using (Bitmap b = new Bitmap((int)sz.Width * (字号 == 81 ? 2 : 1), (int)sz.Height * 2))
            {
                using (Graphics g = Graphics.FromImage(b))
                {

                    switch (字号)
                    {
                        case 8:
                            g.ScaleTransform(1, 2);
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Regular);
                            break;
                        case 81:
                            g.ScaleTransform(2, 2);
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Bold);
                            break;
                        default:
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Regular);
                            break;
                    }
                    e.DrawString(Content, CurrentBoldFont, CurrentBrush, CurrentF.X, CurrentF.Top + CurrentF.Height * 2 + sz.Height);
                    CurrentF.Height = sz.Height * 2 + CurrentF.Height;
                    CurrentF.X = sz.Width + CurrentF.X;
                }
            }

        }
        /// <summary>
        /// Renders Content into a transparent offscreen bitmap and copies it onto e at X, Top +
        /// Height, then grows Height by twice the measured text height for every size; X is left
        /// unchanged. Size 8 draws scaled 1x2, size 81 bold and scaled 2x2, filling a bitmap of
        /// double height (and double width at 81). Example: text measuring 100 by 14 at size 81
        /// gives a 200 by 28 bitmap and Height grows by 28. A zero measured width or height makes
        /// the Bitmap constructor throw ArgumentException.
        /// </summary>
        static void DrawString(string Content, Graphics e, int FontNum, Font CurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF)
        {
            e.ResetTransform();
            Font CurrentBoldFont = null;
            SizeF sz = e.MeasureString(Content, CurrentFont);
            using (Bitmap b = new Bitmap((int)sz.Width * (字号 == 81 ? 2 : 1), (int)sz.Height * 2))
            {
                using (Graphics g = Graphics.FromImage(b))
                {

                    switch (字号)
                    {
                        case 8:
                            g.ScaleTransform(1, 2);
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Regular);
                            break;
                        case 81:
                            g.ScaleTransform(2, 2);
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Bold);
                            break;
                        default:
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Regular);
                            break;
                    }
                    g.DrawString(Content, CurrentBoldFont, CurrentBrush, 0, 0);
                    e.DrawImage(b, CurrentF.X, CurrentF.Top + CurrentF.Height);
                    CurrentF.Height = sz.Height * 2 + CurrentF.Height;
                }
            }
        }
        /// <summary>
        /// Like DrawTableNoStringPrint, except the text top is Top + Height + one text height, so
        /// the gathered Height counts once rather than twice. CurrentF moves right by the text
        /// width and down by two text heights.
        /// </summary>
        static void DrawTableNoString(string Content, Graphics e, int FontNum, Font CurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF)
        {
            e.ResetTransform();
            SizeF sz = e.MeasureString(Content, CurrentFont);
            Font CurrentBoldFont = null;

            using (Bitmap b = new Bitmap((int)sz.Width * (字号 == 81 ? 2 : 1), (int)sz.Height * 2))
            {
                using (Graphics g = Graphics.FromImage(b))
                {

                    switch (字号)
                    {
                        case 8:
                            g.ScaleTransform(1, 2);
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Regular);
                            break;
                        case 81:
                            g.ScaleTransform(2, 2);
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Bold);
                            break;
                        default:
                            CurrentBoldFont = new Font(CurrentFont, FontStyle.Regular);
                            break;
                    }
                    e.DrawString(Content, CurrentBoldFont, CurrentBrush, CurrentF.X, CurrentF.Top + CurrentF.Height + sz.Height);
                    CurrentF.Height = sz.Height * 2 + CurrentF.Height;
                    CurrentF.X = sz.Width + CurrentF.X;
                }
            }

        }
        #region 过程语句

        /// <summary>
        /// Splits one field's text into line pieces and reports where the last piece ends.
        /// indexWidth is the field's start column, setWidth its allotted columns, maxWidth the line
        /// width; size 81 counts each character twice. When the field would pass the line end,
        /// setWidth becomes (indexWidth + setWidth) mod maxWidth. Example: indexWidth 20, setWidth
        /// 20, maxWidth 32 make setWidth 8; a 6-column text still fits (6 + 20 &lt;= 32), comes
        /// back as one piece and trueWidth is 6.
        /// </summary>
        static string[] getPrintStyles(string context, int fontSize, int indexWidth, int setWidth, int maxWidth, out string padleftStr, out bool nextNewLine, out int trueWidth)
        {
            padleftStr = "";
            nextNewLine = false;
            int totalwidth = indexWidth + setWidth;
            if (totalwidth > maxWidth)
            {
                setWidth = totalwidth % maxWidth;
            }
            trueWidth = setWidth;
            List<string> listString = new List<string>();
            int width = TextHelper.Text_Length(context) * (fontSize == 81 ? 2 : 1);
            if (width + indexWidth > maxWidth)
            {
                // Wrapping is handed to TextHelper.FormatLenStrs with the set width (quartered at
                // 81), the line width in characters (halved at 81) and the room left on this line
                // in characters, rounded up. trueWidth is then the last piece's width; when that
                // piece fills the line, trueWidth is 0 and nextNewLine tells the caller to start
                // the next field on a new line.
                string[] subarr = TextHelper.FormatLenStrs(context, setWidth / (fontSize == 81 ? 4 : 1), maxWidth / (fontSize == 81 ? 2 : 1), (int)Math.Ceiling((maxWidth - indexWidth) * 1.0 / (fontSize == 81 ? 2 : 1) * 1.0));
                listString.AddRange(subarr);
                width = TextHelper.Text_Length(subarr[subarr.Length - 1]) * (fontSize == 81 ? 2 : 1);
                if (width == maxWidth)
                {
                    trueWidth = 0;
                    nextNewLine = true;
                }
                else
                {
                    trueWidth = width;
                }
            }
            else
            {
                trueWidth = TextHelper.Text_Length(context) * (fontSize == 81 ? 2 : 1);
                listString.Add(context);
            }
            return listString.ToArray();
        }

        /// <summary>
        /// Places a right-hand block of leveaWidth columns so it ends at the line's right edge,
        /// then lays the text out with the ordinary getcontext. With leveaWidth 0 or less it only
        /// forwards.
        /// </summary>
        static void getcontext(List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令, List<string> txtcontext, ref bool nextline, ref string padleftstr,
              int ftfonttype, string context, ref int leftindex, int setWidth, int maxWidth, List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, printLocation CurprintLocation, int leveaWidth)
        {

            if (leveaWidth > 0)
            {
                // Before measuring free space, the last pending text piece is trimmed and
                // leftindex is recomputed from all pending content pieces with Text_Length2, so
                // trailing padding of the previous field does not push the block onto a new line.
                if (temp打印指令.Count > 0 && leftindex > 0 && temp打印指令[temp打印指令.Count - 1].IsContent)
                {
                    temp打印指令[temp打印指令.Count - 1].Command = temp打印指令[temp打印指令.Count - 1].Command.Trim();
                    leftindex = 0;
                    foreach (var one in temp打印指令)
                    {
                        if (one.IsContent)
                        {
                            leftindex += TextHelper.Text_Length2(one.Command, ftfonttype);
                        }
                    }
                }
                // Block width doubles at size 81; strlen is the content width with leading white
                // space ignored, since an empty char array makes TrimStart trim white space.
                leveaWidth = leveaWidth * (ftfonttype == 81 ? 2 : 1);
                int strlen = TextHelper.Text_Length2(context.TrimStart(new char[] { }), ftfonttype);
                //剩余的宽度 小于后面数据的长度
                if ((maxWidth - leftindex) < leveaWidth && strlen > (maxWidth - leftindex))
                {
                    //剩余满行
                    AddAllCommand(打印指令, temp打印指令, txtcontext);
                    // Too little room and the content does not fit the rest of the line: the
                    // pending line is flushed and the new line starts with spaces up to maxWidth -
                    // leveaWidth columns (half as many spaces at 81). Example: maxWidth 32 and
                    // leveaWidth 16 give 16 spaces and leftindex 16.
                    if (maxWidth > leveaWidth)
                    {
                        temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = "".PadRight((maxWidth - leveaWidth) / (ftfonttype == 81 ? 2 : 1), ' '), CommandDesc = "", IsContent = true });
                    }
                    leftindex = maxWidth - leveaWidth;
                }
                else if ((maxWidth - leftindex) > leveaWidth || strlen <= (maxWidth - leftindex))
                {
                    // Enough room for the block, or the content fits: spaces fill from leftindex
                    // to where the block must start. Example: maxWidth 32, leftindex 10 and a
                    // 14-column block give 8 spaces and leftindex 18, so the block ends at column
                    // 32. When the room is smaller than the block, the content's own width is used
                    // instead.
                    if ((maxWidth - leftindex) < leveaWidth)
                    {
                        context = context.TrimStart(new char[] { });
                    }
                    else
                    {
                        strlen = leveaWidth;
                    }
                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = "".PadRight((maxWidth - leftindex - strlen) / (ftfonttype == 81 ? 2 : 1), ' '), CommandDesc = "", IsContent = true });
                    leftindex = maxWidth - strlen;
                }
            }
            //正常打印
            getcontext(temp打印指令, txtcontext, ref nextline, ref padleftstr, ftfonttype, context, ref leftindex, setWidth, maxWidth, 打印指令, CurprintLocation);
        }

        /// <summary>
        /// Core layout step: appends one field's text to the pending pieces of the current line,
        /// wrapping into extra lines when needed, and keeps leftindex at the column where the
        /// pending line ends. A field that fits on an empty line but not in the rest of this one
        /// first flushes the pending line, so short fields are never split; longer fields wrap from
        /// the current column.
        /// </summary>
        static void getcontext(List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令, List<string> txtcontext, ref bool nextline, ref string padleftstr,
            int ftfonttype, string context, ref int leftindex, int setWidth, int maxWidth, List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, printLocation CurprintLocation)
        {
            int sheetWith = TextHelper.Text_Length(context) * (ftfonttype == 81 ? 2 : 1);
            if (sheetWith + leftindex > maxWidth && sheetWith < maxWidth)
            {
                AddAllCommand(打印指令, temp打印指令, null);
                leftindex = 0;
            }
            int wint = 0;
            txtcontext.AddRange(getPrintStyles(context, ftfonttype, leftindex, setWidth, maxWidth, out padleftstr, out nextline, out  wint));
            // No pieces means nothing to place; leftindex and the pending line stay as they were.
            if (txtcontext.Count == 0)
            {
                return;
            }
            // Left-placed fields shorter than their allotted width are padded on the right to that
            // width, so the next field starts at a fixed column. Example: a 4-column value in
            // setWidth 10 becomes 10 columns and leftindex grows by 10.
            if (wint < setWidth && wint > 0 && txtcontext.Count > 0 && CurprintLocation == printLocation.left)
            {
                txtcontext[txtcontext.Count - 1] = GetPadRightString(ftfonttype, setWidth, txtcontext[txtcontext.Count - 1]);
                wint = setWidth;
            }
            // With several pieces, the first completes the pending line and is flushed, middle
            // pieces go straight out as full lines, and the last stays pending for the next field.
            if (txtcontext.Count > 1)
            {
                temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[0] ?? "", CommandDesc = "", IsContent = true });
                AddAllCommand(打印指令, temp打印指令, null);
            }

            for (int i = 1; i < txtcontext.Count - 1; i++)
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[i] ?? "", CommandDesc = "", IsContent = true });
            }
            if (wint <= setWidth)
            {
                string printConent = txtcontext[txtcontext.Count - 1] ?? "";
                // Centring applies only to a single piece that did not end the line.
                if (!nextline && CurprintLocation == printLocation.midder && txtcontext.Count == 1)
                {
                    printConent = GetPadMidString(ftfonttype, setWidth, printConent);
                }
                temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = printConent, CommandDesc = "", IsContent = true });
            }
            // A piece wider than its allotted width stays on this line when it still fits before
            // maxWidth; otherwise the pending line is flushed and the piece starts a new line at
            // column 0.
            if (wint > setWidth)
            {
                if (txtcontext.Count == 1 && wint + leftindex <= maxWidth)
                {
                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1], CommandDesc = "", IsContent = true });
                }
                else
                {
                    AddAllCommand(打印指令, temp打印指令, null);
                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1] ?? "", CommandDesc = "", IsContent = true });
                    leftindex = 0;
                }
            }
            // After wrapping, the line holds only the last piece, so its width is the new column;
            // otherwise the width is added to the current column. Passing maxWidth flushes the
            // line.
            if (txtcontext.Count > 1)
            {
                leftindex = wint;
            }
            else
            {
                leftindex += wint;
            }
            if (leftindex > maxWidth)
            {
                AddAllCommand(打印指令, temp打印指令, txtcontext);
            }
            txtcontext.Clear();
        }
        /// <summary>
        /// Same placement as getcontext without the first flush: text that does not fit the rest of
        /// the line wraps from the current column instead of moving to a new line. The body builder
        /// uses it for memo text so the text starts right after its label.
        /// </summary>
        static void getcontext2(List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令, List<string> txtcontext, ref bool nextline, ref string padleftstr,
             int ftfonttype, string context, ref int leftindex, int setWidth, int maxWidth, List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, printLocation CurprintLocation)
        {
            int wint = 0;
            txtcontext.AddRange(getPrintStyles(context, ftfonttype, leftindex, setWidth, maxWidth, out padleftstr, out nextline, out  wint));
            if (txtcontext.Count == 0)
            {
                return;
            }
            if (wint < setWidth && wint > 0 && txtcontext.Count > 0 && CurprintLocation == printLocation.left)
            {
                txtcontext[txtcontext.Count - 1] = GetPadRightString(ftfonttype, setWidth, txtcontext[txtcontext.Count - 1]);
                wint = setWidth;
            }
            if (txtcontext.Count > 1)
            {
                temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[0] ?? "", CommandDesc = "", IsContent = true });
                AddAllCommand(打印指令, temp打印指令, null);
            }

            for (int i = 1; i < txtcontext.Count - 1; i++)
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[i] ?? "", CommandDesc = "", IsContent = true });
            }
            if (wint <= setWidth)
            {
                string printConent = txtcontext[txtcontext.Count - 1] ?? "";
                if (!nextline && CurprintLocation == printLocation.midder && txtcontext.Count == 1)
                {
                    printConent = GetPadMidString(ftfonttype, setWidth, printConent);
                }
                temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = printConent, CommandDesc = "", IsContent = true });
            }
            if (wint > setWidth)
            {
                if (txtcontext.Count == 1 && wint + leftindex <= maxWidth)
                {
                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1], CommandDesc = "", IsContent = true });
                }
                else
                {
                    AddAllCommand(打印指令, temp打印指令, null);
                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1] ?? "", CommandDesc = "", IsContent = true });
                    leftindex = 0;
                }

            }
            if (txtcontext.Count > 1)
            {
                leftindex = wint;
            }
            else
            {
                leftindex += wint;
            }
            if (leftindex > maxWidth)
            {
                AddAllCommand(打印指令, temp打印指令, txtcontext);
            }
            txtcontext.Clear();
        }
        /// <summary>
        /// Centres text in setWidth columns by left padding half the free columns. At size 81 each
        /// printed space takes two columns, so the space count is quartered. Example: setWidth 20
        /// and 6 columns of size-9 text give 7 spaces; a 3-character size-81 text takes 6 columns
        /// and gets 14/4 = 3 spaces, which print 6 columns wide.
        /// </summary>
        static string GetPadMidString(int ftfonttype, int setWidth, string printConent)
        {
            int setwidth2 = setWidth - (TextHelper.Text_Length(printConent) * (ftfonttype == 81 ? 2 : 1));
            setwidth2 = setwidth2 < 0 ? 0 : setwidth2;
            printConent = "".PadLeft(setwidth2 / (2 * (ftfonttype == 81 ? 2 : 1))) + printConent;
            return printConent;
        }
        /// <summary>
        /// Right-aligns text in setWidth columns with leading spaces covering every free column
        /// (half as many spaces at 81); text wider than setWidth gets no padding.
        /// </summary>
        static string GetPadLeftString(int ftfonttype, int setWidth, string printConent)
        {
            int setwidth2 = setWidth - (TextHelper.Text_Length(printConent) * (ftfonttype == 81 ? 2 : 1));
            setwidth2 = setwidth2 < 0 ? 0 : setwidth2;
            printConent = "".PadLeft(setwidth2 / (ftfonttype == 81 ? 2 : 1)) + printConent;
            return printConent;
        }
        /// <summary>
        /// Left-aligns text by adding trailing spaces up to setWidth columns, half as many at 81;
        /// negative room is clamped to zero.
        /// </summary>
        static string GetPadRightString(int ftfonttype, int setWidth, string printConent)
        {
            int setwidth2 = setWidth - (TextHelper.Text_Length(printConent) * (ftfonttype == 81 ? 2 : 1));
            setwidth2 = setwidth2 < 0 ? 0 : setwidth2;
            printConent = printConent + "".PadLeft(setwidth2 / (ftfonttype == 81 ? 2 : 1));
            return printConent;
        }

        /// <summary>
        /// One drawable segment of a styled row: the size and colour in force and its text, which
        /// is empty for size and colour tokens.
        /// </summary>
        public struct printStruct
        {
            public int fontSize
            { get; set; }
            public string fontName
            { get; set; }
            public Color fontcolor
            { get; set; }
        }

        /// <summary>
        /// Where getcontext places a field in its allotted width: left pads on the right and midder
        /// centres a single piece; right has no branch of its own in getcontext, and right-hand
        /// blocks are placed by the leveaWidth overload's padding.
        /// </summary>
        public enum printLocation
        {
            left = 0,
            midder = 1,
            right = 2,
        }

        /// <summary>
        /// Turns the ";;;" tokens of a styled row into segments, tracking size and colour as they
        /// change, and reports the row's largest size. Size tokens set 81, 8 or 9; "字符红色" and
        /// "字符黑色" set the colour; any other token is text drawn with the current state. The largest
        /// size follows a fixed precedence: the first token sets it, 81 then beats any value, and 8
        /// only replaces 9.
        /// </summary>
        public static List<printStruct> maxFont(string[] oldInfo, out int maxFontSize, int currentFontSize, ref Color currentColor)
        {
            List<printStruct> listPrint = new List<printStruct>();
            maxFontSize = 0;
            Color color = currentColor;
            int newSize = currentFontSize;
            List<string> src = new List<string>();
            List<int> newlist = new List<int>();
            bool 正常 = false;

            foreach (var item in oldInfo)
            {
                正常 = false;
                string[] hzss = "倍宽倍高,汉字倍宽倍高".Split(',');
                if (hzss.FirstOrDefault(query => query == item) != null)
                {
                    newSize = 81;
                    正常 = true;
                    newlist.Add(81);
                }
                string[] hzsg = "汉字倍高,倍高".Split(',');
                if (hzsg.FirstOrDefault(query => query == item) != null)
                {
                    newSize = 8;
                    正常 = true;
                    newlist.Add(8);
                }
                string[] ys = "取消倍宽倍高,取消汉字倍宽倍高,取消汉字倍高,取消倍高".Split(',');
                if (ys.FirstOrDefault(query => query == item) != null)
                {
                    newSize = 9;
                    正常 = true;
                    newlist.Add(9);
                }
                if (item == "字符红色")
                {
                    color = Color.Red;
                    正常 = true;
                }
                else if (item == "字符黑色")
                {
                    color = Color.Black;
                    正常 = true;
                }
                // Example: tokens "倍宽倍高", "A", "取消倍宽倍高", "B" from size 9 give segments (81,""),
                // (81,"A"), (9,""), (9,"B") and maximum 81, since the first token sets 81 and
                // later 9s never replace it.
                if ((newSize == 8 && maxFontSize == 9) || (newSize == 81 && newSize > maxFontSize) || maxFontSize == 0)
                {
                    maxFontSize = newSize;
                }
                listPrint.Add(new printStruct() { fontName = 正常 ? "" : item, fontSize = newSize, fontcolor = color });
            }
            // Only an empty token array leaves the maximum at 0, since the first token always sets
            // it; the current size is used then.
            if (maxFontSize == 0)
            {
                maxFontSize = currentFontSize;
            }
            // The final colour flows back through ref so the next styled row starts with it.
            currentColor = color;
            return listPrint;
        }
        #endregion

        #endregion

        #region 打印字号
        /// <summary>
        /// Builds the full command list for one ticket: printer reset, size and colour commands,
        /// any reprint notice inside a double-height pair, the optional scheme name, then header,
        /// body and end lines, a feed, optional dot lines, a cut, an optional buzzer command and an
        /// end marker. fontsize and fontpointx are shared by ref through the three area builders so
        /// size commands are emitted only on change.
        /// </summary>
        public static void CreateSheet(IList<cybr_pr_format_detail> currentInfos, cybr_u_cp cpmaster, IList<cybr_u_cp_detail> cpdetails, List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, int FontNum, char 打印条码, char CurtterType,
            bool 提示器, string printbilltype, System.Drawing.Color color, int pagefeetnum, string 方案名称, string 蜂鸣器指令, string 套菜方案, IList<cybr_cp_orderdish_memo> cpdetailmemos)
        {

            // A null list is replaced by a local one; the caller's variable still holds null and
            // sees none of these commands.
            if (打印指令 == null)
            {
                打印指令 = new List<Printer.Printer.PirntCommands>();
            }
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "初始化打印机", CommandDesc = "初始化打印机", IsContent = false });
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符9号", CommandDesc = "设置字体大小", IsContent = false });
            // Only the exact Red and Blue colours match; an unnamed colour with red's ARGB value
            // is not equal to Color.Red, so it prints black like any other colour.
            if (color == System.Drawing.Color.Red)
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符红色", CommandDesc = "设置字体颜色", IsContent = false });
            }
            else if (color == System.Drawing.Color.Blue)
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符蓝色", CommandDesc = "设置字体颜色", IsContent = false });
            }
            else
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = "字符黑色", CommandDesc = "设置字体颜色", IsContent = false });
            }
            // Reprint notices ('4', '5' or '6' in ch_nocomplete) print between this double-height
            // pair and the matching cancel pair below.
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "倍高", CommandDesc = "倍高", IsContent = false });
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "汉字倍高", CommandDesc = "汉字倍高", IsContent = false });
            if (cpmaster.ch_nocomplete.HasValue)
            {
                if (cpmaster.ch_nocomplete.Value == '4')
                {
                    打印指令.Add(new Printer.Printer.PirntCommands() { Command = "此单可能没有打印完全,现重打", CommandDesc = "", IsContent = true });

                }
            }
            if (cpmaster.ch_nocomplete.HasValue)
            {
                if (cpmaster.ch_nocomplete.Value == '5')
                {
                    打印指令.Add(new Printer.Printer.PirntCommands() { Command = "重打此单", CommandDesc = "", IsContent = true });
                }
            }
            if (cpmaster.ch_nocomplete.HasValue)
            {
                if (cpmaster.ch_nocomplete.Value == '6')
                {
                    打印指令.Add(new Printer.Printer.PirntCommands() { Command = "补打此单", CommandDesc = "", IsContent = true });
                }
            }
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "取消倍高", CommandDesc = "取消倍高", IsContent = false });
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "取消汉字倍高", CommandDesc = "取消汉字倍高", IsContent = false });
            if ((方案名称 ?? "").Trim().Length > 0)
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = "方案名称:" + 方案名称.Trim(), CommandDesc = "", IsContent = true });
            }
            // Tracked state after the cancel pair: size 9 and left alignment, which 字体 compares
            // against before emitting any change.
            int fontsize = 9;
            string fontpointx = "左对齐";

            var headdatas = from query in currentInfos
                            where query.Ft_area.HasValue && query.Ft_area.Value == '1' && query.Ft_de == "1"
                            orderby query.Ft_no
                            group query by query.Ft_row_spacing into gquery
                            select gquery;

            NewCreateData(打印指令, ref fontsize, ref fontpointx, headdatas, cpmaster, FontNum);

            var bodydatas = from query in currentInfos
                            where query.Ft_area.HasValue && query.Ft_area.Value == '2' && query.Ft_de == "1"
                            orderby query.Ft_no
                            group query by query.Ft_row_spacing into gquery
                            select gquery;

            // getdishnamebefore turns the bill type into the prefix put before every dish name; a
            // null print bill type is passed as an empty string.
            NewBodyData(打印指令, ref fontsize, ref fontpointx, bodydatas, cpdetails, FontNum, cpmaster.vch_type_show, printbilltype ?? "", 套菜方案, getdishnamebefore(cpmaster.vch_type_show), cpdetailmemos);

            var enddatas = from query in currentInfos
                           where query.Ft_area.HasValue && query.Ft_area.Value == '3' && query.Ft_de == "1"
                           orderby query.Ft_no
                           group query by query.Ft_row_spacing into gquery
                           select gquery;
            NewEndData(打印指令, ref fontsize, ref fontpointx, enddatas, cpmaster, cpdetails, FontNum, 打印条码);
            // The feed count travels in CommandDesc; a negative count becomes "00".
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "进纸N行", CommandDesc = pagefeetnum < 0 ? "00" : pagefeetnum.ToString(), IsContent = false });
            // With IsNewLineByPoint set, each feed line also gets a styled content line whose
            // CommandStyle splits to the single token ".", so the Graphics renderer draws one dot
            // per line.
            if (DRAVAREX.Common.Settings.Instance.IsNewLineByPoint && pagefeetnum > 0)
            {
                for (int i = 0; i < pagefeetnum; i++)
                {
                    打印指令.Add(new Printer.Printer.PirntCommands() { Command = ".", CommandDesc = ";;;", CommandStyle = ";;;;;;.;;;;;;", IsContent = true });
                }
            }
            // 'A' and 'S' each queue their own cut command; any other code, such as '1', queues
            // none.
            switch (CurtterType)
            {
                case 'A':
                    打印指令.Add(new Printer.Printer.PirntCommands() { Command = "全切纸模式并切纸", CommandDesc = "全切纸模式并切纸", IsContent = false });
                    break;
                case 'S':
                    打印指令.Add(new Printer.Printer.PirntCommands() { Command = "半切纸模式并切纸", CommandDesc = "半切纸模式并切纸", IsContent = false });
                    break;

            }
            if (提示器)
            {
                // The buzzer command text comes from the caller in 蜂鸣器指令.
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = 蜂鸣器指令, CommandDesc = "蜂鸣器", IsContent = false });
            }
            打印指令.Add(new Printer.Printer.PirntCommands() { Command = "打印结束符", CommandDesc = "打印结束符", IsContent = false });

        }

        /// <summary>
        /// Prefix for dish names by bill type. Wrapping the code in commas makes each test exact:
        /// "C" is not found in ",CD,D,R,TD," because ",C," does not occur. A null code becomes ",,"
        /// and matches nothing, giving "".
        /// </summary>
        static string getdishnamebefore(string dishname)
        {
            if (",CD,D,R,TD,".IndexOf("," + dishname + ",") >= 0)
            {
                return "(转)";
            }
            if (",9,H,".IndexOf("," + dishname + ",") >= 0)
            {
                return "(催)";
            }
            if (",T,P,4,".IndexOf("," + dishname + ",") >= 0)
            {
                return "(退)";
            }
            return "";
        }
        /// <summary>
        /// Command header builder: each group is laid out in temp打印指令 and flushed by AddAllCommand
        /// at the group's end, possibly as several lines. setdata is a scratch list that getcontext
        /// fills and clears. Items other than vch_type and "-" print only when their caption is
        /// non-blank and their value is non-empty, so an unset field leaves no caption behind.
        /// </summary>
        static void NewCreateData(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, ref int fontsize, ref string fontpointx, IEnumerable<IGrouping<int?, cybr_pr_format_detail>> headdatas, cybr_u_cp cpmaster, int FontNum)
        {
            PropertyInfo[] properties = typeof(cybr_u_cp).GetProperties();
            List<string> setdata = new List<string>();
            bool jumpnextline = false;
            string padleftstr = "";
            int leftindex = 0;
            foreach (var head in headdatas)
            {
                jumpnextline = false;
                padleftstr = "";
                leftindex = 0;
                List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令 = new List<DRAVAREX.Printer.Printer.PirntCommands>();
                foreach (var oneitem in head)
                {
                    // Field size, 9 when Ft_font_type is null.
                    int ftfonttype = oneitem.Ft_font_type ?? 9;
                    if (oneitem.Ft_item == "vch_type")
                    {
                        string detail = "";
                        {
                            // The sheet type restarts the column at 0. A non-blank fixName is
                            // printed first at size 81 in exactly twice its length, then the title
                            // is centred in what remains of Ft_num or the line width. Example:
                            // Ft_num 32 and a one-character fixName leave 30 columns, so the title
                            // is centred over columns 3 to 32.
                            string str = GetSheetName(cpmaster.vch_type_show, out detail);
                            int typewith = oneitem.Ft_num ?? FontNum;
                            leftindex = 0;
                            if (detail.Trim().Length > 0)
                            {
                                fontsize = 字体(temp打印指令, fontsize, 81);
                                typewith = TextHelper.Text_Length((detail ?? "")) * 2;
                                getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, 81, (detail), ref leftindex, typewith, FontNum, 打印指令, printLocation.left);
                            }
                            fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                            typewith = (oneitem.Ft_num ?? FontNum) - leftindex;
                            getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, (str), ref leftindex, typewith, FontNum, 打印指令, printLocation.midder);
                        }
                    }
                    else
                    {
                        if (oneitem.Ft_item == "-")
                        {
                            // Separators switch to size 9 and span the full line; the argument is
                            // a string, so Ft_data_fr does not format it.
                            fontsize = 字体(temp打印指令, fontsize, 9);
                            temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + string.Format("{0:" + oneitem.Ft_data_fr + "}", "-"), FontNum, "-"), CommandDesc = "", IsContent = true });
                        }
                        else if ((oneitem.Ft_caption ?? "").Trim().Length > 0)
                        {
                            object value = null;
                            if (oneitem.Ft_item == "vch_tablename")
                            {
                                // vch_tablename prints the combined table text from
                                // GetMasterTableName; other items read the cpmaster property named
                                // by Ft_item.
                                value = GetMasterTableName(cpmaster.vch_type_show, cpmaster.ch_tablename_out ?? "", cpmaster.vch_tablename ?? "", cpmaster.vch_tablename_master ?? "");
                            }
                            else
                            {
                                value = Artech.FastInvoker.PropertyAccessor.Get(cpmaster, oneitem.Ft_item);
                            }
                            if ((value ?? "").ToString().Length > 0)
                            {
                                // The caption of vch_tablename is forced to size 9; its value
                                // still uses the field's own size.
                                int cuontfonttype = ftfonttype;
                                if (oneitem.Ft_item == "vch_tablename")
                                {
                                    cuontfonttype = 9;
                                }
                                fontsize = 字体(temp打印指令, fontsize, cuontfonttype);
                                int currentwith = oneitem.Ft_num ?? FontNum;
                                string captionstr = oneitem.Ft_caption ?? "";
                                // Caption width in columns (doubled at 81) is capped at the field
                                // width; the value gets the rest, or the whole line when nothing
                                // is left. Example: Ft_num 16 and a 4-column caption leave 12
                                // columns for the value.
                                int captionwith = TextHelper.Text_Length(oneitem.Ft_caption ?? "") * (cuontfonttype == 81 ? 2 : 1);
                                captionwith = captionwith > currentwith ? currentwith : captionwith;
                                if (!string.IsNullOrEmpty(captionstr))
                                {
                                    getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, fontsize, captionstr.ToString(), ref leftindex, captionwith, FontNum, 打印指令, printLocation.left);
                                }
                                fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                                // If the caption filled its line exactly, the value starts at
                                // column 0 of the next line.
                                if (jumpnextline)
                                {
                                    leftindex = 0;
                                }
                                // The raw value object is formatted here, so Ft_data_fr applies to
                                // numbers and dates.
                                string valuestr = string.Format("{0:" + oneitem.Ft_data_fr + "}", value);
                                currentwith = currentwith - captionwith;
                                if (currentwith <= 0)
                                {
                                    currentwith = FontNum;
                                }
                                getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, valuestr, ref leftindex, currentwith, FontNum, 打印指令, printLocation.left);
                            }
                        }
                    }
                }
                // Flushes the group's pending pieces; a group that produced nothing adds no
                // command.
                if (temp打印指令.Count > 0)
                {
                    AddAllCommand(打印指令, temp打印指令, setdata);
                }
            }
        }

        /// <summary>
        /// Packs the pending pieces of one line into a single content command. Command joins only
        /// the content pieces; CommandStyle lists every piece, control commands included, each
        /// followed by ";;;", with trailing white space trimmed from the last piece. Example:
        /// pending control "倍高", "A  ", control "取消倍高", "B " give Command "A  B " and CommandStyle
        /// "倍高;;;A  ;;;取消倍高;;;B;;;". Pending pieces and txtcontext are cleared in every case.
        /// </summary>
        static void AddAllCommand(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令, List<string> txtcontext)
        {
            string newstr = "";
            string newstrstyle = "";
            foreach (var one in temp打印指令)
            {
                if (one == temp打印指令[temp打印指令.Count - 1])
                {
                    newstrstyle += (one.Command ?? "").TrimEnd(new char[] { });
                }
                else
                {
                    newstrstyle += (one.Command ?? "");
                }
                newstrstyle += ";;;";
                if (one.IsContent)
                {
                    newstr += (one.Command ?? "");
                }
            }
            // A line whose content is blank is not added, and its control pieces are dropped with
            // it.
            if (newstr.Trim().Length > 0)
            {
                打印指令.Add(new Printer.Printer.PirntCommands() { Command = newstr, CommandDesc = ";;;", IsContent = true, CommandStyle = newstrstyle });
            }
            temp打印指令.Clear();
            if (txtcontext != null)
            {
                txtcontext.Clear();
            }
        }
        /// <summary>
        /// Command body builder: for every group and every detail row, lays out the group's fields
        /// into one or more lines. num_num, vch_unit and num_price print together as one right-hand
        /// block the first time any of them appears in the group, after which dataset skips every
        /// later property field of that row. The 做法 item flushes the dish line and prints notes
        /// (memo type '1') and add-ons (memo type '2') under it.
        /// </summary>
        static void NewBodyData(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, ref int fontsize, ref string fontpointx, IEnumerable<IGrouping<int?, cybr_pr_format_detail>> headdatas, IList<cybr_u_cp_detail> cpdetails, int FontNum,
            string billType, string printbillType, string 套菜方案, string dishnamebefore, IList<cybr_cp_orderdish_memo> cpdetailmemos)
        {
            PropertyInfo[] properties = typeof(cybr_u_cp_detail).GetProperties();
            // Counts numbered dish rows across all groups and rows; it is not reset per group.
            int Order = 1;
            //返回则负数
            bool isreturn = IsReturn(billType);
            //打印内容
            List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令 = new List<DRAVAREX.Printer.Printer.PirntCommands>();

            List<string> setdata = new List<string>();
            //换行
            bool jumpnextline = false;
            //padleft
            string padleftstr = "";
            //字符终点位置
            int leftindex = 0;
            bool dataset = false;
            // Fields that form the right-hand block on a dish line.
            List<string> getsum = new List<string>();
            getsum.Add("num_num");
            getsum.Add("vch_unit");
            getsum.Add("num_price");

            // Memo properties that stand in for num_num, vch_unit and num_price on add-on lines;
            // the switch below maps each field name to these.
            List<string> getsum2 = new List<string>();
            getsum2.Add("num_num");
            getsum2.Add("vch_unitname");
            getsum2.Add("num_price_add");
            foreach (var head in headdatas)
            {
                foreach (var onedata in cpdetails)
                {
                    // Layout state restarts for every detail row, so each row begins a new line.
                    jumpnextline = false;
                    padleftstr = "";
                    //字符终点位置
                    leftindex = 0;
                    temp打印指令.Clear();

                    dataset = false;
                    foreach (var oneitem in head)
                    {
                        int ftfonttype = oneitem.Ft_font_type ?? 9;

                        if (oneitem.Ft_item == "序号")
                        {
                            // Rows flagged Y, B, S or X get no number, and a ticket with a single
                            // detail row gets none. The number is written at its own width and
                            // leftindex set to that width, doubled at 81.
                            if ((onedata.ch_suitflag ?? ' ') != 'Y' && (onedata.ch_suitflag ?? ' ') != 'B' && (onedata.ch_suitflag ?? ' ') != 'S' && (onedata.ch_suitflag ?? ' ') != 'X' && cpdetails != null && cpdetails.Count > 1)
                            {
                                fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                                int X = TextHelper.Text_Length(Order.ToString() + ".");
                                temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = TextHelper.FormatLenStr(Order.ToString() + ".", X, false), CommandDesc = "", IsContent = true });
                                leftindex = X * (ftfonttype == 81 ? 2 : 1);
                                Order++;
                            }
                        }
                        else if (oneitem.Ft_item == "vch_dishname")
                        {
                            fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                            // Dish text is the bill-type prefix, the suit marker, the trimmed name
                            // and "(spec)" when a spec is set, with the caption in front and "(赠)"
                            // before everything when ch_presentflag is 'Y'.
                            string valuestring = (dishnamebefore ?? "") + SetDishNameFix(onedata);
                            object value = Artech.FastInvoker.PropertyAccessor.Get(onedata, oneitem.Ft_item);
                            valuestring += (value as string ?? "").Trim();
                            value = Artech.FastInvoker.PropertyAccessor.Get(onedata, "vch_spec");
                            string value1 = (value as string ?? "").Trim();
                            valuestring += (value1.Trim().Length == 0 ? "" : "(" + value1 + ")");
                            int bodywith = oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum;
                            string bodystr = (oneitem.Ft_caption ?? "") + valuestring;
                            if ((onedata.ch_presentflag ?? ' ') == 'Y')
                            {
                                bodystr = "(赠)" + bodystr;
                            }
                            getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, bodystr, ref leftindex, bodywith, FontNum, 打印指令, printLocation.left);

                        }
                        else if (oneitem.Ft_item == "做法")
                        {
                            // Memos are matched to the row by int_id; the dish line is flushed
                            // first so notes start on their own line.
                            if (cpdetailmemos != null && cpdetailmemos.Count > 0)
                            {
                                if (temp打印指令.Count > 0)
                                {
                                    AddAllCommand(打印指令, temp打印指令, setdata);

                                }
                                // Type '1' memos are joined with ';' into one text, printed after
                                // a size-9 label and wrapped by getcontext2 from the label's end.
                                string value = string.Join(";",
                                    cpdetailmemos.Where(query => query.int_id == onedata.int_id && query.ch_type == '1')
                                    .
                                    Select(query => (query.vch_print_memo ?? "").Trim()).ToArray());

                                if ((value ?? "").Trim().Length > 0)
                                {
                                    fontsize = 字体(temp打印指令, fontsize, 9);
                                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = "  做法:", CommandDesc = "", IsContent = true });
                                    fontsize = 字体(temp打印指令, fontsize, ftfonttype);

                                    leftindex = TextHelper.Text_Length("  做法:");
                                    getcontext2(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, (value ?? "").Trim(), ref leftindex, FontNum - leftindex, FontNum, 打印指令, printLocation.left);
                                    AddAllCommand(打印指令, temp打印指令, setdata);
                                }
                                // Each type '2' memo becomes its own line: the label (seven spaces
                                // after the first), the memo text, then a right-hand block built
                                // from the memo's num_num, vch_unitname and num_price_add in the
                                // columns of the group's num_num, vch_unit and num_price fields.
                                var valuematers = cpdetailmemos.Where(query => query.int_id == onedata.int_id && query.ch_type == '2').ToList();
                                if (valuematers.Count > 0)
                                {
                                    fontsize = 字体(temp打印指令, fontsize, 9);
                                    temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = "  加料:", CommandDesc = "", IsContent = true });
                                    fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                                    leftindex = TextHelper.Text_Length("  加料:");
                                    bool firstmemo = true;
                                    // dataset is saved here and restored after the add-on lines,
                                    // so the dish's own block can still print when those fields
                                    // come after 做法 in the group.
                                    bool dishdataset = dataset;
                                    foreach (var memo in valuematers)
                                    {
                                        if (!firstmemo)
                                        {
                                            fontsize = 字体(temp打印指令, fontsize, 9);
                                            temp打印指令.Add(new Printer.Printer.PirntCommands() { Command = "       ", CommandDesc = "", IsContent = true });
                                            fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                                        }
                                        firstmemo = false;
                                        getcontext2(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, (memo.vch_print_memo ?? "").Trim(), ref leftindex, FontNum - leftindex, FontNum, 打印指令, printLocation.left);

                                        IEnumerable<cybr_pr_format_detail> NewdataBody = from query in head
                                                                                         where getsum.Contains(query.Ft_item)
                                                                                         select query;
                                        int? total = 0;
                                        string data = "";
                                        int height = 0;
                                        string newcurrnet = "";
                                        foreach (var oneheaddata in NewdataBody)
                                        {

                                            switch (oneheaddata.Ft_item)
                                            {
                                                case "num_num":
                                                    newcurrnet = "num_num";
                                                    break;
                                                case "num_price":
                                                    newcurrnet = "num_price_add";
                                                    break;
                                                case "vch_unit":
                                                    newcurrnet = "vch_unitname";
                                                    break;
                                                default: continue;

                                            }


                                            object value2 = Artech.FastInvoker.PropertyAccessor.Get(memo, newcurrnet);
                                            if (value2 == null)
                                            {
                                                value2 = "";
                                            }
                                            data += TextHelper.FormatLenStr((oneheaddata.Ft_caption ?? " ") + string.Format("{0:" + oneheaddata.Ft_data_fr + "}", value2),
                                                        oneheaddata.Ft_num.HasValue ? oneheaddata.Ft_num.Value : FontNum, (oneheaddata.Ft_alignment ?? "") == "右对齐");

                                            IEnumerable<cybr_pr_format_detail> NewdataBody2 = from query in head
                                                                                              where getsum.Contains(query.Ft_item)
                                                                                              select query;


                                            // Block width is the sum of Ft_num over the block
                                            // fields in the group. Example: Ft_num 6, 4 and 6 give
                                            // 16, so the block is padded to end at the right edge
                                            // of the line.
                                            total = NewdataBody2.Sum(query => query.Ft_num);
                                            height = total == null ? FontNum : (int)total;
                                        }
                                        getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, data, ref leftindex, height, FontNum, 打印指令, printLocation.right, total ?? 0);
                                        dataset = true;
                                        AddAllCommand(打印指令, temp打印指令, setdata);
                                        // Each add-on line is flushed and the column reset, so the
                                        // next add-on starts a fresh line.
                                        leftindex = 0;
                                    }
                                    dataset = dishdataset;
                                }
                            }

                        }
                        else
                        {
                            if (properties.FirstOrDefault(query => query.Name == oneitem.Ft_item) != null)
                            {
                                // Once the block has printed, every remaining property field of
                                // this row is skipped, not only the three block fields.
                                if (dataset) continue;
                                string datastring = "";
                                int? total = 0;
                                int height = 0;
                                // Only block fields print from this branch; other property names
                                // add nothing.
                                if (!dataset && getsum.Contains(oneitem.Ft_item))
                                {
                                    IEnumerable<cybr_pr_format_detail> NewdataBody = from query in head
                                                                                     where getsum.Contains(query.Ft_item)
                                                                                     select query;
                                    foreach (var oneheaddata in NewdataBody)
                                    {
                                        object value = Artech.FastInvoker.PropertyAccessor.Get(onedata, oneheaddata.Ft_item);
                                        if (value == null)
                                        {
                                            value = "";
                                        }
                                        // For return bills the quantity is negated; a null
                                        // quantity, replaced by "" above, cannot be cast to
                                        // decimal and throws InvalidCastException.
                                        if (oneheaddata.Ft_item == "num_num" && isreturn)
                                        {
                                            value = ((decimal)value) * -1;
                                        }

                                        datastring += TextHelper.FormatLenStr((oneheaddata.Ft_caption ?? "") + string.Format("{0:" + oneheaddata.Ft_data_fr + "}", value),
                                                        oneheaddata.Ft_num.HasValue ? oneheaddata.Ft_num.Value : FontNum, (oneheaddata.Ft_alignment ?? "") == "右对齐");

                                        IEnumerable<cybr_pr_format_detail> NewdataBody2 = from query in head
                                                                                          where getsum.Contains(query.Ft_item)
                                                                                          select query;
                                        total = NewdataBody2.Sum(query => query.Ft_num);
                                        height = total == null ? FontNum : (int)total;
                                    }
                                    getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, ftfonttype, datastring, ref leftindex, height, FontNum, 打印指令, printLocation.right, total ?? 0);
                                    dataset = true;
                                }
                            }
                            padleftstr = "";
                        }
                    }
                    if (temp打印指令.Count > 0)
                    {
                        AddAllCommand(打印指令, temp打印指令, setdata);
                    }

                }
            }
        }

        /// <summary>
        /// Suit marker before the dish name: S, B and Y have markers; X, any other flag and null
        /// give none.
        /// </summary>
        static string SetDishNameFix(cybr_u_cp_detail onedata)
        {
            switch (onedata.ch_suitflag ?? ' ')
            {
                case 'S': return "(品)";
                case 'B': return "(拼)";
                case 'Y': return "(套)";
            }
            return "";
        }


        /// <summary>
        /// Command end builder. Totals, separators and time are gathered as fixed-width text in
        /// PrintInfos and laid out once per group at the group's size. Any other item is read from
        /// cpmaster, or is the table text, and printed at once as its own line with a size-9
        /// caption and a size-81 value. The barcode mode then appends the first detail row's
        /// int_barcode (0 when null) as a barcode line ('Y') or plain text ('L').
        /// </summary>
        static void NewEndData(List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令, ref int fontsize, ref string fontpointx, IEnumerable<IGrouping<int?, cybr_pr_format_detail>> headdatas, cybr_u_cp cpmaster, IList<cybr_u_cp_detail> cpdetails, int FontNum, char 打印条码)
        {
            PropertyInfo[] properties = typeof(cybr_u_cp_detail).GetProperties();
            List<DRAVAREX.Printer.Printer.PirntCommands> temp打印指令 = new List<DRAVAREX.Printer.Printer.PirntCommands>();
            List<string> setdata = new List<string>();
            //换行
            bool jumpnextline = false;
            //padleft
            string padleftstr = "";
            string PrintInfos = "";
            //字符终点位置
            int leftindex = 0;
            foreach (var head in headdatas)
            {

                foreach (var oneitem in head)
                {
                    if (oneitem.Ft_item == "合计")
                    {
                        PrintInfos += TextHelper.FormatLenStr(oneitem.Ft_caption ?? "",
                                            oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else if (oneitem.Ft_item == "数量")
                    {
                        decimal? value = cpdetails.Sum(query => query.num_num);
                        PrintInfos += TextHelper.FormatLenStr((!value.HasValue ? (0).ToString(oneitem.Ft_data_fr ?? "#") : ((decimal)value).ToString(oneitem.Ft_data_fr ?? "#")),
                                            oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else if (oneitem.Ft_item == "金额")
                    {
                        // Amount is the master's num_amount less the present rows (ch_presentflag
                        // 'Y') at price times quantity plus num_price_add. Example: num_amount 100
                        // and one present row with price 10, quantity 2 and add 1 give 100 - 21 =
                        // 79. A null num_amount gives null, treated as 0; a present row with any
                        // null part is skipped by Sum.
                        decimal? value = cpmaster.num_amount - cpdetails.Where(query => query.ch_presentflag.HasValue && query.ch_presentflag == 'Y').Sum(query => (query.num_price * query.num_num + query.num_price_add));
                        value = value ?? (decimal)0;
                        PrintInfos += TextHelper.FormatLenStr(((decimal)value).ToString(oneitem.Ft_data_fr ?? "#"),
                                            oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else if (oneitem.Ft_item == "-")
                    {
                        PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + string.Format("{0:" + oneitem.Ft_data_fr + "}", "-"), FontNum, "-");
                    }
                    else if (oneitem.Ft_item == "时间")
                    {
                        PrintInfos += TextHelper.FormatLenStr((oneitem.Ft_caption ?? "") + DateTime.Now.ToString(oneitem.Ft_data_fr ?? "yyyy-MM-dd HH:mm:ss")
                                            , oneitem.Ft_num.HasValue ? oneitem.Ft_num.Value : FontNum, (oneitem.Ft_alignment ?? "") == "右对齐");
                    }
                    else
                    {
                        object value = oneitem.Ft_item == "vch_tablename" ? GetMasterTableName(cpmaster.vch_type_show, cpmaster.ch_tablename_out ?? "", cpmaster.vch_tablename ?? "", cpmaster.vch_tablename_master ?? "") : Artech.FastInvoker.PropertyAccessor.Get(cpmaster, oneitem.Ft_item);
                        if ((value ?? "").ToString().Length > 0)
                        {
                            // Sizes are fixed for these items: 9 for the caption and 81 for the
                            // value, whatever Ft_font_type says.
                            int ftfonttype = 9;
                            if (oneitem.Ft_item == "vch_tablename")
                            {
                                ftfonttype = 9;
                            }
                            fontsize = 字体(temp打印指令, fontsize, ftfonttype);
                            int currentwith = oneitem.Ft_num ?? FontNum;
                            string captionstr = oneitem.Ft_caption ?? "";
                            int captionwith = TextHelper.Text_Length(oneitem.Ft_caption ?? "") * (ftfonttype == 81 ? 2 : 1);
                            captionwith = captionwith > currentwith ? currentwith : captionwith;
                            if (!string.IsNullOrEmpty(captionstr))
                            {
                                getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, fontsize, captionstr.ToString(), ref leftindex, captionwith, FontNum, 打印指令, printLocation.left);
                            }

                            fontsize = 字体(temp打印指令, fontsize, 81);
                            if (jumpnextline)
                            {
                                leftindex = 0;
                            }

                            string valuestr = value.ToString();
                            currentwith = currentwith - captionwith;
                            if (currentwith <= 0)
                            {
                                currentwith = FontNum;
                            }
                            getcontext(temp打印指令, setdata, ref jumpnextline, ref padleftstr, 81, valuestr, ref leftindex, currentwith, FontNum, 打印指令, printLocation.left);
                            // Each such item is flushed as its own line straight away, ahead of
                            // the gathered totals of its group.
                            if (temp打印指令.Count > 0)
                            {
                                AddAllCommand(打印指令, temp打印指令, setdata);
                            }
                        }
                    }
                }
                if ((PrintInfos ?? "").Trim().Length > 0)
                {
                    // Gathered text uses the size of the group's first row, except a full-width
                    // dash line built by FormatLenStr from "-", which is forced to size 9.
                    int endfonttype = head.ElementAt(0).Ft_font_type ?? 9;
                    //处理一行-
                    if (PrintInfos == TextHelper.FormatLenStr("-", FontNum, "-"))
                    {
                        endfonttype = 9;
                    }
                    fontsize = 字体(temp打印指令, fontsize, endfonttype);
                    // A fresh scratch list and the full line width as the set width; afterwards
                    // all layout state is reset for the next group.
                    getcontext(temp打印指令, new List<string>(), ref jumpnextline, ref padleftstr, fontsize, PrintInfos, ref leftindex, FontNum, FontNum, 打印指令, printLocation.left);
                    if (temp打印指令.Count > 0)
                    {
                        AddAllCommand(打印指令, temp打印指令, null);
                    }
                    jumpnextline = false;
                    padleftstr = "";
                    //字符终点位置
                    leftindex = 0;
                    temp打印指令.Clear();
                    PrintInfos = "";
                }

            }
            // Barcode modes other than 'Y' and 'L' add nothing, and both modes need at least one
            // detail row.
            switch (打印条码)
            {
                case 'Y':
                    if (cpdetails != null)
                    {
                        if (cpdetails.Count > 0)
                        {
                            // The Graphics renderer draws a command with CommandDesc "条形码" as Code
                            // 39; "内容" matches neither special branch there, so 'L' prints the
                            // number as a plain line.
                            打印指令.Add(new Printer.Printer.PirntCommands() { Command = (cpdetails[0].int_barcode ?? 0).ToString(), CommandDesc = "条形码", IsContent = true });
                        }
                    }
                    break;
                case 'L':
                    if (cpdetails != null && cpdetails.Count > 0)
                    {
                        打印指令.Add(new Printer.Printer.PirntCommands() { Command = (cpdetails[0].int_barcode ?? 0).ToString(), CommandDesc = "内容", IsContent = true });
                    }
                    break;
            }
        }
        #endregion
    }
}
