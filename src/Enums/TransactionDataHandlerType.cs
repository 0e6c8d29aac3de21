/*
 * Four kinds of transaction data handler, numbered 0 to 3 by default.
 */
namespace DataExtractionTool.Enums
{
    public enum TransactionDataHandlerType
    {
        NoChanges,
        OnPrimaryKey,
        DateColumns,
        Query
    }
}
