/*
 * Editor for Access file connections: it passes ConnectionEditorUC a new AccessConnectionString
 * for new connections and one FilePath row, which gets a browse button.
 */
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Editor of an AccessConnectionString.
    /// </summary>
    public class AccessUC : ConnectionEditorUC
    {
        public AccessUC()
            : this(null)
        {
        }

        public AccessUC(ParentConnectionString connection)
            : base(connection, new AccessConnectionString(),
                "Access file", "FilePath")
        {
        }
    }
}
