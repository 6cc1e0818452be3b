/*
 * Integration tests that run the program's data-access sets (print projects, areas and zones, dish
 * and table printer settings, kitchen print tasks, bill masters and dishes, bill settings, system
 * parameters, tables) against the database named by ClientConfig.Instance.ConnectStr. Most tests
 * write rows through a set's Add or InsertOrUpdate, then read them back through the same set or
 * another one, so each test checks both the write path and the query that follows it. Fixed keys
 * such as 901, 7, "0000101" and "T001" tie a test's writes to its reads. Raw SQL for setup or
 * cleanup goes through DbFixture.Exec.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DRAVAREX.BLL;
using PrinterMOD;
using Xunit;
using ProjectSet = Printer.ProjectSet;
using ProjectDishSet = Printer.ProjectDishSet;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so the tests that share "db" never
    /// touch the database at the same time.
    /// </summary>
    [Collection("db")]
    public class DataTests
    {
        [Fact]
        public void ProjectSet_inserts_reads_resets_print_state_updates_and_deletes()
        {
            ProjectSet set = new ProjectSet();
            set.Add(new cybr_cp_project { int_id = 901, vch_name = "热菜", ch_prnstate = "1", ch_printer_mode = '2', ch_ipaddress = "127.0.0.2", ch_cp_print = 'Y', ch_out_print = 'N' });
            Assert.True(set.IsExistProject(901));

            // ch_prnstate was stored as "1". This checks that the reset writes "0" and leaves the
            // other columns, such as ch_ipaddress, as they were. Both values are compared after
            // Trim because the values read back may carry trailing padding.
            set.ReSetPrintState(901, 0);
            cybr_cp_project read = set.FirstOrDefault(p => p.int_id == 901);
            Assert.Equal("0", read.ch_prnstate.Trim());
            Assert.Equal("127.0.0.2", read.ch_ipaddress.Trim());

            read.vch_name = "凉菜";
            // MyUpdate finds the stored row by int_id 901 and writes the changed name over it.
            set.MyUpdate(read);
            Assert.Equal("凉菜", set.FirstOrDefault(p => p.int_id == 901).vch_name);

            // Delete takes a predicate rather than an entity, and IsExistProject must then report
            // the key as gone.
            set.Delete(p => p.int_id == 901);
            Assert.False(set.IsExistProject(901));
            // Updating a project that is not stored is refused, not turned into an insert.
            Assert.Throws<ArgumentNullException>(() => set.MyUpdate(read));
        }

        [Fact]
        public void Areas_and_their_zones_are_inserted_then_updated_by_key()
        {
            ProjectAreaSet areas = new ProjectAreaSet();
            areas.InsertOrUpdate(new cybr_cp_area { int_areaid = 7, vch_name = "一楼" });
            // Same int_areaid 7 again: the second call replaces the name. Single below would throw
            // if this had added a second row.
            areas.InsertOrUpdate(new cybr_cp_area { int_areaid = 7, vch_name = "二楼" });
            Assert.Equal("二楼", areas.All().Single(a => a.int_areaid == 7).vch_name);

            ProjectAreaDetailSet zones = new ProjectAreaDetailSet();
            zones.InsertOrUpdate(new cybr_cp_area_detail { int_areaid = 7, ch_areano = "A1", int_id = 1 });
            // Same int_areaid and ch_areano as the row above, so int_id goes from 1 to 2 in place,
            // and Single proves that no duplicate row was made.
            zones.InsertOrUpdate(new cybr_cp_area_detail { int_areaid = 7, ch_areano = "A1", int_id = 2 });
            Assert.Equal(2, zones.Where(z => z.int_areaid == 7).Single().int_id);
            // Zone 7/B2 was never stored, so MyUpdate throws, as it does for projects.
            Assert.Throws<ArgumentNullException>(() => zones.MyUpdate(new cybr_cp_area_detail { int_areaid = 7, ch_areano = "B2" }));
        }

        [Fact]
        public void Dish_printer_setting_is_one_per_dish()
        {
            ProjectDishSet dishes = new ProjectDishSet();
            dishes.InsertOrUpdate(new cybr_cp_dish_print { ch_dishno = "0000101", ch_kind = '1', ch_cpmode = '1', int_id = 1 });
            // The second call has the same ch_dishno and ch_kind, so it updates int_id from 1 to 3
            // instead of adding a row.
            dishes.InsertOrUpdate(new cybr_cp_dish_print { ch_dishno = "0000101", ch_kind = '1', ch_cpmode = '1', int_id = 3 });
            Assert.Equal(3, dishes.All().Single(d => d.ch_dishno.Trim() == "0000101").int_id);
            // Dish "0000999" has no stored setting, so MyUpdate refuses it.
            Assert.Throws<ArgumentNullException>(() => dishes.MyUpdate(new cybr_cp_dish_print { ch_dishno = "0000999", ch_kind = '1' }));
        }

        [Fact]
        public void Table_printer_setting_follows_isprint()
        {
            ProjectTableSet tables = new ProjectTableSet();
            // isprint false with no stored row writes nothing.
            tables.InsertOrUpdate(new cybr_cp_table_print { ch_tableno = "T001", int_id = 1, isprint = false });
            Assert.Empty(tables.All());
            tables.InsertOrUpdate(new cybr_cp_table_print { ch_tableno = "T001", int_id = 1, isprint = true });
            // A second true for T001 updates int_id from 1 to 2, leaving the one row that Single
            // checks.
            tables.InsertOrUpdate(new cybr_cp_table_print { ch_tableno = "T001", int_id = 2, isprint = true });
            Assert.Equal(2, tables.All().Single().int_id);
            // isprint false removes the stored row, and no int_id is needed for that, only
            // ch_tableno.
            tables.InsertOrUpdate(new cybr_cp_table_print { ch_tableno = "T001", isprint = false });
            Assert.Empty(tables.All());
        }

        [Fact]
        public void Kitchen_tasks_pending_recent_old_and_take_out_check()
        {
            PrintTaskMaster tasks = new PrintTaskMaster();
            // Three tasks: B0001 (flag '0', now), B0002 (flag '0', two hours old) and B0003 (flag
            // '1', type "T"), all for print id 1.
            tasks.Add(new cybr_u_cp { int_print_id = 1, ch_flag = '0', ch_tableno = "T001", ch_billno = "B0001", vch_type = "1", dt_operdate = DateTime.Now });
            tasks.Add(new cybr_u_cp { int_print_id = 1, ch_flag = '0', ch_tableno = "T002", ch_billno = "B0002", vch_type = "1", dt_operdate = DateTime.Now.AddHours(-2) });
            tasks.Add(new cybr_u_cp { int_print_id = 1, ch_flag = '1', ch_tableno = "T001", ch_billno = "B0003", vch_type = "T", dt_operdate = DateTime.Now });

            // Only B0001 is both flag '0' and within the 30 passed, so B0002 is left out for its
            // age and B0003 for its flag.
            Assert.Equal("B0001", tasks.GetCpList(30).Single().ch_billno.Trim());
            // Flag "A" matches both '0' and '1', so both T001 tasks, B0001 and B0003, count here.
            Assert.Equal(2, tasks.GetOldCpList("T001", "", "A").Count);
            Assert.Equal("B0003", tasks.GetOldCpList("", "B0003", "1").Single().ch_billno.Trim());
            // Each distinct vch_type comes back once. The list is sorted because the order in
            // which it is returned is not part of the check.
            Assert.Equal(new[] { "1", "T" }, tasks.GetDistinctType().OrderBy(t => t));

            // A take-out task without its check text is refused and marked 'W'.
            int flow = tasks.GetOldCpList("T002", "", "0").Single().int_flowID;
            // The B0002 task has no detail row at all. The call returns false and sets ch_flag to
            // 'W', which the next line finds by filtering on "W".
            Assert.False(tasks.VildDecodeString(flow));
            Assert.Equal('W', tasks.GetOldCpList("T002", "", "W").Single().ch_flag);
            // A check text the database cannot decode refuses the task as well.
            flow = tasks.GetOldCpList("T001", "B0001", "0").Single().int_flowID;
            // Gives the B0001 task a detail row whose vch_chktext is read back through
            // VildDecodeString.
            DbFixture.Exec("insert into cybr_u_cp_detail (int_flowID, int_id, ch_dishno, vch_chktext, dt_orderdate) values (@f, 1, '0000101', 'ABCDEFGHIJKLMNOPQR', getdate())", new SqlParameter("@f", flow));
            Assert.False(tasks.VildDecodeString(flow));
        }

        [Fact]
        public void Bills_pending_with_their_dishes()
        {
            PrintSheetTaskMaster masters = new PrintSheetTaskMaster();
            masters.Add(new cybr_net_u_master { int_flowid = 11, int_printid = 11, ch_type = '1', ch_billno = "P0011", ch_printflag = 'N' });
            // P0012 is already printed ('Y'), so only P0011 should count as pending.
            masters.Add(new cybr_net_u_master { int_flowid = 12, int_printid = 12, ch_type = '1', ch_billno = "P0012", ch_printflag = 'Y' });
            // The dish's int_flowid is 1 but its int_printid is 11. GetCpDetailList(11) finding it
            // shows that the lookup goes by int_printid.
            new PrintSheetTaskOrderDish().Add(new cybr_net_u_orderdish { int_flowid = 1, int_printid = 11, ch_dishno = "0000101", ch_dishname = "宫保鸡丁", num_num = 2, ch_orderstate = '1' });

            Assert.Equal(11, masters.GetCpList(0).Single().int_flowid);
            Assert.Equal("宫保鸡丁", new PrintSheetTaskOrderDish().GetCpDetailList(11).Single().ch_dishname);
            Assert.Empty(new PrintSheetTaskOrderDish().GetCpDetailList(12));
        }

        [Fact]
        public void Bill_settings_by_type_and_reset_of_english_names()
        {
            PrintSheetBillSet sets = new PrintSheetBillSet();
            // Each setting returned for type "1" must carry var_type '1'.
            Assert.All(sets.GetSetList("1"), s => Assert.Equal('1', s.var_type));
            // Sets all three columns of every dishename row to 'Y', so that the reset's effect
            // shows as the one column that turns to 'N'.
            DbFixture.Exec("update cybr_net_u_set set var_value='Y', var_value1='Y', var_value2='Y' where var_name='dishename'");
            Assert.True(sets.ReSetPrintEName(5002));
            // Only the 76mm column of bills (types 1 and 2) is reset.
            Func<string, string> dishename = type => sets.GetSetList(type).Where(s => s.var_name == "dishename")
                .Select(s => s.var_value + s.var_value1 + s.var_value2).Single();
            // Trace: "YYY" becomes "YNY" for types 1 and 2, because var_value1 is reset, while
            // type 3 stays "YYY".
            Assert.Equal(new[] { "YNY", "YNY", "YYY" }, new[] { dishename("1"), dishename("2"), dishename("3") });
            // Puts every dishename column back to 'N' after the check.
            DbFixture.Exec("update cybr_net_u_set set var_value='N', var_value1='N', var_value2='N' where var_name='dishename'");
        }

        [Fact]
        public void Refresh_time_parameter_is_written_once_and_last_number_defaults_to_zero()
        {
            SysParames parames = new SysParames();
            parames.FlushTime();
            // A second FlushTime must update the cdt_refresh_time row, not add another one, as the
            // Assert.Single below checks.
            parames.FlushTime();
            Assert.Single(parames.Where(p => p.vch_parameter == "cdt_refresh_time"));
            Assert.Equal(0, parames.GetLastNo());

            TaskBLL task = new TaskBLL();
            Assert.NotNull(task.GetParameter("cdt_refresh_time"));
            Assert.Null(task.GetParameter("no_such"));
            // Of the two comma-separated names, only the stored cdt_refresh_time gives a row, and
            // the unknown one is dropped without an error.
            Assert.Single(task.GetMultParameter("cdt_refresh_time,no_such"));
            Assert.Equal(0, task.GetLastNo());
        }

        [Fact]
        public void Tables_are_read()
        {
            new TableInfo().Add(new cybr_bt_table { ch_tableno = "T09", vch_tablename = "九号桌" });
            // The table number is trimmed before comparing, because the stored value may come back
            // padded.
            Assert.Equal("九号桌", new TableInfo().All().Single(t => t.ch_tableno.Trim() == "T09").vch_tablename);
        }

        [Fact]
        public void Schema_upgrade_runs_twice_and_helpers_query()
        {
            SystemDbManager manager = new SystemDbManager();
            Assert.True(manager.IsConnectect());
            manager.CMDataTable();
            // Running the schema upgrade a second time must not fail on objects the first run
            // already made.
            manager.CMDataTable();
            // GetDataDefine maps a table name to its columns. The column is matched ignoring case,
            // so a difference in letter case between the upgrade and the check does not matter.
            Assert.Contains("int_flowID", manager.GetDataDefine()["cybr_u_cp"], StringComparer.OrdinalIgnoreCase);

            SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr);
            DataTable parameters = db.ExecuteQueryAsDataTable("select vch_value from cybr_sys_parameter where vch_parameter = @p", CommandType.Text, new SqlParameter("@p", "cp_print_english"));
            // The parameter row is expected to exist already, with the value "0".
            Assert.Equal("0", parameters.Rows[0][0]);
            // A mistake in the SQL comes back as an error, not as a hang.
            Assert.Throws<SqlException>(() => db.ExecuteQueryAsDataTable("select no_such_column from cybr_sys_parameter", CommandType.Text));
        }

        [Fact]
        public void Setup_connection_test_refuses_a_wrong_password()
        {
            SqlConnectionStringBuilder config = new SqlConnectionStringBuilder(ClientConfig.Instance.ConnectStr);
            // TestConnect returns true when the login works and lets a SqlException out when it
            // fails.
            Assert.True(Gfunc.TestConnect(config.DataSource, config.InitialCatalog, config.UserID, config.Password));
            SqlException refused = Assert.Throws<SqlException>(() => Gfunc.TestConnect(config.DataSource, config.InitialCatalog, config.UserID, config.Password + "x"));
            // 18456 is SQL Server's error number for a failed login.
            Assert.Equal(18456, refused.Number);
        }
    }
}
