// Stand-in for System.Net.FtpClient (FtpClient, FtpDataConnectionType): the members the FTP
// settings test connection uses, handing on to FluentFTP.
namespace System.Net.FtpClient
{
    public enum FtpDataConnectionType
    {
        AutoPassive,
        PORT
    }

    public class FtpClient
    {
        private global::FluentFTP.FtpClient client;

        public FtpClient()
        {
            Port = 21;
            ConnectTimeout = 15000;
            DataConnectionType = FtpDataConnectionType.AutoPassive;
        }

        public NetworkCredential Credentials { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Milliseconds allowed for opening the control connection.
        /// </summary>
        public int ConnectTimeout { get; set; }

        public FtpDataConnectionType DataConnectionType { get; set; }

        /// <summary>
        /// Opens the control connection and logs in; a refused connection, time-out or rejected
        /// login throws.
        /// </summary>
        public void Connect()
        {
            Disconnect();
            client = new global::FluentFTP.FtpClient();
            client.Host = Host;
            client.Port = Port;
            client.Credentials = Credentials ?? new NetworkCredential("anonymous", "anonymous@");
            client.Config.ConnectTimeout = ConnectTimeout;
            client.Config.DataConnectionType = DataConnectionType == FtpDataConnectionType.PORT
                ? global::FluentFTP.FtpDataConnectionType.PORT
                : global::FluentFTP.FtpDataConnectionType.AutoPassive;
            client.Connect();
        }

        /// <summary>
        /// Safe to call when not connected.
        /// </summary>
        public void Disconnect()
        {
            if (client == null)
            {
                return;
            }

            try
            {
                if (client.IsConnected)
                {
                    client.Disconnect();
                }
            }
            finally
            {
                client.Dispose();
                client = null;
            }
        }
    }
}
