namespace DataExtractionTool.Enums
{
    /// <summary>
    /// What an endpoint is used for, parsed from Endpoint.EndpointsUsages.
    /// </summary>
    public enum EndpointUsage
    {
    }
}
