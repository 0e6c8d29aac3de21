/*
 * Maps enum choices to new implementation objects: transaction types to SQLite creators, and
 * handler types to transaction data handlers. It also supplies a static list of the transaction
 * type names. Each call returns a new instance, and unknown values fall back to a default instead
 * of throwing.
 */
namespace DataExtractionTool.Helpers.Factories
{
    using System.Collections.Generic;

    using DataExtractionTool.Enums;
    using DataExtractionTool.Helpers.SQLite;
    using DataExtractionTool.Helpers.TransactionDataHandlers;

    /// <summary>
    /// Definition of the SQLiteTypeFactory class
    /// </summary>
    public class SQLiteTypeFactory
    {
        /// <summary>
        /// Gets the TransAction types.
        /// </summary>
        public static List<string> getTransActionTypes()
        {
            // Only two names are listed; TransactionTypes.Delete has no entry here.
            return new List<string>
            {
                "Incremental",
                "Aggregated"
            };
        }

        /// <summary>
        /// Gets the type transaction.
        /// </summary>
        /// <param name="type">The type.</param>
        public ISQLiteCreator getTypeTransaction(TransactionTypes type)
        {
            // Delete and any unlisted value get the same SQLiteIncrement creator as Incremental.
            // Only Aggregated gets SQLiteReplace.
            switch (type)
            {
                case TransactionTypes.Incremental:
                    return new SQLiteIncrement();
                case TransactionTypes.Aggregated:
                    return new SQLiteReplace();
                case TransactionTypes.Delete:
                default:
                    return new SQLiteIncrement();
            }
        }

        /// <summary>
        /// Gets the handler.
        /// </summary>
        /// <param name="type">The type.</param>
        public ITransactionDataHandler getHandler(TransactionDataHandlerType type)
        {
            // Any value not listed falls back to TransactionDataHandlerNoChanges, the same handler
            // that NoChanges gets.
            switch (type)
            {
                case TransactionDataHandlerType.NoChanges:
                    return new TransactionDataHandlerNoChanges();
                case TransactionDataHandlerType.OnPrimaryKey:
                    return new TransactionDataHandlerPrimarykey();
                case TransactionDataHandlerType.DateColumns:
                    return new TransactionDataHandlerDateColumns();
                case TransactionDataHandlerType.Query:
                    return new TransactionDataHandlerQuery();
                default:
                    return new TransactionDataHandlerNoChanges();
            }
        }
    }
}
