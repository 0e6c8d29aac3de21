/*
 * Returns the given path, or the supplied constant when the path is null, empty or whitespace
 * only.
 */
namespace DataExtractionTool.Helpers
{
    public static class PathHelper
    {
        public static string GetPathOrDefaultFromConstants(string path, string constantValue)
        {
            string toReturn = path;
            if (string.IsNullOrWhiteSpace(path))
            {
                toReturn = constantValue;
            }
            return toReturn;
        }
    }
}
