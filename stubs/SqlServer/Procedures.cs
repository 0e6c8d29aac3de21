// Stand-in for Microsoft SQL Server: stored procedures, EXEC, sp_executesql, and BACKUP/RESTORE
// of databases as copies of their SQLite files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SqlServer
{
    public partial class Engine
    {
        private class ProcedureDefinition
        {
            public string Name;
            public List<Tuple<string, string, List<Token>, bool>> Parameters;
            public string Body;
        }

        private static ProcedureDefinition ParseProcedure(string source)
        {
            var t = Lexer.Tokenize(source);
            int i = 0;
            while (i < t.Count && !(t[i].Is("PROC") || t[i].Is("PROCEDURE")))
            {
                i++;
            }
            i++;
            var name = new List<Token>();
            while (i < t.Count && (t[i].Kind == TokenKind.Word || t[i].Kind == TokenKind.Quoted || t[i].IsSym(".")) && !t[i].Is("AS") && !t[i].Is("WITH"))
            {
                name.Add(t[i++]);
            }
            if (name.Count == 0)
            {
                throw new SqlError(102, "Incorrect syntax near 'PROCEDURE'.", 15);
            }

            bool parenthesized = i < t.Count && t[i].IsSym("(");
            int start = parenthesized ? i + 1 : i;
            int depth = 0;
            int end = start;
            while (end < t.Count)
            {
                if (t[end].IsSym("("))
                {
                    depth++;
                }
                else if (t[end].IsSym(")"))
                {
                    if (depth == 0 && parenthesized)
                    {
                        break;
                    }
                    depth--;
                }
                else if (depth == 0 && !parenthesized && ((t[end].Is("AS") && t[end - 1].Kind != TokenKind.Variable) || t[end].Is("WITH")))
                {
                    break;
                }
                end++;
            }
            int asAt = t.FindIndex(end, k => k.Is("AS"));
            if (asAt < 0)
            {
                throw new SqlError(102, "Incorrect syntax near '" + name.Last().Text + "'. A procedure needs AS before its body.", 15);
            }
            var parameters = t.GetRange(start, end - start);
            return new ProcedureDefinition
            {
                Name = name.Last().Text,
                Parameters = parameters.Count == 0 ? new List<Tuple<string, string, List<Token>, bool>>() : Declarations(parameters, 0),
                Body = source.Substring(t[asAt].End),
            };
        }

        private void CreateProcedure(ProcedureStatement p)
        {
            var definition = ParseProcedure(p.Source);
            bool exists = Catalog.ProcedureDefinition(Conn, definition.Name) != null;
            bool create = p.Tokens[0].Is("CREATE");
            bool orAlter = p.Tokens[1].Is("OR");
            if (create && !orAlter && (exists || Catalog.HasTable(Conn, definition.Name)))
            {
                throw new SqlError(2714, "There is already an object named '" + definition.Name + "' in the database.");
            }
            if (!create && !exists)
            {
                throw new SqlError(208, "Invalid object name '" + definition.Name + "'.");
            }
            Catalog.SaveProcedure(Conn, definition.Name, p.Source);
        }

        /// <summary>Runs a stored procedure with its arguments; output arguments get their values back.</summary>
        private int CallProcedure(string name, List<RpcParam> args)
        {
            string source = Catalog.ProcedureDefinition(Conn, name);
            if (source == null)
            {
                throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            }
            var definition = ParseProcedure(source);
            var scope = new Scope(true);
            var given = new Dictionary<string, RpcParam>();
            for (int i = 0; i < args.Count; i++)
            {
                string key = string.IsNullOrEmpty(args[i].Name) ? (i < definition.Parameters.Count ? definition.Parameters[i].Item1 : "#" + i)
                    : args[i].Name.TrimStart('@').ToLowerInvariant();
                if (!definition.Parameters.Any(d => d.Item1 == key))
                {
                    // Unknown named and surplus positional arguments both raise 8144 here, whereas
                    // SQL Server reports an unknown named parameter with error 8145.
                    throw new SqlError(8144, "Procedure or function " + definition.Name + " has too many arguments specified.");
                }
                given[key] = args[i];
            }

            foreach (var d in definition.Parameters)
            {
                object value;
                if (given.TryGetValue(d.Item1, out var arg) && !arg.UseDefault)
                {
                    value = arg.Value;
                }
                else if (d.Item3 != null)
                {
                    value = Eval(d.Item3, scope);
                }
                else
                {
                    throw new SqlError(201, "Procedure or function '" + definition.Name + "' expects parameter '@" + d.Item1 + "', which was not supplied.");
                }
                scope.Vars[d.Item1] = new Variable { Type = d.Item2, Value = ConvertTo(value, d.Item2) };
            }

            int status = 0;
            try
            {
                foreach (var s in Parser.Parse(definition.Body))
                {
                    Execute(s, scope);
                }
            }
            catch (ReturnSignal r)
            {
                status = r.Value;
            }

            // Every argument marked OUTPUT is written back without checking whether the procedure
            // declared that parameter OUTPUT, whereas SQL Server raises error 8162 in that case.
            foreach (var pair in given.Where(g => g.Value.Output))
            {
                pair.Value.Value = scope.Vars[pair.Key].Value;
            }
            return status;
        }

        /// <summary>sp_executesql: statement, parameter declarations, then the parameter values.</summary>
        private void ExecuteSql(List<RpcParam> args)
        {
            if (args.Count == 0 || !(args[0].Value is string statement))
            {
                throw new SqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            }
            var scope = new Scope(true);
            var declared = args.Count > 1 && args[1].Value is string text && text.Trim().Length > 0
                ? Declarations(Lexer.Tokenize(text), 0) : new List<Tuple<string, string, List<Token>, bool>>();
            foreach (var d in declared)
            {
                scope.Vars[d.Item1] = new Variable { Type = d.Item2 };
            }
            for (int i = 2; i < args.Count; i++)
            {
                string key = string.IsNullOrEmpty(args[i].Name) ? (i - 2 < declared.Count ? declared[i - 2].Item1 : null)
                    : args[i].Name.TrimStart('@').ToLowerInvariant();
                if (key == null || !scope.Vars.TryGetValue(key, out var v))
                {
                    throw new SqlError(8178, "The parameterized query expects a parameter '" + args[i].Name + "', which was not supplied.");
                }
                v.Value = ConvertTo(args[i].Value, v.Type);
            }
            RunBatch(statement, scope);
            for (int i = 2; i < args.Count; i++)
            {
                if (args[i].Output)
                {
                    args[i].Value = scope.Vars[string.IsNullOrEmpty(args[i].Name) ? declared[i - 2].Item1 : args[i].Name.TrimStart('@').ToLowerInvariant()].Value;
                }
            }
        }

        /// <summary>EXEC (@sql), EXEC [@r =] procedure [args], EXEC sp_executesql ...</summary>
        private void Exec(List<Token> t, Scope scope)
        {
            if (t.Count > 1 && t[1].IsSym("("))
            {
                string sql = TypeCodec.ToText(Eval(t.Skip(1).ToList(), scope));
                RunBatch(sql ?? "", new Scope(scope.InProc));
                return;
            }

            int i = 1;
            string returnTo = null;
            if (t.Count > 3 && t[1].Kind == TokenKind.Variable && t[2].IsSym("="))
            {
                returnTo = t[1].Name;
                i = 3;
            }
            string name;
            if (i < t.Count && t[i].Kind == TokenKind.Variable)
            {
                name = TypeCodec.ToText(Eval(new List<Token> { t[i] }, scope)) ?? "";
                i++;
            }
            else
            {
                var parts = new List<string>();
                while (i < t.Count && (t[i].Kind == TokenKind.Word || t[i].Kind == TokenKind.Quoted || t[i].IsSym(".")))
                {
                    if (!t[i].IsSym("."))
                    {
                        parts.Add(t[i].Text);
                    }
                    i++;
                }
                name = parts.Count > 0 ? parts.Last() : "";
            }
            // Only the last part of the name is used, so schema and database qualifiers are
            // ignored, unlike SQL Server, which resolves them.
            name = name.Split('.').Last().Trim('[', ']');

            var args = new List<RpcParam>();
            foreach (var part in SplitTop(t, i))
            {
                var arg = new RpcParam();
                var value = part;
                if (value.Count > 2 && value[0].Kind == TokenKind.Variable && value[1].IsSym("="))
                {
                    arg.Name = value[0].Text;
                    value = value.Skip(2).ToList();
                }
                if (value.Count > 1 && (value.Last().Is("OUTPUT") || value.Last().Is("OUT")))
                {
                    arg.Output = true;
                    value = value.Take(value.Count - 1).ToList();
                    if (value.Count == 1 && value[0].Kind == TokenKind.Variable)
                    {
                        arg.Target = value[0].Name;
                    }
                }
                if (value.Count == 1 && value[0].Is("DEFAULT"))
                {
                    arg.UseDefault = true;
                }
                else
                {
                    arg.Value = Eval(value, scope);
                }
                args.Add(arg);
            }

            int status = 0;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                ExecuteSql(args);
            }
            else
            {
                status = CallProcedure(name, args);
            }
            foreach (var arg in args.Where(a => a.Target != null && scope.Vars.ContainsKey(a.Target)))
            {
                var v = scope.Vars[arg.Target];
                v.Value = ConvertTo(arg.Value, v.Type);
            }
            if (returnTo != null && scope.Vars.TryGetValue(returnTo, out var r))
            {
                r.Value = (long)status;
            }
        }

        private static string NormalizePath(string path)
        {
            path = (path ?? "").Trim();
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>The value after "DISK =" (a string or a variable).</summary>
        private string DiskPath(List<Token> t, Scope scope)
        {
            int at = t.FindIndex(k => k.Is("DISK"));
            if (at < 0 || at + 2 >= t.Count || !t[at + 1].IsSym("="))
            {
                // Backup targets other than DISK = raise an error in this stub, whereas SQL Server
                // also accepts URL, TAPE and named backup devices.
                throw new SqlError(50000, "Only backup devices given as DISK = '<path>' are supported by this server.");
            }
            return NormalizePath(NameValue(t[at + 2], scope));
        }

        private void Backup(List<Token> t, Scope scope)
        {
            if (t.Count < 3 || !t[1].Is("DATABASE"))
            {
                throw new SqlError(50000, "Only BACKUP DATABASE is supported by this server.");
            }
            string name = NameValue(t[2], scope);
            string db = catalog.Resolve(name ?? "");
            if (db == null)
            {
                throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            }
            string path = DiskPath(t, scope);
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(folder))
            {
                throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error 3(The system cannot find the path specified.).");
            }

            Close();
            // The backup is a byte-for-byte copy of the database file, unlike SQL Server, which
            // writes its own backup media format.
            File.Copy(catalog.PathOf(db), path, true);
            Finished(t, "BACKUP DATABASE", db, new FileInfo(path).Length, scope);
        }

        private void Finished(List<Token> t, string what, string db, long bytes, Scope scope)
        {
            long pages = bytes / 8192 + 1;
            if (t.Any(k => k.Is("STATS")))
            {
                // With STATS, only one final progress message is sent, whereas SQL Server reports
                // progress at each STATS interval, every 10 percent by default.
                session.WriteInfo(3211, "100 percent processed.");
            }
            session.WriteInfo(4035, "Processed " + pages + " pages for database '" + db + "', file '" + db + "' on file 1.");
            // The elapsed time is fixed at 0.010 seconds, so the rate is just bytes / 10485.76:
            // 1048576 bytes gives 100.000 MB/sec. SQL Server reports the measured time and rate.
            session.WriteInfo(3014, what + " successfully processed " + pages + " pages in 0.010 seconds (" + (bytes / 10485.76).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + " MB/sec).");
            session.SendCount(0, -1, scope.InProc);
        }

        private void Restore(List<Token> t, Scope scope)
        {
            string kind = t.Count > 1 ? t[1].Text.ToUpperInvariant() : "";
            string path = DiskPath(t, scope);
            if (!File.Exists(path))
            {
                throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            }
            if (!Catalog.IsSqliteFile(path))
            {
                throw new SqlError(3241, "The media family on device '" + path + "' is incorrectly formed. SQL Server cannot process this media family.");
            }
            // The backup holds the database of the same name as the file ("Sales.bak": Sales).
            string logical = Path.GetFileNameWithoutExtension(path);
            long size = new FileInfo(path).Length;
            var rs = new ResultSet();
            var declared = new List<string>();

            switch (kind)
            {
                case "FILELISTONLY":
                    AddColumns(rs, declared, "LogicalName nvarchar(128)", "PhysicalName nvarchar(260)", "Type nchar(1)", "FileGroupName nvarchar(128)",
                        "Size numeric(20,0)", "MaxSize numeric(20,0)", "FileId bigint", "BackupSizeInBytes numeric(20,0)", "FileGroupId int", "IsReadOnly bit", "IsPresent bit");
                    rs.Rows.Add(new object[] { logical, catalog.PathOf(logical), "D", "PRIMARY", size, 35184372080640L, 1L, size, 1L, 0L, 1L });
                    rs.Rows.Add(new object[] { logical + "_log", catalog.LogPathOf(logical), "L", null, 0L, 2199023255552L, 2L, 0L, 0L, 0L, 1L });
                    break;
                case "HEADERONLY":
                    string date = TypeCodec.FormatDate(File.GetLastWriteTime(path));
                    // HEADERONLY returns these 11 columns only, far fewer than the result set of
                    // SQL Server.
                    AddColumns(rs, declared, "BackupName nvarchar(128)", "BackupDescription nvarchar(255)", "BackupType smallint", "Position smallint",
                        "DeviceType tinyint", "UserName nvarchar(128)", "ServerName nvarchar(128)", "DatabaseName nvarchar(128)", "BackupSize numeric(20,0)",
                        "BackupStartDate datetime", "BackupFinishDate datetime");
                    rs.Rows.Add(new object[] { logical + "-Full Database Backup", null, 1L, 1L, 2L, session.Login, Environment.MachineName, logical, size, date, date });
                    break;
                case "VERIFYONLY":
                    // VERIFYONLY reports the set valid once the file passes the check above,
                    // without reading the backup set as SQL Server does.
                    session.WriteInfo(3262, "The backup set on file 1 is valid.");
                    session.SendCount(0, -1, scope.InProc);
                    return;
                case "DATABASE":
                    string name = NameValue(t[2], scope);
                    string target = catalog.Resolve(name) ?? name;
                    bool exists = catalog.Resolve(name) != null;
                    if (exists && !t.Any(k => k.Is("REPLACE")) && !logical.Equals(target, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new SqlError(3154, "The backup set holds a backup of a database other than the existing '" + target + "' database.");
                    }
                    if (target.Equals(session.Database, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new SqlError(3102, "RESTORE cannot process database '" + target + "' because it is in use by this session. It is recommended that the master database be used when performing this operation.");
                    }
                    Close();
                    File.Copy(path, catalog.PathOf(target), true);
                    Finished(t, "RESTORE DATABASE", target, size, scope);
                    return;
                default:
                    throw new SqlError(50000, "RESTORE " + kind + " is not supported by this server.");
            }
            TypeCodec.Shape(rs, declared);
            session.SendResult(rs, scope.InProc);
        }

        private static void AddColumns(ResultSet rs, List<string> declared, params string[] columns)
        {
            foreach (string c in columns)
            {
                int space = c.IndexOf(' ');
                rs.Columns.Add(new Column { Name = c.Substring(0, space) });
                declared.Add(c.Substring(space + 1));
            }
        }
    }
}
