using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.ViewHelper;
using DataExtractionTool.View;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Shows message lists and the help pop-up of a view.
    /// </summary>
    public class HelpController
    {
        private static HelpController instance;

        public static HelpController getInstance()
        {
            if (instance == null)
            {
                instance = new HelpController();
            }
            return instance;
        }

        /// <summary>
        /// Shows the messages in one dialog, one per line, and waits until it is closed.
        /// </summary>
        public void displayMessage(TypeMessage type, List<string> messages)
        {
            using (Dialog dialog = new Dialog(type, messages))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the help text of the form's HelperViewUser attribute; a form without one gets a
        /// short note instead. Takes a Control because callers pass BarManager.Form.
        /// </summary>
        public void OpenHelper(Control form)
        {
            HelperViewUserAttribute attribute = form == null ? null :
                (HelperViewUserAttribute)form.GetType().GetCustomAttributes(typeof(HelperViewUserAttribute), true).FirstOrDefault();

            if (attribute == null)
            {
                attribute = new HelperViewUserAttribute("No help is available for this window.");
            }

            using (HelperViewDialog dialog = new HelperViewDialog(attribute))
            {
                dialog.ShowDialog(form);
            }
        }
    }
}
