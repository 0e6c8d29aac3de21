/*
 * Replaces a layout control's built-in context menu with a radial menu offering Help and layout
 * customization. A derived form calls registerViewForHelper with its layout control and bar
 * manager. That call stores both, builds the menu against the manager and hooks the popup event,
 * so right-click menus then show the radial menu at the cursor. Derived forms can raise DoneEdit
 * through OnDoneEdit.
 */
namespace DataExtractionTool.Helpers.ViewHelper
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DataExtractionTool.Controller;

    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;

    using Cursor = System.Windows.Forms.Cursor;

    public class HelperView : XtraForm
    {
        public event EventHandler<EventArgs> DoneEdit;

        protected RadialMenu Menu;
        protected BarManager barManager;
        /// <summary>
        /// Holds the registered layout control. Each event handler's own sender parameter shadows
        /// this field, so handlers reach the control through this.sender.
        /// </summary>
        protected DevExpress.XtraLayout.LayoutControl sender;

        /// <summary>
        /// barManager is stored before createMenu because createMenu assigns it as the menu's
        /// Manager. A second call builds a new menu and attaches the handler again.
        /// </summary>
        protected void registerViewForHelper(DevExpress.XtraLayout.LayoutControl sender, BarManager barManager)
        {
            this.sender = sender;
            this.barManager = barManager;
            this.createMenu();
            sender.PopupMenuShowing += this.sender_PopupMenuShowing;
        }

        /// <summary>
        /// Raises the event only when it has subscribers.
        /// </summary>
        public void OnDoneEdit(EventArgs e)
        {
            if (DoneEdit != null)
            {
                this.DoneEdit(this, e);
            }
        }

        private void createMenu()
        {
            this.Menu = new RadialMenu();
            var helpBarButton = new BarButtonItem();
            helpBarButton.ItemClick += this.help_ItemClick;
            helpBarButton.CloseRadialMenuOnItemClick = true;
            helpBarButton.Caption = "Help";
            var customizeButton = new BarButtonItem();
            customizeButton.ItemClick += this.Customize_ItemClick;
            customizeButton.CloseRadialMenuOnItemClick = true;
            customizeButton.Caption = "Customize layout";
            this.Menu.AddItem(helpBarButton);
            this.Menu.AddItem(customizeButton);
            this.Menu.Manager = barManager;
        }

        private void sender_PopupMenuShowing(object sender, DevExpress.XtraLayout.PopupMenuShowingEventArgs e)
        {
            // Setting Allow to false cancels the layout control's own menu, so only the radial
            // menu appears, at the current screen cursor position.
            e.Allow = false;
            Menu.ShowPopup(new Point(Cursor.Position.X, Cursor.Position.Y), true);
        }

        private void Customize_ItemClick(object sender, ItemClickEventArgs e)
        {
            // this.sender is the registered layout control, not the sender of the click.
            this.sender.ShowCustomizationForm();
        }

        private void help_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The click's sender is cast to BarManager, and its Form is passed to the instance
            // from HelpController.getInstance.
            BarManager manager = sender as BarManager;
            HelpController.getInstance().OpenHelper(manager.Form);
        }
    }
}
