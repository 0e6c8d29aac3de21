namespace DataExtractionTool.Enums
{
    /// <summary>
    /// How an extraction sends its rows; stored as int with the extraction task.
    /// </summary>
    public enum TransactionTypes
    {
        Incremental = 0,
        Aggregated = 1,
        Delete = 2
    }
}
