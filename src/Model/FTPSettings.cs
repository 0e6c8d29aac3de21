/*
 * Holds the details for reaching an FTP server and a file on it: name, address, port, credentials,
 * passive mode, timeout, remote location and file name, with Password the only field flagged false
 * for ShowProperty.
 */
using DataExtractionTool.Helpers.Attributes;

namespace DataExtractionTool.Model
{
    public class FTPSettings : BaseModel
	{
		[ShowProperty(true)]
		public string Name { get; set; }

		[ShowProperty(true)]
		public string Address { get; set; }

		[ShowProperty(true)]
		public string Username { get; set; }

		[ShowProperty(false)]
		public string Password { get; set; }
        
		[ShowProperty(true)]
		public string Location { get; set; }

		[ShowProperty(true)]
		public long Port { get; set; }

		[ShowProperty(true)]
		public bool PassiveMode { get; set; }

		[ShowProperty(true)]
		public long Timeout { get; set; }

		[ShowProperty(true)]
		public string Filename { get; set; }
	}
}
