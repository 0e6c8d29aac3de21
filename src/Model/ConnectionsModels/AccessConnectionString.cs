/*
 * Holds the path of an Access database file and turns it into an OLE DB connection string, picking
 * the provider from the file extension. TestConnection and GetClientConnectionWrapper both build
 * on CreateConnectionString, and the data-location methods use the folder of FilePath, so FilePath
 * has to be set before any of them runs. Query tasks are not supported, and the version, server
 * information and running time come back as empty strings.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors.Implementation;
using DataExtractionTool.Model.ConnectionsModels;
using System;
using System.Data.OleDb;
using System.IO;

namespace DataExtractionTool.Model.ConnectionsModels
{
    [ConString("Access File", "AccessConnectionString", typeof(AccessConnectionString), typeof(DataExtractionTool.View.UserControls.SourceEditorTransaction.AccessUC), typeof(AccessSQL))]
    class AccessConnectionString : ParentConnectionString
    {
        [ShowProperty(true)]
        public string FilePath { get; set; }

        [DatabaseIgnore]
        [ShowProperty(false)]
        public string DisplayName { get { return FilePath; } }

        /// <summary>
        /// Opens a throwaway connection only to see whether Open succeeds; any exception from Open,
        /// such as a missing file or provider, becomes false. The connection string is built
        /// outside the try, so a null FilePath still throws to the caller.
        /// </summary>
        public override bool TestConnection(bool isRestoreCommand = false)
        {
            using (OleDbConnection testConnection = new OleDbConnection(CreateConnectionString()))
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

        public override string CreateConnectionString(bool isRestoreCommand = false)
        {
            // Only paths ending in ".mdb" use the Jet 4.0 provider. Every other path uses ACE
            // 12.0, and a null FilePath throws here.
            if (FilePath.ToLower().EndsWith(".mdb"))
                return string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data source= {0}",
                FilePath);
            // For example, a path ending in ".accdb" lands here, with the path inserted unchanged
            // after "Data Source= ".
            return string.Format("Provider=Microsoft.ACE.OLEDB.12.0; Data Source= {0};",
                FilePath);
        }

        /// <summary>
        /// The file path stands in as the database name, and EvolutionVersion is empty because
        /// GetEvolutionVersion returns string.Empty for this connector.
        /// </summary>
        public override ClientConnectorWrapper GetClientConnectionWrapper()
        {
            return new ClientConnectorWrapper()
            {
                ConnectionString = CreateConnectionString(),
                DatabaseName = FilePath,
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

        public override ConnectionData GetDefaultDataLocation()
        {
            // Data and log locations are both the folder that holds the file: C:\data\sales.mdb
            // gives C:\data for each. FileInfo does not need the file to exist.
            var fi = new FileInfo(FilePath);
            var directory = fi.Directory.FullName;

            return new ConnectionData()
            {
                DataLocation = directory,
                LogLocation = directory
            };
        }

        public override ConnectionData GetDataLocation()
        {
            return GetDefaultDataLocation();
        }
    }
}
