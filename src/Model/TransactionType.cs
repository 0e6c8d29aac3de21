/*
 * Pairs a name string with a TransactionTypes value.
 */
using DataExtractionTool.Enums;

namespace DataExtractionTool.Model
{
    public class TransactionType
    {
        public string name { get; set; }

        public TransactionTypes type { get; set; }
    }
}
