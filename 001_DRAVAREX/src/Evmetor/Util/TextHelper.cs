/*
 * Measures and lays out text by byte width so that it fits fixed-width printed lines. Text_Length
 * and Text_Length2 count with Encoding.Default, counting two columns for each character that
 * encodes to more than one byte. The padding and wrapping helpers count with GB2312, where ASCII
 * takes one byte and Chinese characters take two. FormatLenStr cuts and pads text to a width,
 * FormatLenStrs splits text into lines with a separate width for the first line, and
 * NewParseContextByLine inserts one break.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Evmetor.Util
{
    public static class TextHelper
    {
        /// <summary>
        /// Records whether adding the current character reaches the line limit (same) or goes past
        /// it (larger) in FormatLenStrs.
        /// </summary>
        public enum issamelength
        { 
            none,
            same,
            larger
        }
        /// <summary>
        /// A null Text throws on Text.Length.
        /// </summary>
        public static int Text_Length(string Text)
        {
            int len = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                byte[] _byte =Encoding.Default.GetBytes(Text.Substring(i, 1));
                if (_byte.Length > 1)
                {
                    len += 2;
                }
                else
                {
                    len ++;
                }

            }
            return len;
        }
        /// <summary>
        /// This gives the same count, doubled when fontSize is 81: "A" plus one double-byte
        /// character gives 3, or 6 at size 81.
        /// </summary>
        public static int Text_Length2(string Text,int fontSize)
        {
            int len = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                byte[] _byte = Encoding.Default.GetBytes(Text.Substring(i, 1));
                if (_byte.Length > 1)
                {
                    len += 2*(fontSize == 81 ? 2 : 1);
                }
                else
                {
                    len+= (fontSize == 81 ? 2 : 1);
                }

            }
            return len;
        }
        public static string FormatLenStr(string content, int length)
        {
            return FormatLenStr(content, length, " ", true);
        }
        public static string FormatLenStr(string content, int length, bool isleft)
        {
            // isleft is negated before it is passed on, so true here puts the padding in front of
            // the text.
            return FormatLenStr(content, length, " ", !isleft);
        }
        public static string FormatLenStr(string content, int length, string padchar)
        {
            return FormatLenStr(content, length, padchar, true);
        }
        /// <summary>
        /// isleft true appends the padding and false inserts it in front. Null inserts only (length
        /// - curlen) / 2 pad characters in front and adds nothing after. padchar must be non-empty,
        /// because its first character is read.
        /// </summary>
        public static string FormatLenStr(string content, int length, string padchar,bool? isleft)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
            StringBuilder newcontent = new StringBuilder();
            int curlen = 0;
            if (encoding.GetByteCount(content) > length)
            {
                foreach(char a in content)
                {
                    int len = encoding.GetByteCount(new char[] { a });
                    // Text that is too long is cut to at most length - 2 bytes and then padded:
                    // with length 6, "ABCDEFGH" keeps "ABCD" and gets two pad characters.
                    if (curlen + len > length-2)
                        break;
                    newcontent.Append(a);
                    curlen += len;
                }
            }
            else
            {
                newcontent.Append(content);
                curlen = encoding.GetByteCount(content);
            }
            if (curlen < length)
            {
                if (isleft == true)
                {
                    newcontent.Append(padchar.PadRight(length - curlen,padchar[0]));
                }
                else if (isleft == false)
                {
                    newcontent.Insert(0, padchar.PadLeft(length - curlen, padchar[0]));
                }
                else
                {
                    newcontent.Insert(0, padchar.PadLeft((length - curlen) / 2, padchar[0]));
                }
            }
            return newcontent.ToString();
        }

        /// <summary>
        /// The first line takes up to firstfixLen bytes and each later line up to maxlength bytes.
        /// Content that fits within firstfixLen comes back as one line, an empty string included.
        /// </summary>
        public static string[] FormatLenStrs(string content, int length, int maxlength, int firstfixLen)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
            List<string> lines = new List<string>();
            StringBuilder newcontent = new StringBuilder();
            int curlen = 0;
            bool first = false;
            issamelength sl = issamelength.none;
            if (encoding.GetByteCount(content) > firstfixLen)
            {
                foreach (char a in content)
                {
                    int len = encoding.GetByteCount(new char[] { a });
                    // A character that exactly fills the line is appended and the line is closed;
                    // one that would overflow closes the line and starts the next one. With
                    // firstfixLen 4 and maxlength 3, "ABCDEFGH" gives "ABCD", "EFG", "H".
                    if (curlen + len == (first ? maxlength : firstfixLen))
                    {
                        sl = issamelength.same;
                    }
                    if (curlen + len > (first ? maxlength : firstfixLen))
                    {
                        sl = issamelength.larger;
                    }
                    if (sl == issamelength.larger)
                    {
                        lines.Add(newcontent.ToString());
                        newcontent.Remove(0, newcontent.Length);
                        newcontent.Append(a);
                        curlen = len;
                        first = true;
                        sl = issamelength.none;
                    }
                    else if (sl == issamelength.same)
                    {
                         newcontent.Append(a);
                         lines.Add(newcontent.ToString());
                         newcontent.Remove(0, newcontent.Length);
                         curlen = 0;
                         sl = issamelength.none;
                         first = true;
                    }
                    else
                    {
                        newcontent.Append(a);
                        curlen += len;
                    }
                }
            }
            else
            {
                newcontent.Append(content);
                lines.Add(newcontent.ToString());
                // Clearing the buffer here keeps the flush below from adding the same line twice.
                newcontent.Remove(0, newcontent.Length);
                curlen = encoding.GetByteCount(content);
            }
            if (newcontent.Length > 0)
            {
                lines.Add(newcontent.ToString());
            }
            return lines.ToArray();
        }
        /// <summary>
        /// 新的按指定行宽处理字符串的换行
        /// </summary>
        /// <param name="content">原始字符串</param>
        /// <param name="length">行宽</param>
        /// <returns>新格式的字符串</returns>
        public static string NewParseContextByLine(string content, int length)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
            StringBuilder newcontent = new StringBuilder();
            int curlen = 0;
            bool first = false;

            if (encoding.GetByteCount(content) > length)
            {
                foreach (char a in content)
                {
                    int len = encoding.GetByteCount(new char[] { a });
                    // Only the first overflow gets a break; once first is set, no more breaks are
                    // added. With length 4, "ABCDEF" becomes "ABCD", a newline and "EF", and any
                    // longer text stays on that second line. If the character that overflows is
                    // itself \n or \r, no extra break is inserted.
                    if (!first && curlen + len > length)
                    {
                        if (a == '\n' || a == '\r')
                        { }
                        else
                        {
                            newcontent.Append(System.Environment.NewLine);
                        }
                        first = true;
                    }
                    newcontent.Append(a);
                    curlen += len;
                }
            }
            else
            {
                newcontent.Append(content);
                curlen = encoding.GetByteCount(content);
            }

            return newcontent.ToString();
        }
    }
}
