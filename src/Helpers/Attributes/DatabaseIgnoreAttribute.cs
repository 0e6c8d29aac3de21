/*
 * Marks a field or property, at most once; the attribute carries no data, so only its presence
 * matters.
 */
using System;

namespace DataExtractionTool.Helpers.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class DatabaseIgnoreAttribute : Attribute
    {
        /// <summary>
        /// Basic Constructor
        /// </summary>
        public DatabaseIgnoreAttribute()
        {
        }
    }
}
