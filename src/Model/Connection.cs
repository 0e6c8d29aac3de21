/*
 * Defines ConnectionData, a pair of data and log folder paths, and a SQL Server connection model
 * that works through SMO objects instead of a connection string. Each operation builds a fresh
 * ServerConnection from the stored properties with getServerObject. TestConnection reads the
 * server version and GetEvolutionVersion runs a scalar query. RunQueryTask executes the task's
 * statement and reports failures in its result rather than throwing. The data location methods
 * read the server's default folders, and the ConString attribute links the class to its editor
 * control and connector type.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using DataExtractionTool.Controller;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.View;

using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.Wmi;

using ConversionNameSpace = DataExtractionTool.Helpers;
using AttributeNameSpace = DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers;
using System.ComponentModel;

namespace DataExtractionTool.Model
{
    public struct ConnectionData
    {
        public string DataLocation { get; set; }
        public string LogLocation { get; set; }
    }

    [AttributeNameSpace.ConString("SMO Server Connection", "SMOServerConnection", typeof(SmoConnection),typeof(View.UserControls.SourceEditorTransaction.SMOserverUC),typeof(Helpers.Connectors.Implementation.SMOSQL))]
	public class SmoConnection : ParentConnectionString
	{
	    [AttributeNameSpace.ShowProperty(true)]
		public string ServerName {get;set;}

        [AttributeNameSpace.ShowProperty(true)]
		public string DatabaseName {get;set;}

        [AttributeNameSpace.ShowProperty(false)]
        public bool WAmode { get; set; }

        /// <summary>
        /// Read-only and marked ignored, so Save leaves it out of the stored columns;
        /// LoadFromDataRow skips it as well, since it has no setter.
        /// </summary>
        [AttributeNameSpace.DatabaseIgnore]
        [AttributeNameSpace.ShowProperty(false)]
        public string DisplayName { get { return ServerName + " - " + DatabaseName; } }

        [AttributeNameSpace.ShowProperty(false)]
        public bool EvolutionDatabase {get;set;}


        public override bool TestConnection(bool isRestoreCommand = false)
        {
            try
            {
                // An empty version string is treated as failure; only SMO's connection failure is
                // caught, so other errors propagate.
                if (String.IsNullOrWhiteSpace((new Server(getServerObject())).Information.Version.ToString()))
                {
                    return false;
                }

                return true;
            }
            catch (ConnectionFailureException ex)
            {
                // The inner exception is appended as its ToString text, which includes its type
                // and stack trace.
                string message = ex.Message;

                if (ex.InnerException != null)
                {
                    message += ex.InnerException;
                }

                DialogController.openDialog(TypeMessage.Error, message);

                return false;
            }
        }

        /// <summary>
        /// Only the instance name is kept from ServerName; the host part is ignored and the local
        /// machine "." is always used, e.g. "HOST\SQL1" becomes ".\SQL1" and "HOST" becomes ".".
        /// The connection opens DatabaseName.
        /// </summary>
        public ServerConnection getServerObject()
        {

            // UserName and Password come from the base type and are sent only for SQL Server
            // authentication below.
            string login = UserName;
            string password = Password;
            string instanceName = string.Empty;
            if (ServerName.Contains('\\'))
            {
                instanceName = "\\" + ServerName.Split('\\')[1];
            }

            // With WAmode false the stored login and password are used. With it true, LoginSecure
            // selects Windows authentication and no credentials are passed.
            if(!this.WAmode)
            {
                return new ServerConnection{ServerInstance = "." + instanceName, LoginSecure = false, Login =login, Password = password, DatabaseName = DatabaseName};
            }
            else
            {
                return new ServerConnection { ServerInstance = "." + instanceName, LoginSecure = true, DatabaseName = DatabaseName };
            }

        }
        public override string CreateConnectionString(bool isRestoreCommand = false)
        {
            return String.Empty;
        }
        /// <summary>
        /// Building the wrapper calls GetEvolutionVersion, so for an Evolution database it opens a
        /// connection and runs a query. ConnectionString is empty here, and ConnectorType is the
        /// runtime class name.
        /// </summary>
        public override ClientConnectorWrapper GetClientConnectionWrapper()
        {
			return new ClientConnectorWrapper
			{
			  ConnectionString = CreateConnectionString(),
			  DatabaseName = this.DatabaseName,
			  EvolutionDatabase = this.EvolutionDatabase,
			  EvolutionVersion = GetEvolutionVersion(),
			  ConnectorType = GetType().Name,
			  ConnectorID = this.ID,
			};
        }
        public override string GetEvolutionVersion()
		{
			string regestVersion = "Select cValue from _etblSystem where cIdentity  = 'Ver_App' ";
            
			// Only Evolution databases have the table, as for SQL Server connections. Throws if
			// the database lacks the table or the row, because ExecuteScalar then returns null
			// before ToString.
			if (!EvolutionDatabase)
				return String.Empty;
			return getServerObject().ExecuteScalar(regestVersion).ToString();
		}
        /// <summary>
        /// Stamps the execution time before running the statement with ExecuteNonQuery, so no rows
        /// come back. An exception becomes the result's Exception text, outer message then inner
        /// message; otherwise Exception is left unset.
        /// </summary>
        public override QueryResultWrapper RunQueryTask(QueryTaskWrapper task)
        {

            QueryResultWrapper result = new QueryResultWrapper();
            result.ExecutionTime = System.DateTime.Now;
            result.QueryTaskID = task.ID;
            try
            {

                getServerObject().ExecuteNonQuery(task.Query);
            }
            catch (Exception ex)
            {
                string innerMessage = string.Empty;
                if (ex.InnerException != null && !String.IsNullOrWhiteSpace(ex.InnerException.Message))
                {
                    innerMessage = ex.InnerException.Message;
                }

                result.Exception = ex.Message + " " + innerMessage;
            }
            return result;
		}

        public override string GetServerInformation()
        {
            return String.Empty;
        }

        public override string GetRunningTime()
        {
            return String.Empty;
        }

        /// <summary>
        /// Uses the server's default data and log folders, falling back to the master database's
        /// file and log paths when a setting is blank.
        /// </summary>
        public override ConnectionData GetDefaultDataLocation()
        {
            Server DBserver = new Server(getServerObject());
            string DataLocation = (String.IsNullOrWhiteSpace(DBserver.Settings.DefaultFile)) ? DBserver.MasterDBPath : DBserver.Settings.DefaultFile;
            string LogLocation = (String.IsNullOrWhiteSpace(DBserver.Settings.DefaultLog)) ? DBserver.MasterDBLogPath : DBserver.Settings.DefaultLog;

            return new ConnectionData { DataLocation = DataLocation,LogLocation = LogLocation };
        }
        /// <summary>
        /// Returns the same folders as GetDefaultDataLocation.
        /// </summary>
        public override ConnectionData GetDataLocation()
        {
            return GetDefaultDataLocation();
        }
    }
}
