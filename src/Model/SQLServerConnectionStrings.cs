/*
 * Describes a SQL Server source by server, database and authentication mode and builds its
 * SqlClient connection strings, including a server-level variant without a database that is used
 * only when both IsRestore and the isRestoreCommand argument are true. Every method that talks to
 * the server opens its own short-lived connection from CreateConnectionString, so the properties
 * must be set first and a change takes effect on the next call. Besides testing and running query
 * tasks, it reads the Evolution version, server identity and uptime, and data and log locations,
 * falling back to local values when those lookups fail.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Model.ConnectionsModels;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace DataExtractionTool.Model
{
    [ConString("SQL Server Connection", "SQLServerConnectionStrings", typeof(SqlServerConnectionStrings), typeof(DataExtractionTool.View.UserControls.SourceEditorTransaction.SQLserverUC), typeof(ConnectionSql))]
    public class SqlServerConnectionStrings : ParentConnectionString
    {
        /// <summary>
        /// Windows authentication with a database; {0} is ServerName and {1} DatabaseName.
        /// </summary>
        protected const string ConnectionStringTemplatePlain = "Data Source={0};Initial Catalog={1};Trusted_Connection=True";
        /// <summary>
        /// SQL login with a database; {2} and {3} take UserName and Password.
        /// </summary>
        protected const string ConnectionStringTemplate = "Data Source={0};Initial Catalog={1};User Id={2};Password={3};Trusted_Connection=False";
        /// <summary>
        /// Server-level string with no Initial Catalog, so the login's default database is used; it
        /// is the base of the restore variant.
        /// </summary>
        protected const string ConnectionStringNoDatabase = "Data Source={0};Trusted_Connection=True;";

        [ShowProperty(true)]
        public string ServerName { get; set; }

        [ShowProperty(true)]
        public string DatabaseName { get; set; }

        /// <summary>
        /// When true, every composed string uses Windows authentication and leaves UserName and
        /// Password out.
        /// </summary>
        [ShowProperty(false)]
        public bool WAmode { get; set; }

        [ShowProperty(false)]
        public bool EvolutionDatabase { get; set; }

        [DatabaseIgnore]
        [ShowProperty(false)]
        public string DisplayName { get { return ServerName + " - " + DatabaseName; } }

        [ShowProperty(true)]
        public bool IsRestore { get; set; }

        /// <summary>
        /// Only SqlException is caught: it yields false after an error dialog. Other exceptions,
        /// such as one from a malformed string in the SqlConnection constructor, reach the caller.
        /// </summary>
        public override bool TestConnection(bool isRestoreCommand = false)
        {
            using (SqlConnection testConnection = new SqlConnection(CreateConnectionString(isRestoreCommand)))
            {
                try
                {
                    testConnection.Open();
                    return true;
                }
                catch (SqlException e)
                {
                    string mess = e.Message;
                    if (e.InnerException != null)
                        mess += e.InnerException;
                    // The dialog text names the string that was tried, the restore variant included.
                    mess += "ConString = ";
                    mess += CreateConnectionString(isRestoreCommand);
                    DataExtractionTool.Controller.DialogController.openDialog(DataExtractionTool.View.TypeMessage.Error, mess);
                    return false;
                }
            }
        }

        public override string CreateConnectionString(bool isRestoreCommand = false)
        {
            // Either flag false falls through to the database strings below.
            if (IsRestore && isRestoreCommand)
            {
                string conString = ConnectionStringNoDatabase;
                if (!WAmode)
                {
                    // Only {0} is a placeholder here. The user name and password are appended after
                    // Format, so a brace in either of them is kept as it is.
                    conString = string.Format(conString, ServerName);
                    // Example: ServerName SRV01 with user u and password p gives "Data
                    // Source=SRV01;Trusted_Connection=True;User
                    // Id=u;Password=p;Trusted_Connection=False".
                    conString += "User Id=" + UserName + ";Password=" + Password + ";Trusted_Connection=False";
                }
                else
                {
                    conString = string.Format(conString, ServerName);
                }

                return conString;
            }

            // Example: SRV01 and Sales give "Data Source=SRV01;Initial
            // Catalog=Sales;Trusted_Connection=True"; with WAmode false the same pair plus user
            // and password fills the second template.
            if (WAmode)
                return string.Format(ConnectionStringTemplatePlain, ServerName, DatabaseName);

            return string.Format(ConnectionStringTemplate, ServerName, DatabaseName, UserName, Password);
        }

        /// <summary>
        /// Returns null when DatabaseName is blank, so callers must handle a missing wrapper. The
        /// string sent is always the database variant, since CreateConnectionString is called
        /// without the restore flag.
        /// </summary>
        public override ClientConnectorWrapper GetClientConnectionWrapper()
        {
            if (string.IsNullOrWhiteSpace(DatabaseName))
            {
                return null;
            }

            return new ClientConnectorWrapper()
            {
                ConnectionString = CreateConnectionString(),
                DatabaseName = DatabaseName,
                EvolutionDatabase = EvolutionDatabase,
                EvolutionVersion = GetEvolutionVersion(),
                ConnectorType = GetType().Name,
                ConnectorID = ID,
                IsRestore = IsRestore
            };
        }

        /// <summary>
        /// Queried only for Evolution databases. A missing table, no matching row or a failed login
        /// all end as an empty string: with no row ExecuteScalar returns null, ToString then
        /// throws, and the catch empties the value.
        /// </summary>
        public override string GetEvolutionVersion()
        {
            var version = string.Empty;
            if (EvolutionDatabase)
            {
                var command = "Select cValue from _etblSystem where cIdentity  = 'Ver_App' ";
                using (SqlConnection connection = new SqlConnection(CreateConnectionString()))
                {
                    using (SqlCommand sqlCommand = connection.CreateCommand())
                    {
                        sqlCommand.CommandText = command;

                        try
                        {
                            connection.Open();
                            version = sqlCommand.ExecuteScalar().ToString();
                            connection.Close();
                        }
                        catch (Exception)
                        {
                            version = string.Empty;
                        }
                    }
                }
            }

            return version;
        }

        public override QueryResultWrapper RunQueryTask(QueryTaskWrapper task)
        {
            QueryResultWrapper result = new QueryResultWrapper();
            // Set before the connection opens, so it marks when the run started, not when it
            // ended.
            result.ExecutionTime = DateTime.Now;
            result.QueryTaskID = task.ID;
            try
            {
                using (SqlConnection connection = new SqlConnection(CreateConnectionString()))
                {
                    using (SqlCommand sqlCommand = connection.CreateCommand())
                    {
                        sqlCommand.CommandText = task.Query;
                        connection.Open();
                        var reader = sqlCommand.ExecuteReader();
                        var schemaTable = new DataTable();
                        schemaTable.Load(reader);

                        // A query that returns rows is serialized as the whole DataTable with the
                        // shared JSON settings.
                        if (schemaTable.Rows.Count > 0)
                        {
                            var json = Newtonsoft.Json.JsonConvert.SerializeObject(
                                schemaTable,
                                Constants.JsonConstants.GetSettings());

                            result.Data = json;
                        }
                        else
                        {
                            // RecordsAffected stays readable after Load closes the reader. An
                            // UPDATE touching 3 rows gives an object with RecordsAffected 3; a
                            // SELECT reports -1, so an empty result set leaves Data as an empty
                            // string.
                            int recordsAffected = reader.RecordsAffected;
                            if (recordsAffected > -1)
                            {
                                result.Data = Newtonsoft.Json.JsonConvert.SerializeObject(
                                    new { RecordsAffected = recordsAffected },
                                    Constants.JsonConstants.GetSettings());
                            }
                            else
                            {
                                result.Data = string.Empty;
                            }
                        }

                        connection.Close();
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Failures are returned, not thrown: result.Exception gets the message plus any
                // non-blank inner message, and Data stays unset.
                string innerMessage = string.Empty;
                if (ex.InnerException != null && !string.IsNullOrWhiteSpace(ex.InnerException.Message))
                    innerMessage = ex.InnerException.Message;
                result.Exception = ex.Message + " " + innerMessage;
                return result;
            }
        }

        /// <summary>
        /// Runs a caller-built command on a fresh connection, using the server-level string when
        /// isRestoreCommand and IsRestore are both true. The handler is attached before Open so
        /// info messages raised while the command runs reach it.
        /// </summary>
        public void ExecuteNonQuery(SqlCommand command, bool isRestoreCommand = false, SqlInfoMessageEventHandler messageHandler = null)
        {
            using (SqlConnection conn = new SqlConnection(CreateConnectionString(isRestoreCommand)))
            {
                if (messageHandler != null)
                    conn.InfoMessage += messageHandler;
                command.Connection = conn;
                // 900 seconds is fifteen minutes; this replaces whatever timeout the caller set on
                // the command.
                command.CommandTimeout = 900;
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
                if (messageHandler != null)
                    conn.InfoMessage -= messageHandler;
            }
        }

        /// <summary>
        /// onDatabase false asks for the server-level string, but CreateConnectionString grants it
        /// only when IsRestore is also true; otherwise the database string is used anyway. Fill
        /// opens and closes the connection itself, and the command keeps its own timeout.
        /// </summary>
        public DataTable ExecuteQuery(SqlCommand command, bool onDatabase = true)
        {
            var dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(CreateConnectionString(!onDatabase)))
            {
                command.Connection = conn;
                using (var da = new SqlDataAdapter(command))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        public override string GetServerInformation()
        {
            using var testStat = new SqlConnection();
            string conString = CreateConnectionString();
            testStat.ConnectionString = conString;
            var getServerStats = new SqlCommand("SELECT 'Server: ' + @@SERVERNAME + ' by user: ' + SUSER_NAME() + char(13) + ' Running on version: ' + @@VERSION");
            try
            {
                testStat.Open();
                getServerStats.Connection = testStat;
                using var reader = getServerStats.ExecuteReader();
                if (reader != null)
                {
                    var dstSchema = new DataTable();
                    dstSchema.Load(reader);
                    return dstSchema.Rows[0][0].ToString();
                }
            }
            catch (Exception)
            {
                return "Server: " + ServerName + " by user: " + UserName;
            }

            return string.Empty;
        }

        /// <summary>
        /// tempdb is recreated each time SQL Server starts, so its creation date gives the uptime.
        /// </summary>
        public override string GetRunningTime()
        {
            using var testStat = new SqlConnection();
            string conString = CreateConnectionString();
            testStat.ConnectionString = conString;
            var getServerStats = new SqlCommand("SET NOCOUNT ON\r\nDECLARE @crdate DATETIME, @hr VARCHAR(50), @min VARCHAR(5)\r\nSELECT @crdate=crdate FROM sysdatabases WHERE NAME='tempdb'\r\nSELECT @hr=(DATEDIFF ( mi, @crdate,GETDATE()))/60\r\nIF ((DATEDIFF ( mi, @crdate,GETDATE()))/60)=0\r\nSELECT @min=(DATEDIFF ( mi, @crdate,GETDATE()))\r\nELSE\r\nSELECT @min=(DATEDIFF ( mi, @crdate,GETDATE()))-((DATEDIFF( mi, @crdate,GETDATE()))/60)*60\r\nselect 'SQL Server \"' + CONVERT(VARCHAR(20),SERVERPROPERTY('SERVERNAME'))+'\" is Online for the past '+@hr+' hours & '+@min+' minutes'\r\n/*IF NOT EXISTS (SELECT 1 FROM master.dbo.sysprocesses WHERE program_name = N'SQLAgent - Generic Refresher')\r\nBEGIN\r\nselect 'SQL Server is running but SQL Server Agent <<NOT>> running'\r\nEND\r\nELSE BEGIN\r\nselect 'SQL Server and SQL Server Agent both are running'\r\nEND*/");
            try
            {
                testStat.Open();
                getServerStats.Connection = testStat;
                using var reader = getServerStats.ExecuteReader();
                if (reader != null)
                {
                    var dstSchema = new DataTable();
                    dstSchema.Load(reader);
                    return dstSchema.Rows[0][0].ToString();
                }
            }
            catch (Exception)
            {
                // The fallback is the same server-and-user text as GetServerInformation, not a
                // running time.
                return "Server: " + ServerName + " by user: " + UserName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Asks the instance for its default data and log folders; any failure, including missing
        /// rights to run xp_instance_regread, gives the folders stored in the application settings.
        /// </summary>
        public override ConnectionData GetDefaultDataLocation()
        {
            ConnectionData data;

            using (var conn = new SqlConnection(CreateConnectionString()))
            {
                using (var command = conn.CreateCommand())
                {
                    // When DefaultData or DefaultLog is unset, the folder of master's files is
                    // used, taken from startup arguments SqlArg0 and SqlArg2 by dropping the
                    // two-character switch and cutting at the last backslash:
                    // -dC:\SQL\DATA\master.mdf becomes C:\SQL\DATA\master.mdf, length 22, whose
                    // reverse has its first backslash at position 11, leaving the first 11
                    // characters, C:\SQL\DATA.
                    command.CommandText = @"declare @DefaultData nvarchar(512)
exec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer', N'DefaultData', @DefaultData output

declare @DefaultLog nvarchar(512)
exec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer', N'DefaultLog', @DefaultLog output

declare @MasterData nvarchar(512)
exec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer\Parameters', N'SqlArg0', @MasterData output
select @MasterData=substring(@MasterData, 3, 255)
select @MasterData=substring(@MasterData, 1, len(@MasterData) - charindex('\', reverse(@MasterData)))

declare @MasterLog nvarchar(512)
exec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer\Parameters', N'SqlArg2', @MasterLog output
select @MasterLog=substring(@MasterLog, 3, 255)
select @MasterLog=substring(@MasterLog, 1, len(@MasterLog) - charindex('\', reverse(@MasterLog)))

select 
	isnull(@DefaultData, @MasterData) Data, 
	isnull(@DefaultLog, @MasterLog) Log";

                    try
                    {
                        conn.Open();

                        using (SqlDataReader r = command.ExecuteReader())
                        {
                            var dt = new DataTable();
                            dt.Load(r);

                            // Only the first row is read, column 0 as data and column 1 as log.
                            var dataLocation = dt.Rows[0][0].ToString();
                            var logLocation = dt.Rows[0][1].ToString();

                            data = new ConnectionData()
                            {
                                DataLocation = dataLocation,
                                LogLocation = logLocation
                            };
                        }
                    }
                    catch (Exception)
                    {
                        var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
                        data = new ConnectionData()
                        {
                            DataLocation = settings.DatabaseDataLocation,
                            LogLocation = settings.DatabaseLogLocation
                        };
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Unlike GetDefaultDataLocation, this returns the full paths of this database's data and
        /// log files, not folders.
        /// </summary>
        public override ConnectionData GetDataLocation()
        {
            ConnectionData data;

            using (var conn = new SqlConnection(CreateConnectionString()))
            {
                using (var command = conn.CreateCommand())
                {
                    // In sys.master_files type 0 is a rows (data) file and type 1 a log file.
                    // Several data or log files yield one row per pairing, and only the first row
                    // is used.
                    command.CommandText = @"select 
	mdf.physical_name as 'DataFile',
	ldf.physical_name as 'LogFile'
from sys.databases d
inner join sys.master_files mdf on 
	d.database_id = mdf.database_id and mdf.[type] = 0
inner join sys.master_files ldf on 
	d.database_id = ldf.database_id and ldf.[type] = 1
	where d.name = @DbName";
                    try
                    {
                        command.Parameters.AddWithValue("@DbName", DatabaseName);
                        conn.Open();
                        using (SqlDataReader r = command.ExecuteReader())
                        {
                            var dt = new DataTable();
                            dt.Load(r);

                            var dataLocation = dt.Rows[0][0].ToString();
                            var logLocation = dt.Rows[0][1].ToString();

                            data = new ConnectionData()
                            {
                                DataLocation = dataLocation,
                                LogLocation = logLocation
                            };
                        }
                    }
                    catch (Exception)
                    {
                        // An unknown database gives no rows, so Rows[0] throws; that and any other
                        // failure fall back to the instance default folders.
                        data = GetDefaultDataLocation();
                    }
                }
            }

            return data;
        }
    }
}
