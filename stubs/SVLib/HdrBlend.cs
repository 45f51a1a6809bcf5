// Stand-in for the native SView image library: the HDR blend operator. The program was built
// against a native library that is not available (see ../../README.md, "Stand-ins").
namespace SView5
{
	public static unsafe partial class Module1
	{
		static uint OpHdrBlend(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}
	}
}
