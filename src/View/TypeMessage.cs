namespace DataExtractionTool.View
{
    /// <summary>
    /// Kind of message a Dialog shows; it sets the dialog's caption.
    /// </summary>
    public enum TypeMessage
    {
        Error,
        Warning,
        Information
    }
}
