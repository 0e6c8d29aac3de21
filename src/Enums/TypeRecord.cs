namespace DataExtractionTool.Enums
{
    /// <summary>
    /// What a data handler decides for one source row.
    /// </summary>
    public enum TypeRecord
    {
        Insert,
        Update,
        Mixed,
        Skip
    }
}
