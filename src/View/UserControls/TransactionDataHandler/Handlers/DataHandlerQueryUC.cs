/*
 * Edits a query transaction handler: its ReplaceQuery fills a text field, and GetHandler copies
 * the edited text back into that same handler object before returning it.
 */
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers
{
    public class DataHandlerQueryUC : DataHandlerBaseUC
    {
        private readonly TransactionDataHandlerQuery handler;
        private readonly TextEdit replaceQueryEdit;

        public DataHandlerQueryUC(ITransactionDataHandler handler = null)
        {
            // Passing no handler, or one of another type, starts from a new handler.
            this.handler = handler as TransactionDataHandlerQuery ?? new TransactionDataHandlerQuery();
            replaceQueryEdit = AddField("Replace query", this.handler.ReplaceQuery, true, true);
        }

        public override ITransactionDataHandler GetHandler()
        {
            // The handler passed in is updated in place, so the caller's object already holds the
            // edit.
            handler.ReplaceQuery = replaceQueryEdit.Text;
            return handler;
        }
    }
}
