/*
 * Maps Java class names in one package to managed types, so the JNI runtime can pick the right
 * wrapper class for a Java object. RegisterPackages gives TypeManager the package prefix and a
 * lookup converter. On a lookup, the converter builds its name table the first time, finds the
 * Java name in it, and resolves the paired managed name with Type.GetType.
 */
namespace Java.Interop {
    /// <summary>
    /// Provides the type mappings that were collected in the assemblies being processed.
    /// </summary>
    internal class __TypeRegistrations {
        /// <summary>
        /// Table of "javaName:managedName" entries, built on the first lookup; null until then.
        /// </summary>
        static string[]? package_com_belderel_quavilia_sdk_presence_mappings;

        public static void RegisterPackages ()
        {
            // The package array and the converter array are paired by position, so a new package
            // needs its converter at the same index.
            global::Java.Interop.TypeManager.RegisterPackages (new[]{ "com/belderel/quavilia/sdk/presence" }, new global::System.Converter<string, global::System.Type>[]{
				lookup_com_belderel_quavilia_sdk_presence_package,
			});
        }

        static global::System.Type? Lookup (string[] mappings, string javaType)
        {
            var type     = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
            // No matching entry gives null, meaning the Java class has no managed binding in this
            // table.
            return type == null ? null : global::System.Type.GetType (type);
        }

        static global::System.Type? lookup_com_belderel_quavilia_sdk_presence_package (string klass)
        {
            // Built once and kept in the static field; nothing here resets it, so later lookups
            // reuse the same array.
            if (package_com_belderel_quavilia_sdk_presence_mappings == null) {
                package_com_belderel_quavilia_sdk_presence_mappings = new[] {
                    "com/belderel/quavilia/sdk/presence/LocatorEvent:QuaviLia.Presence.LocatorEvent",
                    "com/belderel/quavilia/sdk/presence/PresenceError:QuaviLia.Presence.PresenceError",
                    "com/belderel/quavilia/sdk/presence/PresenceErrorType:QuaviLia.Presence.PresenceErrorType",
                    "com/belderel/quavilia/sdk/presence/PresenceLocator:QuaviLia.Presence.PresenceLocator",
                    "com/belderel/quavilia/sdk/presence/PresenceManager:QuaviLia.Presence.PresenceManager",
                    "com/belderel/quavilia/sdk/presence/PresenceManager$Companion:QuaviLia.Presence.PresenceManager/Companion",
                    "com/belderel/quavilia/sdk/presence/PresenceService:QuaviLia.Presence.PresenceService",
                };
            }
            return Lookup (package_com_belderel_quavilia_sdk_presence_mappings, klass);
        }
    }
}
