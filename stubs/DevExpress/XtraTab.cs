// Stand-in for DevExpress.XtraTab: a Windows Forms TabControl whose pages may carry an image.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    [DesignerCategory("Code")]
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            ImageList = new ImageList();
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
            // This list scales every page image to 16x16, whereas DevExpress draws a page's Image
            // at its own size.
            ImageList.ImageSize = new Size(16, 16);
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page != null)
            {
                page.UpdateImage();
            }
        }

        /// <summary>
        /// Puts a page's image into the control's image list and returns its index.
        /// </summary>
        internal int AddImage(Image image)
        {
            if (image == null)
            {
                return -1;
            }
            int index = ImageList.Images.IndexOfKey(image.GetHashCode().ToString());
            if (index < 0)
            {
                ImageList.Images.Add(image.GetHashCode().ToString(), image);
                index = ImageList.Images.Count - 1;
            }
            return index;
        }
    }

    [DesignerCategory("Code")]
    public class XtraTabPage : TabPage
    {
        private Image image;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateImage(); }
        }

        internal void UpdateImage()
        {
            XtraTabControl control = Parent as XtraTabControl;
            if (control != null)
            {
                ImageIndex = control.AddImage(image);
            }
        }
    }
}
