/*
 * Carries the run time of a finished extraction to finishExtracting subscribers.
 */
using System;

namespace DataExtractionTool.Helpers
{
    public class FinishExtractingEventArgs : EventArgs
    {
        public DateTime RunDate { get; set; }

        public FinishExtractingEventArgs(DateTime RunDate)
        {
            this.RunDate = RunDate;
        }
    }
}
