/*
 * Classifies each source row as insert, update or skip by comparing its date columns with the last
 * run time, and adds a date filter to the source query. A run calls Prepare, which records the
 * start time and, unless LastRun holds the reset marker, loads LastRun from the web service;
 * ModifyQuery then writes LastRun into the where clause, WhatDoINeedToDo classifies rows, and
 * Finish moves the start time into LastRun. reset puts back the marker, one second after
 * DateTime.MinValue, so the next Prepare keeps it and ModifyQuery raises it to the SQL Server
 * minimum.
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
    /// <summary>
    /// Shared base of the handlers; it adds only a TaskID Guid to BaseModel.
    /// </summary>
    public class ParentTransactionDataHandler : BaseModel
    {
        public Guid TaskID { get; set; }


    }
    [TransactionData("Based on Date columns", "DateColumns", typeof(DataHandlerDateColumnsUC), TransactionTypes.Incremental)]
    public class TransactionDataHandlerDateColumns : ParentTransactionDataHandler, ITransactionDataHandler
    {
        /// <summary>
        /// Start time from Prepare, kept until Finish; rows changed after the run started therefore
        /// have later dates and are caught next run.
        /// </summary>
        private DateTime timeOfRun;
        public string DateCreatedCol { get; set; }
        public string DateModifiedCol { get; set; }
        public string PrimaryKey { get; set; }
        public DateTime LastRun { get; set; }

        /// <summary>
        /// Creation after LastRun wins over modification; the creation column must hold DateTime
        /// values, as a DBNull fails the cast, while an empty modification date means not modified.
        /// </summary>
        public TypeRecord WhatDoINeedToDo(IDataReader reader)
        {

            if (DateTime.Compare(LastRun, (DateTime)reader[DateCreatedCol]) < 0)
                return TypeRecord.Insert;
            // A blank DateModifiedCol name turns off the update check, and the is-pattern sends
            // DBNull or non-DateTime values to Skip instead of throwing.
            if ((!String.IsNullOrWhiteSpace(DateModifiedCol)) && reader[DateModifiedCol] is DateTime modified && DateTime.Compare(LastRun, modified) < 0)
                return TypeRecord.Update;
            return TypeRecord.Skip;
        }


        public DateTime Prepare(string extractionName, string DataSetname)
        {

            // Taken before the web service call, so it marks the start of the run.
            timeOfRun = DateTime.Now;
            DateTime todefault = DateTime.MinValue;
            todefault = todefault.AddSeconds(1);
            // MinValue plus one second is the marker reset writes; when LastRun equals it the
            // stored last run is not fetched.
            if (LastRun.CompareTo(todefault) == 0)
            {
                return timeOfRun;
            }
            WebserviceController wc = new WebserviceController();
            LastRun = wc.getMyLastRunDateTime(extractionName, DataSetname);

            return timeOfRun;
        }

        public string ModifyQuery(string query, string dateWhereClause)
        {
            string lastRunformatted;
            string lastRunformattedwithCast;
            SqlDateTime d = SqlDateTime.MinValue;

            // A SQL Server datetime cannot be earlier than SqlDateTime.MinValue, so a smaller
            // LastRun, such as the reset marker, is raised to it before formatting and stays
            // raised for WhatDoINeedToDo.
            if (d.Value > LastRun)
            {
                d = SqlDateTime.MinValue;
                LastRun = d.Value;
            }
                
            // Only the date part is written, so a LastRun at 14:30 becomes 00:00:00 of that day
            // and earlier rows from that day pass the filter again; WhatDoINeedToDo still compares
            // the full time.
            lastRunformatted = (LastRun.Date).ToString("yyyy-MM-dd HH:mm:ss");
            lastRunformattedwithCast = string.Format("CAST('{0}' as datetime)", lastRunformatted);
            if (!String.IsNullOrWhiteSpace(dateWhereClause))
            {
                // Both placeholders get the same cast literal; a clause holding only {1}, or
                // neither placeholder, is dropped and the query returns unchanged.
                if (dateWhereClause.Contains("{0}") && dateWhereClause.Contains("{1}"))
                    dateWhereClause = string.Format(dateWhereClause, lastRunformattedwithCast, lastRunformattedwithCast);
                else if (dateWhereClause.Contains("{0}"))
                    dateWhereClause = string.Format(dateWhereClause, lastRunformattedwithCast);
                else
                    return query;
                // Joined with a single space, so the clause text itself must carry its WHERE or
                // AND keyword.
                query = query
                        + " " + dateWhereClause;
                return query;
            }
            return query;

        }

        public string getPrimaryKeyColumn()
        {
            return PrimaryKey;
        }

        public void Finish()
        {
            // Called without a prior Prepare, this sets LastRun to DateTime.MinValue, not to the
            // reset marker.
            LastRun = timeOfRun;

        }

        public void reset()
        {
            LastRun = DateTime.MinValue;
            LastRun = LastRun.AddSeconds(1);
        }

        public List<String> GetAffectedNumberRowLog()
        {
            // Fixed zero counts, since this handler counts no rows.
            return new List<String> { "New rows: 0", "Update rows: 0", "Mix rows: 0" };

        }
    }
}
