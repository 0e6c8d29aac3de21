/*
 * Editor for the no-changes data handler, with one required primary key row. GetHandler resets the
 * handler through setValues only when the key text differs.
 */
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers
{
    public class DataHandlerNoChangesUC : DataHandlerBaseUC
    {
        private readonly TransactionDataHandlerNoChanges handler;
        private readonly TextEdit primaryKeyEdit;

        public DataHandlerNoChangesUC(ITransactionDataHandler handler = null)
        {
            // A handler of another type is replaced by a new default one.
            this.handler = handler as TransactionDataHandlerNoChanges ?? new TransactionDataHandlerNoChanges();
            primaryKeyEdit = AddField("Primary key column", this.handler.PrimaryKey, true);
        }

        /// <summary>
        /// A changed key column starts again from ID 0, since the stored maximum belongs to the
        /// old column.
        /// </summary>
        public override ITransactionDataHandler GetHandler()
        {
            if (handler.PrimaryKey != primaryKeyEdit.Text)
            {
                handler.setValues(primaryKeyEdit.Text);
            }
            // When the text is unchanged, the handler comes back with its state as it was.
            return handler;
        }
    }
}
