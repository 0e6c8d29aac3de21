using System;
using System.Collections.Generic;
using System.Data;
using DataExtractionTool.Enums;

namespace DataExtractionTool.Helpers.TransactionDataHandlers
{
    /// <summary>
    /// Decides per source row of an extraction whether it is sent, and how.
    /// </summary>
    public interface ITransactionDataHandler
    {
        TypeRecord WhatDoINeedToDo(IDataReader reader);

        DateTime Prepare(string extractionName, string DataSetname);

        string ModifyQuery(string query, string dateWhereClause);

        string getPrimaryKeyColumn();

        void Finish();

        void reset();

        List<String> GetAffectedNumberRowLog();
    }
}
