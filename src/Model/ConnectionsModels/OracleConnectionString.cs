/*
 * Holds the settings for an Oracle connection and turns them into a connection string of the form
 * "data source=…;user id=…;password=…". ServerName, UserName and Password feed that string.
 * TestConnection and GetClientConnectionWrapper both build the string again on each call.
 * DatabaseName never enters the string; it only appears in the wrapper and in DisplayName. Most of
 * the other overrides return empty or default values, and RunQueryTask throws.
 */
using System;
using Oracle.DataAccess.Client;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors.Implementation;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;

namespace DataExtractionTool.Model.ConnectionsModels
{
    /// <summary>
    /// The attribute links this model to the OracleUC and OracleSQL types, under the label and key
    /// given here.
    /// </summary>
    [ConString("Oracle Connection", "OracleConnectionString", typeof (OracleConnectionString),
        typeof (OracleUC),
        typeof (OracleSQL))]
    public class OracleConnectionString : ParentConnectionString
    {
        [ShowProperty(true)]
        public string ServerName { get; set; }

        [ShowProperty(true)]
        public string DatabaseName { get; set; }

        [DatabaseIgnore]
        [ShowProperty(false)]
        public string DisplayName
        {
            // Built on each read and never stored; for example ServerName "srv1" and DatabaseName
            // "db" give "srv1 - db", and a null part becomes empty.
            get { return ServerName + " - " + DatabaseName; }
        }

        /// <summary>
        /// Any exception from Open gives false, and the using block disposes the connection in both
        /// cases; isRestoreCommand and WasTestedSuccesfully are not touched.
        /// </summary>
        public override bool TestConnection(bool isRestoreCommand = false)
        {
            var wasAble = true;
            using (var connection = new OracleConnection(CreateConnectionString()))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    wasAble = false;
                }
            }
            return wasAble;
        }

        public override string CreateConnectionString(bool isRestoreCommand = false)
        {
            return string.Format("data source={0};user id={1};password={2}", ServerName, UserName, Password);
        }

        public override ClientConnectorWrapper GetClientConnectionWrapper()
        {
            // ConnectorType is the runtime class name, so a subclass would report its own name;
            // EvolutionDatabase is fixed to false.
            return new ClientConnectorWrapper
            {
                ConnectionString = CreateConnectionString(),
                DatabaseName = DatabaseName,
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
            // Oracle connectors cannot run query tasks; every call throws.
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

        public override ConnectionData GetDefaultDataLocation()
        {
            return default(ConnectionData);
        }

        public override ConnectionData GetDataLocation()
        {
            // Gives the same default value as GetDefaultDataLocation.
            return GetDefaultDataLocation();
        }
    }
}
