// Stand-in for DevExpress.XtraSplashScreen: the default wait form is a small borderless window
// with a caption and a description, shown on the calling (UI) thread until it is closed.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        private static Form waitForm;

        public static void ShowDefaultWaitForm(string caption, string description)
        {
            CloseDefaultWaitForm();
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.ControlBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new Size(240, 70);
            form.Text = "";
            Label captionLabel = new Label();
            captionLabel.Text = caption ?? "Please Wait";
            captionLabel.Font = new Font(form.Font, FontStyle.Bold);
            captionLabel.SetBounds(12, 12, 216, 20);
            Label descriptionLabel = new Label();
            descriptionLabel.Text = description ?? "Loading ...";
            descriptionLabel.SetBounds(12, 36, 216, 20);
            form.Controls.Add(captionLabel);
            form.Controls.Add(descriptionLabel);
            waitForm = form;
            form.Show();
            // DevExpress runs the wait form on its own thread; here it shares the caller's, so it
            // paints once here and not while the caller is busy.
            form.Refresh();
        }

        public static void CloseDefaultWaitForm()
        {
            Form form = waitForm;
            waitForm = null;
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
