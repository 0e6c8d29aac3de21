// Stand-in for Microsoft SQL Server: carries out T-SQL batches and RPC calls on the SQLite
// files: variables, IF/WHILE, stored procedures, sp_executesql, BACKUP/RESTORE, databases.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SqlServer
{
    public class Variable
    {
        public string Type;
        public object Value;
    }

    public class Scope
    {
        public readonly bool InProc;
        public readonly Dictionary<string, Variable> Vars = new Dictionary<string, Variable>();

        public Scope(bool inProc)
        {
            InProc = inProc;
        }
    }

    public class ReturnSignal : Exception
    {
        public int Value;
    }

    public partial class Engine
    {
        private readonly TdsSession session;
        private readonly Catalog catalog;
        private SQLiteConnection conn;
        private bool viewsAttached;
        private readonly Dictionary<string, bool> attached = new Dictionary<string, bool>();
        private Scope CurrentScope;

        public Engine(TdsSession session, Catalog catalog)
        {
            this.session = session;
            this.catalog = catalog;
        }

        private SQLiteConnection Conn
        {
            get
            {
                if (conn == null)
                {
                    if (catalog.Resolve(session.Database) == null)
                    {
                        throw new SqlError(911, "Database '" + session.Database + "' does not exist. Make sure that the name is entered correctly.");
                    }
                    conn = catalog.Open(session.Database);
                    viewsAttached = false;
                    foreach (string db in attached.Keys.ToList())
                    {
                        attached[db] = false;
                    }
                }
                return conn;
            }
        }

        public void Close()
        {
            conn?.Dispose();
            conn = null;
        }

        public void RunBatch(string sql, Scope scope)
        {
            try
            {
                foreach (var s in Parser.Parse(sql))
                {
                    Execute(s, scope);
                }
            }
            catch (ReturnSignal)
            {
            }
        }

        /// <summary>An RPC request: sp_executesql or a stored procedure by name. Returns its status.</summary>
        public int RunRpc(string name, List<RpcParam> parameters, List<RpcParam> outputs)
        {
            int status = 0;
            string bare = name.Split('.').Last().Trim('[', ']');
            if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                ExecuteSql(parameters);
            }
            else
            {
                status = CallProcedure(bare, parameters);
            }
            outputs.AddRange(parameters.Where(p => p.Output));
            return status;
        }

        private void Execute(Statement statement, Scope scope)
        {
            switch (statement)
            {
                case SimpleStatement s:
                    CurrentScope = scope;
                    try
                    {
                        ExecuteSimple(s.Tokens, scope);
                    }
                    catch (SQLiteException e)
                    {
                        throw MapError(e);
                    }
                    break;
                case BlockStatement b:
                    foreach (var inner in b.Body)
                    {
                        Execute(inner, scope);
                    }
                    break;
                case IfStatement i:
                    if (Condition(i.Condition, scope))
                    {
                        Execute(i.Then, scope);
                    }
                    else if (i.Else != null)
                    {
                        Execute(i.Else, scope);
                    }
                    break;
                case WhileStatement w:
                    for (int n = 0; Condition(w.Condition, scope); n++)
                    {
                        // SQL Server sets no such limit. Here a condition that is still true after
                        // 1,000,001 rounds ends the batch with error 50000.
                        if (n > 1000000)
                        {
                            throw new SqlError(50000, "WHILE loop stopped after one million rounds.");
                        }
                        Execute(w.Body, scope);
                    }
                    break;
                case ProcedureStatement p:
                    CreateProcedure(p);
                    break;
            }
        }

        private bool Condition(List<Token> condition, Scope scope)
        {
            var tokens = Lexer.Tokenize("SELECT CASE WHEN");
            tokens.AddRange(condition);
            tokens.AddRange(Lexer.Tokenize(" THEN 1 ELSE 0 END"));
            CurrentScope = scope;
            try
            {
                return Convert.ToInt64(Scalar(tokens, scope)) == 1;
            }
            catch (SQLiteException e)
            {
                throw MapError(e);
            }
        }

        private void ExecuteSimple(List<Token> t, Scope scope)
        {
            string first = t[0].Kind == TokenKind.Word ? t[0].Text.ToUpperInvariant() : "";
            string second = t.Count > 1 && t[1].Kind == TokenKind.Word ? t[1].Text.ToUpperInvariant() : "";
            switch (first)
            {
                case "DECLARE":
                    Declare(t, scope);
                    return;
                case "SET":
                    Set(t, scope);
                    return;
                case "SELECT":
                    if (t.Count > 2 && t[1].Kind == TokenKind.Variable && t[2].IsSym("="))
                    {
                        SelectInto(t, scope);
                        return;
                    }
                    break;
                case "EXEC":
                case "EXECUTE":
                    Exec(t, scope);
                    return;
                case "BACKUP":
                    Backup(t, scope);
                    return;
                case "RESTORE":
                    Restore(t, scope);
                    return;
                case "USE":
                    string db = catalog.Resolve(NameValue(t[1], scope));
                    if (db == null)
                    {
                        throw new SqlError(911, "Database '" + NameValue(t[1], scope) + "' does not exist. Make sure that the name is entered correctly.");
                    }
                    Close();
                    session.ChangeDatabase(db);
                    return;
                case "PRINT":
                    session.WriteInfo(0, TypeCodec.ToText(Eval(t.Skip(1).ToList(), scope)) ?? "");
                    return;
                case "RAISERROR":
                case "THROW":
                    RaiseError(t, scope);
                    return;
                case "RETURN":
                    throw new ReturnSignal { Value = t.Count > 1 ? Convert.ToInt32(Eval(t.Skip(1).ToList(), scope) ?? 0L) : 0 };
                case "GO":
                // BREAK and CONTINUE do nothing here, so the loop goes on with the next statement.
                // In SQL Server they leave or restart the innermost WHILE.
                case "BREAK":
                case "CONTINUE":
                    return;
                case "BEGIN":
                case "COMMIT":
                case "ROLLBACK":
                    Transaction(first);
                    return;
                case "TRUNCATE":
                    t = Lexer.Tokenize("DELETE FROM").Concat(t.Skip(2)).ToList();
                    break;
                case "CREATE":
                    if (second == "DATABASE")
                    {
                        string name = NameValue(t[2], scope);
                        if (catalog.Resolve(name) != null)
                        {
                            throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                        }
                        catalog.Create(name);
                        // Anything after the name, such as file or collation options, is ignored
                        // here, whereas SQL Server applies it.
                        return;
                    }
                    break;
                case "DROP":
                    if (second == "DATABASE" || second == "PROCEDURE" || second == "PROC")
                    {
                        Drop(t, scope, second == "DATABASE");
                        return;
                    }
                    break;
                case "ALTER":
                    if (second == "DATABASE")
                    {
                        string name = NameValue(t[2], scope);
                        if (catalog.Resolve(name) == null)
                        {
                            throw new SqlError(5011, "User does not have permission to alter database '" + name + "', the database does not exist, or the database is not in a state that allows access checks.", 14);
                        }
                        // The database must exist, but the ALTER itself changes nothing here,
                        // unlike SQL Server, which applies the options.
                        return;
                    }
                    break;
            }

            if (session.FmtOnly && first != "SELECT")
            {
                return;
            }

            ushort curCmd = first == "SELECT" ? (ushort)0xC1 : first == "INSERT" ? (ushort)0xC3 : first == "DELETE" || first == "TRUNCATE" ? (ushort)0xC4 : first == "UPDATE" ? (ushort)0xC5 : (ushort)0;
            using (var cmd = Command(Rewrite(t, scope), scope))
            {
                ResultSet rs;
                int affected;
                using (var reader = cmd.ExecuteReader())
                {
                    rs = ReadResult(reader);
                    reader.Close();
                    affected = reader.RecordsAffected;
                }
                if (rs != null)
                {
                    session.SendResult(rs, scope.InProc);
                    return;
                }
                if (curCmd == 0xC3)
                {
                    // The identity is SQLite's last insert rowid, which exists even for a table
                    // with no identity column. SQL Server has no identity value for such a table.
                    session.LastIdentity = Conn.LastInsertRowId;
                }
                session.SendCount(curCmd, curCmd == 0 ? -1 : affected, scope.InProc);
            }
        }

        private SQLiteCommand Command(List<Token> tokens, Scope scope)
        {
            bool views = false;
            for (int i = 0; i + 1 < tokens.Count; i++)
            {
                if ((tokens[i].Is("sys") || tokens[i].Is("INFORMATION_SCHEMA")) && tokens[i + 1].IsSym("."))
                {
                    views = true;
                }
            }
            // Once attached, the copied catalog views stay for the connection's life. They are
            // only rebuilt after the connection is reopened, for example by USE.
            if (views && !viewsAttached)
            {
                catalog.AttachCatalogViews(Conn, session.Database);
                viewsAttached = true;
            }

            foreach (string db in attached.Keys.Where(k => !attached[k]).ToList())
            {
                using (var attach = new SQLiteCommand("ATTACH DATABASE @path AS \"" + db + "\"", Conn))
                {
                    attach.Parameters.AddWithValue("@path", catalog.PathOf(catalog.Resolve(db)));
                    attach.ExecuteNonQuery();
                }
                attached[db] = true;
            }

            var cmd = new SQLiteCommand(Lexer.Join(tokens), Conn);
            foreach (var t in tokens.Where(k => k.Kind == TokenKind.Variable).Select(k => k.Name).Distinct())
            {
                if (!scope.Vars.TryGetValue(t, out var v))
                {
                    cmd.Dispose();
                    throw new SqlError(137, "Must declare the scalar variable \"@" + t + "\".", 15, 2);
                }
                cmd.Parameters.AddWithValue("@" + t, ToSqlite(v.Value));
            }
            return cmd;
        }

        private static object ToSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                // Decimals go to SQLite as doubles, so values past about 15 significant digits
                // lose precision, unlike SQL Server's exact decimal.
                case decimal d: return (double)d;
                case DateTime t: return TypeCodec.FormatDate(t);
                default: return v;
            }
        }

        private static ResultSet ReadResult(SQLiteDataReader reader)
        {
            if (reader.FieldCount == 0)
            {
                return null;
            }
            var rs = new ResultSet();
            var declared = new List<string>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                rs.Columns.Add(new Column { Name = reader.GetName(i) });
                declared.Add(reader.GetDataTypeName(i));
            }
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    switch (reader.GetFieldAffinity(i))
                    {
                        case TypeAffinity.Null:
                            row[i] = null;
                            break;
                        case TypeAffinity.Int64:
                            row[i] = reader.GetInt64(i);
                            break;
                        case TypeAffinity.Double:
                            row[i] = reader.GetDouble(i);
                            break;
                        case TypeAffinity.Blob:
                            var bytes = new byte[reader.GetBytes(i, 0, null, 0, 0)];
                            reader.GetBytes(i, 0, bytes, 0, bytes.Length);
                            row[i] = bytes;
                            break;
                        default:
                            row[i] = reader.GetString(i);
                            break;
                    }
                }
                rs.Rows.Add(row);
            }
            TypeCodec.Shape(rs, declared);
            return rs;
        }

        private object Scalar(List<Token> tokens, Scope scope)
        {
            using (var cmd = Command(Rewrite(tokens, scope), scope))
            {
                object v = cmd.ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }

        private object Eval(List<Token> expression, Scope scope)
        {
            if (expression.Count == 1 && expression[0].Kind == TokenKind.Variable && scope.Vars.TryGetValue(expression[0].Name, out var v))
            {
                return v.Value;
            }
            var tokens = Lexer.Tokenize("SELECT");
            tokens.AddRange(expression);
            CurrentScope = scope;
            try
            {
                return Scalar(tokens, scope);
            }
            catch (SQLiteException e)
            {
                throw MapError(e);
            }
        }

        /// <summary>A name given as identifier, string or variable (USE x, BACKUP DATABASE @db).</summary>
        private string NameValue(Token t, Scope scope)
        {
            if (t.Kind == TokenKind.Variable)
            {
                return TypeCodec.ToText(Eval(new List<Token> { t }, scope));
            }
            return t.Text;
        }

        private static List<List<Token>> SplitTop(List<Token> t, int from)
        {
            var parts = new List<List<Token>>();
            var current = new List<Token>();
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].IsSym("("))
                {
                    depth++;
                }
                else if (t[i].IsSym(")"))
                {
                    depth--;
                }
                if (depth == 0 && t[i].IsSym(","))
                {
                    parts.Add(current);
                    current = new List<Token>();
                    continue;
                }
                current.Add(t[i]);
            }
            if (current.Count > 0)
            {
                parts.Add(current);
            }
            return parts;
        }

        /// <summary>"@name [AS] type[(n)] [= value]" lists of DECLARE and parameter declarations.</summary>
        private static List<Tuple<string, string, List<Token>, bool>> Declarations(List<Token> t, int from)
        {
            var list = new List<Tuple<string, string, List<Token>, bool>>();
            foreach (var part in SplitTop(t, from))
            {
                if (part.Count == 0 || part[0].Kind != TokenKind.Variable)
                {
                    throw new SqlError(102, "Incorrect syntax near '" + (part.Count > 0 ? part[0].Text : ",") + "'.", 15);
                }
                int i = 1;
                if (i < part.Count && part[i].Is("AS"))
                {
                    i++;
                }
                string type = i < part.Count ? part[i++].Text : "sql_variant";
                if (i < part.Count && part[i].IsSym("("))
                {
                    int close = part.FindIndex(i, k => k.IsSym(")"));
                    type += "(" + string.Join("", part.Skip(i + 1).Take(close - i - 1).Select(k => k.Text)) + ")";
                    i = close + 1;
                }
                if (i < part.Count && part[i].Is("VARYING"))
                {
                    i++;
                }
                List<Token> value = null;
                bool output = false;
                if (i < part.Count && part[i].IsSym("="))
                {
                    value = part.Skip(i + 1).ToList();
                }
                else
                {
                    value = null;
                }
                if (part.Count > 0 && (part[part.Count - 1].Is("OUTPUT") || part[part.Count - 1].Is("OUT")))
                {
                    output = true;
                    if (value != null)
                    {
                        value.RemoveAt(value.Count - 1);
                    }
                }
                if (type.Equals("TABLE", StringComparison.OrdinalIgnoreCase) || type.Equals("CURSOR", StringComparison.OrdinalIgnoreCase))
                {
                    // SQL Server allows TABLE and CURSOR variables, but here declaring one fails
                    // with error 50000.
                    throw new SqlError(50000, "Table and cursor variables are not supported by this server.");
                }
                list.Add(Tuple.Create(part[0].Name, type, value, output));
            }
            return list;
        }

        private void Declare(List<Token> t, Scope scope)
        {
            foreach (var d in Declarations(t, 1))
            {
                object value = d.Item3 == null || d.Item3.Count == 0 ? null : Eval(d.Item3, scope);
                // Declaring a name again in the same scope replaces the variable here, whereas SQL
                // Server refuses with error 134.
                scope.Vars[d.Item1] = new Variable { Type = d.Item2, Value = ConvertTo(value, d.Item2) };
            }
        }

        private void Set(List<Token> t, Scope scope)
        {
            if (t.Count > 1 && t[1].Kind == TokenKind.Variable)
            {
                if (!scope.Vars.TryGetValue(t[1].Name, out var v))
                {
                    throw new SqlError(137, "Must declare the scalar variable \"" + t[1].Text + "\".", 15, 2);
                }
                var expression = t.Skip(3).ToList();
                string op = t.Count > 2 ? t[2].Text : "";
                if (op.Length == 2 && op[1] == '=')
                {
                    expression.Insert(0, t[1]);
                    expression.Insert(1, Token.Sym(op.Substring(0, 1)));
                }
                else if (op != "=")
                {
                    throw new SqlError(102, "Incorrect syntax near '" + op + "'.", 15);
                }
                v.Value = ConvertTo(Eval(expression, scope), v.Type);
                return;
            }

            string option = t.Count > 1 ? t[1].Text.ToUpperInvariant() : "";
            bool on = t.Count > 2 && t[t.Count - 1].Is("ON");
            if (option == "NOCOUNT")
            {
                session.NoCount = on;
            }
            else if (option == "FMTONLY")
            {
                // Other SET options, such as ANSI_NULLS or XACT_ABORT, are accepted and have no
                // effect here.
                session.FmtOnly = on;
            }
        }

        /// <summary>SELECT @a = expr, @b = expr [FROM ...]: the last row's values go to the variables.</summary>
        private void SelectInto(List<Token> t, Scope scope)
        {
            var targets = new List<string>();
            var query = new List<Token> { t[0] };
            int depth = 0;
            bool itemStart = true;
            bool inList = true;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].IsSym("("))
                {
                    depth++;
                }
                else if (t[i].IsSym(")"))
                {
                    depth--;
                }
                if (depth == 0 && t[i].Is("FROM"))
                {
                    inList = false;
                }
                if (inList && depth == 0 && itemStart && t[i].Kind == TokenKind.Variable && i + 1 < t.Count && t[i + 1].IsSym("="))
                {
                    if (!scope.Vars.ContainsKey(t[i].Name))
                    {
                        throw new SqlError(137, "Must declare the scalar variable \"" + t[i].Text + "\".", 15, 2);
                    }
                    targets.Add(t[i].Name);
                    i++;
                    itemStart = false;
                    continue;
                }
                itemStart = inList && depth == 0 && t[i].IsSym(",");
                query.Add(t[i]);
            }

            CurrentScope = scope;
            using (var cmd = Command(Rewrite(query, scope), scope))
            using (var reader = cmd.ExecuteReader())
            {
                session.LastRowCount = 0;
                while (reader.Read())
                {
                    session.LastRowCount++;
                    for (int i = 0; i < targets.Count && i < reader.FieldCount; i++)
                    {
                        object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        var v = scope.Vars[targets[i]];
                        v.Value = ConvertTo(value, v.Type);
                    }
                }
            }
        }

        /// <summary>Converts a value to a variable's declared T-SQL type.</summary>
        public static object ConvertTo(object value, string type)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            string b = BaseType(type);
            try
            {
                // Integer types have no range check here, so 300 stays 300 in a tinyint, where SQL
                // Server raises an arithmetic overflow.
                if (b.Contains("int") || b == "bit")
                {
                    if (value is string s)
                    {
                        return long.Parse(s.Trim(), CultureInfo.InvariantCulture);
                    }
                    if (value is bool flag)
                    {
                        return flag ? 1L : 0L;
                    }
                    long n = Convert.ToInt64(value is double d ? Math.Truncate(d) : value is decimal m ? Math.Truncate(m) : value, CultureInfo.InvariantCulture);
                    return b == "bit" ? (n != 0 ? 1L : 0L) : n;
                }
                // decimal, numeric and money are kept as double, and the precision and scale in
                // the type are not applied. So decimal(5,2) holds 1.23456 unrounded, whereas SQL
                // Server rounds to the declared scale.
                if (b == "float" || b == "real" || b == "decimal" || b == "numeric" || b.Contains("money"))
                {
                    return Convert.ToDouble(value is string s ? double.Parse(s.Trim(), CultureInfo.InvariantCulture) : value, CultureInfo.InvariantCulture);
                }
                if (CharTypes.Contains(b))
                {
                    string s = TypeCodec.ToText(value);
                    int open = type.IndexOf('(');
                    if (open > 0 && int.TryParse(type.Substring(open + 1).TrimEnd(')'), out int length) && s.Length > length)
                    {
                        s = s.Substring(0, length);
                    }
                    else if (open < 0 && b != "text" && b != "ntext" && b != "sysname" && b != "uniqueidentifier" && b != "xml" && s.Length > 1)
                    {
                        s = s.Substring(0, 1);
                    }
                    return s;
                }
                if (DateTypes.Contains(b))
                {
                    if (value is DateTime)
                    {
                        return value;
                    }
                    if (value is string s && TypeCodec.TryParseDate(s, out DateTime t))
                    {
                        return t;
                    }
                    throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                }
            }
            catch (FormatException)
            {
                throw new SqlError(245, "Conversion failed when converting the value '" + TypeCodec.ToText(value) + "' to data type " + b + ".");
            }
            return value;
        }

        private void Transaction(string word)
        {
            try
            {
                // Only the first word reaches SQLite. A BEGIN inside an open transaction fails
                // there and is ignored below, so the first COMMIT ends all nesting. SQL Server
                // instead counts @@TRANCOUNT and commits only at the outermost COMMIT.
                using (var cmd = new SQLiteCommand(word == "BEGIN" ? "BEGIN" : word, Conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SQLiteException)
            {
                if (word != "BEGIN")
                {
                    throw new SqlError(3902, "The " + word + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                }
            }
        }

        private void RaiseError(List<Token> t, Scope scope)
        {
            List<List<Token>> args;
            if (t[0].Is("THROW"))
            {
                args = SplitTop(t, 1);
                if (args.Count < 3)
                {
                    throw new SqlError(50000, "THROW without arguments is not supported.");
                }
                throw new SqlError(Convert.ToInt32(Eval(args[0], scope)), TypeCodec.ToText(Eval(args[1], scope)), 16, (byte)Convert.ToInt32(Eval(args[2], scope)));
            }
            int open = t.FindIndex(k => k.IsSym("("));
            int close = t.FindLastIndex(k => k.IsSym(")"));
            args = SplitTop(t.GetRange(open + 1, close - open - 1), 0);
            string message = TypeCodec.ToText(Eval(args[0], scope)) ?? "";
            int severity = args.Count > 1 ? Convert.ToInt32(Eval(args[1], scope)) : 16;
            int state = args.Count > 2 ? Convert.ToInt32(Eval(args[2], scope)) : 1;
            foreach (var arg in args.Skip(3))
            {
                // Each % takes the next argument and drops the one character after it, so '%d
                // rows' with 5 gives '5 rows'. Flags and widths such as '%5d' or '%ls' are not
                // read and leave a stray character, and '%%' uses up an argument instead of
                // printing '%' as SQL Server does.
                int at = message.IndexOf('%');
                if (at < 0 || at + 1 >= message.Length)
                {
                    break;
                }
                message = message.Substring(0, at) + TypeCodec.ToText(Eval(arg, scope)) + message.Substring(at + 2);
            }
            if (severity <= 10)
            {
                session.WriteInfo(50000, message);
                return;
            }
            throw new SqlError(50000, message, (byte)Math.Min(severity, 25), (byte)state);
        }

        private void Drop(List<Token> t, Scope scope, bool database)
        {
            int i = 2;
            bool ifExists = t.Count > 3 && t[2].Is("IF") && t[3].Is("EXISTS");
            if (ifExists)
            {
                i = 4;
            }
            foreach (var part in SplitTop(t, i))
            {
                string name = NameValue(part[part.Count - 1], scope);
                if (database)
                {
                    string db = catalog.Resolve(name);
                    if (db != null && db.Equals("master", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new SqlError(3708, "Cannot drop the master database because it is a system database.");
                    }
                    if (db != null && db.Equals(session.Database, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new SqlError(3702, "Cannot drop database \"" + db + "\" because it is currently in use.");
                    }
                    if (db != null)
                    {
                        // Only this session's database is checked for use. SQL Server refuses with
                        // error 3702 while any session uses the database, whereas here the file is
                        // deleted even if other connections have it open.
                        File.Delete(catalog.PathOf(db));
                    }
                    else if (!ifExists)
                    {
                        throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.", 11);
                    }
                }
                else if (!Catalog.DropProcedure(Conn, name) && !ifExists)
                {
                    throw new SqlError(3701, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.", 11);
                }
            }
        }

        private static SqlError MapError(SQLiteException e)
        {
            string[] lines = e.Message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string m = lines[lines.Length - 1].Trim();
            string detail = m.Contains(": ") ? m.Substring(m.IndexOf(": ", StringComparison.Ordinal) + 2) : m;
            if (m.StartsWith("no such table"))
            {
                return new SqlError(208, "Invalid object name '" + detail + "'.");
            }
            if (m.StartsWith("no such function"))
            {
                return new SqlError(195, "'" + detail + "' is not a recognized built-in function name.", 15);
            }
            if (m.StartsWith("unknown database"))
            {
                return new SqlError(208, "Invalid object name '" + detail + "'.");
            }
            if (m.StartsWith("no such column"))
            {
                return new SqlError(207, "Invalid column name '" + detail + "'.");
            }
            if (m.EndsWith("syntax error"))
            {
                return new SqlError(102, "Incorrect syntax near " + m.Replace("near ", "").Replace(": syntax error", "").Replace("\"", "'") + ".", 15);
            }
            if (m.StartsWith("table ") && m.EndsWith("already exists"))
            {
                return new SqlError(2714, "There is already an object named '" + m.Substring(6, m.Length - 21) + "' in the database.");
            }
            if (m.StartsWith("UNIQUE constraint failed"))
            {
                // Every UNIQUE failure is reported as a UNIQUE KEY violation, also for primary
                // keys. The detail holds SQLite's table.column list, where SQL Server names the
                // constraint, the object and the duplicate value.
                return new SqlError(2627, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key (" + detail + ").", 14);
            }
            if (m.StartsWith("NOT NULL constraint failed"))
            {
                return new SqlError(515, "Cannot insert the value NULL into column '" + detail + "'; column does not allow nulls. INSERT fails.");
            }
            // SQLite errors with no match keep SQLite's own text under error 50000 instead of a
            // SQL Server error number.
            return new SqlError(50000, m);
        }
    }
}
