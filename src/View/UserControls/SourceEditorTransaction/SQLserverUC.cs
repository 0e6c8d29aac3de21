/*
 * Editor for SQL Server connections on ConnectionEditorUC. It has the same rows as the SMO editor
 * plus a Restore target row, which it ticks itself for restore tasks.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Editor of a SqlServerConnectionStrings; for restore tasks it marks the connection as a
    /// restore target.
    /// </summary>
    public class SQLserverUC : ConnectionEditorUC
    {
        public SQLserverUC()
            : this(null)
        {
        }

        public SQLserverUC(ParentConnectionString connection)
            : base(connection, new SqlServerConnectionStrings(),
                "Server", "ServerName",
                "Database", "DatabaseName",
                "Windows authentication", "WAmode",
                "User", "UserName",
                "Password", "Password",
                "Evolution database", "EvolutionDatabase",
                "Restore target", "IsRestore")
        {
        }

        /// <summary>
        /// Called after construction, for example by ConnectionChooser. It only ever ticks
        /// IsRestore, so other task types keep the loaded value. The tick reaches the connection
        /// only when Test or Save copies the fields.
        /// </summary>
        public override void SetTaskType(TaskTypes type)
        {
            base.SetTaskType(type);
            if (type == TaskTypes.Restore)
            {
                SetCheckField("IsRestore", true);
            }
        }
    }
}
