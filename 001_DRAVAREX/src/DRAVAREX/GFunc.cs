/*
 * Database helpers built on the configured connection string: connection tests and checks for
 * object-level locks read from sys.dm_tran_locks. GetDbLockTable returns the raw lock list, and
 * CheckProjectLock and CheckSheetLock each look for locks on their own pair of tables. Unlock ends
 * the session holding the first such lock. Each lock method opens its own SqlDbHelper, logs any
 * error through EvmetorFileAccess and returns a fallback instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using DRAVAREX.Printer;
using System.Linq;
using DRAVAREX.BLL;

namespace DRAVAREX
{
    public class Gfunc
    {
        #region 检查一个连接是否正常
        /// <summary>
        /// 检查一个连接是否正常
        /// </summary>
        /// <param name="sqlconnect"></param>
        /// <returns></returns>
        public static bool TestConnect(string sqlconnect)
        {
            // Returns true once Open succeeds and never returns false: any failure leaves as an
            // exception to the caller, and the using block disposes the connection either way.
            using (SqlConnection sqlConn = new SqlConnection())
            {
                try
                {
                    sqlConn.ConnectionString = sqlconnect;
                    sqlConn.Open();
                    return true;
                }
                catch (System.Data.SqlClient.SqlException sqldbex)
                {

                    throw sqldbex;
                }
                catch (Exception ex)
                {

                    throw ex;
                }

            }
        }
        #endregion

        #region 检查一个连接是否正常
        /// <summary>
        /// 检查一个连接是否正常
        /// </summary>
        /// <param name="SqlServerIP"></param>
        /// <param name="SqlServerName"></param>
        /// <param name="SqlUser"></param>
        /// <param name="SqlPassword"></param>
        /// <returns></returns>
        public static bool TestConnect(string SqlServerIP, string SqlServerName, string SqlUser, string SqlPassword)
        {
            using (SqlConnection sqlConn = new SqlConnection())
            {
                try
                {
                    // The builder quotes each value as needed, so characters such as ; in a
                    // password stay part of that value. Null parts become empty strings, and a SQL
                    // Server login is used rather than integrated security.
                    var builder = new SqlConnectionStringBuilder();
                    builder.DataSource = SqlServerIP ?? string.Empty;
                    builder.InitialCatalog = SqlServerName ?? string.Empty;
                    builder.UserID = SqlUser ?? string.Empty;
                    builder.Password = SqlPassword ?? string.Empty;
                    sqlConn.ConnectionString = builder.ConnectionString;
                    sqlConn.Open();
                    return true;
                }
                catch (SqlException sqldbex)
                {
                    throw sqldbex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }
        #endregion

        #region 查询锁表情况

        /// <summary>
        /// 查询锁表情况
        /// </summary>
        public static DataTable GetDbLockTable()
        {
            try
            {
                // A missing config entry throws here and is caught below, so the method logs it
                // and returns an empty table.
                string cs = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString;
                using (SqlDbHelper db = new SqlDbHelper(cs))
                {
                    // Each row gives the session id (spid) holding an object-level lock and the
                    // object's name as resolved in the connected database.
                    var dt = db.GetDataTable(@"SELECT request_session_id spid,
                                               OBJECT_NAME(resource_associated_entity_id) tableName
                                        FROM sys.dm_tran_locks
                                        WHERE resource_type = 'OBJECT';");
                    return dt;
                }
            }
            catch (Exception ex)
            {
                EvmetorFileAccess.WriteErrorFile2("查询锁表情况出错", ex);
            }
            return new DataTable();
        }
        #endregion

        public static bool CheckProjectLock()
        {
            try
            {
                string cs = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString;
                using (SqlDbHelper db = new SqlDbHelper(cs))
                {
                    var dt = db.GetDataTable(@"SELECT request_session_id spid,
                                               OBJECT_NAME(resource_associated_entity_id) tableName
                                        FROM sys.dm_tran_locks
                                        WHERE resource_type = 'OBJECT';");
                    // With no lock rows nothing blocks the project tables, so the result is true.
                    // True is also returned when the query fails, so false always means a lock was
                    // actually seen.
                    if (dt == null || dt.Rows.Count == 0) return true;

                    // A null tableName reads as an empty string through DBNull.ToString and so
                    // never matches.
                    var alist = from x in dt.Rows.OfType<DataRow>() where x["tableName"].ToString() == "cybr_u_cp" || x["tableName"].ToString() == "cybr_u_cp_detail" select x;

                    if (alist != null && alist.Count() > 0)
                    {
                        EvmetorFileAccess.WriteErrorFile2("检测到cybr_u_cp,cybr_u_cp_detail存在锁表", null);
                        return false;
                    }
                       
                }
            }
            catch (Exception ex)
            {
                EvmetorFileAccess.WriteErrorFile2("查询锁表情况出错", ex);
            }
            return true;
        }

        public static bool CheckSheetLock()
        {
            try
            {
                string cs = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString;
                using (SqlDbHelper db = new SqlDbHelper(cs))
                {
                    var dt = db.GetDataTable(@"SELECT request_session_id spid,
                                               OBJECT_NAME(resource_associated_entity_id) tableName
                                        FROM sys.dm_tran_locks
                                        WHERE resource_type = 'OBJECT';");
                    // Same rules as CheckProjectLock, but for the order tables cybr_net_u_master
                    // and cybr_net_u_orderdish.
                    if (dt == null || dt.Rows.Count == 0) return true;

                    var alist = from x in dt.Rows.OfType<DataRow>() where x["tableName"].ToString() == "cybr_net_u_master" || x["tableName"].ToString() == "cybr_net_u_orderdish" select x;

                    if (alist != null && alist.Count() > 0)
                    {
                        EvmetorFileAccess.WriteErrorFile2("检测到cybr_net_u_master,cybr_net_u_orderdish存在锁表", null);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                EvmetorFileAccess.WriteErrorFile2("查询锁表情况出错", ex);
            }
            return true;
        }

        /// <summary>
        /// Kills the session in the first returned row that locks cybr_u_cp, cybr_u_cp_detail,
        /// cybr_net_u_master or cybr_net_u_orderdish.
        /// Always returns true, also when the kill fails, because errors are only logged. Reading
        /// the view needs VIEW SERVER STATE, and KILL needs ALTER ANY CONNECTION.
        /// </summary>
        public static bool Unlock()
        {
            try
            {
                string cs = ConfigurationManager.ConnectionStrings["DRAVAREX.Properties.Settings.issrestv6ConnectionString"].ConnectionString;
                using (SqlDbHelper db = new SqlDbHelper(cs))
                {
                    var dt = db.GetDataTable(@"SELECT request_session_id spid,
                                               OBJECT_NAME(resource_associated_entity_id) tableName
                                        FROM sys.dm_tran_locks
                                        WHERE resource_type = 'OBJECT';");
                    if (dt == null || dt.Rows.Count == 0) return true;

                    // Only the first matching row is used, so one call ends at most one session
                    // even when several sessions hold locks on these tables.
                    var lockRow = dt.Rows.OfType<DataRow>().FirstOrDefault(x =>
                    {
                        var n = x["tableName"].ToString();
                        return n == "cybr_u_cp" || n == "cybr_u_cp_detail" || n == "cybr_net_u_master" || n == "cybr_net_u_orderdish";
                    });
                    if (lockRow == null) return true;
                    var spid = Convert.ToInt32(lockRow["spid"]);

                    // KILL takes only a constant session id, so the statement is built as text and
                    // run with exec. The spid goes through Convert.ToInt32 first, so only an
                    // integer is formatted in.
                    string sqlkill = string.Format(@"declare @spid  int 
                                Set @spid  = {0} --锁表进程
                                declare @sql varchar(1000)
                                set @sql='kill '+cast(@spid  as varchar)
                                exec(@sql)", spid);
                    // 2020-07-20 锁表修改
                    db.ExecuteNonQuery(sqlkill);
                }
            }
            catch (Exception ex)
            {
                EvmetorFileAccess.WriteErrorFile2("强制解锁失败", ex);
            }
            return true;
        }
    }
}
