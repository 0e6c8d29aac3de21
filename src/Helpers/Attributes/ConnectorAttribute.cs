using System;

namespace DataExtractionTool.Helpers.Attributes
{
    /// <summary>
    /// Basic data for connectors, which are used to Transfer the Data from the source to the destination
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConnectorAttribute : Attribute
    {
        /// <summary>
        /// Name used to identify the connector type.
        /// </summary>
        public string Name { get; set; }

        public string MappingName { get; set; }

        /// <summary>
        /// User control type that the user interface pairs with this connector.
        /// </summary>
        public Type MatchingUserControl { get; set; }

        /// <summary>
        /// Initialising the attribute of the connector
        /// </summary>
        /// <param name="name">The attribute name of the property</param>
        /// <param name="mappingName">The mapping name of the property</param>
        /// <param name="matchingUserControl">The matching user control</param>
        public ConnectorAttribute(string name, string mappingName, Type matchingUserControl)
        {
            Name = name;
            MappingName = mappingName;
            MatchingUserControl = matchingUserControl;
        }
    }
}
