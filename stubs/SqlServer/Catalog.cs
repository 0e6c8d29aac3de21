// Stand-in for Microsoft SQL Server: the instance's databases (SQLite files in the data folder),
// its stored procedures (kept in each database) and its catalog views.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace SqlServer
{
    public class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;
        public readonly byte State;

        public SqlError(int number, string message, byte cls = 16, byte state = 1) : base(message)
        {
            Number = number;
            Class = cls;
            State = state;
        }
    }

    public class Catalog
    {
        public const string ProductVersion = "15.0.2000.5";
        public const string VersionText = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) \n\tDeveloper Edition (64-bit) (stand-in on SQLite)";
        public const string ProcedureTable = "__procedures";

        public readonly object Lock = new object();
        public readonly string Folder;
        public readonly string User;
        public readonly string Password;

        public Catalog(string folder, string user, string password)
        {
            Folder = folder;
            User = user;
            Password = password;
            Directory.CreateDirectory(folder);
            if (Resolve("master") == null)
            {
                SQLiteConnection.CreateFile(PathOf("master"));
            }
        }

        public string PathOf(string database) => Path.Combine(Folder, database + ".sqlite");

        public string LogPathOf(string database) => Path.Combine(Folder, database + "_log.ldf");

        /// <summary>Names of the databases, master first, as their files spell them.</summary>
        public List<string> Databases()
        {
            return Directory.GetFiles(Folder, "*.sqlite")
                .Select(f => Path.GetFileNameWithoutExtension(f))
                .OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .ThenBy(n => n, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>The database's name as stored, matched without regard to case; null if missing.</summary>
        public string Resolve(string name)
        {
            return Databases().FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public int DatabaseId(string name)
        {
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase))
            {
                return 1;
            }
            int i = Databases().FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            // Ids follow the sorted file list, so with master, a and b, a is 5 and b is 6, and
            // creating aa moves b to 7. SQL Server keeps a database's id from its creation and
            // reserves 2 to 4 for tempdb, model and msdb, which this catalog does not have.
            return i < 0 ? 0 : i + 4;
        }

        public SQLiteConnection Open(string database)
        {
            var conn = new SQLiteConnection("Data Source=" + PathOf(database) + ";Pooling=False;Flags=NoVerifyTypeAffinity");
            conn.Open();
            return conn;
        }

        public void Create(string database)
        {
            SQLiteConnection.CreateFile(PathOf(database));
        }

        public static bool IsSqliteFile(string path)
        {
            var header = new byte[16];
            using (var f = File.OpenRead(path))
            {
                return f.Read(header, 0, 16) == 16 && System.Text.Encoding.ASCII.GetString(header, 0, 15) == "SQLite format 3";
            }
        }

        public static string ProcedureDefinition(SQLiteConnection conn, string name)
        {
            if (!HasTable(conn, ProcedureTable))
            {
                return null;
            }
            using (var cmd = new SQLiteCommand("SELECT definition FROM " + ProcedureTable + " WHERE name = @n COLLATE NOCASE", conn))
            {
                cmd.Parameters.AddWithValue("@n", name);
                return cmd.ExecuteScalar() as string;
            }
        }

        public static void SaveProcedure(SQLiteConnection conn, string name, string definition)
        {
            using (var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + ProcedureTable + " (name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT, created TEXT)", conn))
            {
                cmd.ExecuteNonQuery();
            }
            using (var cmd = new SQLiteCommand("INSERT OR REPLACE INTO " + ProcedureTable + " VALUES (@n, @d, datetime('now', 'localtime'))", conn))
            {
                cmd.Parameters.AddWithValue("@n", name);
                cmd.Parameters.AddWithValue("@d", definition);
                cmd.ExecuteNonQuery();
            }
        }

        public static bool DropProcedure(SQLiteConnection conn, string name)
        {
            if (!HasTable(conn, ProcedureTable))
            {
                return false;
            }
            using (var cmd = new SQLiteCommand("DELETE FROM " + ProcedureTable + " WHERE name = @n COLLATE NOCASE", conn))
            {
                cmd.Parameters.AddWithValue("@n", name);
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        public static bool HasTable(SQLiteConnection conn, string name)
        {
            using (var cmd = new SQLiteCommand("SELECT count(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @n COLLATE NOCASE", conn))
            {
                cmd.Parameters.AddWithValue("@n", name);
                return (long)cmd.ExecuteScalar() > 0;
            }
        }

        /// <summary>
        /// OBJECT_ID: a table or view (its rowid in sqlite_master) or a procedure (offset by one
        /// million), optionally restricted to a type ('U', 'V', 'P'); null when missing.
        /// </summary>
        public static object ObjectId(SQLiteConnection conn, string name, string type)
        {
            type = (type ?? "").Trim().ToUpperInvariant();
            if (type == "" || type == "U" || type == "V")
            {
                string kinds = type == "U" ? "'table'" : type == "V" ? "'view'" : "'table', 'view'";
                using (var cmd = new SQLiteCommand("SELECT rowid FROM sqlite_master WHERE type IN (" + kinds + ") AND name = @n COLLATE NOCASE", conn))
                {
                    cmd.Parameters.AddWithValue("@n", name);
                    object id = cmd.ExecuteScalar();
                    if (id != null)
                    {
                        return id;
                    }
                }
            }
            if ((type == "" || type == "P") && HasTable(conn, ProcedureTable))
            {
                using (var cmd = new SQLiteCommand("SELECT rowid + 1000000 FROM " + ProcedureTable + " WHERE name = @n COLLATE NOCASE", conn))
                {
                    cmd.Parameters.AddWithValue("@n", name);
                    return cmd.ExecuteScalar();
                }
            }
            return null;
        }

        /// <summary>
        /// Attaches in-memory schemas "sys" and "information_schema" holding the catalog views the
        /// program's SQL may read (databases, master_files, database_files, tables, objects,
        /// procedures; TABLES, COLUMNS), filled from the data folder and the current database.
        /// </summary>
        public void AttachCatalogViews(SQLiteConnection conn, string database)
        {
            // The rows below are a copy taken when the views are attached, so objects made later
            // are missing until the views are attached again on a new connection. SQL Server's
            // catalog views are live.
            Run(conn, "ATTACH DATABASE ':memory:' AS sys");
            Run(conn, "ATTACH DATABASE ':memory:' AS information_schema");
            Run(conn, "CREATE TABLE sys.databases (name TEXT, database_id INT, create_date DATETIME, state_desc TEXT, recovery_model_desc TEXT)");
            Run(conn, "CREATE TABLE sys.master_files (database_id INT, file_id INT, type INT, type_desc TEXT, name TEXT, physical_name TEXT, size INT)");
            Run(conn, "CREATE TABLE sys.database_files (file_id INT, type INT, type_desc TEXT, name TEXT, physical_name TEXT, size INT)");
            Run(conn, "CREATE TABLE sys.objects (name TEXT, object_id INT, schema_id INT, type TEXT, type_desc TEXT, create_date DATETIME)");
            Run(conn, "CREATE TABLE information_schema.TABLES (TABLE_CATALOG TEXT, TABLE_SCHEMA TEXT, TABLE_NAME TEXT, TABLE_TYPE TEXT)");
            Run(conn, "CREATE TABLE information_schema.COLUMNS (TABLE_CATALOG TEXT, TABLE_SCHEMA TEXT, TABLE_NAME TEXT, COLUMN_NAME TEXT, ORDINAL_POSITION INT, IS_NULLABLE TEXT, DATA_TYPE TEXT)");

            foreach (string db in Databases())
            {
                int id = DatabaseId(db);
                string created = File.GetCreationTime(PathOf(db)).ToString("yyyy-MM-dd HH:mm:ss.fff");
                long pages = new FileInfo(PathOf(db)).Length / 8192;
                // Every database is listed as ONLINE with SIMPLE recovery whatever its state, and
                // its create date is the file's creation time.
                Run(conn, "INSERT INTO sys.databases VALUES (@p0, @p1, @p2, 'ONLINE', 'SIMPLE')", db, id, created);
                // Size counts 8 KB pages of the SQLite file, so a 1,048,576-byte file shows 128.
                // The log row always has size 0 and names a file that this catalog does not
                // create.
                Run(conn, "INSERT INTO sys.master_files VALUES (@p0, 1, 0, 'ROWS', @p1, @p2, @p3)", id, db, PathOf(db), pages);
                Run(conn, "INSERT INTO sys.master_files VALUES (@p0, 2, 1, 'LOG', @p1, @p2, 0)", id, db + "_log", LogPathOf(db));
                if (db.Equals(database, StringComparison.OrdinalIgnoreCase))
                {
                    Run(conn, "INSERT INTO sys.database_files SELECT file_id, type, type_desc, name, physical_name, size FROM sys.master_files WHERE database_id = @p0", id);
                }
            }

            // Tables and views take their sqlite_master rowid as object id, schema id 1 and a null
            // create date, and the procedure table is left out of the list.
            Run(conn, "INSERT INTO sys.objects SELECT name, rowid, 1, CASE type WHEN 'table' THEN 'U' ELSE 'V' END, CASE type WHEN 'table' THEN 'USER_TABLE' ELSE 'VIEW' END, NULL FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite_%' AND name <> '" + ProcedureTable + "'");
            if (HasTable(conn, ProcedureTable))
            {
                Run(conn, "INSERT INTO sys.objects SELECT name, rowid + 1000000, 1, 'P', 'SQL_STORED_PROCEDURE', created FROM main." + ProcedureTable);
            }
            Run(conn, "CREATE VIEW sys.tables AS SELECT * FROM objects WHERE type = 'U'");
            Run(conn, "CREATE VIEW sys.views AS SELECT * FROM objects WHERE type = 'V'");
            Run(conn, "CREATE VIEW sys.procedures AS SELECT * FROM objects WHERE type = 'P'");
            Run(conn, "INSERT INTO information_schema.TABLES SELECT @p0, 'dbo', name, CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END FROM sys.objects WHERE type IN ('U', 'V')", database);

            var tables = new List<string>();
            using (var cmd = new SQLiteCommand("SELECT name FROM sys.objects WHERE type IN ('U', 'V')", conn))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    tables.Add(r.GetString(0));
                }
            }
            foreach (string table in tables)
            {
                // DATA_TYPE is the declared type in lower case with any length kept, such as
                // varchar(40), where SQL Server gives only the base name.
                Run(conn, "INSERT INTO information_schema.COLUMNS SELECT @p0, 'dbo', @p1, name, cid + 1, CASE \"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END, lower(type) FROM pragma_table_info(@p1)", database, table);
            }
        }

        private static void Run(SQLiteConnection conn, string sql, params object[] args)
        {
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
