/*
 * Exception with a message only; the protected constructor rebuilds it during deserialization, as
 * Serializable requires.
 */
using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.Helpers.Exceptions
{
	[Serializable]
	public class UploadException : Exception
	{
		public UploadException(string message)
			: base(message)
		{
		}

		protected UploadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
