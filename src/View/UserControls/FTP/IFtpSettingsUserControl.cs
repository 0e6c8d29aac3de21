using System;
using DataExtractionTool.Model;
using DataExtractionTool.View.UserControls.FTP.Events;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;

namespace DataExtractionTool.View.UserControls.FTP
{
    /// <summary>
    /// An editor of FTP settings, hosted by the FTP connection chooser.
    /// </summary>
    public interface IFtpSettingsUserControl
    {
        event EventHandler<FtpConnectionUCEventArgs> Save;
        event EventHandler<EventArgs> Close;

        FTPSettings FTPSettings { get; set; }

        bool IsConnectionValid();

        string GetDisplayName();

        TypeConnectionOpening GetConnectionOpeningType();
    }
}
