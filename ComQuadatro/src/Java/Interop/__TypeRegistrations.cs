/*
 * Registers three Java package prefixes with TypeManager, each paired with a callback that turns a
 * Java class name from that package into a .NET Type. Each callback fills its own mapping table on
 * first use and hands it to Lookup. Lookup asks TypeManager for a matching type name and loads it
 * with Type.GetType.
 */
using System;
using System.Linq;

using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		// Each Java package name is paired with a callback that is passed
		// the Java type name and returns the Type it maps to, or null if
		// the Java type can't be mapped.

		static string [] package_com_quadatro_mappings;
		static string [] package_com_quadatro_api_mappings;
		static string [] package_com_quadatro_utils_mappings;

		public static void RegisterPackages ()
		{
			// The package names and converters are matched by position, so both arrays must keep
			// the same order.
			TypeManager.RegisterPackages (
					new[]{"com/quadatro",
					"com/quadatro/api",
					"com/quadatro/utils"},
					new[]{new Converter<String, Type>(lookup_com_quadatro_package),
					new Converter<String, Type>(lookup_com_quadatro_api_package),
					new Converter<String, Type>(lookup_com_quadatro_utils_package)});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			// Returns null when no entry matches or when Type.GetType cannot load the named type.
			return t == null ? null : Type.GetType (t);
		}

		static Type lookup_com_quadatro_package (string klass)
		{
			// The table is built only on the first lookup; each entry holds a Java class name, a
			// colon, then a managed type name.
			if (package_com_quadatro_mappings == null) {
				package_com_quadatro_mappings = new string[] {
					"com/quadatro/Quadatro$Companion:Com.Quadatro.Quadatro/CompanionClass",
				};
			}
			return Lookup (package_com_quadatro_mappings, klass);
		}

		static Type lookup_com_quadatro_api_package (string klass)
		{
			if (package_com_quadatro_api_mappings == null) {
				package_com_quadatro_api_mappings = new string[] {
					"com/quadatro/api/ApiClient$Companion:Com.Quadatro.Api.ApiClient/CompanionClass",
				};
			}
			return Lookup (package_com_quadatro_api_mappings, klass);
		}

		static Type lookup_com_quadatro_utils_package (string klass)
		{
			if (package_com_quadatro_utils_mappings == null) {
				// This package has two entries, one for each Companion class.
				package_com_quadatro_utils_mappings = new string[] {
					"com/quadatro/utils/LogHelper$Companion:Com.Quadatro.Utils.LogHelper/CompanionClass",
					"com/quadatro/utils/PreferenceManager$Companion:Com.Quadatro.Utils.PreferenceManager/CompanionClass",
				};
			}
			return Lookup (package_com_quadatro_utils_mappings, klass);
		}
	}
}
