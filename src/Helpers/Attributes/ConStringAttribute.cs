/*
 * Attribute that carries a display name, a mapping name and three types: an object type, a user
 * control type and a connector type.
 */
using System;

namespace DataExtractionTool.Helpers.Attributes
{
    public class ConStringAttribute: Attribute
    {
        public string Name { get; set; }
        public string MappingName { get; set; }
        public Type TypeOfObject { get; set; }
        public Type MatchingUC { get; set; }
        public Type MatchingConnector { get; set; }

        /// <summary>
        /// It has no AttributeUsage declaration, so the default rules apply: any target, at most
        /// once per target.
        /// </summary>
        public ConStringAttribute(string name, string mappingName, Type TypeOfObject, Type MatchingUC, Type MatchingConnector)
        {
            this.Name = name;
            this.MappingName = mappingName;
            this.TypeOfObject = TypeOfObject;
            this.MatchingUC = MatchingUC;
            this.MatchingConnector = MatchingConnector;
        }
    }
}
