using System;
using System.Collections.Generic;

namespace DataExtractionTool.Helpers.SQLiteLocalDatabases
{
	/// <summary>
	/// creates and updates the local tables step by step
	/// for any updates in DB table content of tables is
	/// not going to be deleted 
	/// </summary>
	public class CreateSQLiteTableContent
	{

		readonly SQLiteLocalAccessor accesor;
		int version;

		/// <summary>
		/// reads the current version of the database
		/// </summary>
		/// <param name="accesor">a db connector accesor</param>
		public CreateSQLiteTableContent(SQLiteLocalAccessor accesor)
		{
			this.accesor = accesor;
			// The version is read once here and kept in the field. Each step updates the field
			// itself, so the next step in the same call sees the new value without reading the
			// settings again.
			this.version = GetVersion();
		}


		/// <summary>
		/// runs a series of number of update to the database so we
		/// can update your database with new changes 
		/// </summary>
		public void runUpdates()
		{
			// Each step runs only when the version equals the value the step before it leaves,
			// then raises it by one, so a single call walks any stored version up to 22 in order.
			// A new step has to go at the end, check for 22 and set 23. Reordering or skipping
			// steps would stop the chain at the first gap.
			FirstRunEver();
			update1();
			update2();
			update3();
			update4();
			update5();
			update6();
			update7();
			update8();
			update9();
			update10();
			update11();
			updateRestoreTask();
			RemoveFieldSqlConnection();
			AddTimeoutToEndpoint();
			AddODBC();
			AddUniqueID();
			AddPayrollTasks();
			AddUpdateFilesTask();
			AddDateFormatToPayrollTasks();
			AddEncryptedSettingsToEndpoint();
			AddTaskIDToSMOSQL();
		}

		/// <summary>
		/// returns 0 when the settings table does not exist yet,
		/// otherwise the stored database version
		/// </summary>
		/// <returns></returns>
		private int GetVersion()
		{

			// A missing ApplicationSettings table is treated as a brand new database. That table
			// is created first in FirstRunEver, so its absence means no step has ever run.
			if(!accesor.DoesTableExists("ApplicationSettings",true))
			{
				return 0;
			}
			else
			{
				// This reads the version through the settings controller, which depends on the
				// ApplicationSettings table existing. That is why the table check comes first.
				return Controller.LocalStorageController.GetInstance().GetApplicationSettings().DBVersion;
			}

			
		}

		
		/// <summary>
		/// this method is for the first ever run of the program
		/// so all task table wil be craeted and all internal varibals
		/// </summary>
		private void FirstRunEver()
		{
			// This step runs only at version 0. ApplicationSettings is added first, so the
			// settings can be read and saved at the end of this step.
			if(version == 0)
			{

				List<string> commands = new List<string>(50);



				commands.Add(@"Create table ApplicationSettings
							(
								ID					integer Primary Key AUTOINCREMENT,
								CreationDate		DateTime,
								UpdateDate			DateTime,
								Key					varchar(255),
								Value				varchar(255)								
							)
							");

				commands.Add(@"Create table ExtractionTask
							(
								ID					integer Primary Key AUTOINCREMENT ,
								CreationDate		DateTime,
								UpdateDate			DateTime,
								Name				varchar(255),
								LastRunDateTime		DateTime,
								SetName				varchar(255),
								BatchNumber			int,
								HadErrorLastRun		boolean,
								DidCreateFileForUpload	boolean,
								Query				varchar,
								DateWhereClause		varchar,
								IsRunning			boolean,
								ValidQuery			boolean,
								ReplaceCriteria		varchar(255),
								handlerMapping		varchar(255),
								ConnectorMapping	varchar(255),
								type				int,
								HasAllColumnsAsServer boolean,
								DataTypesMatchesServer boolean,
								MailTemplate		bigint,
								RunDaily			boolean
							)
							");

				commands.Add(@"Create table ConnectionSQL
							(
								ID					integer Primary Key AUTOINCREMENT,						
								SQLServerCon		bigint,	
								TaskID				varchar,	
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				commands.Add(@"Create table OracleSQL
							(
								ID					integer Primary Key AUTOINCREMENT,						
								OracleCon			bigint,	
								TaskID				varchar,	
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				commands.Add(@"Create table ExcelReader 
							(
								ID					integer Primary Key AUTOINCREMENT,
								ExcelCon			bigint,	
								TaskID				varchar,	
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				commands.Add(@"Create table AccessSQL
							(
								ID					integer Primary Key AUTOINCREMENT,						
								AccesCon			bigint,	
								TaskID				varchar,	
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				commands.Add(@"Create table TransactionDataHandlerNoChanges
							(
								ID					integer Primary Key AUTOINCREMENT,
								TaskID				varchar,		
								maxID				bigint,
								PrimaryKey			varchar(255),
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table TransactionDataHandlerDateColumns
							(
								ID					integer Primary Key AUTOINCREMENT,
								TaskID				varchar,		
								PrimaryKey			varchar(255),						
								DateCreatedCol		varchar(255),
								DateModifiedCol		varchar(255),
								LastRun				DateTime,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				// All commands run before the version is saved. If one throws, the version stays
				// at 0 and this whole step runs again on the next start.
				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}

				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 1;
				// This keeps the in-memory version in step with the stored one, so update1 runs
				// next in the same runUpdates call.
				this.version = 1;
				settings.Save();

			}
		}



		//then for each new db content we need to head on
		//we make seperate handle so the task tables can be cleand
		//done once

		
		private void update1()
		{
			// This fires only when FirstRunEver has just finished or an earlier run stopped at
			// version 1.
			if(version==1)
			{
				List<string> commands = new List<string>();


				// These tables are created in a separate step from FirstRunEver, so a database
				// first built at version 1 receives them here on the next start.
				commands.Add(@"Create table TransactionDataHandlerPrimarykey
							(
								ID					integer Primary Key AUTOINCREMENT,								
								PrimaryKey			varchar(255),
								TaskID				varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table TransactionDataHandlerQuery
							(
								ID					integer Primary Key AUTOINCREMENT,		
								ReplaceQuery		varchar,
								TaskID				varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table OracleConnectionString
							(
								ID					integer Primary Key AUTOINCREMENT,
								ServerName			varchar(255),
								DatabaseName		varchar(255),
								UserName			varchar(255),
								Password			varchar(255),	
								WasTestedSuccesfully	boolean,								
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table SQLServerConnectionStrings
							(
								ID					integer Primary Key AUTOINCREMENT,
								ServerName			varchar(255),
								DatabaseName		varchar(255),
								RestoreName			varchar,
								UserName			varchar(255),
								Password			varchar(255),
								WasTestedSuccesfully	boolean,
								WAmode				boolean,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table ExcelConnectionString
							(
								ID					integer Primary Key AUTOINCREMENT,
								FilePath			varchar(255),
								UserName			varchar(255),
								Password			varchar(255),	
								WasTestedSuccesfully	boolean,							
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table AccessConnectionString
							(
								ID					integer Primary Key AUTOINCREMENT,
								FilePath			varchar(255),
								UserName			varchar(255),
								Password			varchar(255),
								WasTestedSuccesfully	boolean,								
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 2;
				this.version = 2;
				settings.Save();
			}
		}

		//update 2 creates mail template
		private void update2()
		{
			if(version==2)
			{
				List<string> commands = new List<string>();

				commands.Add(@"Create table MailTemplate
							(
								ID					integer Primary Key AUTOINCREMENT,
								MailTo				varchar,
								Subject				varchar,
								Body				varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 3;
				this.version = 3;
				settings.Save();
			}
		}

		/// <summary>
		/// altering extration task with server sync field
		/// </summary>
		private void update3()
		{
			if(version==3)
			{
				List<string> commands = new List<string>();

				// Extraction tasks that already existed get NULL in SyncWithServer.
				commands.Add(@"ALTER table ExtractionTask
							  ADD  COLUMN  SyncWithServer boolean
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 4;
				this.version = 4;
				settings.Save();
			}
		}

		/// <summary>
		/// adding sql management objects
		/// </summary>
		private void update4()
		{
			if(version==4)
			{
				List<string> commands = new List<string>();

				commands.Add(@"Create table SMOSQL
							(
								ID					integer Primary Key AUTOINCREMENT,					
								SMOConnection		bigint,	
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				commands.Add(@"Create table SMOConnection
							(
								ID					integer Primary Key AUTOINCREMENT,
								ServerName			varchar(255),
								DatabaseName		varchar(255),
								UserName			varchar(255),
								Password			varchar(255),
								WasTestedSuccesfully	boolean,
								WAmode				boolean,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 5;
				this.version = 5;
				settings.Save();
			}
		}

		/// <summary>
		/// adding the poll settings table
		/// </summary>
		private void update5()
		{
			if(version==5)
			{
				List<string> commands = new List<string>();

				commands.Add(@"Create table PollSettings
							(
								ID					integer Primary Key AUTOINCREMENT,
								AllowPolling		boolean,					
								AllowInserts		boolean,	
								AllowUpdate			boolean,
								AllowDelete			boolean,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 6;
				this.version = 6;
				settings.Save();
			}
		}




		/// <summary>
		/// only raises the version, there are no table changes
		/// </summary>
		private void update6()
		{
			if(version==6)
			{
				// The command list is left empty, so this step only moves the version from 6 to
				// 7 and changes no table.
				List<string> commands = new List<string>();

				

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 7;
				this.version = 7;
				settings.Save();
			}
		}

		/// <summary>
		/// adding the evolution database flag to sql connections
		/// </summary>
		private void update7()
		{
			if(version==7)
			{
				List<string> commands = new List<string>();

				// SMOSQL gets the flag here too, while SMOConnection only receives it in the next
				// step. That is why update8 alters SMOConnection alone.
				commands.Add(@"ALTER table SQLServerConnectionStrings
							  ADD  COLUMN  EvolutionDatabase bool
					");

				commands.Add(@"ALTER table SMOSQL
							  ADD  COLUMN  EvolutionDatabase bool
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 8;
				this.version = 8;
				settings.Save();
			}
		}

		/// <summary>
		/// adding the evolution database flag to the SMO connection
		/// </summary>
		private void update8()
		{
			if(version==8)
			{
				List<string> commands = new List<string>();

				commands.Add(@"ALTER table SMOConnection
							  ADD  COLUMN  EvolutionDatabase bool
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 9;
				this.version = 9;
				settings.Save();
			}
		}

		/// <summary>
		/// adding backup task table, and log record table and restore table
		/// </summary>
		private void update9()
		{
			if(version==9)
			{
				List<string> commands = new List<string>();

				commands.Add(@"Create table BackupTask
							(
								ID					integer Primary Key AUTOINCREMENT,
								Name				varchar,
								BatchNumber			int,
								ConnectorMapping	varchar,
								FTPSettings			integer,
								ZipName				varchar,
								PasswordProtect		boolean,
								DidCreateFileForUpload	boolean,
								MailTemplate		bigint,
								UploadUsingFTP		boolean,
								IsRunning			boolean,
								LastRunDateTime		DateTime,
								HadErrorLastRun		boolean,
								UniqueTaskID		varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table FTPSettings
							(
								ID					integer Primary Key AUTOINCREMENT,
								Name				varchar,
								Address				varchar,
								Username			varchar,
								Password			varchar,
								Location			varchar,
								Port				integer,
								PassiveMode			boolean,
								Timeout				integer,
								Filename			varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"Create table LogRecord
							(
								ID					integer Primary Key AUTOINCREMENT,
								TaskID				varchar,
								BatchNumber			int,						
								Status				varchar(255),
								Error				boolean,
								Message				varchar,
								InnerMessage		varchar,
								TimeOfRecord		DateTime,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)");

				commands.Add(@"Create table RestoreTask
							(
								ID					integer Primary Key AUTOINCREMENT,
								Name				varchar,
								BatchNumber			int,
								ConnectorMapping	varchar,
								FTPSettings			integer,
								MailTemplate		bigint,
								IsRunning			boolean,
								LastRunDateTime		DateTime,
								HadErrorLastRun		boolean,
								UniqueTaskID		varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 10;
				this.version = 10;
				settings.Save();
			}
		}

		/// <summary>
		/// adding the enabled flag to the tasks and enabling all existing ones
		/// </summary>
		private void update10()
		{
			if(version==10)
			{
				List<string> commands = new List<string>();

				// The ALTER commands must come before the UPDATE commands below, because the
				// Enabled columns have to exist before they can be set.
				commands.Add(@"ALTER table BackupTask
							  ADD  COLUMN Enabled bool
					");
				commands.Add(@"ALTER table BackupTask
							ADD  COLUMN Subfolder varchar
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN Enabled bool
					");
				commands.Add(@"ALTER table ExtractionTask
							  ADD  COLUMN Enabled bool
					");
				// Rows that already existed get NULL in the new Enabled column. Setting every row
				// to 1 keeps existing backup, restore and extraction tasks enabled after the
				// upgrade.
				commands.Add(@"UPDATE BackupTask SET Enabled = 1");
				commands.Add(@"UPDATE RestoreTask SET Enabled = 1");
				commands.Add(@"UPDATE ExtractionTask SET Enabled = 1");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 11;
				this.version = 11;
				settings.Save();
			}
		}


		/// <summary>
		/// adding the endpoint table and linking it to tasks and settings
		/// </summary>
		private void update11()
		{
			if(version==11)
			{
				List<string> commands = new List<string>();

				commands.Add(@"Create table Endpoint
							(
								ID					integer Primary Key AUTOINCREMENT,
								EndpointName		varchar,								
								EndpointAddress		varchar,
								Username			varchar,
								Password			varchar,
								SSL					boolean,
								EndpointsUsages		varchar,
								UniqueKey			varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
					");

				commands.Add(@"ALTER table ExtractionTask
							  ADD  COLUMN  Endpoint integer
					");

				commands.Add(@"ALTER table PollSettings
							  ADD  COLUMN  Endpoint integer
					");

				commands.Add(@"ALTER table BackupTask
							  ADD  COLUMN  Endpoint integer
					");

				// ApplicationSettings gains an Endpoint column here, and existing settings rows
				// hold NULL in it.
				commands.Add(@"ALTER table ApplicationSettings
							  ADD  COLUMN  Endpoint integer
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}

				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 12;
				this.version = 12;
				settings.Save();
			}
		}



		/// <summary>
		/// adding endpoint and download fields to the restore task
		/// </summary>
		private void updateRestoreTask()
		{
			if(version==12)
			{
				List<string> commands = new List<string>();

				// All of these columns start as NULL for restore tasks that already exist. Nothing
				// is filled in for them.
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  Endpoint integer
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  Filename varchar
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  Subfolder varchar
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  DownloadUsingFTP boolean
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  ReceivedBytes BIGINT
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  DidDownload boolean
					");
				commands.Add(@"ALTER table RestoreTask
							  ADD  COLUMN  Query varchar
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}

				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 13;
				this.version = 13;
				settings.Save();
			}
		}

		/// <summary>
		/// there is obvioulsu change in defination we need to ignore created sql connection as well just for the fields changed
		/// </summary>
		private void RemoveFieldSqlConnection()
		{
			// The table is rebuilt instead of altered in place. The temporary table holds every
			// column except RestoreName, the rows are copied into it, the old table is dropped,
			// and the new one takes the old name.
			if(version==13)
			{


				List<string> commands = new List<string>();

				// The column list here must match the SELECT list in the next command in both
				// count and order, because the INSERT names no target columns.
				commands.Add(@"CREATE TABLE temp_sql_connection (
							ID	integer PRIMARY KEY AUTOINCREMENT,
							ServerName	varchar(255),
							DatabaseName	varchar(255),
							UserName	varchar(255),
							Password	varchar(255),
							WasTestedSuccesfully	boolean,
							WAmode	boolean,
							CreationDate	DateTime,
							UpdateDate	DateTime,
							EvolutionDatabase	bool
							)
					");

				// The ID values are copied as they are, so any row that refers to a connection by
				// its ID still finds the same connection after the rebuild.
				commands.Add(@"INSERT INTO temp_sql_connection SELECT ID,ServerName,DatabaseName,UserName,Password,WasTestedSuccesfully,WAmode,CreationDate,UpdateDate,EvolutionDatabase FROM SQLServerConnectionStrings;");

				// The drop must come after the copy and before the rename, because the rename
				// needs the old name to be free.
				commands.Add(@"DROP TABLE SQLServerConnectionStrings;");

				commands.Add(@"ALTER TABLE temp_sql_connection RENAME TO SQLServerConnectionStrings");

				// IsRestore is added after the rename, so every existing connection starts with
				// NULL in it.
				commands.Add(@"ALTER table SQLServerConnectionStrings
							  ADD  COLUMN  IsRestore boolean
					");


				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 14;
				this.version = 14;
				settings.Save();
			}
		}


		/// <summary>
		/// adding endpoint timeout field and giving it a value
		/// </summary>
		private void AddTimeoutToEndpoint()
		{
			if(version==14)
			{
				List<string> commands = new List<string>();

				// The column is BIGINT because the value set below is 9000000000, which is larger
				// than the 32-bit integer maximum of 2147483647.
				commands.Add(@"ALTER table Endpoint
							  ADD  COLUMN  Timeout BIGINT
					");
				// Existing endpoints would otherwise have a NULL timeout. This sets one value for
				// every row already present. Endpoints added later are not covered by this
				// statement.
				commands.Add(@"UPDATE Endpoint SET Timeout = 9000000000");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 15;
				this.version = 15;
				settings.Save();
			}
		}
		

			/// <summary>
		/// adding the odbc tables and extra extraction task fields
		/// </summary>
		private void AddODBC()
		{
			if(version==15)
			{
				List<string> commands = new List<string>();

				commands.Add(@"Create table ODBCReader
							(
								ID					integer Primary Key AUTOINCREMENT,
								TaskID				varchar,						
								ODBCConString		bigint,	
								CreationDate		DateTime,
								UpdateDate			DateTime
							)
							");

				commands.Add(@"Create table ODBCConnectionString
							(
								ID					integer Primary Key AUTOINCREMENT,
								ConnectionString	varchar(255),
								UserName			varchar(255),
								Password			varchar(255),	
								WasTestedSuccesfully	boolean,						
								CreationDate		DateTime,
								UpdateDate			DateTime,
								EvolutionDatabase	bool
							)
					");
				 

				commands.Add(@"ALTER table ExtractionTask
							ADD  COLUMN Subfolder varchar
					");

				commands.Add(@"ALTER table ExtractionTask
							ADD  COLUMN WebRequestLocation varchar
					");

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 16;
				this.version = 16;
				settings.Save();
			}
		}


		/// <summary>
		/// the server ID will get moved to here
		/// </summary>
		private void AddUniqueID()
		{
			if(version==16)
			{
				List<string> commands = new List<string>();

				// This checks for the column before adding it, so the step does not try to add
				// UniqueTaskID when ExtractionTask already has that column.
				if(!accesor.ColumnExists("ExtractionTask","UniqueTaskID",true))
				{
					commands.Add(@"ALTER table ExtractionTask
							  ADD  COLUMN  UniqueTaskID	varchar
					");
				}

				

				// When the column already exists, the list is empty. The loop then does nothing
				// and only the version is raised.
				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}

				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 17;
				this.version = 17;
				settings.Save();
			}
		}


		/// <summary>
		/// adding the payroll task table
		/// </summary>
		private void AddPayrollTasks()
		{
			if(version==17)
			{
				List<string> commands = new List<string>();

				// PayrollTask is created with the columns that the other task tables only gained
				// through later ALTER steps, such as Enabled, Endpoint and UniqueTaskID.
				commands.Add(@"Create table PayrollTask
							(
								ID					integer Primary Key AUTOINCREMENT,
								Name				varchar,
								BatchNumber			int,
								ConnectorMapping	varchar,
								MailTemplate		bigint,
								IsRunning			boolean,
								LastRunDateTime		DateTime,
								HadErrorLastRun		boolean,
								UniqueTaskID		varchar,
								CreationDate		DateTime,
								UpdateDate			DateTime,
								Enabled				bool,
								Endpoint			integer,
								MovePath			varchar,
								FolderPath			varchar,
								SearchPattern		varchar,
								Separator			char,
								BatchName			varchar								
							)
					");

				

				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 18;
				this.version = 18;
				settings.Save();
			}
		}


		/// <summary>
		/// adding the mail template for the update files task to the poll settings
		/// </summary>
		private void AddUpdateFilesTask()
		{
			if(version==18)
			{
				List<string> commands = new List<string>();

				commands.Add(@"ALTER table PollSettings
							  ADD  COLUMN  UpdateFileTaskMailTemplate bigint
					");
				
				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 19;
				this.version = 19;
				settings.Save();
			}
		}


		/// <summary>
		/// theactual date format will be placed here
		/// </summary>
		private void AddDateFormatToPayrollTasks()
		{
			if(version==19)
			{
				List<string> commands = new List<string>();

				// Existing payroll tasks hold NULL in DateFormat until they are saved again.
				commands.Add(@"ALTER table PayrollTask
							  ADD  COLUMN  DateFormat varchar
					");
				
				foreach(string command in commands)
				{
					accesor.RunQuery(command,true);
				}
				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 20;
				this.version = 20;
				settings.Save();
			}
		}


		/// <summary>
		/// adding the encrypted settings field to the endpoint
		/// </summary>
		private void AddEncryptedSettingsToEndpoint()
		{
			if(version==20)
			{
				// This step runs a single statement directly instead of building a command list.
				string command = @"ALTER table Endpoint ADD COLUMN EncryptedSettingsData varchar";
				
				
				accesor.RunQuery(command,true);

				
				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 21;
				this.version = 21;
				settings.Save();
			}
		}


		/// <summary>
		/// adding the task link to the SMO connector, which every other connector table has
		/// </summary>
		private void AddTaskIDToSMOSQL()
		{
			if(version==21)
			{
				// Version 22 is the last one reached in runUpdates. A database that is already at
				// 22 passes through every step unchanged.
				if(!accesor.ColumnExists("SMOSQL","TaskID",true))
				{
					accesor.RunQuery(@"ALTER table SMOSQL ADD COLUMN TaskID varchar",true);
				}

				//then we save to the database the current work version
				var settings = Controller.LocalStorageController.GetInstance().GetApplicationSettings();
				settings.DBVersion = 22;
				this.version = 22;
				settings.Save();
			}
		}


	}
}
