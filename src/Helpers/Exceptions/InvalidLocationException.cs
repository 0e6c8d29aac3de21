/*
 * Exception with a message only; its protected constructor rebuilds it during deserialization, as
 * Serializable requires.
 */
using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.Helpers.Exceptions
{
	[Serializable]
	public class InvalidLocationException : Exception
	{
		public InvalidLocationException(string message)
			: base(message)
		{
		}

		protected InvalidLocationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
