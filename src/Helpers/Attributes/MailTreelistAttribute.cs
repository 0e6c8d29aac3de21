using System;

namespace DataExtractionTool.Helpers.Attributes
{
    /// <summary>
    /// Attribute to identify a treelist entry regarding mail address validation
    /// </summary>
    public class MailTreelistAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initialise the attribute object
        /// </summary>
        public MailTreelistAttribute() { }

        #endregion
    }
}
