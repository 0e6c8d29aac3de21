using System;

namespace DataExtractionTool.Helpers.Attributes
{
    /// <summary>
    /// Attribute to identify a text field regarding mail address validation
    /// </summary>
    public class MailValidationAttribute : Attribute
    {
        #region Properties

        /// <summary>
        /// Returns whether the mail text property needs to be validated
        /// </summary>
        public bool NeedsToBeValidated { get; set; }

        /// <summary>
        /// Returns the validation message, if the property has been identified as not valid
        /// </summary>
        public string ValidationMessage { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise parameters
        /// </summary>
        /// <param name="needsToBeValidated">Whether this property is regarded in mail address valisation</param>
        /// <param name="validationMessage">Validation message to be returned, if this property has been identified as not valid</param>
        public MailValidationAttribute(bool needsToBeValidated, string validationMessage)
        {
            // When false, the tagged text field is left out of mail address validation.
            NeedsToBeValidated = needsToBeValidated;
            // Message shown when the tagged field fails validation.
            ValidationMessage = validationMessage;
        }

        #endregion
    }
}
