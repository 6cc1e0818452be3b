using System.Data.SqlClient;
using DRAVAREX.BLL;
using Xunit;

namespace DRAVAREX.Tests
{
    /// <summary>
    /// Empties the tables the tests write, once per run, in the database the program's
    /// app.config names (the SQL Server stand-in on 127.0.0.1).
    /// </summary>
    public class DbFixture
    {
        public DbFixture()
        {
            using (SqlDbHelper db = new SqlDbHelper(ClientConfig.Instance.ConnectStr))
            foreach (string table in new[] { "cybr_cp_project", "cybr_cp_area", "cybr_cp_area_detail", "cybr_cp_dish_print",
                "cybr_cp_table_print", "cybr_bt_table", "cybr_u_cp", "cybr_u_cp_detail", "cybr_net_u_master",
                "cybr_net_u_orderdish", "cybr_net_u_set", "cybr_sys_parameter" })
            {
                db.ExecuteNonQuery("delete from " + table);
            }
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
