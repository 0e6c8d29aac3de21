using System.Windows.Forms;
using DataExtractionTool.Model;

namespace DataExtractionTool.View.UserControls.FTP
{
    /// <summary>
    /// A control the task views place in their FTP panel; FTPSettings is the chosen setting, or
    /// null when none is chosen.
    /// </summary>
    public class IFTPConnectionChooser : UserControl
    {
        public virtual FTPSettings FTPSettings { get; protected set; }
    }
}
