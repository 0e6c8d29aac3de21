/*
 * Editor for Excel file connections on ConnectionEditorUC, with one FilePath row that has a browse
 * button. A new ExcelConnectionString is edited when none is given.
 */
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Editor of an ExcelConnectionString.
    /// </summary>
    public class ExcelUC : ConnectionEditorUC
    {
        public ExcelUC()
            : this(null)
        {
        }

        public ExcelUC(ParentConnectionString connection)
            : base(connection, new ExcelConnectionString(),
                "Excel file", "FilePath")
        {
        }
    }
}
