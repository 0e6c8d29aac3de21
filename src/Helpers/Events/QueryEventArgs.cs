namespace DataExtractionTool.Helpers.Events
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using DataExtractionTool.DataExtractionWebservice;

	/// <summary>
	/// The event carries a query to test, and handlers fill Errors and result. Errors starts as
	/// null.
	/// </summary>
	public class QueryEventArgs : EventArgs
	{
		public QueryEventArgs(string Query, List<ColumnWrapper> ListColumns)
		{
			this.Query = Query;
			this.ListColumns = ListColumns;
		}

		/// <summary>
		/// Query to be tested
		/// </summary>
		public string Query { get; set; }

		/// <summary>
		/// Columns of the query.
		/// </summary>
		public List<ColumnWrapper> ListColumns { get; set; }

		/// <summary>
		/// List of errors that have occured.
		/// </summary>
		public List<string> Errors { get; set; }

		/// <summary>
		/// This stays null until a handler assigns it.
		/// </summary>
		public DataTable result { get; set; }
	}
}
