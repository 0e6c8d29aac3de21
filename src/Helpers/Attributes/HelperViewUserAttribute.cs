using System;

namespace DataExtractionTool.Helpers.Attributes
{
    /// <summary>
    /// Attribute to help with the Help Window
    /// </summary>
    public class HelperViewUserAttribute : Attribute
    {
        /// <summary>
        /// Help text shown in the Help Window for the tagged item.
        /// </summary>
        public string HelpTexts { get; set; }

        /// <summary>
        /// Initialising the attribute of the connector
        /// </summary>
        /// <param name="helpText">The Help Text for the window</param>
        public HelperViewUserAttribute(string helpText)
        {
            HelpTexts = helpText;
        }
    }
}
