/*
 * A modal window that docks a connection editor to fill it and titles it by the editor's opening
 * type. It closes with OK on the editor's Save and with Cancel on its Close. Both handlers are
 * detached once the form has closed.
 */
using System;
using System.Windows.Forms;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.ConnectionViews
{
    /// <summary>
    /// Window around a connection editor. It closes with OK once the editor saved its connection
    /// and with Cancel when the editor is cancelled.
    /// </summary>
    public partial class ConnectionView : XtraForm
    {
        private readonly IConnectionUserControl connectionControl;

        public ConnectionView(IConnectionUserControl connectionControl)
        {
            InitializeComponent();

            this.connectionControl = connectionControl;

            // The editor must also be a Control, or this cast throws InvalidCastException.
            Control control = (Control)connectionControl;
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);

            // A display name X gives "New X" for a new connection and "Edit X" for any other
            // opening type.
            string opening = connectionControl.GetConnectionOpeningType() == TypeConnectionOpening.New ? "New " : "Edit ";
            this.Text = opening + connectionControl.GetDisplayName();

            connectionControl.Save += ConnectionControl_Save;
            connectionControl.Close += ConnectionControl_Close;
        }

        private void ConnectionControl_Save(object sender, ConnectionUCEventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ConnectionControl_Close(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Detaching stops an editor that outlives this form from calling back into a closed
        /// window.
        /// </summary>
        private void ConnectionView_FormClosed(object sender, FormClosedEventArgs e)
        {
            connectionControl.Save -= ConnectionControl_Save;
            connectionControl.Close -= ConnectionControl_Close;
        }
    }
}
