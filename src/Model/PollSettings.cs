/*
 * Holds the polling switches, the endpoint used for polling and the mail template for file update
 * tasks; Load fetches the current copy through PollController.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.Model.Mail;

namespace DataExtractionTool.Model
{
    public class PollSettings : BaseModel
    {
        public bool AllowPolling { get; set; }

        public bool AllowInserts { get; set; }

        public bool AllowUpdate { get; set; }

        public bool AllowDelete { get; set; }

        public Endpoint Endpoint { get; set; }

        public MailTemplate UpdateFileTaskMailTemplate { get; set; }

        /// <summary>
        /// Endpoint starts null, meaning no polling endpoint, while the template is created so it
        /// is not null on a new instance.
        /// </summary>
        public PollSettings()
        {
            Endpoint = null;
            UpdateFileTaskMailTemplate = new MailTemplate();
        }

        public static PollSettings Load()
        {
            return new PollController().GetPollSettings();
        }
    }
}
