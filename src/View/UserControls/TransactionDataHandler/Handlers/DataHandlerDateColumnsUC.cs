/*
 * Editor for the date-columns data handler. It has three DataHandlerBaseUC rows, with the created
 * and primary key columns required, and is loaded from a given handler or a new one.
 */
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers
{
    public class DataHandlerDateColumnsUC : DataHandlerBaseUC
    {
        private readonly TransactionDataHandlerDateColumns handler;
        private readonly TextEdit dateCreatedEdit;
        private readonly TextEdit dateModifiedEdit;
        private readonly TextEdit primaryKeyEdit;

        public DataHandlerDateColumnsUC(ITransactionDataHandler handler = null)
        {
            // A handler of another type is not reused; a new default one is edited instead.
            this.handler = handler as TransactionDataHandlerDateColumns ?? new TransactionDataHandlerDateColumns();
            dateCreatedEdit = AddField("Date created column", this.handler.DateCreatedCol, true);
            dateModifiedEdit = AddField("Date modified column", this.handler.DateModifiedCol, false);
            primaryKeyEdit = AddField("Primary key column", this.handler.PrimaryKey, true);
        }

        public override ITransactionDataHandler GetHandler()
        {
            // Writes into the same handler object on each call, so a handler passed in is changed
            // in place and returned.
            handler.DateCreatedCol = dateCreatedEdit.Text;
            handler.DateModifiedCol = dateModifiedEdit.Text;
            handler.PrimaryKey = primaryKeyEdit.Text;
            return handler;
        }
    }
}
