/*
 * Json.NET contract resolver that suppresses serialization of chosen properties per declaring type
 * and renames every property through ToJsonFormat. Ignore registers names, IsIgnored answers
 * lookups, and CreateProperty consults IsIgnored for each member as the contract is built.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DataExtractionTool.Helpers
{
    public class IgnorableSerializerContractResolver : DefaultContractResolver
    {
        protected readonly Dictionary<Type, HashSet<string>> Ignores;

        public IgnorableSerializerContractResolver()
        {
            this.Ignores = new Dictionary<Type, HashSet<string>>();
        }

        /// <summary>
        /// Calling this with no names leaves an empty set, which IsIgnored treats as ignoring every
        /// property of that type. Names match case-insensitively.
        /// </summary>
        public void Ignore(Type type, params string[] propertyName)
        {
            if (!this.Ignores.ContainsKey(type))
            {
                this.Ignores[type] = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            }

            foreach (var prop in propertyName)
            {
                this.Ignores[type].Add(prop);
            }
        }

        public bool IsIgnored(Type type, string propertyName)
        {
            if (type == null)
            {
                return false;
            }

            if (!this.Ignores.ContainsKey(type))
            {
                return false;
            }

            if (this.Ignores[type].Count == 0)
            {
                return true;
            }

            return this.Ignores[type].Contains(propertyName);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // PropertyName comes out of base.CreateProperty, which applies ResolvePropertyName, so
            // it is compared in its ToJsonFormat form. Only the declaring type and its direct base
            // are checked, not deeper ancestors; a null BaseType returns false.
            if (this.IsIgnored(property.DeclaringType, property.PropertyName) ||
                this.IsIgnored(property.DeclaringType.BaseType, property.PropertyName))
            {
                // This affects only writing; the property is still read during deserialization.
                property.ShouldSerialize = instance => { return false; };
            }

            return property;
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            return propertyName.ToJsonFormat();
        }
    }
}
