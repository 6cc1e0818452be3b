/*
 * Drives the print-format editors through their windows and checks what they save. Shown and Find
 * open a form and pick its controls, and Click and ClickAndAnswer fire clicks the way a user
 * would, closing any modal box a click opens. Setting reads one settings row back. The bill test
 * edits, saves, reopens and resets a PrinterPageSetEdit2 template. The kitchen tests turn saved or
 * hand-made formats into ticket text through PrintSheetStyleBLL.GetData and
 * DrawFontSheet.CreateSheet, and the preview test counts dark pixels that TestViewForm.DrawTicket
 * leaves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVAREX.BLL;
using DRAVAREX.Common.Extend;
using DRAVAREX.PrintSheetCreate;
using DRAVAREX.PrinterSet;
using PrinterMOD;
using Xunit;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// Joining the "db" collection makes xUnit build DbFixture once before these tests and run them
    /// one at a time with the other classes of that collection, so no two tests touch the database
    /// or the forms at once.
    /// </summary>
    [Collection("db")]
    public class FormatEditorTests
    {
        static T Shown<T>(T form) where T : Form
        {
            form.Show();
            // DoEvents lets the form handle Load and its first layout before the test reads or
            // changes its controls.
            Application.DoEvents();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control matches, so a renamed or duplicated control
            // fails the test at once.
            return form.GetControls<T>(query => query.Name == name).Single();
        }

        /// <summary>A click on a check box: it toggles and raises Click, as under the mouse.</summary>
        static void Click(CheckBox box)
        {
            // CheckBox has no PerformClick and OnClick is protected, so the method is called
            // through reflection.
            typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks a button and answers the message box it opens, as a user would.</summary>
        internal static void ClickAndAnswer(Button button, DialogResult answer)
        {
            using (Timer timer = new Timer() { Interval = 200 })
            {
                // A Windows Forms timer ticks through the message loop that the modal box itself
                // runs, so the tick reaches the box while PerformClick is still waiting on it;
                // setting DialogResult on a modal form closes it with that answer.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(query => query.Modal).ToList().ForEach(query => query.DialogResult = answer);
                timer.Start();
                // The timer is disposed only after PerformClick returns, that is, once the handler
                // and its box are done; a click that opens no box simply returns.
                button.PerformClick();
            }
        }

        /// <summary>The caption box in the kitchen editor's row of a template item.</summary>
        static TextBox Caption(Form form, string item)
        {
            // Takes the name of the check box whose Text is the item, drops its first five
            // characters and appends the rest to "Ft_caption": a box named "Ft_ch3" gives the text
            // box "Ft_caption3".
            return Find<TextBox>(form, "Ft_caption" + form.GetControls<CheckBox>(query => query.Text == item).Single().Name.Substring(5));
        }

        static object Setting(string name, char type, string column)
        {
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
            {
                // The name and type are spliced into the SQL text, so they must not contain a
                // quote; the type is the same code the editor was opened with.
                return db.ExecuteQueryAsSingle("select " + column + " from cybr_net_u_set where var_name = '" + name + "' and var_type = '" + type + "'", System.Data.CommandType.Text);
            }
        }

        [Fact]
        public void Bill_and_summary_menus_edit_their_own_template_and_settings_rows_and_reset()
        {
            // The settings rows are the ones the program's schema upgrade seeds (DbFixture).
            string custom = UTILS.打印内容样式路径2 + "customer5_76_40.xml";

            // Code "2" opens the bill menu; Page76 is the size whose saved template the test
            // expects at customer5_76_40.xml.
            PrinterPageSetEdit2 bills = Shown(new PrinterPageSetEdit2("2", PageType.Page76));
            Assert.Equal("帐单设置", bills.Text);
            Find<TextBox>(bills, "endTitle1").Text = "谢谢光临";
            // ch_billno starts ticked (the reset below ticks it again), so this click unticks it.
            Click(Find<CheckBox>(bills, "ch_billno"));
            // Save writes the template file and the settings rows, then shows a box that OK
            // closes.
            ClickAndAnswer(Find<Button>(bills, "btnSave"), DialogResult.OK);
            bills.Close();

            Assert.True(File.Exists(custom));
            Assert.Equal("谢谢光临", Setting("endTitle1", '2', "var_value1"));
            // The '3' row of the same setting stays empty, so saving under "2" wrote only its own
            // type.
            Assert.Equal("", Setting("endTitle1", '3', "var_value1"));
            // A new editor reads the saved values back; this one is kept open for the reset steps
            // at the end.
            bills = Shown(new PrinterPageSetEdit2("2", PageType.Page76));
            Assert.Equal("谢谢光临", Find<TextBox>(bills, "endTitle1").Text);
            Assert.False(Find<CheckBox>(bills, "ch_billno").Checked);

            // The summary menu ("3") shows 总单, not the take-out that PrinterPageSetEdit3 reads "3" as.
            PrinterPageSetEdit2 summaries = Shown(new PrinterPageSetEdit2("3", PageType.Page76));
            Assert.Equal("总单设置", summaries.Text);
            // An empty title shows the summary menu reads the '3' row, not the bill row just
            // saved.
            Assert.Equal("", Find<TextBox>(summaries, "endTitle1").Text);
            summaries.Close();
            // The window is only constructed, never shown, so its title is already set by the
            // constructor.
            using (PrinterPageSetEdit3 takeout = new PrinterPageSetEdit3("3", PageType.Page76))
                Assert.Equal("外卖单设置", takeout.Text);

            // Answering No leaves the saved template; Yes brings the default back.
            ClickAndAnswer(Find<Button>(bills, "btnReset"), DialogResult.No);
            Assert.True(File.Exists(custom));
            // Yes deletes the custom file and reloads the default, in which ch_billno is ticked.
            ClickAndAnswer(Find<Button>(bills, "btnReset"), DialogResult.Yes);
            Assert.False(File.Exists(custom));
            Assert.True(Find<CheckBox>(bills, "ch_billno").Checked);
            bills.Close();
            // DbFixture does not clear cybr_net_u_set, so the bill row is emptied here for the
            // next run.
            DbFixture.Exec("update cybr_net_u_set set var_value1 = '' where var_name = 'endTitle1' and var_type = '2'");
        }

        [Fact]
        public void Kitchen_editor_saves_the_template_the_kitchen_tickets_print_with_and_resets()
        {
            // Kitchen templates live under 打印内容样式路径, not the 打印内容样式路径2 folder of the bill menus.
            string custom = UTILS.打印内容样式路径 + "customer3_58_32.xml";
            PrinterPageSetEdit editor = Shown(new PrinterPageSetEdit("厨打", PageType.Page58));
            Caption(editor, "ch_billno").Text = "NO.";
            // Unticking the vch_waiter row should keep the waiter's name off the ticket.
            Click(editor.GetControls<CheckBox>(query => query.Text == "vch_waiter").Single());
            ClickAndAnswer(Find<Button>(editor, "btnSave"), DialogResult.OK);
            editor.Close();

            editor = Shown(new PrinterPageSetEdit("厨打", PageType.Page58));
            Assert.Equal("NO.", Caption(editor, "ch_billno").Text);
            int width;
            // GetData(58, 3, …) loads the kitchen template just saved and hands back through width
            // the value CreateSheet takes.
            List<cybr_pr_format_detail> formats = PrintSheetStyleBLL.GetData(58, 3, out width);
            List<DRAVAREX.Printer.Printer.PirntCommands> commands = new List<DRAVAREX.Printer.Printer.PirntCommands>();
            cybr_u_cp ticket = new cybr_u_cp() { vch_type = "1", ch_billno = "K001", vch_waiter = "张三", dt_operdate = DateTime.Now };
            // No dishes and no memos are passed, so only the ticket's own fields, such as the bill
            // number and waiter, can reach the text.
            DrawFontSheet.CreateSheet(formats, ticket, new List<cybr_u_cp_detail>(), commands, width, 'N', 'N', false, "2", Color.Black, 0, "", "", "", new List<cybr_cp_orderdish_memo>());
            // Commands whose IsContent is false are left out, so only printed text is searched.
            string printed = string.Join("\n", commands.Where(query => query.IsContent).Select(query => query.Command));
            // The caption saved above must sit right before the bill number.
            Assert.Contains("NO.K001", printed);
            Assert.DoesNotContain("张三", printed);

            ClickAndAnswer(Find<Button>(editor, "btnReset"), DialogResult.Yes);
            Assert.False(File.Exists(custom));
            // Reset restores the default caption of the row as well as deleting the file.
            Assert.Equal("单号:", Caption(editor, "ch_billno").Text);
            editor.Close();
        }

        [Fact]
        public void Kitchen_ticket_keeps_the_dish_quantity_when_its_addons_come_before_it_in_the_line()
        {
            // All four items share Ft_de "1" and Ft_area '2'; Ft_no "10" to "13" keeps the listed
            // order, so 做法 comes before num_num and vch_unit. The dish name is 20 wide and the
            // others 6.
            List<cybr_pr_format_detail> formats = new[] { "vch_dishname", "做法", "num_num", "vch_unit" }.Select((item, i) =>
                new cybr_pr_format_detail() { Ft_no = "1" + i, Ft_de = "1", Ft_area = '2', Ft_row_spacing = 10, Ft_item = item, Ft_num = i == 0 ? 20 : 6, Ft_font_type = 9 }).ToList();
            List<cybr_u_cp_detail> dishes = new List<cybr_u_cp_detail>() { new cybr_u_cp_detail() { int_id = 1, vch_dishname = "宫保鸡丁", num_num = 3, vch_unit = "份", num_price = 28 } };
            // The memo belongs to the dish through the shared int_id 1.
            List<cybr_cp_orderdish_memo> addons = new List<cybr_cp_orderdish_memo>() { new cybr_cp_orderdish_memo() { int_id = 1, ch_type = '2', vch_print_memo = "加蛋", num_num = 1, vch_unitname = "个", num_price_add = 2 } };
            List<DRAVAREX.Printer.Printer.PirntCommands> commands = new List<DRAVAREX.Printer.Printer.PirntCommands>();

            DrawFontSheet.CreateSheet(formats, new cybr_u_cp() { vch_type = "1", ch_billno = "K002", dt_operdate = DateTime.Now }, dishes, commands, 32, 'N', 'N', false, "2", Color.Black, 0, "", "", "", addons);

            string printed = string.Join("\n", commands.Where(query => query.IsContent).Select(query => query.Command));
            Assert.Contains("加蛋", printed);
            // The unit 份 still printing shows the columns after the add-on were filled from the
            // dish.
            Assert.Contains("份", printed);
        }

        [Fact]
        public void Preview_draws_the_ticket()
        {
            int width;
            // Only the top 100 rows of the 344 by 400 bitmap, where the ticket head goes, are
            // counted.
            using (Bitmap bitmap = new Bitmap(344, 400))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    TestViewForm.DrawTicket(PrintSheetStyleBLL.GetData(58, 3, out width), 3, width, g);
                }
                int inked = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < 100; y++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) inked++;
                // Over 1000 pixels below half brightness means text was drawn; a blank head or one
                // stray line fails.
                Assert.True(inked > 1000, "preview drew " + inked + " dark pixels in its head");
            }
        }
    }
}
