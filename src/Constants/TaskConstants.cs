using System;

namespace DataExtractionTool.Constants
{
    public static class TaskConstants
    {
        /// <summary>
        /// Web service timeout used when an endpoint sets none.
        /// </summary>
        public static readonly TimeSpan Timeout = TimeSpan.FromMinutes(10);
    }
}
