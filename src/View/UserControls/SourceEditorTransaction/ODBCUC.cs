/*
 * Editor for ODBC connections: ConnectionEditorUC shows a single text row bound to
 * ConnectionString, on a new OdbcConnectionString when no stored connection is passed.
 */
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Editor of an OdbcConnectionString.
    /// </summary>
    public class ODBCUC : ConnectionEditorUC
    {
        public ODBCUC()
            : this(null)
        {
        }

        public ODBCUC(ParentConnectionString connection)
            : base(connection, new OdbcConnectionString(),
                "Connection string", "ConnectionString")
        {
        }
    }
}
