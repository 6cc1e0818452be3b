// Stands in for SQL Server: one client connection. It answers PRELOGIN and LOGIN7, runs each SQL
// batch, RPC (sp_executesql, sp_columns) and transaction request on its own MariaDB connection and
// sends the results back as TDS tokens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    class Session
    {
        static readonly HashSet<string> CatalogReady = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        readonly TcpClient client;
        readonly TdsChannel channel;
        readonly string mariaDb;
        MySqlConnection db;
        MySqlTransaction tx;
        long txId;

        public Session(TcpClient client, string mariaDb)
        {
            this.client = client;
            this.mariaDb = mariaDb;
            channel = new TdsChannel(client.GetStream());
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = channel.ReadMessage(out type, out status);
                    if (msg == null) break;
                    // Either reset flag only rolls back an open MariaDB transaction; SQL Server
                    // also resets session state such as SET options and temporary tables, and with
                    // flag 0x10 it keeps the transaction.
                    if ((status & 0x18) != 0) ResetSession();
                    TdsWriter w = new TdsWriter();
                    try
                    {
                        switch (type)
                        {
                            case PacketType.PreLogin: PreLogin(w); break;
                            case PacketType.Login7: if (!Login(msg, w)) { channel.Send(PacketType.Reply, w.ToArray()); return; } break;
                            case PacketType.SqlBatch: Batch(msg, w); break;
                            case PacketType.Rpc: Rpc(msg, w); break;
                            case PacketType.Transaction: Transaction(msg, w); break;
                            case PacketType.Attention: w.Done(0xFD, TdsWriter.DoneAttn, 0, 0); break;
                            default: throw new NotSupportedException("TDS packet type " + type);
                        }
                    }
                    catch (Exception ex) when (!(ex is System.IO.IOException))
                    {
                        // Anything this stand-in cannot do comes back as an error, never as a hang.
                        w = new TdsWriter();
                        w.Error(50000, ex.Message);
                        w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                    }
                    channel.Send(PacketType.Reply, w.ToArray());
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("session ended: " + ex.Message);
            }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
            }
        }

        void ResetSession()
        {
            if (tx != null) { try { tx.Rollback(); } catch (Exception) { } tx = null; }
        }

        void PreLogin(TdsWriter w)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then the terminator.
            byte[][] values = { new byte[] { 10, 50, 0x06, 0x40, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.U8(i); w.U8(offset >> 8); w.U8(offset); w.U8(values[i].Length >> 8); w.U8(values[i].Length);
                offset += values[i].Length;
            }
            w.U8(0xFF);
            foreach (byte[] v in values) w.Raw(v);
        }

        bool Login(byte[] msg, TdsWriter w)
        {
            int packetSize = BitConverter.ToInt32(msg, 8);
            string database = Field(msg, 68);
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(mariaDb);
            if (database.Length > 0) cs.Database = database;
            // The login's user and password go on to MariaDB, which checks them.
            cs.UserID = Field(msg, 40);
            cs.Password = Password(msg);
            cs.AllowUserVariables = true;
            cs.GuidFormat = MySqlGuidFormat.None;
            cs.ConvertZeroDateTime = true;
            try
            {
                db = new MySqlConnection(cs.ConnectionString);
                db.Open();
                Exec("SET SESSION sql_mode = 'MSSQL,PAD_CHAR_TO_FULL_LENGTH,NO_BACKSLASH_ESCAPES,STRICT_TRANS_TABLES'");
                Catalog.Ensure(db, cs.Database, CatalogReady);
            }
            catch (MySqlException ex) when (ex.ErrorCode == MySqlErrorCode.AccessDenied)
            {
                w.Error(18456, "Login failed for user '" + cs.UserID + "'.", 14);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                return false;
            }
            catch (Exception ex)
            {
                w.Error(4060, "Cannot open database \"" + cs.Database + "\" requested by the login. The login failed. (" + ex.Message + ")", 11);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                return false;
            }
            if (packetSize >= 512 && packetSize <= 32767) channel.PacketSize = packetSize;
            w.EnvChange(1, cs.Database, "master");
            w.EnvChangeBytes(7, TdsTypes.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            TdsWriter ack = new TdsWriter();
            ack.U8(1); ack.Raw(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("Microsoft SQL Server");
            ack.Raw(new byte[] { 10, 50, 0x06, 0x40 });
            byte[] a = ack.ToArray();
            w.U8(0xAD); w.U16(a.Length); w.Raw(a);
            w.EnvChange(4, channel.PacketSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        /// <summary>LOGIN7's password: each byte's XOR with 0xA5 undone, then its two halves swapped back.</summary>
        static string Password(byte[] msg)
        {
            int offset = BitConverter.ToUInt16(msg, 44), length = BitConverter.ToUInt16(msg, 46);
            byte[] b = new byte[length * 2];
            for (int i = 0; i < b.Length; i++)
            {
                int x = msg[offset + i] ^ 0xA5;
                b[i] = (byte)((x << 4 | x >> 4) & 0xFF);
            }
            return Encoding.Unicode.GetString(b);
        }

        static string Field(byte[] msg, int at)
        {
            int offset = BitConverter.ToUInt16(msg, at), length = BitConverter.ToUInt16(msg, at + 2);
            return Encoding.Unicode.GetString(msg, offset, length * 2);
        }

        void Exec(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, db, tx)) cmd.ExecuteNonQuery();
        }

        void Batch(byte[] msg, TdsWriter w)
        {
            TdsReader r = new TdsReader(msg);
            r.SkipAllHeaders();
            string sql = Encoding.Unicode.GetString(msg, r.Pos, msg.Length - r.Pos);
            bool ok = RunText(sql, new Dictionary<string, object>(), w, 0xFD);
            w.Done(0xFD, ok ? 0 : TdsWriter.DoneError, 0, 0);
        }

        void Rpc(byte[] msg, TdsWriter w)
        {
            TdsReader r = new TdsReader(msg);
            r.SkipAllHeaders();
            while (r.More)
            {
                int nameLen = r.U16();
                string proc;
                // Only ProcID 10 is known; other ProcIDs, such as those of sp_prepare or
                // sp_execute that SQL Server runs, turn into a CALL of a procedure named proc plus
                // the number.
                if (nameLen == 0xFFFF) { int id = r.U16(); proc = id == 10 ? "sp_executesql" : "proc" + id; }
                else proc = r.Unicode(nameLen);
                r.U16();
                List<KeyValuePair<string, object>> ps = new List<KeyValuePair<string, object>>();
                while (r.More && r.Data[r.Pos] != 0xFF && r.Data[r.Pos] != 0xFE)
                {
                    string name = r.BVarChar();
                    // The parameter's status flags are read and dropped and no RETURNVALUE token
                    // is ever written, so OUTPUT parameters never come back as they do from SQL
                    // Server.
                    r.U8();
                    ps.Add(new KeyValuePair<string, object>(name, TdsTypes.ReadParamValue(r)));
                }
                if (r.More) r.Pos++;
                bool ok;
                string p = proc.ToLowerInvariant();
                if (p.StartsWith("dbo.")) p = p.Substring(4);
                if (p == "sp_executesql")
                {
                    Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    // The second argument, the parameter declarations, is skipped, so values bind
                    // by name as received rather than being converted to the declared types as SQL
                    // Server does.
                    foreach (var kv in ps.Skip(2)) args[kv.Key] = kv.Value;
                    ok = RunText(Convert.ToString(ps[0].Value), args, w, 0xFF);
                }
                else if (p == "sp_columns")
                {
                    ok = Query(Catalog.SpColumns, new Dictionary<string, object> { { "@table_name", ps.Count > 0 ? ps[0].Value : "" } }, w, 0xFF, TdsWriter.CmdSelect);
                }
                else
                {
                    Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var kv in ps) args[kv.Key.StartsWith("@") ? kv.Key : "@" + kv.Key] = kv.Value;
                    ok = Query("CALL `" + proc.Replace("dbo.", "") + "`(" + string.Join(", ", args.Keys) + ")", args, w, 0xFF, TdsWriter.CmdSelect);
                }
                w.U8(0x79); w.I32(ok ? 0 : -6);
                w.Done(0xFE, ok ? 0 : TdsWriter.DoneError, 0, 0);
            }
        }

        void Transaction(byte[] msg, TdsWriter w)
        {
            TdsReader r = new TdsReader(msg);
            r.SkipAllHeaders();
            int request = r.U16();
            byte[] none = new byte[0];
            try
            {
                // Only begin, commit and rollback act; any other request, such as a save point,
                // gets a plain DONE and changes nothing, unlike SQL Server.
                switch (request)
                {
                    case 5: // begin
                        int iso = r.U8();
                        // Isolation codes 0, 2 and 5 all start READ COMMITTED here, so a snapshot
                        // request gets no snapshot isolation as it would from SQL Server.
                        tx = db.BeginTransaction(iso == 1 ? IsolationLevel.ReadUncommitted : iso == 3 ? IsolationLevel.RepeatableRead
                                                 : iso == 4 ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted);
                        txId++;
                        w.EnvChangeBytes(8, BitConverter.GetBytes(txId), none);
                        break;
                    case 7: // commit
                        if (tx != null) tx.Commit();
                        tx = null;
                        w.EnvChangeBytes(9, none, BitConverter.GetBytes(txId));
                        break;
                    case 8: // rollback
                        if (tx != null) tx.Rollback();
                        tx = null;
                        w.EnvChangeBytes(10, none, BitConverter.GetBytes(txId));
                        break;
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (MySqlException ex)
            {
                Error(w, ex);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
            }
        }

        // ---- running T-SQL ----

        bool RunText(string sql, Dictionary<string, object> ps, TdsWriter w, int doneToken)
        {
            List<Stmt> stmts;
            try { stmts = TSql.Parse(TSql.Tokenize(sql)); }
            catch (Exception ex) { w.Error(102, "Incorrect syntax: " + ex.Message); return false; }
            return RunList(stmts, ps, w, doneToken);
        }

        bool RunList(List<Stmt> list, Dictionary<string, object> ps, TdsWriter w, int doneToken)
        {
            foreach (Stmt s in list)
            {
                if (s.IsBlock) { if (!RunList(s.Then, ps, w, doneToken)) return false; continue; }
                if (s.IsIf)
                {
                    bool holds;
                    try
                    {
                        using (MySqlCommand cmd = Command("SELECT CASE WHEN " + TSql.Translate(s.Tokens) + " THEN 1 ELSE 0 END", ps))
                            holds = Convert.ToInt32(cmd.ExecuteScalar()) == 1;
                    }
                    catch (MySqlException ex) { Error(w, ex); return false; }
                    List<Stmt> branch = holds ? s.Then : s.Else;
                    if (branch != null && !RunList(branch, ps, w, doneToken)) return false;
                    continue;
                }
                if (!RunStatement(s.Tokens, ps, w, doneToken)) return false;
            }
            return true;
        }

        bool RunStatement(List<Tok> t, Dictionary<string, object> ps, TdsWriter w, int doneToken)
        {
            string first = t[0].Text.ToUpperInvariant();
            string second = t.Count > 1 ? t[1].Text.ToUpperInvariant() : "";
            switch (first)
            {
                case "DECLARE":
                    int eq = t.FindIndex(x => x.IsP("="));
                    if (eq < 0) return true;
                    return Query("SET " + t[1].Text + " = " + TSql.Translate(t.Skip(eq + 1).ToList()), ps, w, doneToken, 0);
                // Session options are accepted and ignored here, whereas SQL Server applies them.
                case "SET":
                    if (!second.StartsWith("@") && second != "TRANSACTION") return true; // session options (NOCOUNT, ANSI_NULLS ...)
                    break;
                // PRINT sends nothing back here; SQL Server returns its text as an informational
                // message.
                case "PRINT":
                    return true;
                // A BEGIN inside an open transaction does nothing, so the first COMMIT or ROLLBACK
                // ends it all; SQL Server counts nesting and commits only at the outermost COMMIT.
                case "BEGIN":
                    if (tx == null) tx = db.BeginTransaction();
                    return true;
                case "COMMIT":
                case "ROLLBACK":
                    // With no open transaction COMMIT and ROLLBACK succeed silently here, where
                    // SQL Server raises an error.
                    if (tx == null) return true;
                    try { if (first == "COMMIT") tx.Commit(); else tx.Rollback(); }
                    finally { tx = null; }
                    return true;
                case "EXEC":
                case "EXECUTE":
                    if (second == "(")
                    {
                        // exec(@sql): the text is built in SQL and run as a batch of its own.
                        string text;
                        try
                        {
                            using (MySqlCommand cmd = Command("SELECT " + TSql.Translate(t.Skip(1).ToList()), ps))
                                text = Convert.ToString(cmd.ExecuteScalar());
                        }
                        catch (MySqlException ex) { Error(w, ex); return false; }
                        return RunText(text, ps, w, doneToken);
                    }
                    // Any EXEC of a named procedure fails with error 2812, whether or not it
                    // exists in MariaDB; SQL Server would run it.
                    w.Error(2812, "Could not find stored procedure '" + second + "'.");
                    return false;
            }
            int cmdCode = first == "SELECT" ? TdsWriter.CmdSelect : first == "INSERT" ? TdsWriter.CmdInsert
                        : first == "UPDATE" ? TdsWriter.CmdUpdate : first == "DELETE" ? TdsWriter.CmdDelete : 0;
            return Query(TSql.Translate(t), ps, w, doneToken, cmdCode);
        }

        MySqlCommand Command(string sql, Dictionary<string, object> ps)
        {
            MySqlCommand cmd = new MySqlCommand(sql, db, tx);
            foreach (var kv in ps)
                if (sql.IndexOf(kv.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    cmd.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
            return cmd;
        }

        bool Query(string sql, Dictionary<string, object> ps, TdsWriter w, int doneToken, int cmdCode)
        {
            try
            {
                using (MySqlCommand cmd = Command(sql, ps))
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                        {
                            OutColumn[] cols = Columns(reader);
                            TdsTypes.WriteColMetadata(w, cols);
                            long rows = 0;
                            object[] values = new object[cols.Length];
                            while (reader.Read())
                            {
                                reader.GetValues(values);
                                w.U8(0xD1);
                                for (int i = 0; i < cols.Length; i++) TdsTypes.WriteValue(w, cols[i], values[i]);
                                rows++;
                            }
                            w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, rows);
                        }
                        else if (cmdCode != 0 && cmdCode != TdsWriter.CmdSelect)
                            w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, cmdCode, Math.Max(0, reader.RecordsAffected));
                        else
                            w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
                    } while (reader.NextResult());
                }
                return true;
            }
            catch (MySqlException ex)
            {
                Error(w, ex);
                return false;
            }
        }

        /// <summary>
        /// Only six MariaDB error numbers are turned into SQL Server's; every other error goes back
        /// as 50000 with MariaDB's own message.
        /// </summary>
        static void Error(TdsWriter w, MySqlException ex)
        {
            int number;
            switch (ex.Number)
            {
                case 1054: number = 207; break;   // Invalid column name
                case 1146: number = 208; break;   // Invalid object name
                case 1062: number = 2627; break;  // Violation of PRIMARY KEY constraint
                case 1064: number = 102; break;   // Incorrect syntax
                case 1048: number = 515; break;   // Cannot insert the value NULL
                case 1406: number = 8152; break;  // String or binary data would be truncated
                default: number = 50000; break;
            }
            w.Error(number, ex.Message);
        }

        static OutColumn[] Columns(MySqlDataReader reader)
        {
            DataTable schema = reader.GetSchemaTable();
            OutColumn[] cols = new OutColumn[schema.Rows.Count];
            for (int i = 0; i < cols.Length; i++)
            {
                DataRow row = schema.Rows[i];
                MySqlDbType type = (MySqlDbType)Convert.ToInt32(row["ProviderType"]);
                int size = row["ColumnSize"] is DBNull ? 0 : Convert.ToInt32(row["ColumnSize"]);
                bool fromTable = !(row["BaseTableName"] is DBNull) && Convert.ToString(row["BaseTableName"]).Length > 0;
                OutColumn c = new OutColumn
                {
                    Name = Convert.ToString(row["ColumnName"]),
                    Identity = row["IsAutoIncrement"] is bool && (bool)row["IsAutoIncrement"],
                };
                switch (type)
                {
                    case MySqlDbType.Bool: c.Type = OutType.Bit; break;
                    case MySqlDbType.Byte: case MySqlDbType.UByte: c.Type = OutType.Int1; break;
                    case MySqlDbType.Int16: c.Type = OutType.Int2; break;
                    case MySqlDbType.UInt16: case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.Year:
                        c.Type = OutType.Int4; break;
                    // Expressions (COUNT, CAST AS SIGNED, LAST_INSERT_ID) come as BIGINT where SQL Server gives int.
                    case MySqlDbType.Int64: case MySqlDbType.UInt32: case MySqlDbType.UInt64: case MySqlDbType.Bit:
                        c.Type = fromTable ? OutType.Int8 : OutType.Int4; break;
                    case MySqlDbType.Decimal: case MySqlDbType.NewDecimal:
                        int precision = row["NumericPrecision"] is DBNull ? 18 : Convert.ToInt32(row["NumericPrecision"]);
                        int scale = row["NumericScale"] is DBNull ? 0 : Convert.ToInt32(row["NumericScale"]);
                        c.Type = OutType.Decimal;
                        c.Precision = (byte)Math.Min(38, Math.Max(1, precision));
                        c.Scale = (byte)Math.Min(c.Precision, scale);
                        break;
                    case MySqlDbType.Float: c.Type = OutType.Float4; break;
                    case MySqlDbType.Double: c.Type = OutType.Float8; break;
                    case MySqlDbType.DateTime: case MySqlDbType.Timestamp: case MySqlDbType.Date: case MySqlDbType.Newdate:
                        c.Type = OutType.DateTime; break;
                    case MySqlDbType.Guid: c.Type = OutType.Guid; break;
                    case MySqlDbType.Binary: case MySqlDbType.VarBinary: case MySqlDbType.TinyBlob: case MySqlDbType.Blob:
                    case MySqlDbType.MediumBlob: case MySqlDbType.LongBlob:
                        if (size > 0 && size <= 8000) { c.Type = OutType.VarBinary; c.Length = size; } else c.Type = OutType.VarBinaryMax;
                        break;
                    default:
                        if (size > 0 && size <= 4000) { c.Type = OutType.NVarChar; c.Length = size; } else c.Type = OutType.NVarCharMax;
                        break;
                }
                cols[i] = c;
            }
            return cols;
        }
    }
}
