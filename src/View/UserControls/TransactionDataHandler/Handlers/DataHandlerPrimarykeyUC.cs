/*
 * Edits a primary-key transaction handler: its PrimaryKey fills one text field, and GetHandler
 * writes the edited text back into that same handler object before returning it.
 */
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers
{
    public class DataHandlerPrimarykeyUC : DataHandlerBaseUC
    {
        private readonly TransactionDataHandlerPrimarykey handler;
        private readonly TextEdit primaryKeyEdit;

        public DataHandlerPrimarykeyUC(ITransactionDataHandler handler = null)
        {
            // Passing no handler, or one of another type, starts from a new handler, so the field
            // shows that new handler's value.
            this.handler = handler as TransactionDataHandlerPrimarykey ?? new TransactionDataHandlerPrimarykey();
            primaryKeyEdit = AddField("Primary key column", this.handler.PrimaryKey, true);
        }

        public override ITransactionDataHandler GetHandler()
        {
            handler.PrimaryKey = primaryKeyEdit.Text;
            return handler;
        }
    }
}
