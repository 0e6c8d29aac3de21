/*
 * Marks every row for insertion, counts the rows of each run, and carries ReplaceQuery, which the
 * replacing SQLite writer reads in its prepare to build its identity table. No primary key is
 * tracked and the source query is left unchanged.
 */
using System;
using System.Collections.Generic;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.TypeConverters;
using DataExtractionTool.Model;
using System.Xml.Serialization;
using DataExtractionTool.Helpers;
using System.Data;
using System.Data.SqlTypes;
using DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers;

namespace DataExtractionTool.Helpers.TransactionDataHandlers
{
    [TransactionData("Replace data based on a query", "Query",typeof(DataHandlerQueryUC),TransactionTypes.Aggregated)]
    public class TransactionDataHandlerQuery : ParentTransactionDataHandler, ITransactionDataHandler
    {
        /// <summary>
        /// Not used inside this class; SQLiteReplace.prepare reads it through a cast of the
        /// handler.
        /// </summary>
        public string ReplaceQuery { get; set; }

        private int NewRows=0;


        /// <summary>
        /// Every row read counts as new; Prepare clears the counter, so each run counts its own.
        /// </summary>
        public TypeRecord WhatDoINeedToDo(IDataReader reader)
        {
            NewRows++;
            return TypeRecord.Insert;
        }




        public DateTime Prepare(string extractionName, string DataSetname)
        {
            NewRows = 0;
            // The current time is the run time; nothing is loaded.
            return DateTime.Now;
        }

        public string ModifyQuery(string query, string dateWhereClause)
        {

            return query;
        }

        public string getPrimaryKeyColumn()
        {
            // Empty because this handler tracks no key column.
            return string.Empty;
        }

        public void Finish()
        {

        }

        public void reset()
        {

        }

        public List<String> GetAffectedNumberRowLog()
        {

            // A single line, where the incremental handlers report three.
            return new List<String> { "New rows: " + NewRows };
        }
    }
}
