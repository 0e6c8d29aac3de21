using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Data.SQLite;

namespace DataExtractionTool.Helpers.SQLiteLocalDatabases
{
	/// <summary>
	/// Creates and locates the local SQLite database files.
	/// </summary>
	public class LocalSQLiteManager
	{
	    /// <summary>
		/// Stores a link to thelocal database file.
		/// </summary>
		private string Path { get; set; }

		/// <summary>
		/// This method will check for a local database and it makes a refenece to it.
		/// </summary>
		/// <param name="databaseName">mameof the database being worked on</param>
		/// <param name="PathToDB">Returns the path to the db.</param>
		/// <returns>bool</returns>
		public bool CheckForDataBase(string databaseName, out string PathToDB)
		{
            // The file sits in a LocalDatabases folder next to the executable, named after the
            // database with a .sqlite extension.
            this.Path = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            this.Path = System.IO.Path.Combine(this.Path, "LocalDatabases" + "\\" + databaseName + ".sqlite");
            // The out parameter and the stored Path always hold the same value, so a later
            // RunQuery targets the file just checked.
            this.Path = PathToDB = this.Path;
            return File.Exists(this.Path);
		}

		/// <summary>
		/// This method creates a local database.
		/// </summary>
		public void CreateDatabase(string nameDataBase)
		{
			// Path is rebuilt from the executable folder each call, so it does not depend on an
			// earlier CheckForDataBase.
			this.Path = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
			this.Path = System.IO.Path.Combine(this.Path, "LocalDatabases");
			// The folder must exist before CreateFile, which does not create missing directories.
			if (!Directory.Exists(this.Path))
			{
				Directory.CreateDirectory(this.Path);
			}

			//Sets the path as well as where the local database .sqlite file is, and then creates it.	
			this.Path = System.IO.Path.Combine(this.Path, nameDataBase + ".sqlite");
			// CreateFile replaces any existing file at this path with an empty database.
			SQLiteConnection.CreateFile(this.Path);
		}

		/// <summary>
		/// This method allows the user to run a query with out an output.
		/// </summary>
		/// <param name="query">Query to be run</param>
		protected void RunQuery(string query)
		{
			// Only a Locked or Busy result leads to a 2 second wait and another try, with no limit
			// on attempts; any other error reaches the caller.
			try
			{
				using (var cn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cn.Open();

					using (var cmd = new SQLiteCommand(cn))
					{
						using (var tr = cn.BeginTransaction())
						{
							cmd.CommandText = query;
							cmd.ExecuteNonQuery();
							tr.Commit();
						}
					}
					cn.Close();
				}
			}
			catch (SQLiteException e) when (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
			{
				Thread.Sleep(2000);
				this.RunQuery(query);
			}
		}
	}
}
