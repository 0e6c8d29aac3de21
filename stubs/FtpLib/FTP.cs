// Stand-in for FTPLib.FTP: the members DataExtractionTool.Network.FTP calls (settings fields,
// change of directory, listing, step-by-step upload and download with resume, rename, existence
// check, raw commands), handing on to FluentFTP. The control connection is opened on first use.
using System;
using System.Collections;
using System.IO;
using FluentFTP;

namespace FTPLib
{
    public class FTP
    {
        public string server;
        public string user;
        public string pass;
        public int port = 21;

        /// <summary>
        /// Milliseconds, for connecting and for each read or write.
        /// </summary>
        public int timeout = 10000;

        private const int BlockSize = 64 * 1024;

        private FtpClient client;
        private Stream remoteStream;
        private FileStream localStream;
        private readonly byte[] buffer = new byte[BlockSize];

        public FTP()
        {
            PassiveMode = true;
        }

        public bool PassiveMode { get; set; }

        public void ChangeDir(string path)
        {
            Client().SetWorkingDirectory(path);
        }

        /// <summary>
        /// The names of the entries of the current directory.
        /// </summary>
        public ArrayList List()
        {
            var names = new ArrayList();
            foreach (var item in Client().GetListing())
            {
                names.Add(item.Name);
            }
            return names;
        }

        /// <summary>
        /// Sends the command as typed and returns the server's reply line (code and message).
        /// </summary>
        public string SendCustomCommands(string command)
        {
            var reply = Client().Execute(command);
            return reply.Code + " " + reply.Message;
        }

        public bool CheckFileExist(string fileName)
        {
            return Client().FileExists(fileName);
        }

        public void RenameFile(string from, string to, bool overwrite)
        {
            var ftp = Client();
            if (overwrite && ftp.FileExists(to))
            {
                ftp.DeleteFile(to);
            }
            ftp.Rename(from, to);
        }

        /// <summary>
        /// With resume, the transfer continues after the bytes the remote file already holds.
        /// </summary>
        public void OpenUpload(string localName, string remoteName, bool resume)
        {
            CloseTransfer(false);
            var ftp = Client();
            localStream = new FileStream(localName, FileMode.Open, FileAccess.Read, FileShare.Read);
            long offset = resume ? ftp.GetFileSize(remoteName, 0) : 0;
            if (offset > 0 && offset <= localStream.Length)
            {
                localStream.Position = offset;
                remoteStream = ftp.OpenAppend(remoteName, FtpDataType.Binary, false);
            }
            else
            {
                remoteStream = ftp.OpenWrite(remoteName, FtpDataType.Binary, false);
            }
        }

        /// <summary>
        /// Sends the next block and returns its size; 0 once the file is complete (the transfer is
        /// then closed).
        /// </summary>
        public long DoUpload()
        {
            if (localStream == null)
            {
                return 0;
            }

            int read = localStream.Read(buffer, 0, buffer.Length);
            if (read > 0)
            {
                remoteStream.Write(buffer, 0, read);
                return read;
            }
            CloseTransfer(true);
            return 0;
        }

        /// <summary>
        /// With resume, an existing local file is kept and only the remaining bytes are fetched.
        /// </summary>
        public void OpenDownload(string remoteName, string localName, bool resume)
        {
            CloseTransfer(false);
            var ftp = Client();
            long size = ftp.GetFileSize(remoteName, -1);
            if (size < 0)
            {
                throw new FileNotFoundException("The remote file could not be found.", remoteName);
            }

            long offset = resume && File.Exists(localName) ? new FileInfo(localName).Length : 0;
            if (offset > size)
            {
                offset = 0;
            }

            localStream = new FileStream(localName, offset > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write);
            if (offset < size)
            {
                remoteStream = ftp.OpenRead(remoteName, FtpDataType.Binary, offset, size);
            }
        }

        /// <summary>
        /// Receives the next block and returns its size; 0 once the file is complete (the
        /// transfer is then closed).
        /// </summary>
        public long DoDownload()
        {
            if (localStream == null)
            {
                return 0;
            }

            int read = remoteStream == null ? 0 : remoteStream.Read(buffer, 0, buffer.Length);
            if (read > 0)
            {
                localStream.Write(buffer, 0, read);
                return read;
            }
            CloseTransfer(true);
            return 0;
        }

        private FtpClient Client()
        {
            if (client != null && client.IsConnected)
            {
                return client;
            }

            if (client != null)
            {
                client.Dispose();
            }

            client = new FtpClient(server, user, pass, port);
            client.Config.DataConnectionType = PassiveMode ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive;
            if (timeout > 0)
            {
                client.Config.ConnectTimeout = timeout;
                client.Config.ReadTimeout = timeout;
                client.Config.DataConnectionConnectTimeout = timeout;
                client.Config.DataConnectionReadTimeout = timeout;
            }
            client.Connect();
            return client;
        }

        /// <summary>
        /// Closes the current transfer; when it ran to its end, the server's closing reply is read
        /// and a failure reply throws.
        /// </summary>
        private void CloseTransfer(bool completed)
        {
            if (localStream != null)
            {
                localStream.Dispose();
                localStream = null;
            }

            if (remoteStream == null)
            {
                return;
            }

            remoteStream.Dispose();
            remoteStream = null;
            var reply = client.GetReply();
            if (completed && !reply.Success)
            {
                throw new IOException("FTP transfer failed: " + reply.Code + " " + reply.Message);
            }
        }
    }
}
