// Stand-in for Mono.Android (Java.Interop, not served here): the Java-name to managed-type tables the binding
// assemblies register (their __TypeRegistrations).
using System;

namespace Java.Interop
{
	public static class TypeManager
	{
		// Without a JVM no Java class reaches managed code to be looked up, so the tables are not kept.
		public static void RegisterPackages (string [] packages, Converter<string, Type?> [] lookups) { }

		// Entries are "java/name$Inner:Managed.Name/Inner"; the managed part comes back in Type.GetType form.
		public static string? LookupTypeMapping (string [] mappings, string javaType)
		{
			foreach (var entry in mappings)
				if (entry.Length > javaType.Length && entry [javaType.Length] == ':' && entry.StartsWith (javaType, StringComparison.Ordinal))
					return entry.Substring (javaType.Length + 1).Replace ('/', '+');
			return null;
		}
	}
}
