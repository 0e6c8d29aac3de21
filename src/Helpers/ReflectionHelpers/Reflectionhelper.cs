using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataExtractionTool.Helpers.Connectors;

namespace DataExtractionTool.Helpers.ReflectionHelpers
{
	/// <summary>
	/// Help classs to hold all the reflectio code.
	/// </summary>
	public static class Reflectionhelper
	{
		/// <summary>
		/// Gets all the concrete subclasses of T in the assembly of T.
		/// </summary>
		/// <returns>Types</returns>
		public static List<Type> GetEnumerableOfType<T>()
		{
			var types = new List<Type>();

			// Only non-abstract classes strictly deriving from T are returned, so T itself is left
			// out.
			foreach (var myType in Assembly.GetAssembly(typeof(T)).GetTypes().Where(myType => myType.IsClass && !myType.IsAbstract && myType.IsSubclassOf(typeof(T))))
			{
				types.Add(myType);
			}

			return types;
		}

		/// <summary>
		/// Gets a connector type from its name.
		/// </summary>
		/// <param name="TypeName">Name of the type</param>
		/// <returns>CType of RerType</returns>
		public static Type GetConnectorTypeByName<T>(string TypeName)
		{
			// The match is exact and case-sensitive, and the result is null when no type has that
			// name.
			return Assembly.GetAssembly(typeof(T)).GetTypes().FirstOrDefault(myType => myType.Name.Equals(TypeName));
		}
	}
}
