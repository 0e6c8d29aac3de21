/*
 * Holds the state and SQL-text helpers shared by connectors that copy query results into SQLite.
 * Subclasses fill ColumnData from a schema table and set DataTypeCol for each column. They then
 * feed each reader row to one of the AddValuesTo... methods, which grow an INSERT INTO table
 * SELECT ... UNION ALL SELECT ... statement per target table and hand it to SQLiteCreator every
 * 500 rows. AddOpenQuerys must be called after the last row to send the partial batches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Model;

namespace DataExtractionTool.Helpers.Connectors.Parent
{
    public abstract class ParentConnector : BaseModel
    {
        public Guid TaskID { get; set; }

        /// <summary>
        /// Header for a batch; {0} is one of the three table names below, giving for example INSERT
        /// INTO InsertTable SELECT.
        /// </summary>
        public const string templateString = "INSERT INTO {0} SELECT";
        protected string taskName;
        [DatabaseIgnore]
        public List<DataType> ColumnData { get; set; }
        [DatabaseIgnore]
        public string Query { get; set; }

        public const string InsertTable = "InsertTable";
        public const string UpdateTable = "UpdateTable";
        public const string MixedTable = "MixedTable";

        protected ISQLiteCreator SQLiteCreator;

        /// <summary>
        /// Private, so subclasses cannot read it; AccessSQL keeps its own copy of the batch size.
        /// </summary>
        private const int maxRuns = 500;

        /// <summary>
        /// Null until a subclass assigns them at the start of a run; the AddValuesTo... methods
        /// assume they exist.
        /// </summary>
        protected StringBuilder insertBuilder;

        protected StringBuilder updateBuilder;

        protected StringBuilder mixedBuilder;

        /// <summary>
        /// Number of rows in each builder's pending statement, reset to 0 after each flush.
        /// </summary>
        protected int numberOfInsertQueries;
        protected int numberOfUpdateQueries;
        protected int numberOfMixedQueries;

        protected abstract void GetColumnData(DataTable tableInformation);

        protected abstract void GetInsertQueries(string query, string DateWhereClause);

        /// <summary>
        /// Starts a batch with the header and the first row's values, each aliased with its column
        /// name. An empty DateTime value becomes NULL and a non-empty one is reformatted by
        /// FormattedDate. Other values have single quotes doubled and null characters turned into
        /// spaces before being quoted. Nothing is written if the builder already has content.
        /// </summary>
        protected virtual void GetFirstRowTemplate(IDataReader reader, StringBuilder builder, string tableName)
        {
            if (string.IsNullOrWhiteSpace(builder.ToString()))
            {
                builder.Append(string.Format(templateString, tableName));
                var index = 0;
                foreach (var dataType in ColumnData)
                {
                    try
                    {
                        if (index > 0)
                        {
                            builder.Append(",");
                        }

                        var s = reader[index].ToString();
                        if (ColumnData[index].DataTypeCol == typeof(DateTime))
                        {
                            if (!string.IsNullOrWhiteSpace(s))
                            {
                                s = "'" + FormattedDate(s) + "' AS '" + dataType.Name + "'";
                            }
                            else
                            {
                                s = "NULL " + "AS '" + dataType.Name + "'";
                            }

                            builder.Append(s);
                            index++;
                            continue;
                        }

                        s = s.Replace("'", "''");
                        s = s.Replace('\0', ' ');
                        builder.Append("'" + s + "'" + " AS '" + dataType.Name + "'");
                        index++;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        protected void AddOpenQuerys()
        {
            if (numberOfInsertQueries > 0)
            {
                SQLiteCreator.execute(insertBuilder.ToString());
            }

            if (numberOfUpdateQueries > 0)
            {
                SQLiteCreator.execute(updateBuilder.ToString());
            }

            if (numberOfMixedQueries > 0)
            {
                SQLiteCreator.execute(mixedBuilder.ToString());
            }
        }

        /// <summary>
        /// Counts the row and, at the 500th, executes the statement and swaps in an empty builder,
        /// so the next row starts a new header. 1,001 rows give two full executions and one row
        /// left for AddOpenQuerys. The update and mixed variants behave the same way.
        /// </summary>
        protected void AddValuesToInsertBuilder(IDataReader reader)
        {
            if (string.IsNullOrWhiteSpace(insertBuilder.ToString()))
            {
                GetFirstRowTemplate(reader, insertBuilder, InsertTable);
            }
            else
            {
                AddDataToBuilder(reader, insertBuilder);
            }

            numberOfInsertQueries++;
            if (numberOfInsertQueries == maxRuns)
            {
                SQLiteCreator.execute(insertBuilder.ToString());
                insertBuilder = new StringBuilder();
                numberOfInsertQueries = 0;
            }
        }

        protected void AddValuesToUpdateBuilder(IDataReader reader)
        {
            if (string.IsNullOrWhiteSpace(updateBuilder.ToString()))
            {
                GetFirstRowTemplate(reader, updateBuilder, UpdateTable);
            }
            else
            {
                AddDataToBuilder(reader, updateBuilder);
            }

            numberOfUpdateQueries++;
            if (numberOfUpdateQueries == maxRuns)
            {
                SQLiteCreator.execute(updateBuilder.ToString());
                updateBuilder = new StringBuilder();
                numberOfUpdateQueries = 0;
            }
        }

        protected void AddValuesToMixedBuilder(IDataReader reader)
        {
            if (string.IsNullOrWhiteSpace(mixedBuilder.ToString()))
            {
                GetFirstRowTemplate(reader, mixedBuilder, MixedTable);
            }
            else
            {
                AddDataToBuilder(reader, mixedBuilder);
            }

            numberOfMixedQueries++;
            if (numberOfMixedQueries == maxRuns)
            {
                SQLiteCreator.execute(mixedBuilder.ToString());
                mixedBuilder = new StringBuilder();
                numberOfMixedQueries = 0;
            }
        }

        /// <summary>
        /// Adds a later row without aliases. Values are escaped before the date check, and
        /// reader.FieldCount must not exceed ColumnData.Count because each field's type is looked
        /// up by index.
        /// </summary>
        protected void AddDataToBuilder(IDataReader reader, StringBuilder builder)
        {
            builder.Append("UNION ALL SELECT");

            for (var i = 0; i < reader.FieldCount; i++)
            {
                if (i > 0)
                {
                    builder.Append(",");
                }

                var s = reader[i].ToString();
                s = s.Replace("'", "''");

                s = s.Replace('\0', ' ');

                if (ColumnData[i].DataTypeCol == typeof(DateTime))
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        s = "'" + FormattedDate(s) + "'";
                    }
                    else
                    {
                        s = "NULL ";
                    }

                    builder.Append(s);
                }
                else
                {
                    builder.Append("'" + s + "'");
                }
            }
        }

        /// <summary>
        /// Parses with Convert.ToDateTime, which uses the current culture and throws
        /// FormatException on text it cannot read, and rewrites the value as yyyy-MM-dd HH:mm:ss.
        /// Empty input gives the SqlDateTime minimum in that format; the parent's builders check
        /// for empty values first, so only AccessSQL's helpers reach that branch.
        /// </summary>
        protected string FormattedDate(string toFormat)
        {
            if (!string.IsNullOrWhiteSpace(toFormat))
            {
                var date = Convert.ToDateTime(toFormat);
                return date.ToString("yyyy-MM-dd HH:mm:ss");
            }

            return System.Data.SqlTypes.SqlDateTime.MinValue.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
