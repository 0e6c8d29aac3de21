// Stand-in for Microsoft.SqlServer.Management.Smo.Server: version, default file locations and
// master database paths, read from the server with T-SQL through the ServerConnection.
using System;
using System.IO;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
            Information = new Information(this);
            Settings = new Settings(this);
        }

        public ServerConnection ConnectionContext { get; }

        public Information Information { get; }

        public Settings Settings { get; }

        /// <summary>Folder of master's data file.</summary>
        public string MasterDBPath => MasterFileFolder(1);

        /// <summary>Folder of master's log file.</summary>
        public string MasterDBLogPath => MasterFileFolder(2);

        private string MasterFileFolder(int fileId)
        {
            object path = ConnectionContext.ExecuteScalar("SELECT physical_name FROM master.sys.master_files WHERE database_id = 1 AND file_id = " + fileId);
            return path is string s ? Path.GetDirectoryName(s) : string.Empty;
        }

        internal string Property(string name)
        {
            object value = ConnectionContext.ExecuteScalar("SELECT SERVERPROPERTY('" + name + "')");
            return value == null || value is DBNull ? string.Empty : value.ToString();
        }
    }

    public class Information
    {
        private readonly Server server;

        internal Information(Server server)
        {
            this.server = server;
        }

        /// <summary>The product version, e.g. 15.0.2000.5.</summary>
        public Version Version => new Version(server.Property("ProductVersion"));
    }

    public class Settings
    {
        private readonly Server server;

        internal Settings(Server server)
        {
            this.server = server;
        }

        /// <summary>Default folder for new data files; empty when the server has none set.</summary>
        public string DefaultFile => server.Property("InstanceDefaultDataPath");

        /// <summary>Default folder for new log files; empty when the server has none set.</summary>
        public string DefaultLog => server.Property("InstanceDefaultLogPath");
    }
}
