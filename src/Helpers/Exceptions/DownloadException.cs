/*
 * Defines an exception that records how many bytes a download received. GetObjectData writes the
 * count under the key "ReceivedBytes", and the protected constructor reads it back.
 */
using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.Helpers.Exceptions
{
	/// <summary>
	/// This error is thrown if a download completes but too little data was downloaded.
	/// </summary>
	[Serializable]
	public class DownloadException : Exception
	{
		public long ReceivedBytes { get; set; }

		/// <summary>
		/// Leaves ReceivedBytes at zero.
		/// </summary>
		public DownloadException()
		{
		}

		public DownloadException(string message, long receivedBytes, Exception innerException)
			: base(message, innerException)
		{
			ReceivedBytes = receivedBytes;
		}

		protected DownloadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// This key must match the one written in GetObjectData, or deserialization fails.
			ReceivedBytes = info.GetInt64("ReceivedBytes");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			info.AddValue("ReceivedBytes", ReceivedBytes);
			base.GetObjectData(info, context);
		}
	}
}
