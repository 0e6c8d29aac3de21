/*
 * Checks the program's SQL Server connection against the SQL Server that the fixture starts. One
 * test runs a connection test that passes and then fails on a bad password. The other runs query
 * tasks that return rows, an affected-row count or an error. Each test first creates its database
 * through the base class's Sql helper, so that the saved connection has something to open.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// SQL Server connections of the program against the SQL Server stand-in.
    /// </summary>
    public class SqlServerTests : ProgramTests
    {
        public SqlServerTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void TestConnectionSucceedsWithThePasswordAndShowsTheLoginError()
        {
            // Sql creates the database when it is missing, so a failing test would fail on the
            // login and not on a missing database.
            Sql("ConnectionTested", "SELECT 1");
            var connection = SqlConnection("ConnectionTested");
            Assert.True(connection.TestConnection());

            // With a bad password, TestConnection returns false and shows the server's error in
            // one modal message, which AnswerDialogs closes with OK and records.
            connection.Password = "wrong";
            var shown = AnswerDialogs(() => Assert.False(connection.TestConnection()));
            Assert.Contains("Login failed", Assert.Single(shown));
        }

        [Fact]
        public void QueryTaskAnswersRowsAsJsonAndChangesAsRecordsAffected()
        {
            // Two of the three rows have Amount above 15 (nut 20, pin 30), and ordering by Item
            // puts nut first and pin second.
            Sql("QueryTasks", "CREATE TABLE Stock (Item nvarchar(20), Amount int); INSERT INTO Stock VALUES ('bolt', 10), ('nut', 20), ('pin', 30)");
            var connection = SqlConnection("QueryTasks");

            // The answer carries the task's ID back, with the rows as a JSON array of objects
            // keyed by column name.
            var rows = connection.RunQueryTask(new QueryTaskWrapper { ID = 7, Query = "SELECT Item, Amount FROM Stock WHERE Amount > 15 ORDER BY Item" });
            Assert.Equal(7, rows.QueryTaskID);
            Assert.Null(rows.Exception);
            var table = JArray.Parse(rows.Data);
            Assert.Equal(2, table.Count);
            Assert.Equal("nut", (string)table[0]["Item"]);
            Assert.Equal(30, (int)table[1]["Amount"]);

            // A statement that is not a query answers a JSON object holding RecordsAffected; bolt
            // (10) and nut (20) are below 25, so the count is 2.
            var update = connection.RunQueryTask(new QueryTaskWrapper { ID = 8, Query = "UPDATE Stock SET Amount = 0 WHERE Amount < 25" });
            Assert.Equal(2, (int)JObject.Parse(update.Data)["RecordsAffected"]);

            // A failing query leaves Data null and puts the error text in Exception instead of
            // throwing.
            var wrong = connection.RunQueryTask(new QueryTaskWrapper { ID = 9, Query = "SELECT Nothing FROM Missing" });
            Assert.Null(wrong.Data);
            Assert.False(string.IsNullOrWhiteSpace(wrong.Exception));
        }
    }
}
