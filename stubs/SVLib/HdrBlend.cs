// Stand-in for the native SView image library: the HDR blend operator. The program was built
// against a native library that is not available (see ../../README.md, "Stand-ins").
using System;

namespace SView5
{
	public static unsafe partial class Module1
	{
		/// <summary>
		/// Sums src and config->ref1 (scaled to src's size) into a 96-bit float buffer: each
		/// source is gamma-corrected (v^(1/gamma)) when config->mode bit 1 (source 1) or bit 2
		/// (source 2) is set, with gammas f1, f2, and weighted by f3, f4. The sum is not clipped.
		/// </summary>
		static uint OpHdrBlend(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (config == null || config->ref1 == null)
				return SVError.SV_ERROR_PARAMETER;
			SV_GfxBuffer* two = config->ref1;
			SV_GfxBuffer* d = SVSUP_AllocGfxBuffer(src->width, src->height, 96);
			float* o = (float*)d->data;
			for (int y = 0; y < src->h; y++)
				for (int x = 0; x < src->w; x++)
				{
					long i1 = (long)y * src->w + x;
					long i2 = (long)(y * two->h / src->h) * two->w + x * two->w / src->w;
					for (int c = 0; c < 3; c++)
						*o++ = HdrPart(SVSUP_GetChannel(src, i1, c), (config->mode & 1) != 0, config->f1, config->f3)
							+ HdrPart(SVSUP_GetChannel(two, i2, c), (config->mode & 2) != 0, config->f2, config->f4);
				}
			*result = d;
			return 0;
		}

		static float HdrPart(float v, bool useGamma, float gamma, float weight)
		{
			return weight * (useGamma ? (float)Math.Pow(v, 1.0 / gamma) : v);
		}
	}
}
