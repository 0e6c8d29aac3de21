/*
 * Treats a row as new only when its numeric primary key is above the MaxID of earlier runs, so
 * rows already sent are never updated. Prepare clears the counters and loads MaxID from the web
 * service, WhatDoINeedToDo inserts and counts rows above MaxID while noting their key, and Finish
 * makes the noted key the MaxID. setValues and reset set MaxID to zero.
 */
using System;
using System.Collections.Generic;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.TypeConverters;
using DataExtractionTool.Model;
using System.Xml.Serialization;
using DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers;
using System.Data;

namespace DataExtractionTool.Helpers.TransactionDataHandlers
{
    [TransactionData("Without changes (no previous send row will be altered)", "NoChanges", typeof(DataHandlerNoChangesUC), TransactionTypes.Incremental)]
    public class TransactionDataHandlerNoChanges : ParentTransactionDataHandler, ITransactionDataHandler
    {
        public long MaxID { get; set; }


        public string PrimaryKey { get; set; }

        private long maxIntFromData;
        private int NewRows = 0;
        public TypeRecord WhatDoINeedToDo(IDataReader reader)
        {

            // Convert.ToInt64 throws for DBNull or a non-numeric key; a key equal to MaxID is
            // skipped.
            if (Convert.ToInt64(reader[PrimaryKey]) > MaxID)
            {
                maxIntFromData = Convert.ToInt64(reader[PrimaryKey]);
                NewRows++;
                return TypeRecord.Insert;
            }
            return TypeRecord.Skip;
        }


        public DateTime Prepare(string extractionName, string DataSetname)
        {
            DateTime timeOfRun = DateTime.Now;
            // Each run counts its own new rows and its own highest key.
            NewRows = 0;
            maxIntFromData = 0;
            WebserviceController wc = new WebserviceController();
            // Arguments go in the order data set, key column, extraction name.
            MaxID = wc.getMyMaxID(DataSetname, PrimaryKey, extractionName);

            return timeOfRun;
        }

        public string ModifyQuery(string query, string dateWhereClause)
        {
            return query;
        }

        public void Finish()
        {
            // With no row inserted MaxID becomes 0, because Prepare cleared maxIntFromData; the
            // next Prepare reloads MaxID from the web service.
            MaxID = maxIntFromData;

        }

        public string getPrimaryKeyColumn()
        {
            return PrimaryKey;
        }

        /// <summary>
        /// Sets the key column and clears MaxID in one step.
        /// </summary>
        public void setValues(string Primarykey)
        {
            PrimaryKey = Primarykey;
            MaxID = 0;

        }

        public void reset()
        {
            MaxID = 0;
        }

        public List<String> GetAffectedNumberRowLog()
        {

            // Only the new-row count is real; the other two lines are fixed zeros.
            return new List<String> { "New rows: " + NewRows, "Update rows: 0", "Mix rows: 0" };
        }

    }
}
