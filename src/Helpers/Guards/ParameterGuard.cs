namespace DataExtractionTool.Helpers.Guards
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// This class contains Guards for params.
	/// </summary>
	public static class ParameterGuard
	{
		/// <summary>
		/// Throws an ArgumentNullException if the specified value is null.
		/// </summary>
		/// <param name="argumentValue">The argument value.</param>
		/// <param name="argumentName">Name of the argument.</param>
		[DebuggerStepThrough]
		public static void ThrowIfNull(object argumentValue, string argumentName)
		{
			if (argumentValue == null)
			{
				throw new ArgumentNullException(argumentName);
			}
		}

		/// <summary>
		/// Throws an ArgumentNullException if the specified value is null or empty.
		/// </summary>
		/// <param name="argumentValue">The argument value.</param>
		/// <param name="argumentName">Name of the argument.</param>
		[DebuggerStepThrough]
		public static void ThrowIfEmpty(string argumentValue, string argumentName)
		{
			ThrowIfNull(argumentValue, argumentName);

			// Whitespace-only strings are rejected too and also raise ArgumentNullException rather
			// than ArgumentException.
			if (string.IsNullOrWhiteSpace(argumentValue))
			{
				throw new ArgumentNullException(argumentName);
			}
		}
	}
}
