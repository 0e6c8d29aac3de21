/*
 * Keeps one lazily created shared controller that finds or creates the local SQLite database file,
 * brings its tables up to date and caches the application settings. GetInstance builds the
 * instance and runs LoadDatabase, which creates the SQLiteLocalAccessor. Every other data method
 * forwards to that accessor with its arguments unchanged. The accessor therefore has to be set, by
 * LoadDatabase or SetAccesor, before any query, delete or settings call. The settings object is
 * shared, so changes made through one caller are visible to all the others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.SQLiteLocalDatabases;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.Controller
{
    public class LocalStorageController : ILocalDataAccess
    {
        private static LocalStorageController instance;
        private const string dataBaseName = "DataExtractionSQliteDB";
        /// <summary>
        /// Created lazily by LoadDatabase or GetApplicationSettings; both paths reuse the same
        /// object once it exists.
        /// </summary>
        private ApplicationSettings settings;
        /// <summary>
        /// Null until LoadDatabase or SetAccesor runs; every forwarding method dereferences it.
        /// </summary>
        private SQLiteLocalAccessor accessor;

        /// <summary>
        /// Replaces the accessor, so all later forwarded calls go to the one passed in.
        /// </summary>
        public void SetAccesor(SQLiteLocalAccessor accessor)
        {
            this.accessor = accessor;
        }

        public bool LoadDatabase()
        {
            LocalSQLiteManager db = new LocalSQLiteManager();

            string fullPath;
            // As an out argument, fullPath is always assigned, so the accessor can be built before
            // the database file is created.
            bool exists = db.CheckForDataBase(dataBaseName, out fullPath);
            accessor = new SQLiteLocalAccessor(fullPath);
            if (!exists)
            {
                //create database
                db.CreateDatabase(dataBaseName);
            }
            //update table content regardless of database
            CreateSQLiteTableContent createTables = new CreateSQLiteTableContent(accessor);
            // Runs for both existing and newly created databases.
            createTables.runUpdates();

            if (settings == null)
            {
                settings = new ApplicationSettings();
            }
            // An existing database keeps whatever PathToDB is already stored; the path is written
            // and saved only on creation.
            if (!exists)
            {
                //only update the path to the database if we had to create the database...
                settings.PathToDB = fullPath;
                settings.Save();
            }
            // Returns false for a null, empty or whitespace-only UniqueKey, and true otherwise.
            return string.IsNullOrWhiteSpace(settings.UniqueKey) ? false : true;
        }

     
        
        /// <summary>
        /// Returns the cached object without reading storage; LoadApplicationSettings fills it from
        /// the database.
        /// </summary>
        public ApplicationSettings GetApplicationSettings()
        {
          
           if(settings == null)
            {
                settings = new ApplicationSettings();
            }
            return settings;
        }

        public void LoadApplicationSettings(ApplicationSettings settings, bool retry = true, int retryCount = 0)
        {
            accessor.LoadApplicationSettings(settings, retry, retryCount);
        }
        

        public static LocalStorageController GetInstance()
        {
            if (instance == null)
            {
                instance = new LocalStorageController();
                // The UniqueKey result of LoadDatabase is ignored here; callers that need it must
                // check the settings themselves.
                instance.LoadDatabase();
            }
            return instance;
        }


        public void Delete(BaseModel baseModelToDelete)
        {
           accessor.Delete(baseModelToDelete);
        }

        public void SaveApplicationSettings(ApplicationSettings settings)
        {
            // Existing settings rows are deleted before the save, so the stored settings are
            // replaced rather than added to.
            accessor.DeleteApplicationSettingData();
            accessor.SaveApplicationSettings(settings);
        }

        public void InsertQuery(string tableName, Dictionary <string,object > columnsAndValues)
        {
             accessor.InsertQuery(tableName, columnsAndValues);
        }

        public void UpdateQuery(string tableName, Dictionary<string, object> columnsAndValues, long id)
        {
            accessor.UpdateQuery(tableName, columnsAndValues, id);
        }

        public long GetIDforInstance(string tableName, bool retry = true, int retryCount = 0)
        {
            return accessor.GetIDforInstance(tableName, retry, retryCount);
        }

        public DataTable GetDataForID(string tableName, long id , bool retry = true, int retryCount = 0)
        {
            return accessor.GetDataForID(tableName, id, retry, retryCount);
        }

        /// <summary>
        /// The argument order differs from the accessor's: here the Guid comes first, while the
        /// accessor takes the table name first.
        /// </summary>
        public DataTable GetDataForColumnGuid(Guid id, string TableName, string columnName, bool retry = true, int retryCount = 0)
        {
            return accessor.GetDataForColumnGuid(TableName, id, columnName, retry, retryCount);
        }

        public IConnector GetMyConnector(Guid id, string mappingName)
        {
            return accessor.GetMyConnector(id, mappingName);
        }

        public ITransactionDataHandler GetMyDataHandler(Guid id, string mappingName)
        {
            return accessor.GetMyDataHandler(id, mappingName);
        }

        public List<BaseModel> GetListObjects(Type type, string whereClause = null, bool retry = true, int retryCount = 0)
        {
            return accessor.GetListObjects(type,whereClause,retry,retryCount);
        }

        public List<T> GetListObjects<T>(string whereClause = null, bool retry = true, int retryCount = 0) where T : BaseModel
        {
            
            // Cast throws InvalidCastException if the accessor returns any object that is not a T.
            return accessor.GetListObjects(typeof(T), whereClause, retry, retryCount).Cast<T>().ToList();
        }

        public void DeleteListObjects(Type type, string whereClause, bool retry = true, int retryCount = 0)
        {
            accessor.DeleteListObjects(type, whereClause, retry, retryCount);
        }

        public bool IsConnectorInUse(ParentConnectionString connector)
        {
            return accessor.IsConnectorInUse(connector);
        }

    }
}
