// Stand-in for Microsoft SQL Server: rewrites the T-SQL the program sends into SQLite SQL
// (server functions and @@ values, CAST/CONVERT, TOP, string "+", dbo. names, IDENTITY columns).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServer
{
    public class Node
    {
        public Token Tok;
        public List<Node> Kids;
        public Token Close;

        public bool IsGroup => Kids != null;

        public static Node Group(List<Node> kids) => new Node { Tok = Token.Sym("("), Kids = kids, Close = new Token { Kind = TokenKind.Symbol, Text = ")" } };
    }

    public partial class Engine
    {
        private static readonly HashSet<string> CharTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier", "xml",
        };

        private static readonly HashSet<string> DateTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "datetime", "date", "datetime2", "smalldatetime", "datetimeoffset", "time",
        };

        private static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CHAR", "NCHAR", "UPPER", "LOWER", "LTRIM", "RTRIM", "TRIM", "SUBSTR", "SUBSTRING", "REPLACE", "LEFT",
            "RIGHT", "STR", "QUOTENAME", "FORMAT", "REPLICATE", "SPACE", "CONCAT", "strftime",
        };

        private static readonly HashSet<string> NotFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AND", "OR", "NOT", "IN", "EXISTS", "WHERE", "SELECT", "VALUES", "THEN", "ELSE", "WHEN", "ON", "AS", "IS", "LIKE", "BETWEEN",
        };

        public static string BaseType(string type) => (type ?? "").Split('(')[0].Trim().ToLowerInvariant();

        /// <summary>Rewrites one statement's tokens into SQLite SQL tokens.</summary>
        public List<Token> Rewrite(List<Token> tokens, Scope scope)
        {
            CurrentScope = scope;
            var flat = Substitute(tokens);
            int at = 0;
            var nodes = Build(flat, ref at, false);
            Transform(nodes, scope);
            if (nodes.Count > 2 && nodes[0].Tok.Is("CREATE") && nodes[1].Tok.Is("TABLE"))
            {
                FixCreateTable(nodes);
            }
            var output = new List<Token>();
            Flatten(nodes, output);
            return output;
        }

        private List<Token> Substitute(List<Token> t)
        {
            var o = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                Token next = i + 1 < t.Count ? t[i + 1] : null;
                Token next2 = i + 2 < t.Count ? t[i + 2] : null;
                string upper = k.Text.ToUpperInvariant();

                if (k.Kind == TokenKind.Global)
                {
                    o.Add(Spaced(GlobalValue(upper.Substring(2)), k));
                    continue;
                }

                if (k.Kind == TokenKind.Word && next != null && next.IsSym("("))
                {
                    bool empty = next2 != null && next2.IsSym(")");
                    switch (upper)
                    {
                        case "SUSER_NAME":
                        case "SUSER_SNAME":
                        case "USER_NAME":
                        case "ORIGINAL_LOGIN":
                        case "DB_NAME":
                        case "HOST_NAME":
                        case "SCOPE_IDENTITY":
                            if (empty)
                            {
                                // SCOPE_IDENTITY() gives the same session-wide value as @@IDENTITY
                                // here. SQL Server limits SCOPE_IDENTITY() to the current scope,
                                // so values made by triggers are excluded.
                                object v = upper == "DB_NAME" ? session.Database : upper == "HOST_NAME" ? Environment.MachineName
                                    : upper == "SCOPE_IDENTITY" ? (object)session.LastIdentity : session.Login;
                                o.Add(Spaced(Token.Literal(v), k));
                                i += 2;
                                continue;
                            }
                            break;
                        case "GETDATE":
                        case "SYSDATETIME":
                        case "GETUTCDATE":
                        case "SYSUTCDATETIME":
                            if (empty)
                            {
                                // Returns a text value with millisecond precision. SQL Server
                                // returns datetime values, and SYSDATETIME has finer precision
                                // than this.
                                o.AddRange(Now(k, !upper.Contains("UTC")));
                                i += 2;
                                continue;
                            }
                            break;
                        case "SERVERPROPERTY":
                        case "OBJECT_ID":
                        case "DB_ID":
                            int close = i + 2;
                            var args = new List<object>();
                            while (close < t.Count && !t[close].IsSym(")"))
                            {
                                if (!t[close].IsSym(","))
                                {
                                    // Each argument is taken from a single token (its text, or a
                                    // variable's value) and is not evaluated as an expression the
                                    // way SQL Server would.
                                    args.Add(ValueOf(t[close]));
                                }
                                close++;
                            }
                            o.Add(Spaced(Token.Literal(upper == "SERVERPROPERTY" ? ServerProperty(args.FirstOrDefault() as string)
                                : upper == "DB_ID" ? DatabaseId(args.FirstOrDefault() as string)
                                : ObjectId(args.FirstOrDefault() as string, args.Skip(1).FirstOrDefault() as string)), k));
                            i = close;
                            continue;
                        case "ISNULL":
                            o.Add(Renamed(k, "IFNULL"));
                            continue;
                        case "LEN":
                            // SQLite LENGTH counts trailing spaces, while SQL Server LEN ignores
                            // them.
                            o.Add(Renamed(k, "LENGTH"));
                            continue;
                        case "SUBSTRING":
                            o.Add(Renamed(k, "SUBSTR"));
                            continue;
                        case "NEWID":
                            if (empty)
                            {
                                // Gives 32 hex digits without hyphens, unlike a SQL Server
                                // uniqueidentifier, which has the 8-4-4-4-12 form.
                                o.AddRange(Lexer.Tokenize("upper(hex(randomblob(16)))"));
                                i += 2;
                                continue;
                            }
                            break;
                    }
                }

                if (k.Is("CURRENT_TIMESTAMP"))
                {
                    o.AddRange(Now(k, true));
                    continue;
                }
                if (k.Is("SYSTEM_USER"))
                {
                    o.Add(Spaced(Token.Str(session.Login), k));
                    continue;
                }

                bool name = k.Kind == TokenKind.Word || k.Kind == TokenKind.Quoted;
                if (name && k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next != null && next.IsSym("."))
                {
                    // "dbo.t" and "current.dbo.t" become "t"; "other.dbo.t" becomes "other.t" on
                    // the other database, attached under its name.
                    if (o.Count >= 2 && o[o.Count - 1].IsSym(".") && (o[o.Count - 2].Kind == TokenKind.Word || o[o.Count - 2].Kind == TokenKind.Quoted))
                    {
                        if (!KeepDatabase(o[o.Count - 2]))
                        {
                            k = o[o.Count - 2];
                            o.RemoveRange(o.Count - 2, 2);
                        }
                    }
                    i++;
                    if (i + 1 < t.Count)
                    {
                        t[i + 1].Space = k.Space;
                    }
                    continue;
                }
                if (name && next != null && next.IsSym(".") && next2 != null && next2.IsSym(".") && KeepDatabase(k))
                {
                    o.Add(k);
                    o.Add(next);
                    i += 2;
                    continue;
                }
                if (name && next != null && next.IsSym(".") && next2 != null && (next2.IsSym(".") || next2.Is("sys") || next2.Is("INFORMATION_SCHEMA"))
                    && catalog.Resolve(k.Text) != null)
                {
                    i += next2.IsSym(".") ? 2 : 1;
                    if (i + 1 < t.Count)
                    {
                        t[i + 1].Space = k.Space;
                    }
                    continue;
                }
                o.Add(k);
            }
            return o;
        }

        /// <summary>True for a database other than the current one, which then gets attached.</summary>
        private bool KeepDatabase(Token qualifier)
        {
            string db = catalog.Resolve(qualifier.Text);
            if (db == null || db.Equals(session.Database, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (!attached.ContainsKey(qualifier.Text.ToLowerInvariant()))
            {
                attached[qualifier.Text.ToLowerInvariant()] = false;
            }
            return true;
        }

        private static Token Spaced(Token t, Token original)
        {
            t.Space = original.Space;
            return t;
        }

        private static Token Renamed(Token t, string name) => new Token { Kind = TokenKind.Word, Text = name, Space = t.Space };

        private static List<Token> Now(Token original, bool local)
        {
            var list = Lexer.Tokenize("(strftime('%Y-%m-%d %H:%M:%f', 'now'" + (local ? ", 'localtime'" : "") + "))");
            list[0].Space = original.Space;
            return list;
        }

        private object ValueOf(Token t)
        {
            if (t.Kind == TokenKind.Variable)
            {
                return CurrentScope != null && CurrentScope.Vars.TryGetValue(t.Name, out var v) ? v.Value : null;
            }
            return t.Kind == TokenKind.Number ? (object)t.Text : t.Text;
        }

        private Token GlobalValue(string name)
        {
            switch (name)
            {
                case "SERVERNAME": return Token.Str(Environment.MachineName);
                case "VERSION": return Token.Str(Catalog.VersionText);
                case "SPID": return Token.Literal((long)session.Spid);
                case "ROWCOUNT": return Token.Literal(session.LastRowCount);
                case "IDENTITY": return Token.Literal(session.LastIdentity);
                case "ERROR":
                case "TRANCOUNT":
                case "OPTIONS":
                    // These values are fixed at 0 here. SQL Server reports the last error number,
                    // the open transaction count and the SET options.
                    return Token.Num("0");
                case "SERVICENAME": return Token.Str("MSSQLSERVER");
                case "LANGUAGE": return Token.Str("us_english");
                case "MAX_PRECISION": return Token.Num("38");
                default:
                    throw new SqlError(137, "Must declare the scalar variable \"@@" + name + "\".", 15, 2);
            }
        }

        private object ServerProperty(string name)
        {
            switch ((name ?? "").ToUpperInvariant())
            {
                case "SERVERNAME":
                case "MACHINENAME":
                case "COMPUTERNAMEPHYSICALNETBIOS":
                    return Environment.MachineName;
                case "PRODUCTVERSION": return Catalog.ProductVersion;
                // These version, level and edition values are fixed and do not come from any
                // installed server.
                case "PRODUCTMAJORVERSION": return "15";
                case "PRODUCTLEVEL": return "RTM";
                case "EDITION": return "Developer Edition (64-bit)";
                case "ENGINEEDITION": return 3L;
                case "COLLATION": return "SQL_Latin1_General_CP1_CI_AS";
                case "ISCLUSTERED":
                case "ISINTEGRATEDSECURITYONLY":
                case "ISSINGLEUSER":
                    return 0L;
                case "INSTANCEDEFAULTDATAPATH":
                case "INSTANCEDEFAULTLOGPATH":
                case "INSTANCEDEFAULTBACKUPPATH":
                    return catalog.Folder + System.IO.Path.DirectorySeparatorChar;
                default:
                    return null;
            }
        }

        private object DatabaseId(string name)
        {
            string db = name == null ? session.Database : catalog.Resolve(name);
            return db == null ? null : (object)(long)catalog.DatabaseId(db);
        }

        private object ObjectId(string name, string type)
        {
            if (name == null)
            {
                return null;
            }
            string[] parts = name.Split('.');
            string last = parts[parts.Length - 1].Trim().Trim('[', ']', '"');
            // A name whose last part starts with # gives null here even when the temporary table
            // exists. In SQL Server, OBJECT_ID('tempdb..#t') returns the table's id.
            if (last.StartsWith("#") || (parts.Length == 3 && parts[0].Trim('[', ']').Length > 0 && catalog.Resolve(parts[0].Trim('[', ']')) == null))
            {
                return null;
            }
            return Catalog.ObjectId(Conn, last, type);
        }

        private static List<Node> Build(List<Token> t, ref int i, bool inGroup)
        {
            var list = new List<Node>();
            while (i < t.Count)
            {
                Token k = t[i];
                if (k.IsSym("("))
                {
                    i++;
                    var node = new Node { Tok = k, Kids = Build(t, ref i, true) };
                    if (i < t.Count)
                    {
                        node.Close = t[i];
                        i++;
                    }
                    list.Add(node);
                }
                else if (k.IsSym(")") && inGroup)
                {
                    return list;
                }
                else
                {
                    list.Add(new Node { Tok = k });
                    i++;
                }
            }
            return list;
        }

        private static void Flatten(List<Node> nodes, List<Token> output)
        {
            foreach (var n in nodes)
            {
                output.Add(n.Tok);
                if (n.IsGroup)
                {
                    Flatten(n.Kids, output);
                    if (n.Close != null)
                    {
                        output.Add(n.Close);
                    }
                }
            }
        }

        private void Transform(List<Node> list, Scope scope)
        {
            foreach (var n in list)
            {
                if (n.IsGroup)
                {
                    Transform(n.Kids, scope);
                }
            }

            for (int i = 0; i + 1 < list.Count; i++)
            {
                Token k = list[i].Tok;
                if (!list[i + 1].IsGroup || !(k.Is("CAST") || k.Is("TRY_CAST") || k.Is("CONVERT") || k.Is("TRY_CONVERT")))
                {
                    continue;
                }
                var kids = list[i + 1].Kids;
                List<Node> expr;
                string type;
                if (k.Is("CAST") || k.Is("TRY_CAST"))
                {
                    int asAt = kids.FindLastIndex(n => n.Tok.Is("AS"));
                    if (asAt < 0 || asAt + 1 >= kids.Count)
                    {
                        continue;
                    }
                    expr = kids.GetRange(0, asAt);
                    type = kids[asAt + 1].Tok.Text;
                }
                else
                {
                    var parts = SplitCommas(kids);
                    if (parts.Count < 2 || parts[0].Count == 0)
                    {
                        continue;
                    }
                    type = parts[0][0].Tok.Text;
                    expr = parts[1];
                }

                var replacement = new List<Node>();
                // Date types get no cast, and any CONVERT style argument is dropped. Decimal,
                // numeric and money become REAL floating point, while SQL Server keeps them exact.
                string sqliteType = DateTypes.Contains(type) ? null : CharTypes.Contains(type) ? "TEXT"
                    : BaseType(type).Contains("int") || type.Equals("bit", StringComparison.OrdinalIgnoreCase) ? "INTEGER"
                    : type.Equals("float", StringComparison.OrdinalIgnoreCase) || type.Equals("real", StringComparison.OrdinalIgnoreCase)
                        || type.Equals("decimal", StringComparison.OrdinalIgnoreCase) || type.Equals("numeric", StringComparison.OrdinalIgnoreCase)
                        || type.ToLowerInvariant().Contains("money") ? "REAL" : null;
                if (sqliteType == null)
                {
                    replacement.Add(Node.Group(expr));
                }
                else
                {
                    var inner = new List<Node>(expr) { new Node { Tok = Token.Word("AS") }, new Node { Tok = Token.Word(sqliteType) } };
                    replacement.Add(new Node { Tok = Renamed(k, "CAST") });
                    replacement.Add(Node.Group(inner));
                }
                replacement[0].Tok.Space = k.Space;
                list.RemoveRange(i, 2);
                list.InsertRange(i, replacement);
            }

            for (int i = 0; i + 2 < list.Count; i++)
            {
                if (!list[i].Tok.Is("SELECT"))
                {
                    continue;
                }
                int j = i + 1;
                if (list[j].Tok.Is("DISTINCT") || list[j].Tok.Is("ALL"))
                {
                    j++;
                }
                if (j + 1 < list.Count && list[j].Tok.Is("TOP"))
                {
                    Node count = list[j + 1];
                    list.RemoveRange(j, 2);
                    if (j < list.Count && list[j].Tok.Is("PERCENT"))
                    {
                        // Dropping PERCENT makes TOP 10 PERCENT return 10 rows, where SQL Server
                        // returns ten percent of the rows.
                        list.RemoveAt(j);
                    }
                    count.Tok.Space = true;
                    list.Add(new Node { Tok = Token.Word("LIMIT") });
                    list.Add(count);
                }
            }

            Concatenation(list, scope);
        }

        private static List<List<Node>> SplitCommas(List<Node> nodes)
        {
            var parts = new List<List<Node>> { new List<Node>() };
            foreach (var n in nodes)
            {
                if (n.Tok.IsSym(","))
                {
                    parts.Add(new List<Node>());
                }
                else
                {
                    parts[parts.Count - 1].Add(n);
                }
            }
            return parts;
        }

        /// <summary>
        /// T-SQL joins strings with "+"; SQLite needs "||". A chain of "+" becomes "||" when one of
        /// its operands is a string: a literal, a string variable, a string function or a group
        /// holding "||".
        /// </summary>
        private void Concatenation(List<Node> list, Scope scope)
        {
            int p = 0;
            while (p < list.Count)
            {
                if (!list[p].Tok.IsSym("+") || p == 0 || p + 1 >= list.Count)
                {
                    p++;
                    continue;
                }

                var pluses = new List<int>();
                bool stringy = false;
                int leftStart = list[p - 1].IsGroup && p >= 2 && IsFunctionName(list[p - 2].Tok) ? p - 2 : p - 1;
                stringy |= IsString(list, leftStart, p - 1, scope);
                while (p < list.Count && list[p].Tok.IsSym("+") && p + 1 < list.Count)
                {
                    pluses.Add(p);
                    int rightEnd = IsFunctionName(list[p + 1].Tok) && p + 2 < list.Count && list[p + 2].IsGroup ? p + 2 : p + 1;
                    stringy |= IsString(list, p + 1, rightEnd, scope);
                    p = rightEnd + 1;
                }
                // Column operands are never recognised as strings here. So col + col stays numeric
                // addition, whereas SQL Server chooses by the column types.
                if (stringy)
                {
                    foreach (int at in pluses)
                    {
                        list[at].Tok = new Token { Kind = TokenKind.Symbol, Text = "||", Space = list[at].Tok.Space };
                    }
                }
            }
        }

        private static bool IsFunctionName(Token t) => t.Kind == TokenKind.Word && !NotFunctions.Contains(t.Text);

        private bool IsString(List<Node> list, int from, int to, Scope scope)
        {
            Node first = list[from];
            if (from == to)
            {
                if (first.Tok.Kind == TokenKind.String)
                {
                    return true;
                }
                if (first.Tok.Kind == TokenKind.Variable && scope.Vars.TryGetValue(first.Tok.Name, out var v))
                {
                    return v.Type == null ? v.Value is string : CharTypes.Contains(BaseType(v.Type));
                }
                if (first.IsGroup)
                {
                    return first.Kids.Any(n => n.Tok.IsSym("||")) || (first.Kids.Count == 1 && IsString(first.Kids, 0, 0, scope));
                }
                return false;
            }
            var args = list[to].Kids;
            if (first.Tok.Is("CAST"))
            {
                return args.Count > 0 && args[args.Count - 1].Tok.Is("TEXT");
            }
            if (first.Tok.Is("IFNULL") || first.Tok.Is("COALESCE"))
            {
                return SplitCommas(args).Any(a => a.Count == 1 && IsString(a, 0, 0, scope));
            }
            return StringFunctions.Contains(first.Tok.Text);
        }

        /// <summary>
        /// CREATE TABLE: an IDENTITY column becomes "INTEGER PRIMARY KEY AUTOINCREMENT" (other
        /// primary key declarations are dropped), CLUSTERED/NONCLUSTERED, (max) lengths and
        /// filegroup clauses go.
        /// </summary>
        private static void FixCreateTable(List<Node> nodes)
        {
            int g = nodes.FindIndex(n => n.IsGroup);
            if (g < 0)
            {
                return;
            }
            nodes.RemoveRange(g + 1, nodes.Count - g - 1);
            var elements = SplitCommas(nodes[g].Kids);
            bool identity = elements.Any(e => e.Any(n => n.Tok.Is("IDENTITY")));
            var result = new List<Node>();
            foreach (var element in elements)
            {
                var e = element.Where(n => !n.Tok.Is("CLUSTERED") && !n.Tok.Is("NONCLUSTERED")).ToList();
                for (int i = 1; i < e.Count; i++)
                {
                    if (e[i].IsGroup && e[i].Kids.Count == 1 && e[i].Kids[0].Tok.Is("MAX"))
                    {
                        e.RemoveAt(i--);
                    }
                }
                if (identity)
                {
                    int k = e.FindIndex(n => n.Tok.Is("IDENTITY"));
                    bool tableKey = e.Count > 0 && (e[0].Tok.Is("CONSTRAINT") || e[0].Tok.Is("PRIMARY")) && e.Any(n => n.Tok.Is("PRIMARY"));
                    if (tableKey)
                    {
                        continue;
                    }
                    if (k > 0)
                    {
                        var column = new List<Node> { e[0] };
                        foreach (string w in new[] { "INTEGER", "PRIMARY", "KEY", "AUTOINCREMENT" })
                        {
                            column.Add(new Node { Tok = Token.Word(w) });
                        }
                        // The IDENTITY seed and increment group is skipped. The column takes
                        // SQLite's AUTOINCREMENT numbering and type INTEGER, whatever seed,
                        // increment or type SQL Server would use.
                        int rest = k + 1 < e.Count && e[k + 1].IsGroup ? k + 2 : k + 1;
                        for (int i = rest; i < e.Count; i++)
                        {
                            if (e[i].Tok.Is("PRIMARY") || e[i].Tok.Is("KEY"))
                            {
                                continue;
                            }
                            if (e[i].Tok.Is("CONSTRAINT") && i + 2 < e.Count && e[i + 2].Tok.Is("PRIMARY"))
                            {
                                i++;
                                continue;
                            }
                            column.Add(e[i]);
                        }
                        e = column;
                    }
                }
                if (result.Count > 0)
                {
                    result.Add(new Node { Tok = new Token { Kind = TokenKind.Symbol, Text = "," } });
                }
                result.AddRange(e);
            }
            nodes[g].Kids = result;
        }
    }
}
