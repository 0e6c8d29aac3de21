using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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

        /// <summary>
        /// Runs a view's action that may show modal windows (messages, dialogs), answers each
        /// with OK and returns what each said.
        /// </summary>
        protected static List<string> AnswerDialogs(Action action)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(string.Join(" ", Texts(form).Distinct()));
                        form.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// A private field of a view, e.g. a designer's control.
        /// </summary>
        protected static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Calls a view's private event handler, as its button does.
        /// </summary>
        protected static void Click(object owner, string handler)
        {
            MethodInfo method = null;
            for (var type = owner.GetType(); method == null; type = type.BaseType)
                method = type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            try
            {
                method.Invoke(owner, new object[] { null, null });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static IEnumerable<string> Texts(Control control)
        {
            return new[] { control.Text }.Concat(control.Controls.Cast<Control>().SelectMany(Texts)).Where(x => !string.IsNullOrWhiteSpace(x));
        }
    }
}
