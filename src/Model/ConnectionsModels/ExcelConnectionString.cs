/*
 * Holds the path of an Excel workbook and turns it into an ACE 12.0 OLE DB connection string,
 * whatever the file's extension. TestConnection and GetClientConnectionWrapper build on
 * CreateConnectionString, and the data-location methods use the folder of FilePath, so FilePath
 * has to be set before they run. Query tasks are not supported, and the version, server
 * information and running time are empty strings.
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
    [ConString("Excel File", "ExcelConnectionString", typeof(ExcelConnectionString), typeof(DataExtractionTool.View.UserControls.SourceEditorTransaction.ExcelUC), typeof(ExcelReader))]
    class ExcelConnectionString : ParentConnectionString
    {
        [ShowProperty(true)]
        public string FilePath { get; set; }

        [DatabaseIgnore]
        [ShowProperty(false)]
        public string DisplayName { get { return FilePath; } }

        /// <summary>
        /// Success means only that Open worked; every exception from Open becomes false, so a
        /// missing file and a missing provider look the same to the caller.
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
            // The Excel 12.0 Macro extended property is passed for every extension. A null
            // FilePath leaves Data Source empty instead of throwing, since string.Format writes a
            // null argument as an empty string.
            return string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0 Macro;'",
                FilePath);
        }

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
            // Data and log locations are both the folder containing the workbook, so
            // C:\reports\book.xlsm gives C:\reports.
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
