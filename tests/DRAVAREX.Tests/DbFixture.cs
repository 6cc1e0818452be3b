using System.Data.SqlClient;
using DRAVAREX.BLL;
using Xunit;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// Brings the database (the SQL Server stand-in on 127.0.0.1 that the program's app.config
    /// names) up the way the program does at start, then empties the tables the tests fill.
    /// </summary>
    public class DbFixture
    {
        public DbFixture()
        {
            new SystemDbManager().CMDataTable();
            foreach (string table in new[] { "cybr_cp_project", "cybr_cp_area", "cybr_cp_area_detail", "cybr_cp_dish_print",
                "cybr_cp_table_print", "cybr_bt_table", "cybr_u_cp", "cybr_u_cp_detail", "cybr_net_u_master", "cybr_net_u_orderdish" })
            {
                Exec("delete from " + table);
            }
            Exec("delete from cybr_sys_parameter where vch_parameter = 'cdt_refresh_time'");
        }

        /// <summary>One statement through the program's own ADO.NET helper.</summary>
        public static int Exec(string sql, params SqlParameter[] paras)
        {
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
            {
                return db.ExecuteNonQuery(sql, System.Data.CommandType.Text, paras);
            }
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }
}
