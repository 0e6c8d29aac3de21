/*
 * Editor for Oracle connections, built on ConnectionEditorUC with four text rows. The
 * parameterless constructor passes null, so a new OracleConnectionString is edited.
 */
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Editor of an OracleConnectionString.
    /// </summary>
    public class OracleUC : ConnectionEditorUC
    {
        public OracleUC()
            : this(null)
        {
        }

        /// <summary>
        /// The Password row is masked because the base class matches that exact property name.
        /// </summary>
        public OracleUC(ParentConnectionString connection)
            : base(connection, new OracleConnectionString(),
                "Data source", "ServerName",
                "Database", "DatabaseName",
                "User", "UserName",
                "Password", "Password")
        {
        }
    }
}
