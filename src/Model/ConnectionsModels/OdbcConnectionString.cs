/*
 * Wraps a complete ODBC connection string entered as is and hands it unchanged to OdbcConnection.
 * TestConnection opens it once to check it, and the client wrapper sends it with an empty database
 * name. With no file or server to query, query tasks are not supported and the version, server
 * information, running time and data locations are all empty strings.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Model.ConnectionsModels;
using System;
using System.Data.Odbc;

namespace DataExtractionTool.Model.ConnectionsModels
{
    [ConString("ODBC", "ODBCConnectionString", typeof(OdbcConnectionString), typeof(DataExtractionTool.View.UserControls.SourceEditorTransaction.ODBCUC), typeof(ODBCReader))]
    public class OdbcConnectionString : ParentConnectionString
    {
        [ShowProperty(true)]
        public string ConnectionString { get; set; }

        [DatabaseIgnore]
        [ShowProperty(false)]
        public string DisplayName { get { return ConnectionString; } }

        /// <summary>
        /// Any exception from Open turns into false, so a wrong driver name and a refused login
        /// look alike to the caller.
        /// </summary>
        public override bool TestConnection(bool isRestoreCommand = false)
        {
            using (OdbcConnection testConnection = new OdbcConnection(CreateConnectionString()))
            {
                try
                {
                    testConnection.Open();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// No string is composed here: isRestoreCommand is ignored and whatever was entered,
        /// credentials included, is returned verbatim.
        /// </summary>
        public override string CreateConnectionString(bool isRestoreCommand = false)
        {
            return ConnectionString;
        }

        /// <summary>
        /// DatabaseName is left empty because only the raw string is stored and no database name is
        /// parsed out of it.
        /// </summary>
        public override ClientConnectorWrapper GetClientConnectionWrapper()
        {
            return new ClientConnectorWrapper()
            {
                ConnectionString = CreateConnectionString(),
                DatabaseName = string.Empty,
                EvolutionDatabase = false,
                EvolutionVersion = GetEvolutionVersion(),
                ConnectorType = GetType().Name,
                ConnectorID = ID
            };
        }

        public override string GetEvolutionVersion()
        {
            return string.Empty;
        }

        public override QueryResultWrapper RunQueryTask(QueryTaskWrapper task)
        {
            throw new NotSupportedException();
        }

        public override string GetServerInformation()
        {
            return string.Empty;
        }

        public override string GetRunningTime()
        {
            return string.Empty;
        }

        /// <summary>
        /// Both locations are empty strings, not null.
        /// </summary>
        public override ConnectionData GetDefaultDataLocation()
        {
            return new ConnectionData()
            {
                DataLocation = string.Empty,
                LogLocation = string.Empty
            };
        }

        public override ConnectionData GetDataLocation()
        {
            return GetDefaultDataLocation(); ;
        }
    }
}
