/*
 * Records one status entry for a task batch, with its status text, error flag, messages and time,
 * linked to a task by TaskID.
 */
using DataExtractionTool.Helpers.Attributes;
using System;

namespace DataExtractionTool.Model
{
    public class LogRecord : BaseModel
    {
        public Guid TaskID { get; set; }

        [ShowProperty(true)]
        public int BatchNumber { get; set; }

        [ShowProperty(true)]
        public string Status { get; set; }

        [ShowProperty(true)]
        public bool Error { get; set; }

        [ShowProperty(true)]
        public string Message { get; set; }

        [ShowProperty(true)]
        public string InnerMessage { get; set; }

        [ShowProperty(true)]
        public DateTime TimeOfRecord { get; set; }

        /// <summary>
        /// Copies the shown fields into the webservice's LogRecord type; TaskID and the BaseModel
        /// members are not carried across.
        /// </summary>
        public DataExtractionWebservice.LogRecord ToServerLog()
        {
            return new DataExtractionWebservice.LogRecord()
            {
                BatchNumber = BatchNumber,
                Status = Status,
                Error = Error,
                Message = Message,
                InnerMessage = InnerMessage,
                TimeOfRecord = TimeOfRecord
            };
        }
    }
}
