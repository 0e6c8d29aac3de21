namespace DataExtractionTool.Helpers.DatabaseWrappers
{
    using System;

    /// <summary>
    /// Definition of the DataType class.
    /// </summary>
    public class DataType
    {
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>
        /// The Name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the DataType.
        /// </summary>
        /// <value>
        /// The DataType.
        /// </value>
        public Type DataTypeCol { get; set; }

        /// <summary>
        /// Gets or sets the Constraint.
        /// </summary>
        /// <value>
        /// The Constraint.
        /// </value>
        public string Constraint { get; set; }
    }
}
