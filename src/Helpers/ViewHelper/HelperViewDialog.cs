/*
 * Shows a borderless help popup with a picture and the help text of a HelperViewUserAttribute,
 * placed beside the mouse pointer when it loads. Turquoise is both back colour and transparency
 * key, so those areas become see-through. The memo gets a vertical scroll bar only when its text
 * is taller than the box, and clicking the picture closes the dialog with OK. fade_in and fade_out
 * change Opacity step by step and block the calling thread while they run.
 */
using System;
using System.Windows.Forms;
using DataExtractionTool.Helpers.Attributes;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;

namespace DataExtractionTool.Helpers.ViewHelper
{
    public partial class HelperViewDialog : XtraForm
    {
        /// <summary>
        /// Current opacity of fade_in, raised by 0.1 per step.
        /// </summary>
        private double FadeIn;
        private double FadeOut;
        // Opacity level used for fade-out procedure.
    

        public HelperViewDialog(HelperViewUserAttribute user)
        {
            // Subscribed before InitializeComponent; load runs when the form is first shown.
            Load += load;
            InitializeComponent();
           
            FormBorderStyle = FormBorderStyle.None;
            TransparencyKey = System.Drawing.Color.Turquoise;
            BackColor = System.Drawing.Color.Turquoise;
            // Hooked before Text is set, so assigning the help text below already runs the scroll
            // bar check.
            TextMeno.TextChanged += TextChanged;
            pictureEdit1.Click += pictureEdit1_Click;
            TextMeno.Text = user.HelpTexts;
        }

        /// <summary>
        /// Measures the wrapped text height at the memo's text width, turns it into outer bounds
        /// with the border painter, and shows a scroll bar only when that exceeds the control
        /// height.
        /// </summary>
        void TextChanged(object sender, EventArgs e)
        {
            MemoEditViewInfo vi = TextMeno.GetViewInfo() as MemoEditViewInfo;
            GraphicsCache cache = new GraphicsCache(TextMeno.CreateGraphics());
            int height = ((IHeightAdaptable)vi).CalcHeight(cache, vi.MaskBoxRect.Width);
            ObjectInfoArgs e1 = new ObjectInfoArgs();
            e1.Bounds = new System.Drawing.Rectangle(0, 0, vi.ClientRect.Width, height);
            System.Drawing.Rectangle bounds = vi.BorderPainter.CalcBoundsByClientRectangle(e1);
            cache.Dispose();
            TextMeno.Properties.ScrollBars = bounds.Height > TextMeno.Height ? ScrollBars.Vertical : ScrollBars.None;
        }

        private void load(object sender, EventArgs e)
        {

            // 150 pixels right of the pointer, at the same height.
            SetDesktopLocation(Cursor.Position.X + 150, Cursor.Position.Y);
           
        }

        /// <summary>
        /// Each 0.1 step repaints with Refresh and then sleeps 100 ms on the calling thread.
        /// </summary>
        public void fade_in()
        {
            FadeIn = 0;
            while (FadeIn <= 1.1)
            {
                Opacity = FadeIn;
                Refresh();
                System.Threading.Thread.Sleep(100);
                FadeIn = FadeIn + 0.1;
            }
        }

        /// <summary>
        /// Nine steps from 0.9 down to 0.1, 50 ms apart; the form stays open afterwards.
        /// </summary>
        public void fade_out()
        {
            FadeOut = 90; // Last Opacity value should be 10 because 
            // the form should not be completely transparent before closing
            while (FadeOut >= 10)
            {
                Opacity = FadeOut / 100; // FadeOut a number from 0 to 100, 
                // and we need to set it to number from 0 to 1
                Refresh();
                System.Threading.Thread.Sleep(50);
                FadeOut = FadeOut - 10;
            }
        }

        private void pictureEdit1_Click(object sender, EventArgs e)
        {

            // DialogResult ends a modal ShowDialog with OK; Close also closes a form opened with
            // Show.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
