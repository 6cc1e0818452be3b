using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Evmetor.Util;
using PrinterMOD;

namespace DRAVAREX.Printer
{
    public enum DisPlay
    {
        Block,
        None,
    }

    /// <summary>
    /// Turns a bill template (sheetstyle2) and a printusheet into printer commands.
    ///
    /// A template is &lt;sheet width="32"&gt; holding &lt;row&gt;s. Each &lt;p&gt; or &lt;div&gt; of a row is one
    /// printed line made of &lt;span&gt;s. A span's text is its caption; field="table.column" adds the
    /// value of that column (cybr_net_u_master, cybr_net_u_orderdish, cybr_net_u_orderdish_memo,
    /// printmemo, cybr_net_u_class); fill="-" fills the line with that character. A span whose
    /// value is null or empty is left out, and so is a line whose bound spans are all left out.
    /// if="table.column" on a row, line or span prints it only when that value is not empty.
    /// list="u_details" (u_detailbacks, classlist) on a row, or list="memo" (addmemos, backmemo)
    /// on a line inside it, repeats it for each item of that list. style holds display (block or
    /// none), font-size (9 normal, 8 double height, 81 double width and height), text-align (left,
    /// center, right), width (columns) and format (a .NET format string such as F2).
    /// </summary>
    public static class TaskStyleParser
    {
        public class CssStyle
        {
            public DisPlay dishplay = DisPlay.Block;
            public int fontsize = 9;
            public string textalign = "left";
            public int? width;
            public string format;
        }

        public static CssStyle GetStyle(XElement span)
        {
            CssStyle style = new CssStyle();
            string text = (string)span.Attribute("style") ?? "";
            foreach (string part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = part.IndexOf(':');
                if (colon < 0) continue;
                string key = part.Substring(0, colon).Trim();
                string value = part.Substring(colon + 1).Trim();
                int number;
                switch (key)
                {
                    case "display":
                        style.dishplay = value == "none" ? DisPlay.None : DisPlay.Block;
                        break;
                    case "font-size":
                        if (int.TryParse(value, out number)) style.fontsize = number;
                        break;
                    case "text-align":
                        style.textalign = value;
                        break;
                    case "width":
                        if (int.TryParse(value, out number)) style.width = number;
                        break;
                    case "format":
                        style.format = value.Length > 0 ? value : null;
                        break;
                }
            }
            return style;
        }

        public static void setAttributes(CssStyle style, XElement span)
        {
            StringBuilder text = new StringBuilder();
            text.Append("display:").Append(style.dishplay == DisPlay.None ? "none" : "block");
            text.Append(";font-size:").Append(style.fontsize);
            text.Append(";text-align:").Append(style.textalign ?? "left");
            if (style.width.HasValue) text.Append(";width:").Append(style.width.Value);
            if (!string.IsNullOrEmpty(style.format)) text.Append(";format:").Append(style.format);
            span.SetAttributeValue("style", text.ToString());
        }

        static string FieldName(XElement span)
        {
            string field = (string)span.Attribute("field") ?? "";
            return field.Substring(field.LastIndexOf('.') + 1);
        }

        static IEnumerable<XElement> FieldSpans(XElement element)
        {
            return element.Descendants("span").Where(query => query.Attribute("field") != null);
        }

        /// <summary>
        /// The template's field spans as format items: Ft_item the column, Ft_caption the caption,
        /// Ft_de "1" when shown, Ft_font_type, Ft_data_fr, Ft_num (width) and Ft_alignment.
        /// </summary>
        public static IList<cybr_pr_format_detail> xelement2list(XElement element, out int PageWidth)
        {
            PageWidth = (int?)element.Attribute("width") ?? 32;
            List<cybr_pr_format_detail> list = new List<cybr_pr_format_detail>();
            int no = 0;
            foreach (XElement span in FieldSpans(element))
            {
                CssStyle style = GetStyle(span);
                list.Add(new cybr_pr_format_detail()
                {
                    Ft_no = (++no).ToString(),
                    Ft_item = FieldName(span),
                    Ft_caption = span.Value,
                    Ft_de = style.dishplay == DisPlay.Block ? "1" : "",
                    Ft_font_type = style.fontsize,
                    Ft_data_fr = style.format,
                    Ft_num = style.width,
                    Ft_alignment = style.textalign,
                });
            }
            return list;
        }

        /// <summary>
        /// Writes the page width and each format item's display, font, format and width back onto
        /// the spans of its column.
        /// </summary>
        public static void list2Element2(XElement element, int PageWidth, List<cybr_pr_format_detail> list)
        {
            element.SetAttributeValue("width", PageWidth);
            foreach (XElement span in FieldSpans(element))
            {
                cybr_pr_format_detail item = list.FirstOrDefault(query => query != null && query.Ft_item == FieldName(span));
                if (item == null) continue;
                CssStyle style = GetStyle(span);
                style.dishplay = item.Ft_de == "1" ? DisPlay.Block : DisPlay.None;
                style.fontsize = item.Ft_font_type ?? 9;
                style.format = item.Ft_data_fr;
                if (item.Ft_num.HasValue) style.width = item.Ft_num;
                setAttributes(style, span);
            }
        }

        /// <summary>
        /// Adds a line for the master column `item` at the end of the template unless a span
        /// already shows it; display says whether the new line prints. True when one was added.
        /// </summary>
        public static bool AddNewElement(string item, XElement element, bool display)
        {
            if (FieldSpans(element).Any(query => FieldName(query) == item))
            {
                return false;
            }
            XElement span = new XElement("span", new XAttribute("field", "cybr_net_u_master." + item));
            setAttributes(new CssStyle() { dishplay = display ? DisPlay.Block : DisPlay.None }, span);
            element.Add(new XElement("row", new XElement("p", span)));
            return true;
        }

        static readonly string[][] columns = new[]
        {
            new[] { "allnum", "num_num" },
            new[] { "vch_unitname" },
            new[] { "num_price", "num_price_add" },
            new[] { "allmoney", "allmoneny", "classmoney" },
        };

        /// <summary>
        /// Sets the widths of the list columns: quantity, unit, price and amount, in that order.
        /// </summary>
        public static void dynamicXElement(XElement element, int[] widths)
        {
            dynamicXElement2(element, widths);
        }

        /// <summary>
        /// As dynamicXElement; the last other sized span of each list line (the name) gets what
        /// the rest of the line leaves of the page width.
        /// </summary>
        public static void dynamicXElement2(XElement element, int[] widths)
        {
            int page = (int?)element.Attribute("width") ?? 32;
            foreach (XElement line in element.Descendants("row").Where(query => query.Attribute("list") != null).SelectMany(query => query.Elements()))
            {
                List<XElement> rest = new List<XElement>();
                int used = 0;
                foreach (XElement span in line.Elements("span"))
                {
                    CssStyle style = GetStyle(span);
                    int index = Array.FindIndex(columns, query => query.Contains(FieldName(span)));
                    if (index >= 0 && index < widths.Length && span.Attribute("field") != null)
                    {
                        style.width = widths[index];
                        setAttributes(style, span);
                    }
                    else if (span.Attribute("field") != null && style.width.HasValue)
                    {
                        rest.Add(span);
                    }
                    used += style.width ?? 0;
                }
                if (rest.Count > 0)
                {
                    CssStyle style = GetStyle(rest[rest.Count - 1]);
                    if (page - used + style.width.Value > 0)
                    {
                        style.width = page - used + style.width.Value;
                        setAttributes(style, rest[rest.Count - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// The command list of one bill: printer set-up, the template's lines, paper feed, cut,
        /// buzzer and the end mark. printname, when given, is printed after the set-up.
        /// </summary>
        public static List<Printer.PirntCommands> getCommands(printusheet info, XElement element, int space, string alarmorder, char printcut, string printname, int font)
        {
            List<Printer.PirntCommands> commands = new List<Printer.PirntCommands>();
            commands.Add(new Printer.PirntCommands() { Command = "初始化打印机", CommandDesc = "初始化打印机", IsContent = false });
            commands.Add(new Printer.PirntCommands() { Command = "字符9号", CommandDesc = "设置字体大小", IsContent = false });
            commands.Add(new Printer.PirntCommands() { Command = "字符黑色", CommandDesc = "设置字体颜色", IsContent = false });
            if ((printname ?? "").Trim().Length > 0)
            {
                commands.Add(new Printer.PirntCommands() { Command = "方案名称:" + printname.Trim(), CommandDesc = "", IsContent = true });
            }
            int width = (int?)element.Attribute("width") ?? 32;
            Dictionary<string, object> scope = new Dictionary<string, object>();
            scope["cybr_net_u_master"] = info.u_master;
            foreach (XElement row in element.Elements("row"))
            {
                foreach (object item in Items(info, row))
                {
                    if (item != null) scope["cybr_net_u_orderdish"] = scope["cybr_net_u_class"] = item;
                    if (!Shown(row, scope)) continue;
                    foreach (XElement line in row.Elements().Where(query => query.Name == "p" || query.Name == "div"))
                    {
                        string list = (string)line.Attribute("list");
                        IEnumerable subs = list == null ? new object[] { null } : (Value(item, list) as IEnumerable ?? new object[0]);
                        foreach (object sub in subs)
                        {
                            if (sub != null) scope["cybr_net_u_orderdish_memo"] = scope["printmemo"] = scope["printback"] = sub;
                            AddLine(commands, line, scope, width);
                        }
                    }
                }
            }
            commands.Add(new Printer.PirntCommands() { Command = "进纸N行", CommandDesc = space < 0 ? "00" : space.ToString(), IsContent = false });
            switch (printcut)
            {
                case 'A':
                    commands.Add(new Printer.PirntCommands() { Command = "全切纸模式并切纸", CommandDesc = "全切纸模式并切纸", IsContent = false });
                    break;
                case 'S':
                    commands.Add(new Printer.PirntCommands() { Command = "半切纸模式并切纸", CommandDesc = "半切纸模式并切纸", IsContent = false });
                    break;
            }
            if ((alarmorder ?? "").Trim().Length > 0)
            {
                commands.Add(new Printer.PirntCommands() { Command = alarmorder.Trim(), CommandDesc = "蜂鸣器", IsContent = false });
            }
            commands.Add(new Printer.PirntCommands() { Command = "打印结束符", CommandDesc = "打印结束符", IsContent = false });
            return commands;
        }

        /// <summary>The row once (null), or once for each item of its list.</summary>
        static IEnumerable Items(printusheet info, XElement row)
        {
            string list = (string)row.Attribute("list");
            if (list == null) return new object[] { null };
            return Value(info, list) as IEnumerable ?? new object[0];
        }

        static object Value(object source, string name)
        {
            if (source == null) return null;
            PropertyInfo property = source.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(source, null);
        }

        static object Bound(string field, Dictionary<string, object> scope)
        {
            int dot = field.LastIndexOf('.');
            object source;
            if (dot < 0 || !scope.TryGetValue(field.Substring(0, dot), out source)) return null;
            return Value(source, field.Substring(dot + 1));
        }

        static bool Shown(XElement element, Dictionary<string, object> scope)
        {
            string condition = (string)element.Attribute("if");
            return condition == null || (Bound(condition, scope) ?? "").ToString().Trim().Length > 0;
        }

        static void AddLine(List<Printer.PirntCommands> commands, XElement line, Dictionary<string, object> scope, int width)
        {
            if (!Shown(line, scope) || GetStyle(line).dishplay == DisPlay.None) return;
            List<KeyValuePair<int, string>> parts = new List<KeyValuePair<int, string>>();
            bool bound = false, valued = false;
            string align = "left";
            foreach (XElement span in line.Elements("span"))
            {
                CssStyle style = GetStyle(span);
                if (style.dishplay == DisPlay.None || !Shown(span, scope)) continue;
                string text = span.Value;
                string fill = (string)span.Attribute("fill");
                if (fill != null)
                {
                    text = TextHelper.FormatLenStr(fill, width, fill);
                }
                else if (span.Attribute("field") != null)
                {
                    bound = true;
                    object value = Bound((string)span.Attribute("field"), scope);
                    string valuestr = value == null ? "" : style.format != null && value is IFormattable ? ((IFormattable)value).ToString(style.format, null) : value.ToString();
                    if (valuestr.Length == 0) continue;
                    valued = true;
                    text += valuestr == "[span]" ? "" : valuestr;
                }
                if (style.width.HasValue)
                {
                    int pad = style.width.Value - TextHelper.Text_Length(text);
                    if (pad > 0) text = style.textalign == "right" ? new string(' ', pad) + text : text + new string(' ', pad);
                }
                align = style.textalign;
                parts.Add(new KeyValuePair<int, string>(style.fontsize, text));
            }
            if (parts.Count == 0 || (bound && !valued)) return;
            if (parts.Count == 1 && (align == "center" || align == "right"))
            {
                int used = TextHelper.Text_Length(parts[0].Value) * (parts[0].Key == 81 ? 2 : 1);
                int pad = align == "center" ? (width - used) / 2 : width - used;
                if (pad > 0) parts.Insert(0, new KeyValuePair<int, string>(9, new string(' ', pad)));
            }
            StringBuilder content = new StringBuilder();
            StringBuilder style2 = new StringBuilder();
            int font = 9;
            foreach (var part in parts.Concat(new[] { new KeyValuePair<int, string>(9, null) }))
            {
                if (part.Key != font)
                {
                    if (font == 81) style2.Append("取消倍宽倍高;;;取消汉字倍宽倍高;;;");
                    if (font == 8) style2.Append("取消倍高;;;取消汉字倍高;;;");
                    if (part.Key == 81) style2.Append("倍宽倍高;;;汉字倍宽倍高;;;");
                    if (part.Key == 8) style2.Append("倍高;;;汉字倍高;;;");
                    font = part.Key;
                }
                if (part.Value != null)
                {
                    content.Append(part.Value);
                    style2.Append(part.Value).Append(";;;");
                }
            }
            commands.Add(new Printer.PirntCommands() { Command = content.ToString(), CommandDesc = ";;;", IsContent = true, CommandStyle = style2.ToString() });
        }
    }
}
