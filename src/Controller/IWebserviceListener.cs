namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Told the outcome of a web service job (an upload or a registration).
    /// </summary>
    public interface IWebserviceListener
    {
        void updateStatus(string message, bool succeeded);
    }
}
