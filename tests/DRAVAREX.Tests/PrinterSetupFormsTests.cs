/*
 * Drives the printer project, area scheme and table printer screens through their private
 * controls, then checks what reached the database through the BLL set classes. Each test seeds its
 * own rows by fixed id or code first, so a rerun starts from a known state. It then opens a form,
 * shows it, fills controls found by field name and presses buttons with PerformClick. Message
 * boxes raised during a click are shut by a timer or by FormatEditorTests.ClickAndAnswer. The "db"
 * collection keeps these tests from running alongside others that share the database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVAREX.BLL;
using DRAVAREX.PrinterSet;
using PrinterMOD;
using Xunit;
using ProjectSet = Printer.ProjectSet;

namespace DRAVAREX.Tests
{
    // The printer project, area scheme and table bill screens, driven as a user would.
    [Collection("db")]
    public class PrinterSetupFormsTests
    {
        /// <summary>
        /// Reads a private instance field by name through reflection and casts it to T. A misspelt
        /// name leaves GetField null and throws on GetValue, and a wrong T throws on the cast.
        /// </summary>
        static T F<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// PerformClick only raises Click when the button can be selected, which needs the form
        /// shown and the button enabled; that is why every test calls Show before clicking.
        /// </summary>
        static void Click(Form form, string button)
        {
            F<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Makes the first cell of the first row whose bound item matches the current cell, moving
        /// the current row as a user's click would. First throws if no row matches.
        /// </summary>
        static void Select(DataGridView grid, System.Func<object, bool> row)
        {
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => row(r.DataBoundItem)).Cells[0];
        }

        /// <summary>
        /// Deleting before adding gives a fresh row with print flags 'N', whatever an earlier run
        /// left behind.
        /// </summary>
        static void Project(int id, string name)
        {
            new ProjectSet().Delete(p => p.int_id == id);
            new ProjectSet().Add(new cybr_cp_project { int_id = id, vch_name = name, ch_cp_print = 'N', ch_out_print = 'N' });
        }

        [Fact]
        public void Printer_project_is_entered_saved_reopened_and_edited()
        {
            // Without this delete, a rerun would hit the duplicate-id refusal instead of
            // inserting.
            new ProjectSet().Delete(p => p.int_id == 951);
            using (PrinterSetForm form = new PrinterSetForm())
            {
                form.Show();
                Click(form, "btnNew");
                F<NumericUpDown>(form, "numId").Value = 951;
                F<TextBox>(form, "txtName").Text = "热菜";
                F<ComboBox>(form, "cmbComType").SelectedValue = 2;
                F<TextBox>(form, "txtIp").Text = "127.0.0.51";
                F<CheckBox>(form, "chkCp").Checked = true;
                F<ComboBox>(form, "cmbCpNum").SelectedValue = 2;
                F<ComboBox>(form, "cmbCpSheet").SelectedValue = "3003";
                F<ComboBox>(form, "cmbCutter").SelectedValue = "A";
                F<CheckBox>(form, "chkGsorder").Checked = true;
                Click(form, "btnSave");
            }
            cybr_cp_project saved = new ProjectSet().FirstOrDefault(p => p.int_id == 951);
            Assert.Equal("热菜", saved.vch_name);
            Assert.Equal('2', saved.ch_printer_mode);
            Assert.Equal("127.0.0.51", saved.ch_ipaddress.Trim());
            // Comparing object arrays checks each element with Equals, so each type must match
            // too: 'Y' as a char, 2 as an int and "3003" as a string.
            Assert.Equal(new object[] { 'Y', 2, "3003", 'A', 'Y' }, new object[] { saved.ch_cp_print, saved.int_cpnum, saved.ch_repno, saved.ch_printcut, saved.ch_gsorder });

            using (PrinterSetForm form = new PrinterSetForm())
            {
                form.Show();
                // Selecting the row loads its stored values back into the editors, which the next
                // two asserts check. Connection type 2 shows as "网口".
                Select(F<DataGridView>(form, "dataGridView1"), r => ((cybr_cp_project)r).int_id == 951);
                Assert.Equal("3003", F<ComboBox>(form, "cmbCpSheet").SelectedValue);
                Assert.Equal("网口", F<ComboBox>(form, "cmbComType").Text);
                Click(form, "btnEdit");
                F<TextBox>(form, "txtName").Text = "凉菜";
                Click(form, "btnSave");
            }
            Assert.Equal("凉菜", new ProjectSet().FirstOrDefault(p => p.int_id == 951).vch_name);
        }

        [Fact]
        public void Cancelling_a_new_project_with_a_taken_id_keeps_the_stored_one()
        {
            Project(952, "前台");
            using (PrinterSetForm form = new PrinterSetForm())
            {
                form.Show();
                Click(form, "btnNew");
                F<NumericUpDown>(form, "numId").Value = 952;
                F<TextBox>(form, "txtName").Text = "重复";
                // The duplicate key is refused; its message box is closed as it opens.
                Timer closer = new Timer() { Interval = 200 };
                // The refusal's message box runs its own modal loop inside the synchronous click,
                // so this timer still ticks and closes every open form except the test's own.
                closer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.Close(); };
                closer.Start();
                Click(form, "btnSave");
                // Stopped at once so that no later dialog is closed by surprise.
                closer.Stop();
                Click(form, "btnCancel");
                // After cancel, exactly one 952 row stays in the bound list, so the refused new
                // row was taken out and the stored one kept.
                Assert.Single(F<System.ComponentModel.BindingList<cybr_cp_project>>(form, "dataList"), p => p.int_id == 952);
            }
            Assert.Equal("前台", new ProjectSet().FirstOrDefault(p => p.int_id == 952).vch_name);
        }

        [Fact]
        public void New_areas_get_their_own_ids_and_keep_their_zones()
        {
            Project(961, "一楼打印机");
            DbFixture.Exec("delete from cybr_bt_table_area where ch_areano in ('Z1','Z2')");
            DbFixture.Exec("insert into cybr_bt_table_area(ch_areano,vch_areaname) values('Z1','大厅'),('Z2','包间')");
            // Each name gets its own dialog, so the second area's id is generated after the first
            // one is stored.
            foreach (string name in new[] { "一楼", "二楼" })
            {
                using (PrinterAreaSet form = new PrinterAreaSet())
                {
                    form.Show();
                    Click(form, "btnNew");
                    // The new row's name cell is open for typing.
                    F<DataGridView>(form, "dataGridView1").EditingControl.Text = name;
                    // The first area takes zone Z1 and the second takes Z2.
                    Select(F<DataGridView>(form, "dataGridView2"), r => ((cybr_cp_area_detail)r).ch_areano == (name == "一楼" ? "Z1" : "Z2"));
                    F<ComboBox>(form, "cmbProject").SelectedValue = 961;
                    // Setting SelectedValue in code does not raise SelectionChangeCommitted, so
                    // its handler is invoked directly with null sender and arguments.
                    form.GetType().GetMethod("cmbProject_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                    Click(form, "btnSave");
                }
            }
            IList<cybr_cp_area> saved = new ProjectAreaSet().All();
            int first = saved.Single(a => a.vch_name == "一楼").int_areaid, second = saved.Single(a => a.vch_name == "二楼").int_areaid;
            // Ids must be positive and rise in save order.
            Assert.True(first > 0 && second > first);
            IList<cybr_cp_area_detail> zones = new ProjectAreaDetailSet().All();
            Assert.Equal(961, zones.Single(z => z.int_areaid == first).int_id);
            // Single also checks that each new area has exactly one zone row. Trim allows for a
            // padded fixed-width column.
            Assert.Equal("Z2", zones.Single(z => z.int_areaid == second).ch_areano.Trim());

            using (PrinterAreaSet form = new PrinterAreaSet())
            {
                form.Show();
                Select(F<DataGridView>(form, "dataGridView1"), r => ((cybr_cp_area)r).int_areaid == first);
                // Reopening and selecting the first area loads its details, where Z1 must still
                // point to project 961.
                Assert.Equal(961, F<IList<cybr_cp_area_detail>>(form, "details").Single(z => z.ch_areano.Trim() == "Z1").int_id);
            }
        }

        [Fact]
        public void Area_scheme_saved_then_deleted_in_one_dialog_stays_deleted()
        {
            // A scheme already stored: with the new one alone in the list, its reload hid the fault.
            new ProjectAreaSet().InsertOrUpdate(new cybr_cp_area { int_areaid = 1201, vch_name = "地下" });
            using (PrinterAreaSet form = new PrinterAreaSet())
            {
                form.Show();
                Click(form, "btnNew");
                F<DataGridView>(form, "dataGridView1").EditingControl.Text = "三楼";
                Click(form, "btnSave");
                // Single proves the save stored the name once, not once per reload.
                Assert.Single(new ProjectAreaSet().All(), a => a.vch_name == "三楼");
                // The confirmation is answered Yes as it opens.
                FormatEditorTests.ClickAndAnswer(F<Button>(form, "btnDel"), DialogResult.Yes);
            }
            // The delete must reach the database, not just the grid.
            Assert.DoesNotContain(new ProjectAreaSet().All(), a => a.vch_name == "三楼");
            new ProjectAreaSet().Delete(a => a.int_areaid == 1201);
        }

        [Fact]
        public void Area_scheme_whose_save_fails_keeps_its_name_and_zones()
        {
            // Scheme 1202 is seeded with one zone row so the test can check that a failed save
            // leaves it intact.
            new ProjectAreaSet().InsertOrUpdate(new cybr_cp_area { int_areaid = 1202, vch_name = "厨房" });
            DbFixture.Exec("delete from cybr_cp_area_detail where int_areaid = 1202");
            DbFixture.Exec("insert into cybr_cp_area_detail(int_areaid,ch_areano,int_id) values(1202,'Z1',961)");
            using (PrinterAreaSet form = new PrinterAreaSet())
            {
                form.Show();
                DataGridView grid = F<DataGridView>(form, "dataGridView1");
                Select(grid, r => ((cybr_cp_area)r).int_areaid == 1202);
                // Moves to the name column, and BeginEdit(true) selects the existing text so the
                // typed value replaces it.
                grid.CurrentCell = grid.CurrentRow.Cells[1];
                grid.BeginEdit(true);
                // A name longer than the column is refused by the database; its message is closed.
                grid.EditingControl.Text = new string('A', 31);
                FormatEditorTests.ClickAndAnswer(F<Button>(form, "btnSave"), DialogResult.OK);
            }
            // The stored name is unchanged, and the next line shows its zone row was not removed
            // either.
            Assert.Equal("厨房", new ProjectAreaSet().FirstOrDefault(a => a.int_areaid == 1202).vch_name);
            Assert.Single(new ProjectAreaDetailSet().All(), z => z.int_areaid == 1202);
            new ProjectAreaSet().Delete(a => a.int_areaid == 1202);
        }

        [Fact]
        public void Table_printers_are_set_for_one_table_then_for_an_area()
        {
            Project(971, "收银");
            Project(972, "吧台");
            // Clearing the table print rows means the later asserts see only what this test saved.
            DbFixture.Exec("delete from cybr_cp_table_print");
            // Tables without an area stop the presenter's filter, so only these three are kept.
            DbFixture.Exec("delete from cybr_bt_table");
            DbFixture.Exec("delete from cybr_bt_table_area where ch_areano in ('Y1','Y2')");
            DbFixture.Exec("insert into cybr_bt_table_area(ch_areano,vch_areaname) values('Y1','一楼'),('Y2','二楼')");
            DbFixture.Exec("insert into cybr_bt_table(ch_tableno,vch_tablename,ch_typeno,ch_areano) values('T901','一号','X1','Y1'),('T902','二号','X1','Y2'),('T903','三号','X2','Y2')");
            using (PrinterTableForm form = new PrinterTableForm())
            {
                form.Show();
                Select(F<DataGridView>(form, "dataGridView1"), r => ((cybr_cp_table_print)r).ch_tableno == "T901");
                F<ComboBox>(form, "cmbPrint1").SelectedValue = 971;
                Click(form, "btnSave");
                Assert.Equal("保存成功", F<Label>(form, "lblInfo").Text);

                // In area mode the choice applies to every table in Y2, which here is T902 and
                // T903. Printer 1 is set to 0 and printer 2 to 972.
                F<ComboBox>(form, "cmbArea").SelectedValue = "Y2";
                F<RadioButton>(form, "rbArea").Checked = true;
                F<ComboBox>(form, "cmbPrint1").SelectedValue = 0;
                F<ComboBox>(form, "cmbPrint2").SelectedValue = 972;
                Click(form, "btnSave");
            }
            // Keyed by trimmed table number because the stored codes may carry padding.
            Dictionary<string, cybr_cp_table_print> rows = new ProjectTableSet().All().ToDictionary(t => t.ch_tableno.Trim());
            Assert.Equal(971, rows["T901"].int_id);
            // T901 keeps its single-table setting, while both Y2 tables hold 0 and 972.
            Assert.Equal(new int?[] { 0, 972, 0, 972 }, new[] { rows["T902"].int_id, rows["T902"].int_id2, rows["T903"].int_id, rows["T903"].int_id2 });

            using (PrinterTableForm form = new PrinterTableForm())
            {
                form.Show();
                // Reopening shows project names resolved from the stored ids, for both the first
                // and the second printer.
                var shown = F<System.ComponentModel.BindingList<cybr_cp_table_print>>(form, "dataList");
                Assert.Equal("收银", shown.Single(t => t.ch_tableno == "T901").int_idname);
                Assert.Equal("吧台", shown.Single(t => t.ch_tableno == "T903").int_id2name);
            }
            // Clears the rows this test wrote.
            DbFixture.Exec("delete from cybr_cp_table_print");
        }
    }
}
