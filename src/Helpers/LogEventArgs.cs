/*
 * Packs one log line, flattening an optional exception into its message and its inner exception's
 * message.
 */
using System;

namespace DataExtractionTool.Helpers
{
    public class LogEventArgs : EventArgs
    {
        public string Message { get; set; }
        public bool Error { get; set; }
        public String Exception { get; set; }
        public string InnerException { get; set; }

        public LogEventArgs(string Message, Exception exception = null, bool? isError = null)
        {
            this.Message = Message;
            // Error stays false when there is no exception. With an exception, a null isError
            // means true, so passing false records the exception text without flagging an error.
            if (exception != null)
            {
                Error = isError ?? true;
                Exception = exception.Message;
                if (exception.InnerException != null)
                {
                    InnerException = exception.InnerException.Message;
                }
            }
        }
    }
}
