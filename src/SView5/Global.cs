/*
 * Compile-time constants holding the program's version and build date strings.
 */
namespace SView5
{
	/// <summary>Build constants.</summary>
	public static class Global
	{
		public const string SVIEW_VERSION = "5.0.0";
		public const string SVIEW_BUILD_DATE = "13.12.2026";
	}
}
