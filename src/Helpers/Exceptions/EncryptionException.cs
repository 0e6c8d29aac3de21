/*
 * Exception carrying a message and the inner exception that caused it; the protected constructor
 * rebuilds it during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.Helpers.Exceptions
{
	[Serializable]
	public class EncryptionException : Exception
	{
		public EncryptionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected EncryptionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
