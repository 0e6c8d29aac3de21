using System.Data.SqlClient;
using System.Reflection;
using DataExtractionTool.Controller;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// Base of the tests that run the program's own code against the stand-ins; they share one
    /// local database and so run one after another.
    /// </summary>
    [Collection("stand-ins")]
    public abstract class ProgramTests
    {
        protected readonly StandIns S;

        protected ProgramTests(StandIns standIns)
        {
            S = standIns;
        }

        /// <summary>
        /// Runs Program.Main with the scheduler's arguments, as the scheduler starts the tool.
        /// </summary>
        protected static void RunProgram(params string[] args)
        {
            var main = typeof(TaskController).Assembly.GetType("DataExtractionTool.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                main.Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        protected SqlServerConnectionStrings SqlConnection(string database, bool restore = false)
        {
            var connection = new SqlServerConnectionStrings { ServerName = S.SqlDataSource, DatabaseName = database, UserName = "sa", Password = StandIns.SqlPassword, IsRestore = restore };
            connection.Save();
            return connection;
        }

        /// <summary>
        /// Runs SQL on a database of the SQL Server stand-in (created when missing); returns the
        /// first value.
        /// </summary>
        protected object Sql(string database, string sql)
        {
            using (var connection = new SqlConnection("Data Source=" + S.SqlDataSource + ";User ID=sa;Password=" + StandIns.SqlPassword))
            {
                connection.Open();
                if (database != "master")
                {
                    new SqlCommand("IF DB_ID('" + database + "') IS NULL CREATE DATABASE [" + database + "]", connection).ExecuteNonQuery();
                    connection.ChangeDatabase(database);
                }
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        protected T Saved<T>(T task, Model.ConnectionsModels.ParentConnectionString connection) where T : BaseTask
        {
            task.Endpoint = S.Endpoint;
            task.Enabled = true;
            ConnectorController.getInstance().getConnectorForConnectionStringType(task, connection);
            task.Save();
            return task;
        }
    }
}
