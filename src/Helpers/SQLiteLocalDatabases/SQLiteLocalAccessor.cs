using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.PluginFramework;

namespace DataExtractionTool.Helpers.SQLiteLocalDatabases
{
	/// <summary>
	/// Every method opens its own connection from Path, so each call stands alone and nothing is
	/// held open between calls.
	/// </summary>
	public class SQLiteLocalAccessor : ILocalDataAccess
	{
		/// <summary>
		/// Table name for storing all the application settings.
		/// </summary>
		protected const string AppSettingsTableName = "ApplicationSettings";

		/// <summary>
		/// This is a query for inserting into the application settings table.
		/// </summary>
		protected const string InsertAppSettingsQuery = "INSERT INTO {0} (Key, Value) VALUES ({1}, {2})";

		/// <summary>
		/// This is a query to load the settings.
		/// </summary>
		protected const string LoadQuery = "Select Key,Value from {0}";

		/// <summary>
		/// This query deletes all the data from the settings.
		/// </summary>
		protected const string RemoveDataFromSettings = "Delete from {0}";

		/// <summary>
		/// Query for getting data instanes.
		/// </summary>
		protected const string LoadEntryQuery = "Select * from {0} where ID ={1}";

		/// <summary>
		/// Query for getting data instanes by column.
		/// </summary>
		protected const string LoadEntryQueryByCol = "Select * from {0} where {1} = '{2}'";

		/// <summary>
		/// Query for comitting new data.
		/// </summary>
		protected const string InsertEntryQuery = "INSERT INTO {0} ({1}) VALUES ({2});";

		/// <summary>
		/// Query for updating entries.
		/// </summary>
		protected const string UpdateEntryQuery = "UPDATE {0} SET {1} WHERE ID ={2}";

		/// <summary>
		/// Query for getting the ID of the last instance inserted.
		/// </summary>
		protected const string GetIDQuery = "select ID from {0} order by ID desc limit 1";

		/// <summary>
		/// Query to check if a table exists.
		/// </summary>
		protected const string TableCheck = "select name from sqlite_master where name = '{0}'";

		/// <summary>
		/// Query for deletion of all data.
		/// </summary>
		protected const string DeleteAllQuery = "DELETE FROM {0}";

		/// <summary>
		/// Query for loading all data.
		/// </summary>
		protected const string LoadAllQuery = "Select ID from {0}";

		/// <summary>
		/// Stores the path to the database which will be used in every query.
		/// </summary>
		protected string Path { get; set; }

		/// <summary>
		/// Constructor takes in the path to the database.
		/// </summary>
		/// <param name="path">Path to the database</param>
		public SQLiteLocalAccessor(string path)
		{
			this.Path = path;
		}

		/// <summary>
		/// This method loads the app settings for the application.
		/// </summary>
		/// <param name="settings">Settings to load</param>
		public void LoadApplicationSettings(ApplicationSettings settings, bool retry = true, int retryCount = 0)
		{
			// Each row is a Key/Value pair whose Key names a property on the settings object.
			var runQuery = string.Format(LoadQuery, AppSettingsTableName);

			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(runQuery, cnn))
					{
						using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
						{
							while (reader.Read())
							{
								// Keys with no matching property are skipped, so stale rows do not
								// break loading.
								var property = settings.GetType().GetProperty(reader[0].ToString());
								
								if (property != null && !property.GetCustomAttributes(typeof(DatabaseIgnoreAttribute), false).Any())
								{
									// Model-typed settings store only the row ID; the model is
									// then loaded from its own table.
									if (property.PropertyType.IsSubclassOf(typeof (BaseModel)))
									{
										var model = Activator.CreateInstance(property.PropertyType) as BaseModel;
										var Id = reader[1].ToString();
										// An empty ID stands for a setting that was saved as null.
										if (String.IsNullOrWhiteSpace(Id))
											property.SetValue(settings, null, null);
										else
										{
											model.Load(long.Parse(Id));
											property.SetValue(settings, model, null);
										}
									}
									else if (property.PropertyType == typeof (TimeSpan))
									{
										var ticks = long.Parse(reader[1].ToString());
										property.SetValue(settings, new TimeSpan(ticks), null);
									}
									else
										property.SetValue(settings, Convert.ChangeType(reader[1].ToString(), property.PropertyType), null);
								}
							}
						}
					}
					cnn.Close();
				}
			}
			catch (SQLiteException e)
			{
				// Only a Locked or Busy result is retried: up to 5 more attempts 2 seconds apart, about 10
				// seconds in all, then the error is rethrown. Other SQLite errors are rethrown at
				// once.
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						LoadApplicationSettings(settings, retry, retryCount + 1);
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// This method saves the app settings for the application.
		/// </summary>
		/// <param name="settings">Settings to save</param>
		public void SaveApplicationSettings(ApplicationSettings settings)
		{
			// Each property produces a plain INSERT, so existing rows should be cleared first with
			// DeleteApplicationSettingData.
			foreach (var propertyInfo in new List<PropertyInfo>(settings.GetType().GetProperties()))
			{
				if (!propertyInfo.GetCustomAttributes(typeof(DatabaseIgnoreAttribute), false).Any())
				{
					var insertValue = propertyInfo.GetValue(settings, null);
					// Null becomes an empty string, which LoadApplicationSettings reads back as
					// null for models.
					string value = (insertValue == null) ? string.Empty : insertValue.ToString();
					// Single quotes are doubled so the value stays inside the SQL string literal.
					var val = value.Replace("'", "''");

					if (insertValue != null && insertValue.GetType().IsSubclassOf(typeof (BaseModel)))
					{
						var model = (BaseModel)insertValue;
						model.Save();
						val = model.ID.ToString();
					}

					// Ticks replace the TimeSpan ToString form, so loading can parse a long.
					if (insertValue != null && insertValue is TimeSpan)
						val = ((TimeSpan)insertValue).Ticks.ToString();

					string query = string.Format(InsertAppSettingsQuery, AppSettingsTableName, "'" + propertyInfo.Name + "'", "'" + val + "'");
					this.RunQuery(query);
				}
			}
		}

		/// <summary>
		/// This method deletes all the data in the appSettings datbase.
		/// </summary>
		public void DeleteApplicationSettingData()
		{
			var query = string.Format(RemoveDataFromSettings, AppSettingsTableName);
			this.RunQuery(query);
		}

		/// <summary>
		/// This method gets the ID of the instance of whatever table we give it.
		/// </summary>
		/// <param name="tableName">Name of the table</param>
		/// <returns>long</returns>
		public long GetIDforInstance(string tableName, bool retry = true, int retryCount = 0)
		{
			var query = string.Format(GetIDQuery, tableName);
			// ExecuteScalar returns the highest ID in the table, the row most recently inserted
			// under increasing IDs.
			var data = (long)0;
			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(query, cnn))
					{
						// When the table is empty the scalar is null, and the cast to long throws
						// instead of returning 0.
						data = (long)cmd.ExecuteScalar();
					}

					cnn.Close();
				}

				return data;
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						return this.GetIDforInstance(tableName, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}
		}

		/// <summary>
		/// This method returns the whole data row based on its class and its ID.
		/// </summary>
		/// <param name="tableName">Name of the invocating table</param>
		/// <param name="id">ID of the row</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataForID(string tableName, long id, bool retry = true, int retryCount = 0)
		{
			// The ID is a long, so it is written into the query without quotes.
			var query = string.Format(LoadEntryQuery, tableName, id);
			var data = new DataTable();

			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(query, cnn))
					{
						using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
							data.Load(reader);
					}

					cnn.Close();
				}

				return data;
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						return this.GetDataForID(tableName, id, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}
		}

		/// <summary>
		/// This method returns the whole data row based on its class and a GUID
		/// </summary>
		/// <param name="tableName">Name of the invocktiing table</param>
		/// <param name="guid">Guid of the row</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataForColumnGuid(string tableName, Guid guid, string columnName, bool retry = true, int retryCount = 0)
		{
			// The GUID is compared as text inside quotes, so the column must hold GUIDs in the
			// same string form.
			var query = string.Format(LoadEntryQueryByCol, tableName, columnName ,guid);
			var data = new DataTable();

			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(query, cnn))
					{
						using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
						{
							data.Load(reader);
						}
					}

					cnn.Close();
				}

				return data;
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						return this.GetDataForColumnGuid(tableName, guid, columnName, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}
		}

		/// <summary>
		/// This method gets a connector using generics by looking under the MappedConnectors section in the app config file
		/// </summary>
		/// <param name="guid">Guid of the connector</param>
		/// <param name="mappingName">Name of the mapping</param>
		/// <returns>IConnector</returns>
		public IConnector GetMyConnector(Guid guid, string mappingName)
		{
			// The concrete type comes from SpecialLoadDictionary under mappingName, and an unknown
			// name throws KeyNotFoundException.
			var connectorObject = Activator.CreateInstance(LocalStorageController.GetInstance().GetApplicationSettings().SpecialLoadDictionary[mappingName]);
			((ParentConnector)connectorObject).Load(guid);

			return (IConnector)connectorObject;
		}

		/// <summary>
		/// This method returns a list of queries based on the table name that is given to it.
		/// It pulls back the whole row of information at the same time.
		/// </summary>
		/// <param name="type">Type of class to pull back.</param>
		/// <returns>List of BaseModels</returns>
		public List<BaseModel> GetListObjects(Type type, string whereClause = null, bool retry = true, int retryCount = 0)
		{
			// The table name is the type's short name, so each model type maps to a table of the
			// same name.
			var query = string.Format(LoadAllQuery, type.Name);
			// whereClause is appended as raw SQL after the table name and should begin with WHERE
			// or another clause keyword.
			if (!string.IsNullOrWhiteSpace(whereClause))
			{
				whereClause = " " + whereClause;
				query += whereClause;
			}


			var items = new List<BaseModel>();
			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(query, cnn))
					{
						using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
						{
							while (reader.Read())
							{
								// The type needs a public parameterless constructor and must
								// derive from BaseModel.
								var baseModel = (BaseModel)Activator.CreateInstance(type);

								// Cast the 1'st item in the reader as a long as this is the ID.
								var ID = (long)reader[0];

								baseModel.Load(ID);

								items.Add(baseModel);
							}
						}
					}

					cnn.Close();
				}

				return items;
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						// whereClause already carries its leading space here, and SQL ignores the
						// extra one.
						return this.GetListObjects(type, whereClause, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}
		}

		/// <summary>
		/// This handler gets a particular data handler based on the mapping the user wants.
		/// </summary>
		/// <param name="guid">ID</param>
		/// <param name="mappingName">Name of the mapping</param>
		/// <returns>ITransactionDataHandler</returns>
		public ITransactionDataHandler GetMyDataHandler(Guid guid, string mappingName)
		{
			// This works like GetMyConnector, but the mapped type must derive from
			// ParentTransactionDataHandler.
			var handlerObject = Activator.CreateInstance(LocalStorageController.GetInstance().GetApplicationSettings().SpecialLoadDictionary[mappingName]);
			((ParentTransactionDataHandler)handlerObject).Load(guid);

			return (ITransactionDataHandler)handlerObject;
		}

		/// <summary>
		/// This method returns bool to tell if the order connector in use.
		/// </summary>
		/// <param name="connector">The conntector</param>
		/// <returns>bool</returns>
		public bool IsConnectorInUse(ParentConnectionString connector)
		{
			var constring = Attribute.GetCustomAttribute(connector.GetType(), typeof(ConStringAttribute)) as ConStringAttribute;
			// A connection string type without ConStringAttribute counts as in use, so it is never
			// treated as free.
			if (constring == null)
				return true;
            
			var type = constring.MatchingConnector;

			// Every connector of the matching type is loaded to compare IDs, so the cost grows
			// with the number of connectors.
			return this.GetListObjects(type).OfType<IConnector>().Any(x => x.GetConnectorId() == connector.ID);
		}

		/// <summary>
		/// This method will handle the insertion of the given table.
		/// </summary>
		/// <param name="tableName">Name of the table</param>
		/// <param name="columnsAndValues">DIc of columns and the Values</param>
		public void InsertQuery(string tableName, Dictionary<string, object> columnsAndValues)
		{
			var columns = new StringBuilder();
			var values = new StringBuilder();
			// Values are written through ToString, so a null value throws NullReferenceException.
			foreach (var pair in columnsAndValues)
			{
				var val = pair.Value.ToString().Replace("'", "''");

				// Commas go between items only, keeping the column and value lists the same length
				// and order.
				if (columns.ToString().Length != 0)
					columns.Append(",");
					
				columns.Append(pair.Key);
				
				if (values.ToString().Length != 0)
					values.Append(",");
					
				// Every value is quoted as text, whatever the column type.
				values.Append("'" + val + "'");
			}
			
			var query = string.Format(InsertEntryQuery, tableName, columns.ToString(), values.ToString());

			this.RunQuery(query);
		}

		/// <summary>
		/// This method will handle the updating of an entry.
		/// </summary>
		/// <param name="tableName">Name of the table</param>
		/// <param name="columnsAndValues">Dic of columns that need changing</param>
		/// <param name="id">ID of the row that needs changing</param>
		public void UpdateQuery(string tableName, Dictionary<string, object> columnsAndValues, long id)
		{
			var updates = new StringBuilder();
			foreach (var pair in columnsAndValues)
			{
				// A null value throws here, as it does in InsertQuery.
				var val = pair.Value.ToString().Replace("'", "''");

				if (updates.ToString().Length != 0)
					updates.Append(",");
				
				updates.Append(pair.Key + "='" + val + "'");
			}

			// An empty dictionary gives "SET " with nothing after it, which is invalid SQL.
			var query = string.Format(UpdateEntryQuery, tableName, updates.ToString(), id);

			this.RunQuery(query);
		}

		/// <summary>
		/// This method allows the user to run a query with out an output.
		/// </summary>
		/// <param name="query">Query to be run</param>
		public void RunQuery(string query, bool retry = true, int retryCount = 0)
		{
			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(cnn))
					{
						// Each statement runs in its own transaction, committed before the
						// connection is disposed.
						using (var tr = cnn.BeginTransaction())
						{
							cmd.CommandText = query;
							cmd.ExecuteNonQuery();
							tr.Commit();
						}
					}
				}
			}
			catch (SQLiteException e)
			{
				// Locked and Busy (database is locked) errors are retried, up to 5 times 2 seconds
				// apart.
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						this.RunQuery(query, retry, retryCount + 1);
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// This method checks to see if the column exist in the given table.
		/// </summary>
		/// <param name="tableName">Table to search</param>
		/// <param name="columnName">Column to check if it exists</param>
		/// <returns>Bool</returns>
		public bool ColumnExists(string tableName, string columnName, bool retry = true, int retryCount = 0)
		{
			var exist = false;
			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					// The full column schema is read and filtered in memory with a DataTable
					// expression, which is why quotes are doubled here.
					var schema = cnn.GetSchema("Columns");
					cnn.Close();
					exist = schema.Select("COLUMN_NAME='" + (columnName ?? string.Empty).Replace("'", "''") + "' AND TABLE_NAME='" + (tableName ?? string.Empty).Replace("'", "''") + "'").Length != 0;
				}
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						return this.ColumnExists(tableName, columnName, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}

			return exist;
		}

		/// <summary>
		/// This method runs a query that has outputs. 
		/// </summary>
		/// <param name="query">Query in the form of a string to be run.</param>
		/// <returns>DataTable</returns>
		public DataTable RunSelectQuery(string query, bool retry = true, int retryCount = 0)
		{
			var table = new DataTable();
			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(query, cnn))
					{
						using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
						{
							table.Load(reader);
						}
					}
				}

				return table;
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						return this.RunSelectQuery(query, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}
		}

		/// <summary>
		/// This method checks to see if a table exists in the database
		/// </summary>
		/// <param name="tableName">table name</param>
		/// <returns>A Bool</returns>
		public bool DoesTableExists(string tableName, bool retry = true, int retryCount = 0)
		{
			// sqlite_master holds indexes and views as well as tables, so any object with this
			// name counts.
			var query = string.Format(TableCheck, (tableName ?? string.Empty).Replace("'", "''"));
			var returnChecker = false;
			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
					using (var cmd = new SQLiteCommand(query, cnn))
					{
						using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
						{
							if (reader.HasRows)
							{
								returnChecker = true;
							}
						}
					}

					cnn.Close();
				}

				return returnChecker;
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						return this.DoesTableExists(tableName, retry, retryCount + 1);
					}
					throw;
				}
				throw;
			}
		}

		/// <summary>
		/// This method allows the user to delete a whole row based on its type and ID.
		/// </summary>
		/// <param name="baseModelToDelete">Data object to be deleted.</param>
		public void Delete(BaseModel baseModelToDelete)
		{
			// The ID is quoted, and SQLite compares it numerically against an integer column
			// through type affinity.
			DeleteListObjects(baseModelToDelete.GetType(), "Where ID= '" + baseModelToDelete.ID + "'");
		}

		/// <summary>
		/// This method allows the user to delete whole rows from a particular table. 
		/// </summary>
		/// <param name="type">Type to which the whole row should be deleted</param>
		public void DeleteListObjects(Type type, string whereClause, bool retry = true, int retryCount = 0)
		{
			// With no whereClause every row in the table is deleted.
			var query = string.Format(DeleteAllQuery, type.Name);

			if (!string.IsNullOrWhiteSpace(whereClause))
			{
				whereClause = " " + whereClause;
				query += whereClause;
			}

			try
			{
				using (var cnn = new SQLiteConnection("Data Source=" + this.Path + ";Version=3;", true))
				{
					cnn.Open();
                    
					using (var cmd = new SQLiteCommand(cnn))
					{
						using (var tr = cnn.BeginTransaction())
						{
							cmd.CommandText = query;
							cmd.ExecuteNonQuery();
							tr.Commit();
						}
					}

					cnn.Close();
				}
			}
			catch (SQLiteException e)
			{
				if (e.ResultCode == SQLiteErrorCode.Locked || e.ResultCode == SQLiteErrorCode.Busy)
				{
					if (retry && retryCount < 5)
					{
						Thread.Sleep(2000);
						this.DeleteListObjects(type, whereClause, retry, retryCount + 1);
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
		}
	}
}
