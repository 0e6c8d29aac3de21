using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.Network;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// FTP transfers of the tasks, through Network.FTP.
    /// </summary>
    public class FtpController
    {
        private static FtpController _instance;

        public static FtpController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FtpController();
            }
            return _instance;
        }

        /// <summary>
        /// Uploads the files by their names into the Location of the task's FTP settings. Each is
        /// sent as name.part first and renamed when complete, so a broken upload never shows
        /// under its final name.
        /// </summary>
        public void UploadFiles(BaseTask task, List<string> files)
        {
            var settings = (task as BackupTask)?.FTPSettings ?? (task as RestoreTask)?.FTPSettings;
            if (settings == null)
            {
                throw new InvalidOperationException("The task has no FTP settings!");
            }
            if (files == null || files.Count == 0)
            {
                return;
            }

            var ftp = Connect(settings);
            ftp.StartUpload(files.Select(file => new FTP.FTPFile(file, Path.GetFileName(file))
            {
                TempName = Path.GetFileName(file) + ".part"
            }).ToList());
            Run(ftp);
        }

        /// <summary>
        /// Downloads remoteFile (relative to the settings' Location when that is set) to localFile,
        /// continuing after what localFile already holds.
        /// </summary>
        public string DownloadFile(FTPSettings settings, string remoteFile, string localFile)
        {
            var ftp = Connect(settings);
            ftp.WillResume = true;
            ftp.StartDownload(new List<FTP.FTPFile> { new FTP.FTPFile(localFile, remoteFile) });
            Run(ftp);
            return localFile;
        }

        private static FTP Connect(FTPSettings settings)
        {
            var ftp = new FTP();
            ftp.Initialize(settings);
            return ftp;
        }

        private static void Run(FTP ftp)
        {
            while (ftp.GetStatus() != FTP.FtpStatus.Finished && ftp.GetStatus() != FTP.FtpStatus.QuitOnError)
            {
                ftp.Process();
            }
        }
    }
}
