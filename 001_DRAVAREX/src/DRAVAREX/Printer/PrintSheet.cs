/*
 * Builds the command lists for two kitchen slips: an order slip made from a bill row and its dish
 * rows, and a fixed printer test page. Each list is a sequence of PirntCommands in print order.
 * Entries flagged IsContent false name a printer setting such as initialise, font size, alignment,
 * double size, feed or cut. Entries flagged IsContent true carry a line of text. Both lists open
 * with the initialise, font and colour settings and close with feed, full cut and end marker, so
 * each list forms one complete job. GetSheetName supplies the large title from the bill's type
 * code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evmetor.Util;
using static DRAVAREX.Printer.Printer;

namespace DRAVAREX.Printer
{
    public class PrintSheet
    {
        /// <summary>
        /// 厨打通 点菜表头 厨打通注释说:表头打单机  使用小票纸
        /// </summary>
        /// <param name="mainRow"></param>
        /// <param name="detailTable"></param>
        /// <returns></returns>
        public static List<PirntCommands> PrintHeader(DataRow mainRow, DataTable detailTable)
        {
            // Reads the mainRow columns ch_nocomplete, vch_type, vch_tablename, ch_billno,
            // int_person, vch_waiter, vch_operID, ch_workno and vch_sheetmemo, and from each
            // detail row vch_spec, vch_dishname, num_num, vch_unit and vch_memo; a missing column
            // makes the DataRow indexer throw. detailTable may be null or empty, which yields a
            // slip with no dish lines.
            List<PirntCommands> listcommands = new List<PirntCommands>();
            listcommands.Add(new PirntCommands()
            { 
                Command = "初始化打印机",
                CommandDesc = "初始化打印机",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符9号",
                CommandDesc = "设置字体大小",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符黑色",
                CommandDesc = "设置字体颜色",
                IsContent = false
            });

            // The value "4" in ch_nocomplete adds a notice before the title saying the slip may
            // not have printed completely and is being reprinted; any other value adds nothing.
            if (mainRow["ch_nocomplete"].ToString() == "4")
            {
                listcommands.Add(new PirntCommands()
                {
                    Command = "此单可能没有打印完全,现重打",
                    CommandDesc = "",
                    IsContent = true
                });
            }
            // Centring plus double width and height for both Latin and Chinese characters make the
            // title print large. The table line below also stays double size, because the cancel
            // commands come only after it.
            listcommands.Add(new PirntCommands()
            {
                Command = "字符居中",
                CommandDesc = "字符居中",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "倍宽倍高",
                CommandDesc = "倍宽倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "汉字倍宽倍高",
                CommandDesc = "汉字倍宽倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = GetSheetName(mainRow["vch_type"].ToString()),
                CommandDesc = "",
                IsContent = true
            });
            // Left alignment is switched on before the table line while double size is still in
            // effect.
            listcommands.Add(new PirntCommands()
            {
                Command = "字符左对齐",
                CommandDesc = "字符左对齐",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "餐桌：" + TextHelper.FormatLenStr(mainRow["vch_tablename"].ToString(),12),
                CommandDesc = "",
                IsContent = true
            });
            // Double size is cancelled and replaced by double height only, with the font size sent
            // again, so the bill detail lines print tall but at normal width.
            listcommands.Add(new PirntCommands()
            {
                Command = "取消倍宽倍高",
                CommandDesc = "取消倍宽倍高",
                IsContent = false
            });

            listcommands.Add(new PirntCommands()
            {
                Command = "取消汉字倍宽倍高",
                CommandDesc = "取消汉字倍宽倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符9号",
                CommandDesc = "设置字体大小",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "倍高",
                CommandDesc = "倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "汉字倍高",
                CommandDesc = "汉字倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符左对齐",
                CommandDesc = "字符左对齐",
                IsContent = false
            });




            // Each field goes through FormatLenStr with its own width before the fields are joined
            // into one line: bill number 16, guest count 4, waiter 12, order taker 9, and manual
            // number and memo 28 each.
            listcommands.Add(new PirntCommands()
            {
                Command = "单号：" + TextHelper.FormatLenStr(mainRow["ch_billno"].ToString(), 16) + "    人数：" + TextHelper.FormatLenStr(mainRow["int_person"].ToString(), 4),
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "服务员：" + TextHelper.FormatLenStr(mainRow["vch_waiter"].ToString(), 12) + "点菜员：" + TextHelper.FormatLenStr(mainRow["vch_operID"].ToString(), 9),
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "手工单号：" + TextHelper.FormatLenStr(mainRow["ch_workno"].ToString(), 28),
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "备注：" + TextHelper.FormatLenStr(mainRow["vch_sheetmemo"].ToString(), 28),
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "------------------------------------------",
                CommandDesc = "",
                IsContent = true
            });

            // flag marks a slip with more than one dish row; it turns on row numbering and the
            // closing count line. A single row prints without a number. A null table keeps flag
            // false, so the later use of detailTable.Rows under flag never sees null.
            bool flag = false;

            if (detailTable != null && detailTable.Rows.Count > 1)
            {
                flag = true;
            }

            string vch_spec, vch_memo;
            string[] arrmemo;
            // The null and count checks sit in the loop condition, so a null or empty detailTable
            // skips the dish section and leaves the two separator lines back to back.
            for (int i = 0; detailTable != null && detailTable.Rows.Count > 0 && i < detailTable.Rows.Count; i++)
            {
                vch_spec = detailTable.Rows[i]["vch_spec"].ToString();
                // With flag set, each line starts with the 1-based row number at width 3 and then
                // the name at width 22; without flag, the name is at width 25. The widths add to
                // 25 in both layouts, and quantity and unit are appended after them without
                // formatting. A non-blank spec is added in brackets. For example, name 鱼, spec 大,
                // quantity 2 and unit 份 give 鱼(大) followed by 2份.
                listcommands.Add(new PirntCommands()
                {
                    Command = (!flag ? "" : TextHelper.FormatLenStr((i + 1).ToString(), 3)) + TextHelper.FormatLenStr(detailTable.Rows[i]["vch_dishname"].ToString() + (vch_spec == null || vch_spec.Trim().Length == 0 ? "" : "(" + vch_spec + ")"), (!flag ? 25 : 22)) + detailTable.Rows[i]["num_num"].ToString() + detailTable.Rows[i]["vch_unit"].ToString(),
                    CommandDesc = "菜品",
                    IsContent = true
                });
                vch_memo = detailTable.Rows[i]["vch_memo"].ToString();
                // vch_memo holds preparation notes separated by semicolons. The first note goes on
                // a line headed 做法： and each further note gets its own line indented four spaces,
                // each passed with width 19. For 少辣;去葱 this gives 做法：少辣 and then an indented 去葱. A
                // blank memo adds no lines, and a trailing semicolon adds an extra indented empty
                // entry.
                if (vch_memo != null && vch_memo.Trim().Length != 0)
                {
                    arrmemo = vch_memo.Split(';');
                    listcommands.Add(new PirntCommands()
                    {
                        Command = "做法：" + TextHelper.FormatLenStr(arrmemo[0], 19),
                        CommandDesc = "做法",
                        IsContent = true
                    });
                    for (int j = 1; j < arrmemo.Length; j++)
                    {
                        listcommands.Add(new PirntCommands()
                        {
                            Command = "    " + TextHelper.FormatLenStr(arrmemo[j], 19),
                            CommandDesc = "做法",
                            IsContent = true
                        });
                    }
                }
            }
            listcommands.Add(new PirntCommands()
            {
                Command = "------------------------------------------",
                CommandDesc = "",
                IsContent = true
            });
            // Only multi-row slips get the count line, which shows the number of detail rows. For
            // example, 3 rows give 合计： formatted to width 30, followed by 3.
            if (flag)
            {
                listcommands.Add(new PirntCommands()
                {
                    Command = TextHelper.FormatLenStr("合计：", 30) + detailTable.Rows.Count.ToString(),
                    CommandDesc = "时间",
                    IsContent = true
                });
            }
            // The printed time is taken when the list is built.
            listcommands.Add(new PirntCommands()
            {
                Command = "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                CommandDesc = "时间",
                IsContent = true
            });
            // Feed, full cut and end marker are the last three entries of every list built here.
            listcommands.Add(new PirntCommands()
            {
                Command = "进纸N行",
                CommandDesc = "进纸N行",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "全切纸模式并切纸",
                CommandDesc = "全切纸模式并切纸",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "打印结束符",
                CommandDesc = "打印结束符",
                IsContent = false
            });

            return listcommands;
        }


        /// <summary>
        /// 获取需要打印的打印粗体名称
        /// </summary>
        /// <param name="type"></param>
        private static string GetSheetName(string type)
        {
            // Maps the vch_type code to a title by exact, case-sensitive string match; every code
            // is one character except QT. Some codes share a title: 7 with E, and 8 with X. Any
            // code not listed gives 未知打单.
            string sheetName = "";
            switch (type)
            {
                case "1":
                    sheetName = "厨 打 单";
                    break;
                case "2":
                    sheetName = "出 品 单";
                    break;
                case "3":
                    sheetName = "加 菜 单";
                    break;
                case "4":
                    sheetName = "加菜出品单";
                    break;
                case "5":
                    sheetName = "挂起单";
                    break;
                case "6":
                    sheetName = "叫起单";
                    break;
                case "7":
                    sheetName = "挂起出品单";
                    break;
                case "8":
                    sheetName = "叫起出品单";
                    break;
                case "9":
                    sheetName = "催 菜 单";
                    break;
                case "B":
                    sheetName = "整单叫起单";
                    break;
                case "Z":
                    sheetName = "整单叫起出品单";
                    break;
                case "H":
                    sheetName = "整单催菜单";
                    break;
                case "Q":
                    sheetName = "快 餐 单";
                    break;
                case "QT":
                    sheetName = "外 带 单";
                    break;
                case "O":
                    sheetName = "外 送 单";
                    break;
                case "D":
                    sheetName = "转 台 单";
                    break;
                case "R":
                    sheetName = "转台出品单";
                    break;
                case "T":
                    sheetName = "退 菜 单";
                    break;
                case "P":
                    sheetName = "退菜出品单";
                    break;
                case "C":
                    sheetName = "套菜明细换菜单";
                    break;
                case "U":
                    sheetName = "同单点菜单";
                    break;
                case "Y":
                    sheetName = "同单出品单";
                    break;
                case "F":
                    sheetName = "同单挂起单";
                    break;
                case "E":
                    sheetName = "挂起出品单";
                    break;
                case "N":
                    sheetName = "同单叫起单";
                    break;
                case "X":
                    sheetName = "叫起出品单";
                    break;
                default:
                    sheetName = "未知打单";
                    break;
            }
            return sheetName;
        }


        public static List<PirntCommands> TestPrintSheet()
        {
            // Builds a fixed test page that uses no bill data. It holds a centred test caption
            // between separators, a double-size table label, a sample bill number and time, an
            // empty memo label and five numbered copies of one sample dish line. It ends with the
            // same feed, cut and end entries as PrintHeader.
            List<PirntCommands> listcommands = new List<PirntCommands>();

            listcommands.Add(new PirntCommands()
            {
                Command = "初始化打印机",
                CommandDesc = "初始化打印机",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符9号",
                CommandDesc = "设置字体大小",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符黑色",
                CommandDesc = "设置字体颜色",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符左对齐",
                CommandDesc = "字符左对齐",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "------------------------------------------",
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符居中",
                CommandDesc = "字符居中",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "厨打通:打印机测试",
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符左对齐",
                CommandDesc = "字符左对齐",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "------------------------------------------",
                CommandDesc = "",
                IsContent = true
            });
            // Unlike PrintHeader, only the Latin double-size command is sent before the table
            // label, and only its Latin counterpart is cancelled after it.
            listcommands.Add(new PirntCommands()
            {
                Command = "倍宽倍高",
                CommandDesc = "倍宽倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "餐桌:",
                CommandDesc = "",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "取消倍宽倍高",
                CommandDesc = "取消倍宽倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符9号",
                CommandDesc = "设置字体大小",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "倍高",
                CommandDesc = "倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "汉字倍高",
                CommandDesc = "汉字倍高",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "字符左对齐",
                CommandDesc = "字符左对齐",
                IsContent = false
            });
            // The bill number is B, then the current date as yyMMdd, then five zeros copied as
            // they stand, because 0 is not a date format specifier.
            listcommands.Add(new PirntCommands()
            {
                Command = "单号:B" + DateTime.Now.ToString("yyMMdd00000"),
                CommandDesc = "单号",
                IsContent = true
            });
            // The time shows month and day, then hours and minutes.
            listcommands.Add(new PirntCommands()
            {
                Command = "时间:" + DateTime.Now.ToString("MMdd HH:mm"),
                CommandDesc = "时间",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "单注:",
                CommandDesc = "单注",
                IsContent = true
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "------------------------------------------",
                CommandDesc = "",
                IsContent = true
            });
            // The numbers 1 to 5 go in front of an identical sample line, so the page always shows
            // five dish lines.
            for (int i = 1; i <= 5; i++)
            {
                listcommands.Add(new PirntCommands()
                {
                    Command = i.ToString() + ".花白菜                   1.00   12.00",
                    CommandDesc = "菜品",
                    IsContent = true
                });
            }

            listcommands.Add(new PirntCommands()
            {
                Command = "进纸N行",
                CommandDesc = "进纸N行",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "全切纸模式并切纸",
                CommandDesc = "全切纸模式并切纸",
                IsContent = false
            });
            listcommands.Add(new PirntCommands()
            {
                Command = "打印结束符",
                CommandDesc = "打印结束符",
                IsContent = false
            });


            return listcommands;
        }
    }
}
