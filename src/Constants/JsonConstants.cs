using Newtonsoft.Json;

namespace DataExtractionTool.Constants
{
    public static class JsonConstants
    {
        /// <summary>
        /// Settings used to serialize query results sent to the server.
        /// </summary>
        public static JsonSerializerSettings GetSettings()
        {
            return new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                NullValueHandling = NullValueHandling.Include,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
        }
    }
}
