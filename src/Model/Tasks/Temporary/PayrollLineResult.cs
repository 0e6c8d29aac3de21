/*
 * Pairs a log record with whether it marks an error; the default result has no error and no
 * record.
 */
namespace DataExtractionTool.Model.Tasks.Temporary
{
    public class PayrollLineResult
    {

        public bool HadError { get;}
        public LogRecord LogRecord { get; set; }

        public PayrollLineResult()
        {
            HadError = false;
            LogRecord = null;
        }

        /// <summary>
        /// HadError is copied from the record, so a null record throws here.
        /// </summary>
        public PayrollLineResult(LogRecord record)
        {
            HadError = record.Error;
            LogRecord = record;
        }
    }
}
