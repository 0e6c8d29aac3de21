using System;

using DataExtractionTool.Enums;

namespace DataExtractionTool.Helpers.Attributes
{
    /// <summary>
    /// Basic declaration for TranasactionData classes
    /// </summary>
    public class TransactionDataAttribute : Attribute
    {
        public string Name { get; set; }
        /// <summary>
        /// Transaction type that this handler class serves.
        /// </summary>
        public TransactionTypes MatchingType { get; set; }

        public string MappingName { get; set; }

        /// <summary>
        /// User control type that the user interface pairs with this handler.
        /// </summary>
        public Type MatchingUC { get; set; }

        /// <summary>
        /// Initialising the attribute of the connector
        /// </summary>
        /// <param name="name">The name of the class</param>
        /// <param name="mappingName">The mapping name</param>
        /// <param name="matchingUC">The Matching User contro</param>
        public TransactionDataAttribute(string name,string mappingName , Type matchingUC,TransactionTypes matchingType)
        {
            Name = name;
            MappingName = mappingName;
            MatchingUC = matchingUC;
            MatchingType = matchingType;
        }
    }
}
