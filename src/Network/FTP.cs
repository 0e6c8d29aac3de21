/*
 * Runs a queue of FTP uploads or downloads one step at a time on top of an FTPLib.FTP client.
 * Initialize copies connection settings onto the client, and StartUpload or StartDownload takes
 * the file list and opens the first transfer. The caller then calls Process repeatedly: each call
 * moves one chunk of a file in progress, or closes out a Completed file and opens the next. An
 * empty list ends in Finished. The list, current file, action, byte counters and status are shared
 * by these steps, and finished files are removed from the caller's own list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataExtractionTool.Model;

namespace DataExtractionTool.Network
{
    public class FTP
    {
        private enum FtpAction
        {
            Download,
            Upload
        }
        public enum FtpLocation
        {
            Remote,
            Local
        }
        public enum FtpStatus
        {
            Uploading,
            Downloading,
            NotStarted,
            Completed,
            Finished,
            QuitOnError
        }
        /// <summary>
        /// One queued transfer: the local path, the remote path, the temporary remote name an
        /// upload is written under, its progress state and its size. New entries start NotStarted
        /// with size zero.
        /// </summary>
        public class FTPFile
        {
            public enum FileState
            {
                NotStarted,
                Started,
                Completed
            }
            public string LocalName
            {
                set;
                get;
            }
            public string RemoteName
            {
                set;
                get;
            }
            public string TempName
            {
                set;
                get;
            }
            public FileState State
            {
                get;
                set;
            }
            public long Size
            {
                get;
                set;
            }
            public FTPFile()
            {
                init("", "");
            }
            public FTPFile(string localName, string remoteName)
            {
                init(localName, remoteName);
            }
            private void init(string localName, string remoteName)
            {
                LocalName = localName;
                RemoteName = remoteName;
                State = FileState.NotStarted;
                Size = 0;
            }
        }
        #region Fields
        private FTPLib.FTP m_Client;
        private List<FTPFile> m_Files;
        private FTPFile m_CurrentFile;
        /// <summary>
        /// Records whether the queue uploads or downloads, so BeginNewAction opens the right kind
        /// of next transfer.
        /// </summary>
        private FtpAction m_Action;
        /// <summary>
        /// Bytes of the current file, reset for each file. Uploads count here as well as downloads,
        /// so GetCurrentFileBytesDownloaded reports upload progress too.
        /// </summary>
        private long m_CurrentFileBytesDownloaded;
        private long m_TotalBytesDownloaded;
        private long m_TotalFilesSize;
        private FtpStatus m_CurrentStatus;
        #endregion

        #region Properties
        /// <summary>
        /// Connection properties pass straight through to the client's fields, and nothing is
        /// cached here.
        /// </summary>
        public string Server
        {
            get
            {
                return m_Client.server;
            }
            set
            {
                m_Client.server = value;
            }
        }
        public string User
        {
            get
            {
                return m_Client.user;
            }
            set
            {
                m_Client.user = value;
            }
        }
        public string Password
        {
            get
            {
                return m_Client.pass;
            }
            set
            {
                m_Client.pass = value;
            }
        }
        public bool PasiveMode
        {
            get
            {
                return m_Client.PassiveMode;
            }
            set
            {
                m_Client.PassiveMode = value;
            }
        }
        public int Port
        {
            get
            {
                return m_Client.port;
            }
            set
            {
                m_Client.port = value;
            }
        }
        public int TimeOut
        {
            get
            {
                return m_Client.timeout;
            }
            set
            {
                m_Client.timeout = value;
            }
        }
        public bool WillResume { get; set; }
        #endregion

        #region Constructor
        public FTP()
        {
            m_Files = null;
            m_CurrentFile = null;
            m_TotalFilesSize = 0;
            m_Client = new FTPLib.FTP();
        }

        #endregion

        #region API
        /// <summary>
        /// The directory change comes last, after server, credentials, port, mode and timeout are
        /// on the client. It is skipped when Location is null or empty.
        /// </summary>
        public void Initialize(FTPSettings Settings)
        {
            Server = Settings.Address;
            User = Settings.Username;
            Password = Settings.Password;
            Port = (int)Settings.Port;
            PasiveMode = Settings.PassiveMode;
            TimeOut = (int)Settings.Timeout;
            if (!string.IsNullOrEmpty(Settings.Location))
            {
                m_Client.ChangeDir(Settings.Location);
            }
        }
        public ArrayList ListAll()
        {
            return m_Client.List();
        }
        /// <summary>
        /// Returns an empty string when no transfer has been opened yet or after an empty batch.
        /// </summary>
        public string GetCurrentFile(FtpLocation Location)
        {
            if (m_CurrentFile != null)
            {
                if (Location == FtpLocation.Local)
                {
                    return m_CurrentFile.LocalName;
                }
                else
                {
                    return m_CurrentFile.RemoteName;
                }
            }
            return string.Empty;
            
        }
        public FtpStatus GetStatus()
        {
            return m_CurrentStatus;
        }
        public long GetTotalSize()
        {
            return m_TotalFilesSize;
        }
        public long GetCurrentFileSize()
        {
            if (m_CurrentFile != null)
            {
                return m_CurrentFile.Size;
            }
            return 0;
        }
        public long GetCurrentFileBytesDownloaded()
        {
            return m_CurrentFileBytesDownloaded;
        }
        /// <summary>
        /// Every local file is checked before any transfer opens. A missing one clears the list and
        /// throws, so nothing is uploaded. An empty list opens nothing and leaves the status as it
        /// was.
        /// </summary>
        public void StartUpload(List<FTPFile> Files)
        {
            m_Files = Files;
            m_CurrentFile = null;

            //Check if local files exist
            foreach (FTPFile file in Files)
            {
                if (!File.Exists(file.LocalName))
                {
                    m_Files = null;
                    throw new ApplicationException(string.Format("The file {0} could not be found.", file.LocalName));
                }
            }

            if (m_Files.Count > 0)
            {
                m_Action = FtpAction.Upload;
                StartNewFileUpload();
            }
            else
            {
                //Nothing to upload
                m_Files = null;
                m_CurrentFile = null;
            }
        }
        /// <summary>
        /// Local files are not checked here. An empty list opens nothing and leaves the status as
        /// it was.
        /// </summary>
        public void StartDownload(List<FTPFile> Files)
        {
            m_Files = Files;
            m_CurrentFile = null;

            if (m_Files.Count > 0)
            {
                m_Action = FtpAction.Download;
                StartNewFileDownload();
            }
            else
            {
                //Nothing to download
                m_Files = null;
                m_CurrentFile = null;
            }
        }
        /// <summary>
        /// Trace for two uploads: chunk calls move the first file until a zero return sets
        /// Completed. The next call renames that file and opens the second. After its chunks, one
        /// more call renames it and sets Finished. NotStarted, Finished and QuitOnError do nothing.
        /// </summary>
        public void Process()
        {
            switch (m_CurrentStatus)
            {
                case FtpStatus.Downloading:
                    PerformNextDownloadStep();
                    break;
                case FtpStatus.Uploading:
                    PerformNextUploadStep();
                    break;
                case FtpStatus.Completed:
                    BeginNewAction();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends the command text as given and returns the client's reply.
        /// </summary>
        public string SendCommand(string command)
        {
            return m_Client.SendCustomCommands(command);
        }
        #endregion

        private void BeginNewAction()
        {
            if (m_Action == FtpAction.Upload)
            {
                StartNewFileUpload();
            }
            else
            {
                StartNewFileDownload();
            }
        }
        /// <summary>
        /// The finished file is removed from the list first, so m_Files[0] is then the next file to
        /// fetch.
        /// </summary>
        private void StartNewFileDownload()
        {
            if (m_CurrentFile != null)
            {
                m_Files.Remove(m_CurrentFile);
            }

            if (m_Files.Count == 0)
            {
                m_CurrentStatus = FtpStatus.Finished;
            }
            else
            {
                m_CurrentFile = m_Files[0];
                m_CurrentFileBytesDownloaded = 0;

                bool Resume;
                // Resume is asked for only when WillResume is set and the remote file already
                // exists.
                if (WillResume)
                {
                    Resume = CheckIfFileCanResume();
                }
                else
                {
                    Resume = false;
                }

                m_Client.OpenDownload(m_CurrentFile.RemoteName, m_CurrentFile.LocalName, Resume);
                m_CurrentStatus = FtpStatus.Downloading;
            }
            
        }
        private void StartNewFileUpload()
        {
            // Uploads are written under TempName and renamed to RemoteName only after the whole
            // file is sent. Only then is the entry marked Completed and dropped from the list.
            if (m_CurrentFile != null)
            {
                m_CurrentFile.State = FTPFile.FileState.Completed;
                m_Client.RenameFile(m_CurrentFile.TempName, m_CurrentFile.RemoteName, true);
                m_Files.Remove(m_CurrentFile);
            }

            if (m_Files.Count == 0)
            {
                m_CurrentStatus = FtpStatus.Finished;
            }
            else
            {
                
                m_CurrentFile = m_Files[0];
                m_CurrentFileBytesDownloaded = 0;
                bool resume = false;
                // An entry already marked Started or Completed is reopened with resume requested.
                if (m_CurrentFile.State == FTPFile.FileState.Started || m_CurrentFile.State == FTPFile.FileState.Completed)
                {
                    resume = true;
                }
                m_Client.OpenUpload(m_CurrentFile.LocalName, m_CurrentFile.TempName, resume);
                m_CurrentStatus = FtpStatus.Uploading;
            }
        }
        
        private bool CheckIfFileCanResume()
        {
            return m_Client.CheckFileExist(m_CurrentFile.RemoteName);
        }

        private void PerformNextDownloadStep()
        {
            // A return of zero or less is taken as end of file; the per-file count starts again
            // with each file, the total runs on across the batch.
            long bytes = m_Client.DoDownload();
            if (bytes > 0)
            {
                m_TotalBytesDownloaded += bytes;
                m_CurrentFileBytesDownloaded+=bytes;
            }
            else
            {
                m_CurrentStatus = FtpStatus.Completed;
            }
        }
        /// <summary>
        /// Counts upload bytes into the same counters as downloads. A return of zero or less marks
        /// the file Completed for the next Process call.
        /// </summary>
        private void PerformNextUploadStep()
        {
            long bytes = m_Client.DoUpload();
            if (bytes > 0)
            {
                m_TotalBytesDownloaded += bytes;
                m_CurrentFileBytesDownloaded+=bytes;
            }
            else
            {
                m_CurrentStatus = FtpStatus.Completed;
            }
        }
        
    }
}
