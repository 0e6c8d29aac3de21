using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace DataExtractionTool.Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// A %%TypeName.Member%% token, as TreeListHelper builds them.
        /// </summary>
        public const string PlaceholderPattern = @"%%(\w+)\.(\w+)%%";

        /// <summary>
        /// Replaces each %%TypeName.Member%% token, as TreeListHelper builds them, with that
        /// property's or field's value on the object of that type or of a type derived from it.
        /// Tokens of a type not in the list stay as they are.
        /// </summary>
        public static string GetReplacedValues(List<object> objects, string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return Regex.Replace(text, PlaceholderPattern, match =>
            {
                var source = objects.FirstOrDefault(o => o != null && BaseTypeNamed(o.GetType(), match.Groups[1].Value) != null);
                if (source == null)
                    return match.Value;

                var property = source.GetType().GetProperty(match.Groups[2].Value);
                if (property != null)
                    return Convert.ToString(property.GetValue(source, null));

                var field = source.GetType().GetField(match.Groups[2].Value);
                return field != null ? Convert.ToString(field.GetValue(source)) : match.Value;
            });
        }

        /// <summary>
        /// The type itself or the nearest of its base types with that name; null when none has it.
        /// </summary>
        public static Type BaseTypeNamed(Type type, string name)
        {
            while (type != null && type.Name != name)
            {
                type = type.BaseType;
            }
            return type;
        }

        public static string ToBase64(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        public static string GetPathOrDefaultFromConstants(this string path, string constantValue)
        {
            return PathHelper.GetPathOrDefaultFromConstants(path, constantValue);
        }

        /// <summary>
        /// The JSON name of a property: camel case, e.g. "TaskName" becomes "taskName".
        /// </summary>
        public static string ToJsonFormat(this string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return propertyName;
            return char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1);
        }
    }
}
