/*
 * Drives the dish and add-on printer assignment forms through their named controls against the
 * database shared by the "db" collection. The constructor first clears, then seeds series, types,
 * dishes, add-ons, two printer projects and one area. Every seeded key uses the T11 or 9 prefix,
 * or the ids 1101 and 1102, so Dispose can remove them by pattern after each test. Each test saves
 * through one form instance and opens a fresh one to see what was loaded back. It then often reads
 * ProjectDishSet directly to check the stored row.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DRAVAREX.BLL;
using DRAVAREX.PrinterSet;
using PrinterMOD;
using PrintServer.PrinterSet.PrinterMaterialSet;
using Xunit;
using ProjectDishSet = Printer.ProjectDishSet;
using ProjectSet = Printer.ProjectSet;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// The dish and add-on printer assignment screens, driven as a user would: filter, choose a
    /// row, pick printers, save one or all, open the screen again.
    /// </summary>
    [Collection("db")]
    public class PrinterDishFormTests : IDisposable
    {
        /// <summary>The dishes, add-ons, printers and area of these tests leave with them.</summary>
        public void Dispose()
        {
            using (PrinterSetContext db = new PrinterSetContext())
            {
                // Assignments are removed before the dish and add-on rows they refer to by code.
                // The "9%" pattern matches the seeded codes 91, 92, 9101, 9102 and 9201.
                db.ExecuteCommand("delete from cybr_cp_dish_print where ch_dishno like {0}", "T11%");
                db.ExecuteCommand("delete from cybr_bt_dish where ch_dishno like {0}", "T11%");
                db.ExecuteCommand("delete from cybr_stbr_material where ch_materialno like {0}", "T11%");
                db.ExecuteCommand("delete from cybr_bt_dish_series where ch_seriesno like {0}", "9%");
                db.ExecuteCommand("delete from cybr_stbr_material_series where ch_material_seriesno like {0}", "9%");
                db.ExecuteCommand("delete from cybr_bt_dish_type where ch_typeno like {0}", "9%");
                db.ExecuteCommand("delete from cybr_stbr_material_type where ch_material_typeno like {0}", "9%");
                db.ExecuteCommand("delete from cybr_cp_project where int_id in ({0}, {1})", 1101, 1102);
                db.ExecuteCommand("delete from cybr_cp_area where int_areaid = {0}", 1101);
            }
        }

        public PrinterDishFormTests()
        {
            // Clearing first means rows left behind by an aborted earlier run cannot clash with
            // the inserts below.
            Dispose();
            using (PrinterSetContext db = new PrinterSetContext())
            {
                db.cybr_bt_dish_series.InsertAllOnSubmit(new[] { new cybr_bt_dish_series { ch_seriesno = "91", vch_seriesname = "热菜" }, new cybr_bt_dish_series { ch_seriesno = "92", vch_seriesname = "凉菜" } });
                // T110001 and T110002 are in series 91 and T110003 is in series 92, which is what
                // the series filter tests rely on.
                db.cybr_bt_dish.InsertAllOnSubmit(new[] {
                    new cybr_bt_dish { ch_dishno = "T110001", vch_dishname = "宫保鸡丁", ch_seriesno = "91", ch_typeno = "9101", ch_eatflag = '1' },
                    new cybr_bt_dish { ch_dishno = "T110002", vch_dishname = "鱼香肉丝", ch_seriesno = "91", ch_typeno = "9101", ch_eatflag = '1' },
                    new cybr_bt_dish { ch_dishno = "T110003", vch_dishname = "拍黄瓜", ch_seriesno = "92", ch_typeno = "9201", ch_eatflag = '1' } });
                db.cybr_bt_dish_type.InsertAllOnSubmit(new[] { new cybr_bt_dish_type { ch_typeno = "9101", vch_typename = "炒菜", ch_seriesno = "91" }, new cybr_bt_dish_type { ch_typeno = "9201", vch_typename = "凉拌", ch_seriesno = "92" } });
                db.cybr_stbr_material_type.InsertAllOnSubmit(new[] { new cybr_stbr_material_type { ch_material_typeno = "9101", vch_material_typename = "调味", ch_material_seriesno = "91" },
                    new cybr_stbr_material_type { ch_material_typeno = "9102", vch_material_typename = "配菜", ch_material_seriesno = "91" } });
                db.cybr_stbr_material_series.InsertOnSubmit(new cybr_stbr_material_series { ch_material_seriesno = "91", vch_material_seriesname = "小料" });
                // Add-on T110001 deliberately shares its code with dish T110001, so the tests can
                // show that the two assignments stay apart by ch_kind.
                db.cybr_stbr_material.InsertAllOnSubmit(new[] {
                    new cybr_stbr_material { ch_materialno = "T110001", vch_materialname = "加辣", ch_material_seriesno = "91", ch_material_typeno = "9101", ch_material_unitno = "01" },
                    new cybr_stbr_material { ch_materialno = "T110009", vch_materialname = "加蛋", ch_material_seriesno = "91", ch_material_typeno = "9102", ch_material_unitno = "01" } });
                db.SubmitChanges();
            }
            // The projects and the area go through their own sets after SubmitChanges, outside the
            // context above.
            ProjectSet projects = new ProjectSet();
            projects.Add(new cybr_cp_project { int_id = 1101, vch_name = "热菜打印机", ch_cp_print = '1', ch_out_print = '0' });
            projects.Add(new cybr_cp_project { int_id = 1102, vch_name = "凉菜打印机", ch_cp_print = '1', ch_out_print = '0' });
            new ProjectAreaSet().InsertOrUpdate(new cybr_cp_area { int_areaid = 1101, vch_name = "一楼" });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The search goes into nested containers. Single throws if no control, or more than
            // one control, has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        static cybr_cp_dish_print Row(Form form, string code)
        {
            // Reads the grid's bound list, not its visible rows, and returns null when the code is
            // absent. Trim lets a stored code with trailing spaces still match.
            return ((BindingList<cybr_cp_dish_print>)Find<DataGridView>(form, "dataGridView1").DataSource).SingleOrDefault(r => r.ch_dishno.Trim() == code);
        }

        static void Choose(Form form, string code)
        {
            DataGridView grid = Find<DataGridView>(form, "dataGridView1");
            // Making a cell current is what moves the form onto that row. Single fails if the code
            // is not shown.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((cybr_cp_dish_print)r.DataBoundItem).ch_dishno.Trim() == code).Cells[0];
        }

        [Fact]
        public void Dish_screen_filters_saves_one_and_all_and_shows_them_again()
        {
            using (PrinterDishForm form = new PrinterDishForm())
            {
                form.Show();
                Find<ComboBox>(form, "comboSeries").SelectedValue = "91";
                Find<Button>(form, "btnQuery").PerformClick();
                // Series 91 leaves only the first two dishes. The list is sorted because the
                // grid's order is not part of the check.
                Assert.Equal(new[] { "T110001", "T110002" }, ((BindingList<cybr_cp_dish_print>)Find<DataGridView>(form, "dataGridView1").DataSource).Select(r => r.ch_dishno.Trim()).OrderBy(c => c));

                Choose(form, "T110002");
                Find<ComboBox>(form, "comboCpMode").SelectedValue = "1";
                Find<ComboBox>(form, "comboPrinter1").SelectedValue = 1101;
                Find<ComboBox>(form, "comboArea1").SelectedValue = 1101;
                // Save stores only the current row, T110002, with mode 1, printer 1101 and area
                // 1101.
                Find<Button>(form, "btnSave").PerformClick();
                Assert.Equal("保存成功", Find<Label>(form, "labelInfo").Text);

                // A name that no dish of the filter has: nothing is saved and no success is shown.
                Find<TextBox>(form, "textName").Text = "没有的菜";
                Find<Button>(form, "btnSaveAll").PerformClick();
                // Save-all over an empty filter result leaves the info label empty.
                Assert.Equal("", Find<Label>(form, "labelInfo").Text);

                Find<TextBox>(form, "textName").Text = "";
                Find<ComboBox>(form, "comboSeries").SelectedValue = "92";
                Find<ComboBox>(form, "comboPrinter1").SelectedValue = 1102;
                Find<ComboBox>(form, "comboOutPrinter1").SelectedValue = 1101;
                // Series 92 leaves only T110003. Save-all gives it printer 1102 and out printer
                // 1101.
                Find<Button>(form, "btnSaveAll").PerformClick();
                Assert.Equal("保存成功", Find<Label>(form, "labelInfo").Text);
            }
            using (PrinterDishForm form = new PrinterDishForm())
            {
                form.Show();
                Assert.Equal('1', Row(form, "T110002").ch_cpmode);
                Assert.Equal(1101, Row(form, "T110002").int_id);
                Assert.Equal(1101, Row(form, "T110002").int_areaid);
                // T110001 was in the filter but never the current row at a single save, so it has
                // no printer.
                Assert.Null(Row(form, "T110001").int_id);
                Assert.Equal(1102, Row(form, "T110003").int_id);
                Assert.Equal(1101, Row(form, "T110003").int_outid1);
                Choose(form, "T110002");
                // Choosing the row loads its stored printer back into the editor.
                Assert.Equal(1101, Find<ComboBox>(form, "comboPrinter1").SelectedValue);
                // A stored setting is changed in place.
                Find<ComboBox>(form, "comboPrinter2").SelectedValue = 1102;
                Find<Button>(form, "btnSave").PerformClick();
                Assert.Equal("保存成功", Find<Label>(form, "labelInfo").Text);
            }
            // Read straight from the database: the second printer landed on the record saved
            // earlier.
            Assert.Equal(1102, new ProjectDishSet().FirstOrDefault(d => d.ch_dishno.Trim() == "T110002").int_id2);
        }

        [Fact]
        public void Addon_screen_saves_one_and_all_apart_from_the_dish_of_the_same_code()
        {
            // A dish-kind ('1') assignment is stored for code T110001 before the add-on form
            // opens.
            new ProjectDishSet().InsertOrUpdate(new cybr_cp_dish_print { ch_dishno = "T110001", ch_kind = '1', ch_cpmode = '1', int_id = 1101 });
            using (PrinterMaterialForm form = new PrinterMaterialForm())
            {
                form.Show();
                // The add-on row with the same code shows no printer, so the dish record is not
                // mixed into this list.
                Assert.Null(Row(form, "T110001").int_id);
                Choose(form, "T110001");
                Find<ComboBox>(form, "comboCpMode").SelectedValue = "1";
                Find<ComboBox>(form, "comboPrinter1").SelectedValue = 1102;
                Find<Button>(form, "btnSave").PerformClick();
                Assert.Equal("保存成功", Find<Label>(form, "labelInfo").Text);

                // Type 9102 leaves only add-on T110009, so save-all leaves T110001's second
                // printer empty, as checked below.
                Find<ComboBox>(form, "comboType").SelectedValue = "9102";
                Find<ComboBox>(form, "comboPrinter2").SelectedValue = 1101;
                Find<Button>(form, "btnSaveAll").PerformClick();
                Assert.Equal("保存成功", Find<Label>(form, "labelInfo").Text);
            }
            using (PrinterMaterialForm form = new PrinterMaterialForm())
            {
                form.Show();
                Assert.Equal(1102, Row(form, "T110001").int_id);
                Assert.Null(Row(form, "T110001").int_id2);
                Assert.Equal(1101, Row(form, "T110009").int_id2);
            }
            // The dish record with code T110001 still has 1101 after the add-on saves.
            Assert.Equal(1101, new ProjectDishSet().FirstOrDefault(d => d.ch_dishno.Trim() == "T110001" && d.ch_kind == '1').int_id);
        }

        [Fact]
        public void A_dish_and_an_addon_with_the_same_code_are_both_kept()
        {
            ProjectDishSet dishes = new ProjectDishSet();
            dishes.InsertOrUpdate(new cybr_cp_dish_print { ch_dishno = "T110005", ch_kind = '1', int_id = 1101 });
            dishes.InsertOrUpdate(new cybr_cp_dish_print { ch_dishno = "T110005", ch_kind = '2', int_id = 1102 });
            // MyUpdate matches on both code and kind, so only the kind '2' record changes, from
            // 1102 to 1103.
            dishes.MyUpdate(new cybr_cp_dish_print { ch_dishno = "T110005", ch_kind = '2', int_id = 1103 });
            Assert.Equal(new int?[] { 1101, 1103 }, dishes.Where(d => d.ch_dishno.Trim() == "T110005").OrderBy(d => d.ch_kind).Select(d => d.int_id));
        }
    }
}
