using System;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;

namespace DataExtractionTool.View.ConnectionViews
{
    /// <summary>
    /// An editor of one connection type, hosted by ConnectionView. Save is raised after the
    /// editor stored the connection, Close when the user cancels.
    /// </summary>
    public interface IConnectionUserControl
    {
        event EventHandler<ConnectionUCEventArgs> Save;

        event EventHandler<EventArgs> Close;

        void SetTaskType(TaskTypes type);

        bool IsConnectionValid();

        string GetDisplayName();

        TypeConnectionOpening GetConnectionOpeningType();
    }

    /// <summary>
    /// Carries the connection an editor has just saved.
    /// </summary>
    public class ConnectionUCEventArgs : EventArgs
    {
        public ParentConnectionString Connection { get; private set; }

        public ConnectionUCEventArgs(ParentConnectionString connection)
        {
            Connection = connection;
        }
    }
}
