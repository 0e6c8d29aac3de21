using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model.Mail;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.View.UserControls.Mail
{
    /// <summary>
    /// Edits a mail template: recipients, subject and body, with a tree of the placeholders the
    /// mail can hold. It writes into the given template, or into the settings' default template
    /// (defaultTemplate) or polling template (pollingTemplate).
    /// </summary>
    public partial class MailTemplateDesignerUC : UserControl
    {
        private readonly MailTemplate template;
        private readonly ApplicationSettings settings;
        private readonly bool defaultTemplate;
        private readonly bool pollingTemplate;
        private readonly List<Type> placeholderTypes = new List<Type>();
        private TextBox lastEdit;

        public MailTemplateDesignerUC(Type type, MailTemplate template, bool defaultTemplate = false, ApplicationSettings settings = null, bool pollingTemplate = false)
        {
            InitializeComponent();

            this.template = template;
            this.defaultTemplate = defaultTemplate;
            this.pollingTemplate = pollingTemplate;
            this.settings = settings ?? LocalStorageController.GetInstance().GetApplicationSettings();

            if (pollingTemplate)
            {
                // The polling mail is filled from the query task and its results (PollController).
                AddPlaceholders(typeof(QueryTaskWrapper), true);
                AddPlaceholders(typeof(QueryResultWrapper), true);
                MailToTextBox.Text = this.settings.PollingMailTo;
                SubjectTextBox.Text = this.settings.PollingSubject;
                BodyTextBox.Text = this.settings.PollingBody;
            }
            else if (defaultTemplate)
            {
                // The default template seeds the template of every new task.
                AddPlaceholders(typeof(BaseTask), false);
                MailToTextBox.Text = this.settings.MailTo;
                SubjectTextBox.Text = this.settings.Subject;
                BodyTextBox.Text = this.settings.Body;
            }
            else
            {
                if (type != null)
                {
                    AddPlaceholders(type, false);
                }
                if (template != null)
                {
                    MailToTextBox.Text = template.MailTo;
                    SubjectTextBox.Text = template.Subject;
                    BodyTextBox.Text = template.Body;
                }
            }
        }

        private void AddPlaceholders(Type type, bool allProperties)
        {
            TreeListHelper.BindItemsToTreeList(PlaceholderTreeList, type, allProperties: allProperties);
            placeholderTypes.Add(type);
        }

        /// <summary>
        /// Returns what is wrong with the edited values: malformed recipients, a missing subject
        /// when there are recipients, and placeholders that name no member of the tree's types.
        /// </summary>
        public List<string> ValidateTemplate()
        {
            var errors = new List<string>();

            var addresses = (MailToTextBox.Text ?? string.Empty).Split(';').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            foreach (var address in addresses)
            {
                try
                {
                    new MailAddress(address);
                }
                catch (FormatException)
                {
                    errors.Add("Invalid email address: " + address);
                }
            }

            if (addresses.Count > 0 && string.IsNullOrWhiteSpace(SubjectTextBox.Text))
            {
                errors.Add("A mail subject is required!");
            }

            string text = SubjectTextBox.Text + "\n" + BodyTextBox.Text;
            foreach (Match match in Regex.Matches(text, StringExtensions.PlaceholderPattern))
            {
                // A placeholder may name a base type, as the default template's tree (BaseTask)
                // offers them to every task's template.
                var type = placeholderTypes.Select(x => StringExtensions.BaseTypeNamed(x, match.Groups[1].Value)).FirstOrDefault(x => x != null);
                if (type == null || (type.GetProperty(match.Groups[2].Value) == null && type.GetField(match.Groups[2].Value) == null))
                {
                    errors.Add("Unknown placeholder in mail template: " + match.Value);
                }
            }

            return errors;
        }

        /// <summary>
        /// Writes the values when they are valid; returns the errors otherwise (nothing written).
        /// The caller stores the template or settings.
        /// </summary>
        public List<string> Save()
        {
            var errors = ValidateTemplate();
            if (errors.Count > 0)
            {
                return errors;
            }

            if (pollingTemplate)
            {
                settings.PollingMailTo = MailToTextBox.Text;
                settings.PollingSubject = SubjectTextBox.Text;
                settings.PollingBody = BodyTextBox.Text;
            }
            else if (defaultTemplate)
            {
                settings.MailTo = MailToTextBox.Text;
                settings.Subject = SubjectTextBox.Text;
                settings.Body = BodyTextBox.Text;
            }
            else if (template != null)
            {
                template.MailTo = MailToTextBox.Text;
                template.Subject = SubjectTextBox.Text;
                template.Body = BodyTextBox.Text;
            }
            return errors;
        }

        private void Edit_Enter(object sender, EventArgs e)
        {
            lastEdit = (TextBox)sender;
        }

        /// <summary>
        /// Inserts the double-clicked placeholder at the caret of the last edited field (the body
        /// by default).
        /// </summary>
        private void PlaceholderTreeList_DoubleClick(object sender, EventArgs e)
        {
            var token = PlaceholderTreeList.FocusedNode?.Tag as string;
            if (token == null)
            {
                return;
            }

            TextBox edit = lastEdit ?? BodyTextBox;
            edit.SelectedText = token;
            edit.Focus();
        }
    }
}
