using System;

namespace DataExtractionTool.Constants
{
    public static class EndpointConstants
    {
        /// <summary>
        /// How long an endpoint's disabled flag is trusted before it is asked again.
        /// </summary>
        public static readonly TimeSpan IsDisabledCheckTimeSpan = TimeSpan.FromHours(1);
    }
}
