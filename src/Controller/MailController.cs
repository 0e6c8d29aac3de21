using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Sends the mails of tasks and polling, by SMTP with the mail server settings, or through the
    /// web service when SendMailViaServer is set.
    /// </summary>
    public class MailController
    {
        private static MailController _instance;

        public static MailController getInstance()
        {
            if (_instance == null)
            {
                _instance = new MailController();
            }
            return _instance;
        }

        /// <summary>
        /// Mails the task's template, its %%Type.Property%% tokens filled from the task and the
        /// application settings, to the ';'-separated MailTo. Nothing is sent without recipients.
        /// </summary>
        public bool SendMail(BaseTask task)
        {
            var template = task.MailTemplate;
            if (template == null || string.IsNullOrWhiteSpace(template.MailTo))
            {
                return false;
            }

            var models = new List<object> { task, LocalStorageController.GetInstance().GetApplicationSettings() };
            var message = new MailMessage
            {
                Subject = StringExtensions.GetReplacedValues(models, template.Subject) ?? string.Empty,
                Body = StringExtensions.GetReplacedValues(models, template.Body) ?? string.Empty
            };
            try
            {
                message.To.Add(string.Join(",", template.MailTo.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
            }
            catch (Exception e)
            {
                task.AddMessageLog(this, new LogEventArgs("Invalid mail address!", e, false));
                return false;
            }
            return SendMail(task, task.Endpoint, message);
        }

        /// <summary>
        /// Sends the message and tells whether it went out. A failure never throws: it is logged
        /// on the task when one is given (not counted as an error of the run).
        /// </summary>
        public bool SendMail(BaseTask task, Endpoint endpoint, MailMessage message)
        {
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            try
            {
                if (settings.SendMailViaServer)
                {
                    var mail = new ServerMail
                    {
                        To = string.Join(";", message.To.Select(address => address.Address)),
                        Subject = message.Subject,
                        Body = message.Body
                    };
                    new WebserviceController().LetServerMail(mail, endpoint);
                    return true;
                }

                message.From = new MailAddress(settings.EmailAddress);
                using (var client = new SmtpClient(settings.Host, settings.HostPort > 0 ? settings.HostPort : 25))
                {
                    client.EnableSsl = settings.SSL;
                    if (!string.IsNullOrWhiteSpace(settings.EmailUsername))
                    {
                        client.Credentials = new NetworkCredential(settings.EmailUsername, settings.EmailPassword);
                    }
                    client.Send(message);
                }
                return true;
            }
            catch (Exception e)
            {
                task?.AddMessageLog(this, new LogEventArgs("Error sending mail!", e, false));
                return false;
            }
        }
    }
}
