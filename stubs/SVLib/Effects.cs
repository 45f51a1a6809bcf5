// Stand-in for the native SView image library: the effect operators. The program was built
// against a native library that is not available (see ../../README.md, "Stand-ins").
namespace SView5
{
	public static unsafe partial class Module1
	{
		static uint OpBlur(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		static uint OpOilPaint(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		static uint OpDigiPaint(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		static uint OpMosaic(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		static uint OpScatter(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		static uint OpRedEyeFix(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}
	}
}
