/*
 * Returns every row as Mixed and leaves the query unchanged, so it neither filters nor decides
 * between insert and update itself; it only exposes the configured PrimaryKey column through
 * getPrimaryKeyColumn.
 */
using System;
using System.Collections.Generic;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.TypeConverters;
using DataExtractionTool.Model;
using System.Xml.Serialization;
using System.Data;
using DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers;

namespace DataExtractionTool.Helpers.TransactionDataHandlers
{
    [TransactionData("new rows with changes (based on primary key)", "PrimaryKey", typeof(DataHandlerPrimarykeyUC), TransactionTypes.Incremental)]
    public class TransactionDataHandlerPrimarykey : ParentTransactionDataHandler, ITransactionDataHandler
    {
        public string PrimaryKey { get; set; }

        public TypeRecord WhatDoINeedToDo(IDataReader reader)
        {
            return TypeRecord.Mixed;
        }

        public string getPrimaryKeyColumn()
        {
            return PrimaryKey;
        }

        public DateTime Prepare(string extractionName, string DataSetname)
        {
            // Loads no state; only the current time is returned as the run time.
            return DateTime.Now;
        }

        public string ModifyQuery(string query, string dateWhereClause)
        {
            return query;
        }

        /// <summary>
        /// Empty, like reset, because the handler keeps no state between runs.
        /// </summary>
        public void Finish()
        {


        }

        public void reset()
        {

        }


        public List<String> GetAffectedNumberRowLog()
        {
            // Fixed zero counts, as rows are not counted.
            return new List<String> { "New rows: 0", "Update rows: 0", "Mix rows: 0" };
        }
    }
}
