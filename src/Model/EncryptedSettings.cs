/*
 * Holds a disabled flag and the time of the last successful check; a new instance starts disabled.
 */
using System;
namespace DataExtractionTool.Model
{
    public class EncryptedSettings
    {
        public bool IsDisabled
        {
            get;
            set;
        }
        public DateTime LastSuccessfullCheckDate
        {
            get;
            set;
        }

        public EncryptedSettings()
        {
            IsDisabled = true;
        }
    }
}
