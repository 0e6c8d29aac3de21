/*
 * Exception with a message only; the protected constructor rebuilds it during deserialization, as
 * Serializable requires.
 */
using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.Helpers.Exceptions
{
	[Serializable]
	public class EndpointException : Exception
	{
		public EndpointException(string message)
			: base(message)
		{
		}

		protected EndpointException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
