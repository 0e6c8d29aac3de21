/*
 * Shows a modal dialog with the given type and message and returns its Ok flag.
 */
using DataExtractionTool.View;

namespace DataExtractionTool.Controller
{
    public static class DialogController
    {
        public static bool openDialog(TypeMessage type, string message)
        {
            using (Dialog dialog = new Dialog(type, message))
            {
                dialog.ShowDialog();

                // Ok is read inside the using block, before the dialog is disposed.
                return dialog.Ok;
            }
        }
    }
}
