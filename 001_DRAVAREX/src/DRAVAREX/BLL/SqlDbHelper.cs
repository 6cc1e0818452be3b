/*
 * Wraps SQL Server access through ADO.NET in two ways. The first uses instance fields: one
 * connection and one command are created on first use and reused, so each call replaces the text
 * and parameters of the previous one, and Dispose releases them. The second uses methods that open
 * their own short-lived connection from the connection string. The dictionary-based methods run
 * every keyed statement in one transaction; on failure they append to a daily log file under the
 * application base, roll back and rethrow. Stored-procedure helpers read parameter metadata from
 * INFORMATION_SCHEMA.PARAMETERS and bind string arguments by ordinal position. A generic static
 * helper copies DataTable rows onto new objects by matching column names to writable public
 * properties.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace DRAVAREX.BLL
{
   
    /// <summary>
    /// 此类封装了操作 SQL 的常用方法
    /// </summary>
    public class SqlDbHelper : IDisposable
    {
        /// <summary>
        /// Shared connection used by the instance methods. GetConnection creates and opens it on
        /// demand, CloseConn closes it, and Dispose releases it.
        /// </summary>
        protected SqlConnection conn = null;
        /// <summary>
        /// Single command reused by every call that works on the shared connection. A command
        /// handed back to a caller is only valid until the next call, because that call rewrites
        /// its text, type and parameters.
        /// </summary>
        protected SqlCommand cmd = null;
        /// <summary>
        /// Last reader returned by GetSqlDataReader. It is disposed before a new reader is made and
        /// again in Dispose.
        /// </summary>
        protected SqlDataReader reader = null;
        /// <summary>
        /// Adapter field, overwritten by GetDataTable, GetDataSet and the stored procedure queries.
        /// </summary>
        protected SqlDataAdapter adapter = null;
        protected string connectionString;

        /// <summary>
        /// Setting this after the shared connection exists does not change that connection, because
        /// GetConnection returns the cached object. Only the methods that build their own
        /// SqlConnection pick up the new value.
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// 构造函数，用指定的连接字符串创建实例
        /// </summary>
        /// <param name="sqlConnectionString"></param>
        public SqlDbHelper(string sqlConnectionString)
        {
            // No connection is opened here; the shared connection is created on first use.
            this.connectionString = sqlConnectionString;
        }

        /// <summary>
        /// 得到一个数据连接对象
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetConnection()
        {
            // Returns the cached connection even when it has been closed. OpenConn and GetCommand
            // reopen it where needed.
            if (conn != null) { return conn; }
            conn = new SqlConnection(this.connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 得到一个数据连接对象，_connStr为传入的连接字符串
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetConnection(string _connStr)
        {
            // Unlike the parameterless overload, this one does not open the connection. An
            // existing connection is closed first because SqlConnection only accepts a new
            // ConnectionString while closed. The new string then applies to every later
            // shared-connection call.
            if (conn != null)
            {
                if (conn.State != ConnectionState.Closed) { conn.Close(); }
                conn.ConnectionString = _connStr;
            }
            else
            {
                conn = new SqlConnection(_connStr);
            }
            return conn;
        }

        /// <summary>
        /// 得到一个 SqlCommand 对象，用于执行 sql 字符串
        /// 此方法得到的 SqlCommand 对象不可用于执行存储过程
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        private SqlCommand GetCommand(string sqlStr)
        {
            // Text-only overload. On the first call it delegates to the public overload, which
            // also opens the connection. Later calls reset the existing command in place without
            // checking the connection state, so GetSqlDataReader calls OpenConn before executing.
            if (conn == null)
            {
                conn = GetConnection();
            }
            if (cmd == null)
            {
                cmd = GetCommand(sqlStr, CommandType.Text, null);
            }
            else
            {
                // CommandTimeout is in seconds, so this allows 1000 seconds.
                cmd.CommandTimeout = 1000;//sql超时时间
                cmd.CommandText = sqlStr;
                cmd.CommandType = CommandType.Text;
                // Removes parameters attached by an earlier call on the shared command.
                cmd.Parameters.Clear();
            }
            return cmd;
        }

        /// <summary>
        /// 得到一个 SqlCommand 对象
        /// <para>vartion:sqlStr:SQL语句</para>
        /// <para>varition:Type:查询方式，SQL语句还是存储过程</para>
        /// <para>varition:paras:SQL语句或存储过程的参数</para>
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public SqlCommand GetCommand(string sqlStr, CommandType type, SqlParameter[] paras)
        {
            // Guarantees an open shared connection and a command bound to it before the command is
            // configured.
            if (conn == null)
            {
                conn = GetConnection();
            }
            //如果conn连接状态为关闭则打开
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            if (cmd == null)
            {
                // Created once. Every later call keeps this same command object, bound to the
                // shared connection.
                cmd = conn.CreateCommand();
            }
            cmd.CommandTimeout = 1000;    //sql超时时间
            cmd.CommandType = type;
            cmd.CommandText = sqlStr;
            // Cleared before adding, so parameters from the previous statement never stay
            // attached.
            cmd.Parameters.Clear();
            if (paras != null) { cmd.Parameters.AddRange(paras); }
            return cmd;
        }

        /// <summary>
        /// 执行 Insert,Update,Delete 语句等不返回值的操作
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns>int：-1表示出现异常，n表示影响表的行数</returns>
        public int ExecuteNonQuery(string sqlStr)
        {
            // Returns the inner overload's result. A SqlException is rethrown, not turned into -1.
            int i = -1;
            try
            {
                i = ExecuteNonQuery(sqlStr, CommandType.Text, null);
            }
            catch (SqlException exp)
            {
                throw exp;
            }
            return i;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="cmdDic"></param>
        /// <returns></returns>
        public bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic)
        {
            // An empty dictionary returns true without opening a connection. A null dictionary
            // throws at Count.
            if (cmdDic.Count == 0) { return true; }
            bool executeFlag = false;

            // These locals hide the fields; the shared connection and command are not touched by
            // this method.
            using (DbConnection conn = new SqlConnection(this.ConnectionString))
            {
                DbTransaction trans = null;
                DbCommand cmd = conn.CreateCommand();
                try
                {
                    conn.Open();
                    // Every statement in the dictionary runs inside this one transaction, so they
                    // commit together or are rolled back together.
                    trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                    cmd.CommandTimeout = 60;//sql超时时间
                    cmd.Transaction = trans;
                    // Keys are the SQL texts, so each distinct statement runs once, in the
                    // dictionary's enumeration order.
                    foreach (string key in cmdDic.Keys)
                    {
                        cmd.CommandText = key;
                        cmd.CommandType = CommandType.Text;
                        // Parameters are replaced only when the entry supplies a non-empty array.
                        if (cmdDic[key] != null && cmdDic[key].Length > 0)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddRange(cmdDic[key]);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                    executeFlag = true;
                }
                catch (Exception ex)
                {
                    //插入异常单据
                    string cmdParameter = string.Empty;
                    // When an exception occurs, the command still holds the statement that was
                    // running, so its text and parameter names and values identify which entry
                    // failed.
                    foreach (var item in cmd.Parameters)
                    {
                        cmdParameter += "\r " + ((DbParameter)item).ParameterName + ":" + ((DbParameter)item).Value + "  ";//参数
                    }
                    // The log folder is created on demand. One file per day is appended to, named
                    // with the yyyy-MM-dd date.
                    if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog"))//路径是否存在
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog");//创建路径
                    }
                    string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\ExecuteNonQueryExceptionLog\ExecuteNonQueryException-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                    File.AppendAllText(path, @"
   ------------" + DateTime.Now + @"
" + cmd.CommandText + " /// " + cmdParameter + @"
异常：" + ex.ToString() + @"
");
                    executeFlag = false;
                    // trans is null if Open or BeginTransaction threw. Rollback is attempted only
                    // when a transaction exists and the connection is still open.
                    if (trans != null && conn.State == ConnectionState.Open)
                    {
                        trans.Rollback();
                    }
                    // After logging and rollback the exception propagates, so this method either
                    // returns true or throws; the false value is never returned.
                    throw ex;
                }
            }
            return executeFlag;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="cmdDic">sql字符串</param>
        /// <param name="table">批量插入的数据表</param>
        /// <param name="destinationTableName">目标表名称</param>
        /// <returns></returns>
        public bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic, DataTable table, string destinationTableName)
        {
            // Same flow as the dictionary overload, but the dictionary may be null or empty, and a
            // bulk copy can run in the same transaction. With both parts skipped, an empty
            // transaction commits and true is returned.
            bool executeFlag = false;

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                DbTransaction trans = null;
                DbCommand cmd = conn.CreateCommand();
                try
                {
                    conn.Open();
                    trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                    if (cmdDic != null && cmdDic.Count > 0)
                    {
                        cmd.CommandTimeout = 60;//sql超时时间
                        cmd.Transaction = trans;
                        foreach (var item in cmdDic.Keys)
                        {
                            cmd.CommandText = item;
                            cmd.CommandType = CommandType.Text;
                            if (cmdDic[item] != null && cmdDic[item].Length > 0)
                            {
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddRange(cmdDic[item]);
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The bulk copy runs only when the table has rows and a destination name is
                    // given. It runs after all dictionary statements, inside the same transaction.
                    if (table != null && table.Rows.Count > 0 && !string.IsNullOrEmpty(destinationTableName))
                    {
                        // The transaction must be passed to SqlBulkCopy because the connection
                        // already has one active. With no column mappings, SqlBulkCopy maps
                        // columns by ordinal position.
                        SqlBulkCopy bulkCopy = new SqlBulkCopy(conn,SqlBulkCopyOptions.Default,(SqlTransaction)trans) { DestinationTableName = destinationTableName };
                        bulkCopy.WriteToServer(table);
                    }
                    trans.Commit();
                    executeFlag = true;
                }
                catch (Exception ex)
                {
                    //插入异常单据
                    string cmdParameter = string.Empty;
                    foreach (var item in cmd.Parameters)
                    {
                        cmdParameter += "\r " + ((DbParameter)item).ParameterName + ":" + ((DbParameter)item).Value + "  ";//参数
                    }
                    if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog"))//路径是否存在
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog");//创建路径
                    }
                    string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\ExecuteNonQueryExceptionLog\ExecuteNonQueryException-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                    File.AppendAllText(path, @"
   ------------" + DateTime.Now + @"
" + cmd.CommandText + " /// " + cmdParameter + @"
异常：" + ex.ToString() + @"
");
                    executeFlag = false;
                    if (trans != null && conn.State == ConnectionState.Open)
                    {
                        trans.Rollback();
                    }
                    throw ex;
                }
            }
            return executeFlag;
        }

        /// <summary>
        /// 执行 Insert,Update,Delete 语句等不返回值的操作
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sqlStr, CommandType type, SqlParameter[] paras)
        {
            // Instance overload that runs on the shared command and connection.
            int n = -1;

            CheckArgs(sqlStr); //检查两个参数是否为空
            // The first call builds the command through GetCommand, which also opens the
            // connection. The lines below set the same values again, so both paths end in the same
            // state.
            if (cmd == null)
            {
                GetCommand(sqlStr, type, paras);
            }
            // Clearing here keeps parameters from being added twice when GetCommand has just added
            // the same array.
            cmd.Parameters.Clear();
            cmd.CommandText = sqlStr;
            cmd.CommandType = type;
            if (paras != null) { cmd.Parameters.AddRange(paras); }
            try
            {
                // Reopens the shared connection if it was closed, for example after CloseConn.
                OpenConn();
                // If ExecuteSqls has set cmd.Transaction, this statement runs inside that
                // transaction.
                n = cmd.ExecuteNonQuery();
            }
            catch (SqlException exp)
            {
                throw exp;
            }
            return n;
        }

        /// <summary>
        /// 执行 Insert,Update,Delete 语句等不返回值的操作(上传用)
        /// </summary>
        /// <param name="cmdDic"></param>
        /// <returns></returns>
        public bool ExecuteNonQueryUpload(IDictionary<string, DbParameter[]> cmdDic)
        {
            // Same transaction flow as the dictionary overload, except that errors are judged one
            // statement at a time. There is no empty check: an empty dictionary opens a
            // connection, commits an empty transaction and returns true.
            bool executeFlag = false;

            using (DbConnection conn = new SqlConnection(this.ConnectionString))
            {
                DbTransaction trans = null;
                DbCommand cmd = conn.CreateCommand();
                try
                {
                    conn.Open();
                    trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                    cmd.CommandTimeout = 60;//sql超时时间
                    cmd.Transaction = trans;
                    foreach (string key in cmdDic.Keys)
                    {
                        cmd.CommandText = key;
                        cmd.CommandType = CommandType.Text;
                        if (cmdDic[key] != null && cmdDic[key].Length > 0)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddRange(cmdDic[key]);
                        }
                        // Each statement gets its own try, so selected failures can be logged and
                        // skipped without aborting the transaction.
                        try//每个保存都做处理
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            //插入异常单据
                            #region 记录异常的补打单据

                            if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ErrorBill"))//路径是否存在
                            {
                                Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ErrorBill");//创建路径
                            }
                            // The parameter dump is built before the skip decision, so skipped
                            // entries are logged with their values.
                            string cmdParameter = string.Empty;
                            foreach (var item in cmd.Parameters)
                            {
                                cmdParameter += "\r " + ((DbParameter)item).ParameterName + ":" + ((DbParameter)item).Value + "  ";//参数
                            }
                            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ErrorBill\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                            // Only statements whose upper-cased text contains one of the six
                            // listed table names can be skipped.
                            if (cmd.CommandText.ToUpper().Contains("CYHQ_U_CHECKOUT_MASTER") ||
                                cmd.CommandText.ToUpper().Contains("CYHQ_U_CHECKOUT_DETAIL") ||
                                cmd.CommandText.ToUpper().Contains("CYHQ_U_MASTER") ||
                                cmd.CommandText.ToUpper().Contains("CYHQ_U_ORDERDISH") ||
                                cmd.CommandText.ToUpper().Contains("CYHQ_U_TABLE") ||
                                cmd.CommandText.ToUpper().Contains("CYHQ_U_TOGO"))
                            {
                                // They are skipped only when the exception text contains one of
                                // the two message fragments for a primary key violation or a
                                // duplicate key. For example, with three statements where the
                                // second inserts an existing key into one of the listed tables,
                                // the second is logged and skipped, and the first and third
                                // commit.
                                if (ex.ToString().Contains("违反了 PRIMARY KEY 约束") || ex.ToString().Contains("插入重复键")) //指定数据的完整性
                                {
                                    File.AppendAllText(path, @"
   ------------" + DateTime.Now + @"
数据上传异常单据：" + cmd.CommandText + " /// " + cmdParameter + @"
异常：" + ex.ToString());
                                    continue;//数据重复，跳过不抛异常。
                                }
                            }
                            // Any other failure goes to the outer catch, which logs it again and
                            // rolls back the whole transaction.
                            throw ex;
                            #endregion
                        }
                    }
                    trans.Commit();
                    executeFlag = true;
                }
                catch (Exception ex)
                {
                    #region 回滚事务之前记录

                    // Uses the same ErrorBill daily file as skipped duplicates, so both kinds of
                    // entry end up in one log.
                    if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ErrorBill"))//路径是否存在
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ErrorBill");//创建路径
                    }
                    string cmdParameter = string.Empty;
                    foreach (DbParameter parameter in cmd.Parameters)
                    {
                        cmdParameter += "\r " + parameter.ParameterName + ":" + parameter.Value + "  ";//参数
                    }
                    string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ErrorBill\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                    File.AppendAllText(path, @"
   ------------" + DateTime.Now + @"
" + cmd.CommandText + " /// " + cmdParameter + @"
异常：" + ex.ToString());
                    // As in the other transactional overloads, the rethrow below means a failure
                    // never returns false.
                    executeFlag = false;
                    if (trans != null && conn.State == ConnectionState.Open)
                    {
                        trans.Rollback();
                    }
                    throw ex;
                    #endregion
                }
            }
            return executeFlag;
        }


        /// <summary>
        /// 执行查询，并返回查询所返回的结果集中第一行的第一列
        /// 忽略额外的列或行
        /// </summary>
        /// <param name="cmdText">sql字符串</param>
        /// <param name="cmdType">sql语句类型</param>
        /// <param name="paras">sql语句参数</param>
        /// <returns></returns>
        public object ExecuteQueryAsSingle(string cmdText, CommandType cmdType, params DbParameter[] paras)
        {
            // Uses its own connection, not the shared one. ExecuteScalar returns null when there
            // are no rows and DBNull.Value when the first column is NULL.
            using (SqlConnection con = new SqlConnection(this.ConnectionString))
            {
                SqlCommand cmd = con.CreateCommand();
                cmd.CommandTimeout = 60;//sql超时时间
                cmd.CommandText = cmdText;
                cmd.CommandType = cmdType;
                if (paras != null && paras.Length > 0)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(paras);
                }
                // The connection is opened only after parameters are attached, and the using block
                // closes it even if ExecuteScalar throws.
                con.Open();

                object result = cmd.ExecuteScalar();

                con.Close();
                return result;
            }
        }

        /// <summary>
        /// 判断表中是否存在字段columnName
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">字段名称</param>
        /// <returns></returns>
        public bool HasColumnExists(string tableName, string columnName)
        {
            // The sp_columns system procedure returns one row per column of the named table. The
            // parameter is declared as NVarChar with size 384.
            DataTable dtResult = ExecuteQueryAsDataTable("sp_columns", CommandType.StoredProcedure,
                                                        new SqlParameter("@table_name", tableName)
                                                        {
                                                            SqlDbType = SqlDbType.NVarChar,
                                                            Size = 128 * 3
                                                        });
            // Columns whose TYPE_NAME contains "identity", such as "int identity", are excluded,
            // so an identity column yields false. The name comparison ignores case.
            bool exists = dtResult.Rows.OfType<DataRow>().Any(r => !r["TYPE_NAME"].ToString().Contains("identity")
                && r["Column_Name"].ToString().Equals(columnName, StringComparison.CurrentCultureIgnoreCase));
            return exists;
        }

        /// <summary>
        /// 执行查询，并且返回DataTable
        /// </summary>
        /// <param name="cmdText">sql字符串</param>
        /// <param name="cmdType">sql语句类型</param>
        /// <param name="paras">sql语句参数</param>
        /// <returns></returns>
        public DataTable ExecuteQueryAsDataTable(string cmdText, CommandType cmdType, params DbParameter[] paras)
        {
            // The adapter is built from the connection string, so Fill opens its own connection
            // and closes it again.
            DataTable dtResult = new DataTable("DataTable");
            using (DbDataAdapter adapter = new SqlDataAdapter(cmdText, this.ConnectionString))
            {
                // AddWithKey also loads primary key information, so the returned table has its
                // PrimaryKey set where the source has one.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.SelectCommand.CommandTimeout = 60;//sql超时时间
                adapter.SelectCommand.CommandType = cmdType;
                if (paras != null && paras.Length > 0)
                {
                    adapter.SelectCommand.Parameters.Clear();
                    adapter.SelectCommand.Parameters.AddRange(paras);
                }
                adapter.Fill(dtResult);
            }
            return dtResult;
        }

        /// <summary>
        /// 得到一个查询结果（普通Sql语句）
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string sqlStr)
        {
            // Runs on the shared connection and replaces the adapter field.
            CheckArgs(sqlStr);
            if (conn == null)
            {
                conn = GetConnection();
            }
            DataTable RetTable = new DataTable();
            // Fill leaves an already open connection open, so the shared connection stays usable
            // afterwards.
            using (adapter = new SqlDataAdapter(sqlStr, conn))
            {
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try
                {
                    adapter.Fill(RetTable);
                    // The table is renamed only after a successful fill.
                    RetTable.TableName = "table";
                }
                catch (SqlException exp)
                {
                    throw exp;
                }
                finally
                {
                    adapter.Dispose();
                }
            }
            return RetTable;
        }

        /// <summary>
        /// 执行普通Sql语句，得到结果数据集
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string sqlStr)
        {
            CheckArgs(sqlStr);
            if (conn == null)
            {
                conn = GetConnection();
            }
            // Each result set becomes its own table, named Table, Table1 and so on in order.
            adapter = new SqlDataAdapter(sqlStr, conn);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataSet rds = new DataSet();
            try
            {
                // A SqlException from Fill is rethrown, and the finally block still disposes the
                // adapter.
                adapter.Fill(rds);
            }
            catch (SqlException exp)
            {
                throw exp;
            }
            finally
            {
                adapter.Dispose();
            }
            return rds;
        }

        /// <summary>
        /// 批量大容量插入数据表
        /// </summary>
        /// <param name="table">数据表</param>
        /// <param name="destinationTableName">数据库目标表名</param>
        public void BulkInsert(DataTable table,string destinationTableName)
        {
            // Both arguments are checked before any connection is made. The copy then runs on the
            // shared connection without a transaction, mapping columns by ordinal position.
            if (string.IsNullOrEmpty(destinationTableName))
            {
                throw new ArgumentNullException("destinationTableName");
            }
            if(table==null)
            {
                throw new ArgumentNullException("table");
            }
            if (conn == null)
            {
                conn = GetConnection();
            }
            using (var bulkCopy = new SqlBulkCopy(conn))
            {
                bulkCopy.DestinationTableName = destinationTableName;
                bulkCopy.WriteToServer(table);
            }
        }

        /// <summary>
        /// 执行指定的存储过程，返回执行结果DataSet
        /// </summary>
        /// <param name="ProcName">存储过程名称</param>
        /// <param name="parameters">传入参数顺序集</param>
        /// <returns>DataSet如果只有1个table，返回DataSet,table(0)</returns>
        public DataSet QueryStoreProcedureDataSet(string ProcName, params string[] parameters)
        {
            //这里有个注意点，当Sql语句过长导致DataSet Table(0)等于空的时候，创建一个空的Table塞进去，方便客户端创建代码的时候查找到表名！
            List<SqlParameter> list = GetProcedureParameter(ProcName);

            // Metadata rows come back ordered by ORDINAL_POSITION, and parameters[i] fills the
            // i-th one. Fewer strings than procedure parameters throws an index error; extra
            // strings are ignored.
            for (int i = 0; i < list.Count; i++)
            {
                // Int parameters map an empty string to DBNull and parse anything else with
                // int.Parse; all other types receive the string as is. For example, a procedure
                // with (@id int, @name varchar) and arguments ("", "abc") gets @id = NULL and
                // @name = 'abc'.
                if (list[i].SqlDbType == SqlDbType.Int)
                {
                    if (parameters[i] == "")
                    {
                        list[i].Value = DBNull.Value;
                    }
                    else
                    {
                        list[i].Value = int.Parse(parameters[i]);
                    }
                }
                else
                {
                    list[i].Value = parameters[i];
                }
            }

            // Reassigns the shared command, so the procedure runs on the shared connection.
            cmd = GetCommand(ProcName, CommandType.StoredProcedure, list.ToArray());
            adapter = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();

            adapter.Fill(ds);
            //修改存储过程返还数据录，只有一个Table的情况下，增加一个Table[1].表名为：Custom
            if (ds.Tables.Count == 0)
            {
                ds.Tables.Add(new DataTable("Empty"));
            }
            // Output parameter values are read after Fill has consumed the results. Each one is
            // appended after the result sets as a one-row table named Custom, with a string column
            // named after the parameter.
            foreach (SqlParameter parameter in list)
            {
                if (parameter.Direction == ParameterDirection.Output)
                {
                    DataTable customTable = new DataTable("Custom");
                    DataColumn column = new DataColumn(parameter.ParameterName, typeof(string));
                    customTable.Columns.Add(column);
                    DataRow row = customTable.NewRow();
                    row.BeginEdit();
                    row[parameter.ParameterName] = parameter.Value;
                    row.EndEdit();
                    customTable.Rows.Add(row);
                    ds.Tables.Add(customTable);
                }
            }
            return ds;
        }

        /// <summary>
        /// 执行指定的存储过程，返回执行结果DataTable
        /// </summary>
        /// <param name="ProcName">存储过程名称</param>
        /// <param name="parameters">传入参数顺序集</param>
        /// <returns></returns>
        public DataTable QueryStoreProcedure(string ProcName, params string[] parameters)
        {
            // Unlike the DataSet version, every value is assigned as a string, with no
            // empty-to-DBNull mapping.
            List<SqlParameter> list = GetProcedureParameter(ProcName);

            for (int i = 0; i < list.Count; i++)
            {
                list[i].Value = parameters[i];
            }

            cmd = GetCommand(ProcName, CommandType.StoredProcedure, list.ToArray());
            adapter = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();

            adapter.Fill(ds);
            // Only the first result set is returned; an empty DataTable is returned when there is
            // none.
            if (ds.Tables.Count == 0)
            {
                return new DataTable();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// 只执行存储过程，并返回结果集
        /// </summary>
        /// <param name="ProcName"></param>
        /// <param name="parameters"></param>
        /// <returns>返回第一行第一列的字符串</returns>
        public string ExecStoreProcedure(string ProcName, params string[] parameters)
        {
            List<SqlParameter> list = GetProcedureParameter(ProcName);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Value = parameters[i];
            }
            // Runs on the shared command and connection. Values of output parameters are not
            // returned by this method.
            cmd = GetCommand(ProcName, CommandType.StoredProcedure, list.ToArray());
            // ExecuteScalar returns null when there is no row, which is returned as an empty
            // string.
            return Convert.ToString(cmd.ExecuteScalar());
        }

        /// <summary>
        /// 得到一个 SqlDataReader 对象，注意，用完 reader 记得关闭
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public SqlDataReader GetSqlDataReader(string sqlStr)
        {
            // CheckArgs rejects null or empty text before the shared command is touched.
            CheckArgs(sqlStr);
            GetCommand(sqlStr);
            // The previous reader is disposed first because a connection normally allows only one
            // open reader at a time.
            if (reader != null)
            {
                reader.Dispose();
            }
            //执行命令对象
            try
            {
                OpenConn();
                // The reader stays open and remains held by this instance. It must be closed
                // before other commands run on the shared connection, and Dispose closes it
                // otherwise.
                reader = cmd.ExecuteReader();

            }
            catch (SqlException exp) { throw exp; }
            return reader;
        }

        /// <summary>
        /// 事务：循环执行一系列SQL命令
        /// </summary>
        /// <param name="sqlCommands">SQL命令集</param>
        /// <returns></returns>
        public bool ExecuteSqls(List<string> sqlCommands)
        {
            // A null list throws ArgumentNullException and an empty list throws
            // ArgumentOutOfRangeException.
            if (sqlCommands == null) throw new ArgumentNullException();
            if (sqlCommands.Count == 0) throw new ArgumentOutOfRangeException();

            // Builds the shared command with null text so that its Transaction can be set before
            // the loop.
            if (cmd == null) { GetCommand(null); }
            SqlTransaction trans = null;
            try
            {
                OpenConn();
                // Each ExecuteNonQuery(key) below reuses this same command, so every statement
                // joins this transaction.
                trans = conn.BeginTransaction();
                cmd.Transaction = trans;
                foreach (string key in sqlCommands)
                {
                    // A statement reporting zero affected rows, such as an UPDATE that matches
                    // nothing, rolls back everything and returns false. A -1 result, as returned
                    // for DDL, counts as success.
                    if (ExecuteNonQuery(key) == 0)
                    {
                        trans.Rollback();
                        return false;
                    }
                }
            }
            catch
            {
                // Exceptions are not rethrown; any failure is reported as false after a rollback.
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            // Commits only when every statement has reported a non-zero count.
            trans.Commit();
            return true;
        }

        /// <summary>
        /// 实现 IDispose 接口的 Dispose 方法
        /// </summary>
        public virtual void Dispose()
        {
            // The reader is released before its command and connection. Fields are reset to null,
            // so a later call builds fresh objects.
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        protected void OpenConn()
        {
            try
            {
                // Assumes the shared connection exists and opens it only when its state is not
                // Open.
                if (conn.State != ConnectionState.Open) conn.Open();
            }
            catch (SqlException exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void CloseConn()
        {
            if (conn != null)
            {
                // Closes without disposing, so the next OpenConn or GetCommand can reopen the same
                // object.
                if (conn.State == ConnectionState.Open) conn.Close();
            }
        }

        /// <summary>
        /// 检查参数 sqlStr 是否合法
        /// </summary>
        /// <param name="sqlStr"></param>
        protected virtual void CheckArgs(string sqlStr)
        {
            // Null throws ArgumentNullException and an empty string throws
            // ArgumentOutOfRangeException. Whitespace-only text passes the check.
            if (sqlStr == null) throw new ArgumentNullException();
            if (sqlStr.Length == 0) throw new ArgumentOutOfRangeException();
        }

        #region 执行SQL 语句块
        /// <summary>
        /// 根据SQL字符获取参数集
        /// </summary>
        /// <param name="ProcName">SQL存储过程名</param>
        /// <returns></returns>
        private List<SqlParameter> GetProcedureParameter(string ProcName)
        {
            // SPECIFIC_NAME holds the bare routine name, so a schema-qualified name finds no rows
            // and the procedure is then called with no parameters.
            string sql = "select * from INFORMATION_SCHEMA.PARAMETERS where SPECIFIC_NAME = @ProcName order by ORDINAL_POSITION";
            List<SqlParameter> list = new List<SqlParameter>();
            if (conn == null)
            {
                conn = GetConnection();
            }
            DataTable dt = new DataTable();
            using (SqlDataAdapter paraAdapter = new SqlDataAdapter(sql, conn))
            {
                paraAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // A null name is sent as DBNull, which matches no row and yields an empty list.
                paraAdapter.SelectCommand.Parameters.Add(new SqlParameter("@ProcName", SqlDbType.NVarChar, 128) { Value = (object)ProcName ?? DBNull.Value });
                paraAdapter.Fill(dt);
            }
            foreach (DataRow row in dt.Rows)
            {
                SqlParameter parameter = new SqlParameter();
                parameter.ParameterName = row["PARAMETER_NAME"].ToString();
                // Any mode other than IN, including INOUT, becomes Output.
                parameter.Direction = row["PARAMETER_MODE"].ToString() == "IN" ? System.Data.ParameterDirection.Input : System.Data.ParameterDirection.Output;

                // Only these seven type names are mapped. Any other type, nvarchar for example,
                // keeps the SqlParameter default type.
                switch (row["DATA_TYPE"].ToString())
                {
                    case "int":
                        parameter.SqlDbType = System.Data.SqlDbType.Int;
                        break;
                    case "datetime":
                        parameter.SqlDbType = System.Data.SqlDbType.DateTime;
                        break;
                    case "char":
                        parameter.SqlDbType = System.Data.SqlDbType.Char;
                        break;
                    case "varchar":
                        parameter.SqlDbType = System.Data.SqlDbType.VarChar;
                        break;
                    case "money":
                        parameter.SqlDbType = System.Data.SqlDbType.Money;
                        break;
                    case "decimal":
                        parameter.SqlDbType = System.Data.SqlDbType.Decimal;
                        break;
                    case "bigint":
                        parameter.SqlDbType = System.Data.SqlDbType.BigInt;
                        break;
                }
                list.Add(parameter);
            }
            return list;
        }

        /// <summary>
        /// 执行SQL文件
        /// </summary>
        /// <param name="varFileName"></param>
        /// <returns></returns>
        public bool ExecuteSqlFile(string varFileName)
        {
            // A missing file returns false without touching the database.
            if (!System.IO.File.Exists(varFileName))
            {
                return false;
            }
            System.IO.StreamReader SR = System.IO.File.OpenText(varFileName);
            List<string> CMDS = new List<string>();
            String Txt = String.Empty;
            string Line = String.Empty;
            while (SR.Peek() > -1)
            {
                Line = SR.ReadLine();
                // Only truly empty lines are dropped. A GO line must contain nothing else to split
                // batches, but it is matched in any letter case; for example, "select 1", "go",
                // "select 2" gives two batches.
                if (Line == "")
                    continue;
                if (Line.ToUpper() != "GO")
                {
                    // Lines are re-joined with CRLF so that single-line comments still end where
                    // they did in the file.
                    Txt += Line; Txt += "\r\n";
                }
                else
                {
                    // A batch is added when a GO line is reached; text after the last GO line is
                    // added once the file has been read. A file with no statements yields an
                    // empty list, and ExecuteSqls throws ArgumentOutOfRangeException for it.
                    CMDS.Add(Txt); Txt = String.Empty;
                }

            }
            if (Txt != String.Empty) { CMDS.Add(Txt); }
            // The file is closed before the batches run.
            SR.Close();
            // Batches run in one transaction through ExecuteSqls, so a batch reporting zero
            // affected rows or throwing makes the whole file return false.
            return ExecuteSqls(CMDS);
        }
        #endregion

    }


    /// <summary>
    /// 模型辅助转换类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class ModelConvertHelper<T> where T : new()
    {
        /// <summary>
        /// 转换为集合
        /// </summary>
        /// <param name="dt">表</param>
        /// <returns></returns>
        public static IList<T> ConvertToModel(DataTable dt)
        {
            // 定义集合    
            IList<T> list = new List<T>();
            // Every row produces a new T, and each writable public property is set from the column
            // with the same name.
            string tempName = "";
            foreach (DataRow dr in dt.Rows)
            {
                T t = new T();
                // 获得此模型的公共属性      
                PropertyInfo[] propertys = t.GetType().GetProperties();
                foreach (PropertyInfo pi in propertys)
                {
                    tempName = pi.Name;  // 检查DataTable是否包含此列    
                    if (dt.Columns.Contains(tempName))
                    {
                        // 判断此属性是否有Setter      
                        if (!pi.CanWrite) continue;
                        // DBNull values are skipped, leaving the property's default. Other values
                        // are assigned with no explicit conversion, so mapping a string column
                        // onto an int property makes SetValue throw.
                        object value = dr[tempName];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }
                list.Add(t);
            }
            // An empty table gives an empty list. A null table throws when its Rows are read.
            return list;
        }
    }
}
