// Stands in for SQL Server: reads the T-SQL the program sends (batches without semicolons,
// IF/BEGIN/END, T-SQL functions and types) and turns each statement into MariaDB SQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Splits a T-SQL batch into tokens and groups them into plain statements, IF branches and
    /// BEGIN ... END blocks without needing semicolons. Each plain statement's tokens are then
    /// rewritten as MariaDB text, with functions, types, TOP and table hints mapped along the way.
    /// </summary>
    enum TokKind { Word, Ident, Str, Num, Punct }

    class Tok
    {
        public TokKind Kind;
        public string Text;
        public Tok(TokKind kind, string text) { Kind = kind; Text = text; }
        public bool Is(string word) { return Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsP(string p) { return Kind == TokKind.Punct && Text == p; }
        public override string ToString() { return Text; }
    }

    /// <summary>A statement of a batch: plain SQL, an IF with its branches, or a BEGIN ... END block.</summary>
    class Stmt
    {
        public List<Tok> Tokens;          // plain statement, or the IF condition
        public List<Stmt> Then, Else;     // IF branches; Then alone is a block
        public bool IsIf, IsBlock;
    }

    static class TSql
    {
        public static List<Tok> Tokenize(string sql)
        {
            List<Tok> toks = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? n : e + 2; continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(sql[i++]);
                    }
                    toks.Add(new Tok(TokKind.Str, sb.ToString()));
                    continue;
                }
                if (c == '[' || c == '"' || c == '`')
                {
                    char close = c == '[' ? ']' : c;
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(sql[i++]);
                    }
                    toks.Add(new Tok(TokKind.Ident, sb.ToString()));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    int s = i;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    toks.Add(new Tok(TokKind.Word, sql.Substring(s, i - s)));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X')) { i += 2; while (i < n && Uri.IsHexDigit(sql[i])) i++; }
                    else
                    {
                        while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                        if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                        { i += 2; while (i < n && char.IsDigit(sql[i])) i++; }
                    }
                    toks.Add(new Tok(TokKind.Num, sql.Substring(s, i - s)));
                    continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : "";
                if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "!<" || two == "!>")
                {
                    toks.Add(new Tok(TokKind.Punct, two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; continue;
                }
                toks.Add(new Tok(TokKind.Punct, c.ToString()));
                i++;
            }
            return toks;
        }

        static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "BEGIN", "DECLARE", "SET", "EXEC", "EXECUTE", "ALTER", "CREATE",
            "DROP", "WHILE", "RETURN", "PRINT", "TRUNCATE", "USE", "KILL", "COMMIT", "ROLLBACK", "ELSE", "END"
        };

        static readonly HashSet<string> DdlObjects = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "TABLE", "VIEW", "PROC", "PROCEDURE", "FUNCTION", "INDEX", "TRIGGER", "UNIQUE", "DATABASE", "CLUSTERED", "NONCLUSTERED"
        };

        public static List<Stmt> Parse(List<Tok> toks)
        {
            int i = 0;
            return ParseBlock(toks, ref i, false);
        }

        static List<Stmt> ParseBlock(List<Tok> t, ref int i, bool untilEnd)
        {
            List<Stmt> list = new List<Stmt>();
            while (i < t.Count)
            {
                if (t[i].IsP(";")) { i++; continue; }
                if (untilEnd && t[i].Is("END")) { i++; return list; }
                if (t[i].Is("ELSE")) return list;
                list.Add(ParseOne(t, ref i));
            }
            return list;
        }

        static Stmt ParseOne(List<Tok> t, ref int i)
        {
            if (t[i].Is("IF"))
            {
                i++;
                Stmt s = new Stmt { IsIf = true, Tokens = new List<Tok>() };
                int depth = 0;
                while (i < t.Count)
                {
                    if (t[i].IsP("(")) depth++;
                    else if (t[i].IsP(")")) depth--;
                    else if (depth == 0 && s.Tokens.Count > 0 && t[i].Kind == TokKind.Word && StartWords.Contains(t[i].Text)) break;
                    s.Tokens.Add(t[i++]);
                }
                s.Then = new List<Stmt>();
                while (i < t.Count && t[i].IsP(";")) i++;
                if (i < t.Count) s.Then.Add(ParseOne(t, ref i));
                while (i < t.Count && t[i].IsP(";")) i++;
                if (i < t.Count && t[i].Is("ELSE"))
                {
                    i++;
                    s.Else = new List<Stmt>();
                    if (i < t.Count) s.Else.Add(ParseOne(t, ref i));
                }
                return s;
            }
            if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))))
            {
                i++;
                return new Stmt { IsBlock = true, Then = ParseBlock(t, ref i, true) };
            }
            return new Stmt { Tokens = ReadStatement(t, ref i) };
        }

        /// <summary>Reads one statement: T-SQL needs no semicolons, so the next statement keyword ends it.</summary>
        static List<Tok> ReadStatement(List<Tok> t, ref int i)
        {
            List<Tok> s = new List<Tok>();
            string kind = t[i].Kind == TokKind.Word ? t[i].Text.ToUpperInvariant() : "";
            s.Add(t[i++]);
            int depth = 0, caseDepth = 0;
            bool seenValues = false, seenSelect = kind == "SELECT", seenSet = false;
            while (i < t.Count)
            {
                Tok k = t[i];
                if (k.IsP("(")) depth++;
                else if (k.IsP(")")) depth--;
                else if (depth == 0 && k.IsP(";")) break;
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) caseDepth--;
                else if (depth == 0 && caseDepth == 0 && k.Kind == TokKind.Word && StartWords.Contains(k.Text))
                {
                    string w = k.Text.ToUpperInvariant();
                    Tok prev = s[s.Count - 1];
                    Tok next = i + 1 < t.Count ? t[i + 1] : null;
                    bool goesOn = false;
                    if (w == "SELECT" && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))) goesOn = true;
                    else if (w == "SELECT" && kind == "INSERT" && !seenValues && !seenSelect) { goesOn = true; seenSelect = true; }
                    else if (w == "SELECT" && kind == "CREATE" && !seenSelect) { goesOn = true; seenSelect = true; }
                    else if (w == "SET" && kind == "UPDATE" && !seenSet) { goesOn = true; seenSet = true; }
                    else if ((w == "ALTER" || w == "DROP" || w == "CREATE") && !(next != null && DdlObjects.Contains(next.Text))) goesOn = true;
                    else if ((w == "DELETE" || w == "UPDATE") && prev.Is("ON")) goesOn = true;
                    else if (w == "IF" && (prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("FUNCTION") || prev.Is("PROCEDURE"))) goesOn = true;
                    else if (w == "EXEC" || w == "EXECUTE") goesOn = false;
                    if (!goesOn) break;
                }
                if (k.Is("VALUES")) seenValues = true;
                s.Add(k);
                i++;
            }
            return s;
        }

        // ---- translation of one statement ----

        static readonly HashSet<string> TypeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "int", "bigint", "smallint", "tinyint", "bit", "char", "varchar", "nchar", "nvarchar", "text", "ntext", "decimal", "numeric",
            "money", "smallmoney", "float", "real", "datetime", "smalldatetime", "date", "time", "image", "binary", "varbinary", "uniqueidentifier"
        };

        static readonly Regex UsDate = new Regex(@"^(\d{1,2})/(\d{1,2})/(\d{4})( \d{1,2}:\d{2}(:\d{2}(\.\d+)?)?)?$");

        /// <summary>Renders a statement as MariaDB SQL.</summary>
        public static string Translate(List<Tok> toks)
        {
            bool ddl = toks.Count > 1 && (toks[0].Is("CREATE") || toks[0].Is("ALTER")) && toks[1].Is("TABLE");
            // In DDL a [bracketed] type name is a type, not a column.
            if (ddl) toks = toks.Select(x => x.Kind == TokKind.Ident && TypeNames.Contains(x.Text) ? new Tok(TokKind.Word, x.Text) : x).ToList();
            StringBuilder sb = new StringBuilder();
            Emit(toks, 0, toks.Count, ddl, sb);
            return sb.ToString();
        }

        static void Append(StringBuilder sb, string text)
        {
            if (sb.Length > 0)
            {
                char last = sb[sb.Length - 1];
                bool glue = last == '(' || last == '.' || last == ' ' || text == ")" || text == "," || text == "." ||
                            (text == "(" && (char.IsLetterOrDigit(last) || last == '_' || last == '`'));
                if (!glue) sb.Append(' ');
            }
            sb.Append(text);
        }

        static int MatchParen(List<Tok> t, int open)
        {
            int depth = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].IsP("(")) depth++;
                else if (t[j].IsP(")")) { depth--; if (depth == 0) return j; }
            }
            return t.Count - 1;
        }

        /// <summary>Splits the arguments between '(' at open and its ')' at commas of depth one.</summary>
        static List<int[]> Args(List<Tok> t, int open, int close)
        {
            List<int[]> args = new List<int[]>();
            int start = open + 1, depth = 0;
            for (int j = open + 1; j < close; j++)
            {
                if (t[j].IsP("(")) depth++;
                else if (t[j].IsP(")")) depth--;
                else if (depth == 0 && t[j].IsP(",")) { args.Add(new[] { start, j }); start = j + 1; }
            }
            args.Add(new[] { start, close });
            return args;
        }

        static string Sub(List<Tok> t, int from, int to, bool ddl)
        {
            StringBuilder sb = new StringBuilder();
            Emit(t, from, to, ddl, sb);
            return sb.ToString();
        }

        static string Quote(string s) { return "'" + s.Replace("'", "''") + "'"; }

        static void Emit(List<Tok> t, int from, int to, bool ddl, StringBuilder sb)
        {
            // One pending LIMIT (from TOP) per open parenthesis level.
            Stack<string> limits = new Stack<string>();
            limits.Push(null);
            for (int i = from; i < to; i++)
            {
                Tok k = t[i];
                Tok next = i + 1 < to ? t[i + 1] : null;
                string up = k.Text.ToUpperInvariant();
                if ((k.Kind == TokKind.Word || k.Kind == TokKind.Ident) && up == "DBO" && next != null && next.IsP(".")) { i++; continue; }
                switch (k.Kind)
                {
                    case TokKind.Str:
                        // Any string literal shaped like m/d/yyyy, with an optional time, is
                        // rewritten as yyyy-mm-dd, even where it is not used as a date. SQL Server
                        // keeps the string as written and reads such dates by its DATEFORMAT
                        // setting.
                        Match m = UsDate.Match(k.Text);
                        Append(sb, m.Success
                            ? Quote(string.Format("{0}-{1:00}-{2:00}{3}", m.Groups[3].Value, int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), m.Groups[4].Value))
                            : Quote(k.Text));
                        continue;
                    case TokKind.Ident:
                        Append(sb, "`" + k.Text.Replace("`", "``") + "`");
                        continue;
                    case TokKind.Num:
                        Append(sb, k.Text);
                        continue;
                    case TokKind.Punct:
                        if (k.Text == "(") { limits.Push(null); Append(sb, "("); continue; }
                        if (k.Text == ")")
                        {
                            string lim = limits.Count > 1 ? limits.Pop() : null;
                            if (lim != null) Append(sb, "LIMIT " + lim);
                            Append(sb, ")"); continue;
                        }
                        // '+' beside a string literal joins strings (PIPES_AS_CONCAT is on).
                        if (k.Text == "+" && ((i > from && t[i - 1].Kind == TokKind.Str) || (next != null && next.Kind == TokKind.Str)))
                        { Append(sb, "||"); continue; }
                        // Any other '+' stays an addition, so two string columns or variables
                        // joined by '+' are added as numbers in MariaDB. SQL Server concatenates
                        // them.
                        Append(sb, k.Text);
                        continue;
                }
                // Words.
                if (up == "SYS" && next != null && next.IsP(".") && i + 2 < to && t[i + 2].Is("dm_tran_locks"))
                {
                    // The locks that hold up other transactions, by the MariaDB connection holding them.
                    Append(sb, "(SELECT x.trx_mysql_thread_id AS request_session_id, l.lock_table AS resource_associated_entity_id, " +
                               "'OBJECT' AS resource_type FROM information_schema.INNODB_LOCKS l " +
                               "JOIN information_schema.INNODB_TRX x ON x.trx_id = l.lock_trx_id) AS dm_tran_locks");
                    // Every row here reports resource_type 'OBJECT' and a table name as the entity
                    // id. SQL Server lists all granted and waiting locks, with numeric ids and
                    // several resource types.
                    i += 2;
                    continue;
                }
                bool call = next != null && next.IsP("(");
                if (up == "TOP")
                {
                    string n;
                    if (call) { int c = MatchParen(t, i + 1); n = Sub(t, i + 2, c, ddl); i = c; }
                    else { n = next.Text; i++; }
                    // PERCENT is dropped, so TOP 10 PERCENT becomes LIMIT 10 rows rather than SQL
                    // Server's ten percent of the rows.
                    if (i + 1 < to && t[i + 1].Is("PERCENT")) i++;
                    limits.Pop(); limits.Push(n);
                    continue;
                }
                if (call && (up == "CONVERT" || up == "CAST" || up == "UNICODE" || up == "OBJECT_ID" || up == "OBJECT_NAME" || up == "DATEADD" || up == "DATEDIFF"))
                {
                    int close = MatchParen(t, i + 1);
                    List<int[]> a = Args(t, i + 1, close);
                    Append(sb, Function(t, up, a, ddl));
                    i = close;
                    continue;
                }
                // NOLOCK, ROWLOCK, UPDLOCK and READPAST hints are dropped along with their
                // parentheses. Such reads therefore run under MariaDB's normal isolation and
                // locking, not SQL Server's dirty read, update lock or lock skipping.
                if (up == "WITH" && call && i + 2 < to && (t[i + 2].Is("NOLOCK") || t[i + 2].Is("ROWLOCK") || t[i + 2].Is("UPDLOCK") || t[i + 2].Is("READPAST")))
                { i = MatchParen(t, i + 1); continue; }
                string word = Word(up, call, ddl, t, ref i, to);
                if (word != null) { if (word.Length > 0) Append(sb, word); continue; }
                Append(sb, k.Text);
            }
            string rest = limits.Count > 0 ? limits.Pop() : null;
            if (rest != null) Append(sb, "LIMIT " + rest);
        }

        /// <summary>Replaces one T-SQL word; null keeps it, "" drops it.</summary>
        static string Word(string up, bool call, bool ddl, List<Tok> t, ref int i, int to)
        {
            switch (up)
            {
                case "GETDATE": return "NOW";
                case "GETUTCDATE": return "UTC_TIMESTAMP";
                case "ISNULL": return call ? "IFNULL" : null;
                case "LEN": return call ? "CHAR_LENGTH" : null;
                case "DATALENGTH": return "OCTET_LENGTH";
                case "CHARINDEX": return "LOCATE";
                case "NEWID": return "UUID";
                case "SCOPE_IDENTITY": return "LAST_INSERT_ID";
                case "@@IDENTITY": return "LAST_INSERT_ID()";
                case "@@ROWCOUNT": return "ROW_COUNT()";
                case "@@SPID": return "CONNECTION_ID()";
                // in_transaction is only 0 or 1, unlike SQL Server's @@TRANCOUNT, which counts
                // nested BEGIN TRAN levels.
                case "@@TRANCOUNT": return "@@in_transaction";
                case "@@VERSION": return "VERSION()";
                case "UNLOCK": return "`unlock`";
                case "CLUSTERED": case "NONCLUSTERED": return "";
            }
            if (!ddl) return null;
            if (up == "IDENTITY" && call) { i = MatchParen(t, i + 1); return "AUTO_INCREMENT"; }
            if (up == "ON" && i + 1 < to && t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { i++; return ""; }
            if (up == "ALTER" && i + 1 < to && t[i + 1].Is("COLUMN")) { return "MODIFY"; }
            if (up == "DROP" && i + 2 < to && t[i + 1].Is("CONSTRAINT") && t[i + 2].Text.StartsWith("PK", StringComparison.OrdinalIgnoreCase)) { i += 2; return "DROP PRIMARY KEY"; }
            if (up == "CONSTRAINT" && i + 2 < to && t[i + 2].Is("PRIMARY")) { i++; return ""; }
            return DdlType(up, t, ref i, to);
        }

        /// <summary>Maps a T-SQL column type to MariaDB; null when the word is no type.</summary>
        static string DdlType(string up, List<Tok> t, ref int i, int to)
        {
            bool sized = i + 1 < to && t[i + 1].IsP("(");
            bool max = sized && i + 2 < to && t[i + 2].Is("MAX");
            switch (up)
            {
                case "DATETIME": return "DATETIME(3)";
                case "SMALLDATETIME": return "DATETIME";
                case "BIT": return "TINYINT(1)";
                case "MONEY": return "DECIMAL(19,4)";
                case "SMALLMONEY": return "DECIMAL(10,4)";
                case "NTEXT": case "TEXT": return "LONGTEXT";
                case "IMAGE": return "LONGBLOB";
                case "UNIQUEIDENTIFIER": return "CHAR(36)";
                case "REAL": return "FLOAT";
                case "FLOAT": return "DOUBLE";
                case "NVARCHAR": case "VARCHAR":
                    if (max) { i += 3; return "LONGTEXT"; }
                    // A VARCHAR or NVARCHAR column declared with no length gets 30 characters
                    // here, while SQL Server gives such a column a length of 1.
                    return sized ? "VARCHAR" : "VARCHAR(30)";
                case "NCHAR": return "CHAR";
                case "VARBINARY":
                    if (max) { i += 3; return "LONGBLOB"; }
                    return null;
            }
            return null;
        }

        /// <summary>MariaDB type for CAST from a T-SQL type name.</summary>
        static string CastType(List<Tok> t, int from, int to)
        {
            string name = t[from].Text.ToUpperInvariant();
            string size = to > from + 1 ? string.Join("", t.Skip(from + 1).Take(to - from - 1).Select(x => x.Text)) : "";
            switch (name)
            {
                case "INT": case "BIGINT": case "SMALLINT": case "TINYINT": case "BIT": return "SIGNED";
                case "DECIMAL": case "NUMERIC": return "DECIMAL" + (size == "" ? "(18,0)" : size);
                case "MONEY": case "SMALLMONEY": return "DECIMAL(19,4)";
                case "FLOAT": case "REAL": return "DOUBLE";
                case "DATETIME": case "SMALLDATETIME": case "DATETIME2": return "DATETIME(3)";
                case "DATE": return "DATE";
                case "TIME": return "TIME";
                // CAST or CONVERT to a string type with no length gives an unbounded MariaDB CHAR,
                // while SQL Server cuts the result to 30 characters.
                default: return size == "" || size.ToUpperInvariant().Contains("MAX") ? "CHAR" : "CHAR" + size;
            }
        }

        static string Function(List<Tok> t, string up, List<int[]> a, bool ddl)
        {
            switch (up)
            {
                case "CONVERT":
                    {
                        string expr = Sub(t, a[1][0], a[1][1], ddl);
                        string type = CastType(t, a[0][0], a[0][1]);
                        if (a.Count > 2 && type.StartsWith("CHAR"))
                        {
                            string style = t[a[2][0]].Text;
                            // Only styles 23, 112, 108, 8 and 121 have their own format here. Any
                            // other style, such as 101, comes out as yyyy-mm-dd hh:mi:ss, where
                            // SQL Server would use that style's own layout.
                            string fmt = style == "23" ? "%Y-%m-%d" : style == "112" ? "%Y%m%d" : style == "108" || style == "8" ? "%H:%i:%s"
                                       : style == "121" ? "%Y-%m-%d %H:%i:%s.%f" : "%Y-%m-%d %H:%i:%s";
                            return "DATE_FORMAT(" + expr + ", '" + fmt + "')";
                        }
                        return "CAST(" + expr + " AS " + type + ")";
                    }
                case "CAST":
                    {
                        int asAt = -1;
                        int depth = 0;
                        for (int j = a[0][0]; j < a[0][1]; j++)
                        {
                            if (t[j].IsP("(")) depth++; else if (t[j].IsP(")")) depth--;
                            else if (depth == 0 && t[j].Is("AS")) asAt = j;
                        }
                        if (asAt < 0) return "CAST(" + Sub(t, a[0][0], a[0][1], ddl) + ")";
                        return "CAST(" + Sub(t, a[0][0], asAt, ddl) + " AS " + CastType(t, asAt + 1, a[0][1]) + ")";
                    }
                case "OBJECT_ID":
                    {
                        Tok arg = t[a[0][0]];
                        // OBJECT_ID of a single string literal gives the bare name in quotes, not
                        // the integer id SQL Server returns. It is never NULL, even for an object
                        // that does not exist.
                        if (arg.Kind == TokKind.Str && a[0][1] == a[0][0] + 1)
                        {
                            string name = arg.Text.Replace("[", "").Replace("]", "");
                            if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
                            return Quote(name);
                        }
                        return Sub(t, a[0][0], a[0][1], ddl);
                    }
                case "UNICODE":
                    return "ORD(CONVERT(" + Sub(t, a[0][0], a[0][1], ddl) + " USING ucs2))";
                case "OBJECT_NAME":
                    return "SUBSTRING_INDEX(REPLACE(" + Sub(t, a[0][0], a[0][1], ddl) + ", '`', ''), '.', -1)";
                case "DATEADD":
                    return "DATE_ADD(" + Sub(t, a[2][0], a[2][1], ddl) + ", INTERVAL " + Sub(t, a[1][0], a[1][1], ddl) + " " + DatePart(t[a[0][0]].Text) + ")";
                default: // DATEDIFF
                    return "TIMESTAMPDIFF(" + DatePart(t[a[0][0]].Text) + ", " + Sub(t, a[1][0], a[1][1], ddl) + ", " + Sub(t, a[2][0], a[2][1], ddl) + ")";
            }
        }

        static string DatePart(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "YEAR";
                case "mm": case "m": case "month": return "MONTH";
                case "dd": case "d": case "day": return "DAY";
                case "hh": case "hour": return "HOUR";
                case "mi": case "n": case "minute": return "MINUTE";
                case "ss": case "s": case "second": return "SECOND";
                default: return p.ToUpperInvariant();
            }
        }
    }
}
