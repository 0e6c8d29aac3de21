namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Whether a connection editor was opened for a new connection or for a stored one.
    /// </summary>
    public enum TypeConnectionOpening
    {
        New,
        Edit
    }
}
