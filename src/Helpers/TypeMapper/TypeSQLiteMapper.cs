/*
 * Converts column types into SQLite column type names held as constants. getSQLiteType works from
 * a CLR type, such as the one a data reader reports. OLDgetSQLiteTypeFromSQLServer works from a
 * SQL Server type name by substring matching. Both fall back to VARCHAR when nothing matches.
 */
namespace DataExtractionTool.Helpers.TypeMapper
{
    using System;

    public static class TypeSQLiteMapper
    {
        public const string bigintValue = "BIGINT";
        public const string integerValue = "INTEGER";
        public const string smallintValue = "SMALLINT";
        public const string tinyintValue = "TINYINT";
        public const string bitValue = "BIT";
        public const string datetimeValue = "DATETIME";
        public const string varcharValue = "VARCHAR";
        public const string charValue = "CHAR";
        public const string textValue = "TEXT";
        public const string floatValue = "FLOAT";
        public const string realValue = "REAL";
        /// <summary>
        /// Precision and scale are fixed, so every decimal column gets 19 digits with 5 after the
        /// point, whatever its source precision.
        /// </summary>
        public const string decimalValue = "DECIMAL(19,5)";
        public const string numericValue = "NUMERIC";

        /// <summary>
        /// Compares exact types in order, and the first match wins. float and double both give
        /// FLOAT, and DateTime and DateTime? both give DATETIME. Any other type, such as byte, Guid
        /// or byte[], and a null argument all reach the VARCHAR return.
        /// </summary>
        public static string getSQLiteType(Type Ado)
        {
            if (Ado == typeof(string))
            {
                return varcharValue;
            }
            else if (Ado == typeof(Int16))
            {
                return smallintValue;
            }
            else if (Ado == typeof(Int32))
            {
                return integerValue;
            }
            else if (Ado == typeof(Int64))
            {
                return bigintValue;
            }
            else if (Ado == typeof(float))
            {
                return floatValue;
            }
            else if (Ado == typeof(double))
            {
                return floatValue;
            }
            else if (Ado == typeof(decimal))
            {
                return decimalValue;
            }
            else if (Ado == typeof(bool))
            {
                return bitValue;
            }
            else if (Ado == typeof(DateTime))
            {
                return datetimeValue;
            }
            else if (Ado == typeof(DateTime?))
            {
                return datetimeValue;
            }

            return varcharValue;
        }

        public static string OLDgetSQLiteTypeFromSQLServer(string SQLServerType)
        {
            // Lowercasing makes the matching ignore case; a null argument throws here.
            string lowerType = SQLServerType.ToLower();
            string type = string.Empty;

            // Order matters because matching is by substring: "bigint", "smallint" and "tinyint"
            // all contain "int", so they are tested before the plain int branch. Example:
            // "SMALLINT" becomes "smallint", which maps to SMALLINT rather than INTEGER.
            if (lowerType.Contains("bigint"))
            {
                type = TypeSQLiteMapper.bigintValue;
            }
            else if (lowerType.Contains("smallint"))
            {
                type = TypeSQLiteMapper.smallintValue;
            }
            else if (lowerType.Contains("tinyint"))
            {
                type = TypeSQLiteMapper.tinyintValue;
            }
            else if (lowerType.Contains("int"))
            {
                type = TypeSQLiteMapper.integerValue;
            }
            else if (lowerType.Contains("bit"))
            {
                type = TypeSQLiteMapper.bitValue;
            }
            else if (lowerType.Contains("datetime"))
            {
                // "datetime2" and "smalldatetime" contain "datetime" and map to DATETIME. "date"
                // alone does not, and falls through to VARCHAR.
                type = TypeSQLiteMapper.datetimeValue;
            }
            else if (lowerType.Contains("nvarchar"))
            {
                // "nvarchar(50)" matches here and its length is dropped. Plain "varchar" and
                // "char" have no branch of their own and reach the VARCHAR default.
                type = TypeSQLiteMapper.varcharValue;
            }
            else if (lowerType.Contains("nchar"))
            {
                type = TypeSQLiteMapper.charValue;
            }
            else if (lowerType.Contains("ntext"))
            {
                type = TypeSQLiteMapper.textValue;
            }
            else if (lowerType.Contains("image"))
            {
                throw new NotImplementedException();
            }
            else if (lowerType.Contains("float"))
            {
                type = TypeSQLiteMapper.floatValue;
            }
            else if (lowerType.Contains("real"))
            {
                type = TypeSQLiteMapper.realValue;
            }
            else if (lowerType.Contains("decimal"))
            {
                type = TypeSQLiteMapper.decimalValue;
            }
            else
            {
                // Names such as "numeric", "money" or "uniqueidentifier" end up here.
                type = TypeSQLiteMapper.varcharValue;
            }

            return type;
        }
    }
}
