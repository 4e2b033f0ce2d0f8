/*
 * Returns an object's namespace-qualified runtime type name, read through reflection.
 */
namespace ClientCommon
{
	internal static class SerializationUtils
	{
		public static string GetFullTypeName (object o) {
			return o.GetType().FullName;
		}
	}
}
