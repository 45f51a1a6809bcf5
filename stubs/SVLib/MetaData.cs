// Stand-in for the native SView image library: metadata and colour management. The program
// was built against a native library that is not available (see ../../README.md, "Stand-ins").
namespace SView5
{
	public static unsafe partial class Module1
	{
		static SVOSpecialInfo* meta;

		public static SVOSpecialInfo* SV_GetMetaData()
		{
			return meta;
		}

		public static uint SV_IsUnlinkedMetaData()
		{
			return 1;
		}

		public static uint SV_UnLinkMetaData()
		{
			return 0;
		}

		public static void SV_StripMetaData()
		{
		}

		public static uint SVSUP_ApplyCMSProfile(SV_GfxBuffer* source, uint profile, uint profileSize, int a, int b)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}
	}
}
