/*
 * Persists subclasses to local storage by reflection. Save gathers public instance properties not
 * marked DatabaseIgnore and converts each value to a storable form. It saves nested models first
 * so their IDs can be stored, then inserts or updates a row in the TableName table through the
 * LocalStorageController singleton. Load fetches exactly one row, and LoadFromDataRow copies its
 * columns back onto matching writable properties before calling the LoadOthers hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers;
using System.Runtime.Serialization;
namespace DataExtractionTool.Model
{
	public abstract class BaseModel
	{

        /// <summary>
        /// Zero until the first Save stores a row, and Save picks insert or update from it. As an
        /// ignored column its value comes from the store, and Save reads it back after inserting.
        /// </summary>
        [DatabaseIgnore]
		protected long id;
		protected DateTime creationDate;
		protected DateTime updateDate;

        [DatabaseIgnore]
        public long ID { get { return id; } }

        public DateTime CreationDate { get { return creationDate; } }

        public DateTime UpdateDate { get { return updateDate; } }

        /// <summary>
        /// Defaults to the runtime class name, so an SmoConnection is stored in the table
        /// "SmoConnection".
        /// </summary>
        [DatabaseIgnore]
		public virtual string TableName { get { return this.GetType().Name; } }
        
		/// <summary>
		/// Parses a DateTime's text back and rewrites it as year-month-day with a 24-hour clock,
		/// dropping fractions of a second.
		/// </summary>
		private string formatedDate(string toFormat)
		{
			return Convert.ToDateTime(toFormat).ToString("yyyy-MM-dd HH:mm:ss");
		}
		
		public virtual void Save()
		{
			Dictionary<string, object> columnsAndValues = new Dictionary<string, object>();
			bool aInsert = false;
			
			
			// A new instance gets the same moment as both creation and update date. Later saves
			// only move the update date.
			if(id == 0)
			{
				this.creationDate = updateDate = DateTime.Now;
				aInsert = true;
			}
			else
			{
				updateDate = DateTime.Now;
				aInsert = false;
			}
			
			// Inherited public properties are included, so CreationDate and UpdateDate become
			// saved columns through their read-only properties.
			foreach (PropertyInfo propInfo in this.GetType().GetProperties(System.Reflection.BindingFlags.Public | BindingFlags.Instance))
			{
				//Ignore if its from any ignore attribute
				if (propInfo.GetCustomAttributes(typeof(DatabaseIgnoreAttribute),false).Any())
				{
					continue;
				}

				object val = propInfo.GetValue(this, null);
				// Null values add no column, and a value whose type matches none of the branches
				// below is left out.
				if(val!=null)
				{
					if( val is int || val is long || val is double || val is float || val is string || val is Char || val is decimal)
					{
						columnsAndValues.Add(propInfo.Name, val);
					}
					if(val is bool)
					{
						columnsAndValues.Add(propInfo.Name, Convert.ToInt32((bool)val));
					}
					if(val is DateTime)
					{
						columnsAndValues.Add(propInfo.Name, formatedDate(val.ToString()));
					}
					if (val is Enum)
					{
						columnsAndValues.Add(propInfo.Name, (int)val);
					}
                    if(val is Guid)
                    {
                        columnsAndValues.Add(propInfo.Name, val.ToString());
                    }
                    if(val is TimeSpan)
                    {
                        // Stored as a tick count, which LoadFromDataRow turns back into a
                        // TimeSpan.
                        columnsAndValues.Add(propInfo.Name, ((TimeSpan)val).Ticks);
                    }
					// A nested model is saved first, so a new one already has its ID when that ID
					// is written into this row under the property's name.
					if(propInfo.GetValue(this, null).GetType().IsSubclassOf(typeof(BaseModel)))
					{
						BaseModel thisModel = (BaseModel)val;
						thisModel.Save();
                        long tID = 0;
                        if (thisModel != null)
                        {
                            tID = thisModel.ID;
                        }

						columnsAndValues.Add(propInfo.Name,tID);
					}
				}
			}
			
			LocalStorageController aStorageController = LocalStorageController.GetInstance();
			
			if(aInsert)
			{
				aStorageController.InsertQuery(this.TableName, columnsAndValues);
			}
			else
			{
				aStorageController.UpdateQuery(this.TableName, columnsAndValues, this.ID);
			}
			
			// After an insert the new row's ID is fetched from the table, so later saves of this
			// instance update that row.
			if(id == 0)
			{
				id = aStorageController.GetIDforInstance(this.TableName);
			}
			
		}
		
		/// <summary>
		/// Any row count other than one, zero included, throws ModelException with the count in its
		/// message.
		/// </summary>
		public void Load(long id)
		{
			
			System.Data.DataTable table = LocalStorageController.GetInstance().GetDataForID(this.TableName, id);
			
			if(table.Rows.Count !=1)
			{
				throw new ModelException(String.Format("{0} rows where found for id {1} in table {2}",table.Rows.Count,id,this.TableName));
			}
			
			this.LoadFromDataRow(table.Rows[0]);
		}
        /// <summary>
        /// Looks the row up by the Guid in the TaskID column, so it suits only tables that have
        /// that column.
        /// </summary>
        public void Load(Guid guidID)
        {

            System.Data.DataTable table = LocalStorageController.GetInstance().GetDataForColumnGuid(guidID, this.TableName, "TaskID");

            if (table.Rows.Count != 1)
            {
                throw new ModelException(String.Format("{0} rows where found for id {1} in table {2}", table.Rows.Count, guidID, this.TableName));
            }

            this.LoadFromDataRow(table.Rows[0]);
        }

		public void LoadFromDataRow(System.Data.DataRow row)
		{
			// Only properties with a setter can receive values; the read-only ID and dates are
			// written to their fields below.
			PropertyInfo[] properties = this.GetType().GetProperties(System.Reflection.BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).ToArray();

			foreach (System.Data.DataColumn column in row.Table.Columns)
			{
                if (row[column] is DBNull)
                {
                    continue;
                }

				// Column names are matched ignoring case, and DBNull columns have already left
				// their values untouched. The stored ID must be a long and the dates DateTime, or
				// the casts throw.
				if(String.Compare(column.ColumnName, "ID", true) == 0)
				{

					this.id = (long)row[column];
					continue;
				}

				if(String.Compare(column.ColumnName, "CreationDate", true) == 0)
				{
					this.creationDate = (DateTime)row[column];
					continue;
				}
				
				if(String.Compare(column.ColumnName, "UpdateDate", true) == 0)
				{
					this.updateDate = (DateTime)row[column];
					continue;
				}
				
				PropertyInfo aProperty = properties.FirstOrDefault(p => String.Compare(column.ColumnName, p.Name, true) == 0 );
				
				if(aProperty == null)
				{
					continue;
				}
				
				// Creates the nested model with its parameterless constructor and loads it by the
				// stored ID, one more query per nested property.
				if(aProperty.PropertyType.IsSubclassOf(typeof(BaseModel)))
				{
                    BaseModel mod = Activator.CreateInstance(aProperty.PropertyType) as BaseModel;
					mod.Load((long)row[column]);
					aProperty.SetValue(this, mod, null);
					continue;
				}
				
				if(aProperty.PropertyType == typeof(Char))
				{
					// A Char takes the first character of the stored text.
					aProperty.SetValue(this, row[column].ToString()[0], null);
					continue;
				}
				
				if(aProperty.PropertyType == typeof(Guid))
				{
                    aProperty.SetValue(this, new Guid((string)row[column]), null);
                    continue;
				}
                if (aProperty.PropertyType == typeof(TimeSpan))
                {
                    aProperty.SetValue(this, new TimeSpan((long)row[column]), null);
                    continue;
                }
				
				// Remaining values are assigned unconverted, so the column's value must already be
				// of a type the property accepts.
				aProperty.SetValue(this, row[column], null);
				
			}
			
			// Runs after every column has been applied, so subclass loading can rely on the values
			// set above.
			this.LoadOthers();
			
			
		}
		
		
		public virtual void Delete()
		{
			LocalStorageController.GetInstance().Delete(this);
		}

		public virtual void LoadOthers() {}

        [Serializable]
        public class ModelException : Exception
        {
            public ModelException()
            {        }
            public ModelException(string message) : base(message) { }
            public ModelException(string message, Exception inner) : base(message, inner) { }
            protected ModelException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) 
            { }
        }
	}
}
