using System;
using DataExtractionTool.Model;

namespace DataExtractionTool.View.UserControls.FTP.Events
{
    /// <summary>
    /// Carries the FTP settings an FTP editor has just saved.
    /// </summary>
    public class FtpConnectionUCEventArgs : EventArgs
    {
        public FTPSettings FTPSettings { get; private set; }

        public FtpConnectionUCEventArgs(FTPSettings settings)
        {
            FTPSettings = settings;
        }
    }
}
