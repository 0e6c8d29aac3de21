using System.Windows.Forms;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// The source part of a task view: it is switched to a connection type and hands back the
    /// connection the user picked.
    /// </summary>
    public class SourceEditor : UserControl
    {
        /// <summary>
        /// Switches the editor to the given connection type (null: none).
        /// </summary>
        public virtual void UpdateLookUp(ConStringAttribute attribute)
        {
        }

        /// <summary>
        /// The chosen connection, or null when none is chosen.
        /// </summary>
        public virtual ParentConnectionString GetConnector()
        {
            return null;
        }
    }
}
