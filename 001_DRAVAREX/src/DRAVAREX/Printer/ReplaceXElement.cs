/*
 * Shows or hides spans that carry a given field marker by rewriting their CSS display value. Each
 * method walks the row children of the given element down to their spans and selects spans whose
 * full markup contains the marker text. It reads each selected span's style through
 * TaskStyleParser.GetStyle, sets display to Block or None, and writes it back with setAttributes.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace DRAVAREX.Printer
{
    public class ReplaceXElement
    {
        /// <summary>
        /// 替换折扣金额
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="displayFlag">flag为ture时则原行显示，反之则原行隐藏</param>
        public static void ReplaceRealPay(XElement xElement, bool displayFlag)
        {

            // Elements never returns null; with no row children the method returns here.
            var rows = xElement.Elements("row");

            if (rows == null || rows.Count() < 1)
            {
                return;
            }
            foreach (XElement row in rows)
            {
                // Only the first p child of each row is searched, and rows without one are
                // skipped.
                var p = row.Element("p");
                if (p == null)
                {
                    continue;
                }
                var spans = p.Elements("span");

                if (spans == null || spans.Count() < 1)
                {
                    continue;
                }

                foreach (XElement span in spans)
                {
                    // ToString serializes the span with its attributes and descendants, so the
                    // marker matches anywhere in that markup, not only in its text.
                    if (span.ToString().Contains("cybr_net_u_master.realPay"))
                    {
                        TaskStyleParser.CssStyle style = TaskStyleParser.GetStyle(span);
                        // true gives Block and false gives None.
                        if (displayFlag)
                        {
                            style.dishplay = DisPlay.Block;
                        }
                        else
                        {
                            style.dishplay = DisPlay.None;
                        }
                        TaskStyleParser.setAttributes(style, span);
                    }
                }
            }
        }

        /// <summary>
        /// 替换服务费
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="displayFlag">flag为ture时则原行显示，反之则原行隐藏</param>
        public static void ReplaceNumService(XElement xElement, bool displayFlag)
        {
            var rows = xElement.Elements("row");

            if (rows == null || rows.Count() < 1)
            {
                return;
            }
            foreach (XElement row in rows)
            {
                // Unlike ReplaceRealPay, spans are looked up under the row's div children rather
                // than under a p.
                var divs = row.Elements("div");
                if (divs == null || divs.Count() < 1)
                {
                    continue;
                }

                foreach (XElement div in divs)
                {
                    var spans = divs.Elements("span");
                    if (spans == null || spans.Count() < 1)
                    {
                        continue;
                    }
                    foreach (XElement span in spans)
                    {
                        // Same marker test as ReplaceRealPay, here for the num_service field.
                        if (span.ToString().Contains("cybr_net_u_master.num_service"))
                        {
                            TaskStyleParser.CssStyle style = TaskStyleParser.GetStyle(span);
                            if (displayFlag)
                            {
                                style.dishplay = DisPlay.Block;
                            }
                            else
                            {
                                style.dishplay = DisPlay.None;
                            }
                            // The changed style is written back onto the span itself, so the
                            // caller's XElement tree is modified in place.
                            TaskStyleParser.setAttributes(style, span);
                        }
                    }
                }
            }

        }
    }
}
