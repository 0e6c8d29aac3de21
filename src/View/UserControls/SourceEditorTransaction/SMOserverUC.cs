/*
 * Editor for SmoConnection objects on ConnectionEditorUC. The parameterless constructor passes
 * null, so a new SmoConnection is edited.
 */
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Editor of an SmoConnection.
    /// </summary>
    public class SMOserverUC : ConnectionEditorUC
    {
        public SMOserverUC()
            : this(null)
        {
        }

        /// <summary>
        /// WAmode and EvolutionDatabase are shown as check boxes only if they are bool properties,
        /// because the base class picks the control from the property type.
        /// </summary>
        public SMOserverUC(ParentConnectionString connection)
            : base(connection, new SmoConnection(),
                "Server", "ServerName",
                "Database", "DatabaseName",
                "Windows authentication", "WAmode",
                "User", "UserName",
                "Password", "Password",
                "Evolution database", "EvolutionDatabase")
        {
        }
    }
}
