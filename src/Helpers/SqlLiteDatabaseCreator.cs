/*
 * Abstract base for writing a task's data into a new SQLite file. A subclass fills the protected
 * fields and must call createFile first, because it sets the path every query connects to.
 * CreateDatabase then makes three identically shaped tables, and CreateIndentityTable adds a
 * WhoAmI table holding one row that describes the run. Every query opens its own connection and
 * commits its own transaction.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using DataExtractionTool.BusinessObjects;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.TypeMapper;
using System;
using System.Text;

namespace DataExtractionTool.Helpers
{
    public abstract class SqlLiteDatabaseCreator
    {
        //Query Constants
        private readonly string CreateTableSql = "CREATE TABLE {0} ({1})";

        private readonly string createIndentityTableCreateString =
            "CREATE TABLE WhoAmI (Name VARCHAR(255),TaskName VARCHAR(255),DataSetName VARCHAR(255),UniqueKey VARCHAR(255),BatchNumber integer,IP VARCHAR(255), ReplaceCriteria VARCHAR(255), TypeTransaction INT,PrimaryKeyOfTable VARCHAR(255),CreateDate DATETIME,TimeOfRun DateTime)";

        private readonly string createIndentityTableInsertString =
            "INSERT INTO WhoAmI (Name,TaskName,DataSetName,UniqueKey,BatchNumber,IP,ReplaceCriteria,TypeTransaction,PrimaryKeyOfTable,CreateDate,TimeOfRun) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";

        public readonly string InsertTable = "InsertTable";
        public readonly string UpdateTable = "UpdateTable";
        public readonly string MixedTable = "MixedTable";

        protected string path;
        protected List<DataType> columns { get; set; }
        protected string tableName;
        protected string TaskName;
        protected int BatchNumber;
        protected string primarykey;
        protected DateTime timeOfRun;
        protected string UniqueKey;
        protected List<string> queriesToInsert =new List<string>();
        protected TransactionTypes typeTransaction;

        protected SqlLiteDatabaseCreator()
        {
          
        }

        protected string createFile(string taskName)
        {
            ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();
            string pathToSave = settings.PathSQLiteFiles; 

            // The file name is the task name with the batch number appended, e.g. task "Orders"
            // and batch 3 give Orders3.sqlite inside PathSQLiteFiles. BatchNumber must be set
            // before this call.
            path = Path.Combine(pathToSave, $"{taskName + BatchNumber}.sqlite");
            SQLiteConnection.CreateFile(path);
            return path;
        }

        protected void CreateDatabase()
        {
            StringBuilder data = new StringBuilder();
            // Builds one column-definition list; e.g. a column named Na"me with constraint " NOT
            // NULL" is emitted as "Na""me" followed by the mapped type and NOT NULL. Doubling the
            // quotes keeps a name containing quotes as a single identifier.
            foreach (var col in columns)
            {
                if (!string.IsNullOrEmpty(data.ToString())) { data.Append(",");  }

                var typeCol = TypeSQLiteMapper.getSQLiteType(col.DataTypeCol);

                // The constraint is appended with no separator, so its text must start with a
                // space.
                if (!string.IsNullOrWhiteSpace(col.Constraint))
                {  typeCol += col.Constraint; }
                
                data.Append(("\"" + (col.Name ?? string.Empty).Replace("\"", "\"\"") + "\" " + typeCol));
            }


            // The same column definition is reused for all three tables.
            RunQuery(string.Format(CreateTableSql, InsertTable, data.ToString()));
            RunQuery(string.Format(CreateTableSql, UpdateTable, data.ToString()));
            RunQuery(string.Format(CreateTableSql, MixedTable, data.ToString()));
        }

        protected void CreateIndentityTable(string ReplaceCriteria)
        {
            RunQuery(createIndentityTableCreateString);
            ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();
            // Values bind positionally to @p0..@p10. CreateDate is the current local time, and
            // TimeOfRun goes through formatedDate, so an unset timeOfRun is stored as the
            // DateTime.MinValue text.
            RunParameterizedQuery(createIndentityTableInsertString,
                settings.Name, TaskName, tableName, UniqueKey, BatchNumber,
                settings.IPAdress,ReplaceCriteria, (int)typeTransaction, primarykey,getSQLiteDateTimeNow(),
                formatedDate(timeOfRun.ToString()));
        }


        protected void RunQuery(string query)
        {
            try
            {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection("Data Source=" + path + ";Version=3;", true))
                {
                    // NUL characters are turned into spaces before execution. The catch below
                    // rethrows unchanged, so failures reach the caller.
                    query = query.Replace('\0', ' ');
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (var transaction = conn.BeginTransaction())
                        {
                            cmd.CommandText = query;
                            cmd.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (Exception)
            {                
                throw;
            }
        }

        private void RunParameterizedQuery(string query, params object[] values)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path + ";Version=3;", true))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    using (var transaction = conn.BeginTransaction())
                    {
                        cmd.CommandText = query;
                        for (int i = 0; i < values.Length; i++)
                        {
                            // Parameter names come from the index, so values must be passed in
                            // placeholder order. Null values are stored as empty strings.
                            cmd.Parameters.AddWithValue("@p" + i, values[i] ?? string.Empty);
                        }
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Each query commits separately, so if one throws, the ones before it stay in the file and
        /// the rest are not run.
        /// </summary>
        protected void RunQuery(List<string> queries)
        {
            foreach (var query in queries)
            {
                RunQuery(query);
            }
        }

        protected string getSQLiteDateTimeNow()
        {
           // Returns local time as sortable 24-hour text, the form SQLite's date functions read.
           return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Round-trips the text through Convert.ToDateTime under the current culture and re-emits
        /// it as yyyy-MM-dd HH:mm:ss. Blank input yields the four-letter text null rather than a
        /// database NULL.
        /// </summary>
        protected string formatedDate(string toFormat)
        {
            if (!string.IsNullOrWhiteSpace(toFormat))
            {
                return Convert.ToDateTime(toFormat).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return "null";
        }

        /// <summary>
        /// Public pass-through that exposes formatedDate.
        /// </summary>
        public string testUnitDateFormate(string date)
        {
            return formatedDate(date);
        }

  
    }
}
