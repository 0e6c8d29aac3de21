/*
 * Keeps a stored email template: recipient, subject and body text.
 */
namespace DataExtractionTool.Model.Mail
{
    public class MailTemplate : BaseModel
    {
        public string MailTo { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
