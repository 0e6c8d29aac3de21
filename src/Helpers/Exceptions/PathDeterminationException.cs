/*
 * Defines an exception that records which PathDeterminationMethod failed. GetObjectData stores the
 * method as an int under the key "Method", and the protected constructor casts it back.
 */
using System;
using System.Runtime.Serialization;
using DataExtractionTool.DataExtractionWebservice;

namespace DataExtractionTool.Helpers.Exceptions
{
	/// <summary>
	/// This exception is used if the path could not be determined.
	/// </summary>
	[Serializable]
	public class PathDeterminationException : Exception
	{
		/// <summary>
		/// Determination method that yielded the exception.
		/// </summary>
		public PathDeterminationMethod Method { get; set; }

		/// <summary>
		/// Leaves Method at the enum's default value.
		/// </summary>
		public PathDeterminationException()
		{
		}

		public PathDeterminationException(PathDeterminationMethod method, string message, Exception innerException) : base(message, innerException)
		{
			Method = method;
		}

		public PathDeterminationException(PathDeterminationMethod method, string message) : base(message)
		{
			Method = method;
		}

		protected PathDeterminationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Casting an int to an enum never throws. A stored number with no named member still
			// yields a value.
			Method = (PathDeterminationMethod)info.GetInt32("Method");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// The method is written as an int so that the protected constructor's GetInt32 call
			// can read it back.
			info.AddValue("Method", (int)Method);
			base.GetObjectData(info, context);
		}
	}
}
