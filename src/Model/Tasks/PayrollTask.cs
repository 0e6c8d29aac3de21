/*
 * Imports journal lines from delimited files in a folder into the connected database, one
 * stored-procedure call per line. Execute picks the batch number, lists files matching
 * SearchPattern directly in FolderPath, sets up the stored procedure and passes each file to
 * HandleFile. HandleFile runs HandleLine on every line, then copies a file with errors to the
 * error path next to an error log, deletes a file whose lines all failed once that copy succeeds,
 * and moves any file with an imported line to MovePath. Failures are written through AddMessageLog
 * rather than thrown, so the base Finish finds them when it checks the logs.
 */
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Model.Tasks.Temporary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using DataExtractionTool.Controller;
using DataExtractionTool.Model.Connectors;

namespace DataExtractionTool.Model.Tasks
{
    public class PayrollTask : BaseTask
    {
        [ShowProperty(true)]
        [MailTreelist]
        public string FolderPath { get; set; }

        [MailTreelist]
        public string SearchPattern { get; set; }

        /// <summary>
        /// Field delimiter passed to ReadCsv for every file.
        /// </summary>
        [MailTreelist]
        public char Separator { get; set; }

        /// <summary>
        /// Files with at least one imported line end up here with a timestamp prefix; the folder is
        /// created if missing.
        /// </summary>
        [MailTreelist]
        public string MovePath { get; set; }

        [MailTreelist]
        public string BatchName { get; set; }

        /// <summary>
        /// Exact format for the first field of each line; blank means "dd MM yyyy".
        /// </summary>
        public string DateFormat { get; set; }

        public PayrollTask()
        {
            ShouldSendMail = true;
        }

        /// <summary>
        /// Stores the mapping name from the connector's ConnectorAttribute before the task is saved
        /// so LoadOthers can rebuild the connector, then saves the connector under this task's
        /// GUID; First throws if the connector type lacks the attribute.
        /// </summary>
        public override void Save()
        {
            if (Connector != null)
            {
                var attri = (ConnectorAttribute)Connector.GetType().GetCustomAttributes(typeof(ConnectorAttribute), true).First();
                ConnectorMapping = attri.MappingName;
            }
            base.Save();
            if (Connector != null)
            {
                var parentConnector = (ParentConnector)Connector;
                parentConnector.TaskID = UniqueTaskID;
                parentConnector.Save();
            }
        }

        public override void Execute()
        {
            base.Execute();
            // A previous run flagged as errored keeps the same batch number so that batch is run
            // again; otherwise a new batch starts.
            if (!HadErrorLastRun)
            {
                BatchNumber++;
            }
            else
            {
                AddMessageLog(this, "Restarting PayrollTask of same batch again!");
            }
            AddMessageLog(this, "Locating files in folders");
            // A missing folder ends the run after logging, with no file work.
            if (!Directory.Exists(FolderPath))
            {
                AddMessageLog(this, "Specified folder doesn't exists: " + FolderPath);
                return;
            }
            // Only files directly in FolderPath are read; subfolders are ignored.
            var eFiles = Directory.EnumerateFiles(FolderPath, SearchPattern, SearchOption.TopDirectoryOnly);
            AddMessageLog(this, "Finished locating files");
            // Runs before the empty check, so the procedure is set up even when no file matches.
            PayrollTaskController.GetInstance().CreateStoredProcedure(Connector);
            if (!eFiles.Any())
            {
                // Suppresses the report mail for this run when nothing matched.
                ShouldSendMail = false;
                AddMessageLog(this, "No files to found loop through!");
                return;
            }

            AddMessageLog(this, "Starting looping through files and lines!");

            var sett = LocalStorageController.GetInstance().GetApplicationSettings();
            var dateFor = (String.IsNullOrWhiteSpace(DateFormat)) ? "dd MM yyyy" : DateFormat;

            foreach (var file in eFiles)
            {
                HandleFile(file, dateFor, sett);
            }
            AddMessageLog(this, "Finished looping through files and lines!");
        }

        /// <summary>
        /// Clears the error flag after the base has recorded and mailed the result, so the stored
        /// task begins its next Prepare and Execute with the flag cleared, and raises the status
        /// event once more after that save.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            HadErrorLastRun = false;
            Save();
            OnTaskStatusChanged();
        }

        protected void HandleFile(string file, string dateFormat, ApplicationSettings settings)
        {
            var csvFile = PayrollTaskController.GetInstance().ReadCsv(file, Separator);
            AddMessageLog(this, $"File: {file} has {csvFile.Count} lines.");

            // Keys are zero-based line positions, used later to number lines in the error log.
            var pResults = new Dictionary<int, PayrollLineResult>();
            for (int i = 0; i < csvFile.Count; i++)
            {
                var line = csvFile[i];
                var lineResult = HandleLine(dateFormat, line);
                pResults.Add(i, lineResult);
            }
            var hadErrors = pResults.Any(x => x.Value.HadError);
            // For a file with no lines Any is false and All is true, so it is neither copied,
            // deleted nor moved.
            var allErrors = pResults.All(l => l.Value.HadError);

            if (hadErrors)
            {
                // One timestamp is shared so the copied file and its error log carry the same
                // prefix.
                var date = DateTime.Now;
                var succes = CopyFileToErrorPath(file, settings, date);
                CreateLogForErrors(file, pResults, settings, date);

                // The original is deleted only when no line was imported and a copy exists in the
                // error path.
                if (allErrors && succes)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception e)
                    {
                        AddMessageLog(this, new LogEventArgs("Error deleting original file", e, false));
                    }
                }
            }

            // A file with at least one imported line is moved even if some lines failed; those
            // lines stay recorded in the error copy and log.
            if (!allErrors)
            {
                MoveFileOnCompletion(file);
            }

        }

        /// <summary>
        /// Reads fields 0 to 3, 9 and 10 of the line, so a line with fewer than eleven fields
        /// fails; any exception becomes a failed result carrying the log record just added.
        /// </summary>
        protected PayrollLineResult HandleLine(string dateFormat, string[] line)
        {
            try
            {
                var parameters = new List<SqlParameter>();

                // A value that does not match dateFormat exactly throws and fails the line.
                var txDate = DateTime.ParseExact(line[0], dateFormat, CultureInfo.CurrentCulture);
                var desc = line[1];
                var reference = line[2];
                // double.Parse also uses the current culture, so the decimal separator must match
                // the machine.
                var amount = double.Parse(line[3]);
                //skipping other parameters
                var account = line[9];
                var debitC = line[10];

                parameters.Add(new SqlParameter() { ParameterName = "@BatchName", SqlDbType = SqlDbType.VarChar, Value = BatchName });
                parameters.Add(new SqlParameter() { ParameterName = "@Account", SqlDbType = SqlDbType.VarChar, Value = account });
                parameters.Add(new SqlParameter() { ParameterName = "@TxDate", SqlDbType = SqlDbType.Date, Value = txDate });
                parameters.Add(new SqlParameter() { ParameterName = "@Description", SqlDbType = SqlDbType.VarChar, Value = desc });
                parameters.Add(new SqlParameter() { ParameterName = "@Reference", SqlDbType = SqlDbType.VarChar, Value = reference });
                parameters.Add(new SqlParameter() { ParameterName = "@project", SqlDbType = SqlDbType.Int, Value = 0 });
                parameters.Add(new SqlParameter() { ParameterName = "@ClearBatch", SqlDbType = SqlDbType.Bit, Value = 0 });

                // Only a field of exactly "Y" books the amount as debit; any other value books it
                // as credit, e.g. amount 150.5 with "N" sends DebitA 0 and CreditA 150.5.
                if (debitC == "Y")
                {
                    parameters.Add(new SqlParameter() { ParameterName = "@DebitA", SqlDbType = SqlDbType.Float, Value = amount });
                    parameters.Add(new SqlParameter() { ParameterName = "@CreditA", SqlDbType = SqlDbType.Float, Value = 0 });
                }
                else
                {
                    parameters.Add(new SqlParameter() { ParameterName = "@DebitA", SqlDbType = SqlDbType.Float, Value = 0 });
                    parameters.Add(new SqlParameter() { ParameterName = "@CreditA", SqlDbType = SqlDbType.Float, Value = amount });
                }

                PayrollTaskController.GetInstance().ExecuteQuery("_as_sp_ImportJrnlBatchLines", Connector, CommandType.StoredProcedure, parameters.ToArray());

            }
            catch (Exception e)
            {
                AddMessageLog(this, new LogEventArgs("Error handling line!", e));
                // Logs.Last() is the record AddMessageLog added on the line above.
                return new PayrollLineResult(Logs.Last());
            }

            return new PayrollLineResult();
        }

        protected bool CopyFileToErrorPath(string file, ApplicationSettings settings, DateTime errorDateTime)
        {
            AddMessageLog(this, "Copying " + file + " to error path");
            // Falls back to the fixed folder when the settings give no error path.
            var errorPath = PathHelper.GetPathOrDefaultFromConstants(settings.PayrollErrorPath, @"C:\Payroll\Error\");
            try
            {
                // Creating the folder here also lets CreateLogForErrors, which runs next, write
                // into it.
                Directory.CreateDirectory(errorPath);
                // The copy is named with a 14-digit yyyyMMddHHmmss prefix before the original
                // name, e.g. pay.csv becomes that timestamp followed by pay.csv.
                var newName = Path.Combine(errorPath, errorDateTime.ToString("yyyyMMddHHmmss") + Path.GetFileName(file));
                File.Copy(file, newName);
            }
            catch (Exception e)
            {
                AddMessageLog(this, new LogEventArgs("Error during copying file to error path!", e, false));
                // False stops HandleFile from deleting the original.
                return false;
            }
            AddMessageLog(this, "Copying file to error path completed!");
            return true;
        }

        protected void MoveFileOnCompletion(string file)
        {
            AddMessageLog(this, "Moving file: " + file);
            try
            {
                Directory.CreateDirectory(MovePath);
                // Uses the current time, not the error timestamp, as the name prefix.
                var newName = Path.Combine(MovePath, DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetFileName(file));
                File.Move(file, newName);
            }
            catch (Exception e)
            {
                AddMessageLog(this, new LogEventArgs("Error during moving file!", e));
                return;
            }
            AddMessageLog(this, "Moving file completed!");
        }

        protected void CreateLogForErrors(string file, Dictionary<int, PayrollLineResult> lineResults, ApplicationSettings settings, DateTime errorDateTime)
        {
            AddMessageLog(null, "Creating error log file");

            var newFile = new StringBuilder();
            newFile.AppendLine("Error file for: " + Path.GetFileName(file));
            foreach (var result in lineResults.Where(l => l.Value.HadError))
            {
                // Turns the zero-based key into a one-based line number, e.g. key 0 is written as
                // Line: 1.
                var lineNr = result.Key + 1;
                var error = result.Value.LogRecord.Message + " " + result.Value.LogRecord.InnerMessage;

                newFile.AppendLine($"Line: {lineNr}, Message: {error}");
            }

            var errorPath = PathHelper.GetPathOrDefaultFromConstants(settings.PayrollErrorPath, @"C:\Payroll\Error\");

            // The log name is the timestamp, then _ERRORS_, the original file name and .log,
            // inside the error folder.
            var saveFile = Path.Combine(errorPath, errorDateTime.ToString("yyyyMMddHHmmss")) + "_ERRORS_" + Path.GetFileName(file) + ".log";
            try
            {
                File.WriteAllText(saveFile, newFile.ToString());
            }
            catch (Exception e)
            {
                AddMessageLog(null, new LogEventArgs("Error saving error log file", e, false));
                return;
            }
            AddMessageLog(null, "Error log file has been created!");

        }

    }
}
