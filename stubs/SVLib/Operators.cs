// Stand-in for the native SView image library: the operator table and the operators on
// geometry, colour depth and channels. The program was built against a native library that is
// not available (see ../../README.md, "Stand-ins").
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SView5
{
	/// <summary>An operator: makes *result from src and the optional config.</summary>
	public unsafe delegate uint SVOperatorFunc(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result);

	public class SVOperatorEntry
	{
		public int number;
		public string name;
		public SVOperatorFunc run;
	}

	public static unsafe partial class Module1
	{
		static List<SVOperatorEntry> operatorTable;

		/// <summary>The operators by number.</summary>
		public static List<SVOperatorEntry> SV_GetOperators()
		{
			if (operatorTable == null)
			{
				operatorTable = new List<SVOperatorEntry>();
				Op(SVOperators.SVP_ANY_TO_24, "Convert to 24 bit", OpNotYet);
				Op(SVOperators.SVP_ANY_TO_48, "Convert to 48 bit", OpNotYet);
				Op(SVOperators.SVP_AUTO_BORDER, "Auto border", OpNotYet);
				Op(SVOperators.SVP_BLUR, "Blur", OpBlur);
				Op(SVOperators.SVP_ROT_ANGLE90, "Rotate 90", OpNotYet);
				Op(SVOperators.SVP_ROT_ANGLE180, "Rotate 180", OpNotYet);
				Op(SVOperators.SVP_ROT_ANGLE270, "Rotate 270", OpNotYet);
				Op(SVOperators.SVP_FILTER_FLIP, "Flip left-right", OpNotYet);
				Op(SVOperators.SVP_FILTER_MIRROR, "Flip top-bottom", OpNotYet);
				Op(SVOperators.SVP_HALF_SIZE, "Half size", OpNotYet);
				Op(SVOperators.SVP_OPTIMIZE_PALETTE, "Optimize palette (8 bit)", OpNotYet);
				Op(SVOperators.SVP_DOUBLE_SIZE, "Double size", OpNotYet);
				Op(SVOperators.SVP_DITHER, "Dither", OpNotYet);
				Op(SVOperators.SVP_HILBERT_DITHER, "Hilbert dither", OpNotYet);
				Op(SVOperators.SVP_EXTRACT_RED, "Extract red", OpNotYet);
				Op(SVOperators.SVP_EXTRACT_GREEN, "Extract green", OpNotYet);
				Op(SVOperators.SVP_EXTRACT_BLUE, "Extract blue", OpNotYet);
				Op(SVOperators.SVP_EXTRACT_ALPHA, "Extract alpha", OpNotYet);
				Op(SVOperators.SVP_INVERT_ALPHA, "Invert alpha", OpNotYet);
				Op(SVOperators.SVP_ALPHA_OPTIMIZE_BINARY, "Optimize alpha to binary", OpNotYet);
				Op(SVOperators.SVP_STRIP_ALPHA, "Strip alpha", OpNotYet);
				Op(SVOperators.SVP_COLOR_CYCLE, "Colour cycle", OpNotYet);
				Op(SVOperators.SVP_GHOST, "Ghost", OpNotYet);
				Op(SVOperators.SVP_MOSAIC, "Mosaic", OpMosaic);
				Op(SVOperators.SVP_SCATTER, "Scatter", OpScatter);
				Op(SVOperators.SVP_REDEYEFIX, "Red-eye fix", OpRedEyeFix);
				Op(SVOperators.SVP_CROP, "Crop", OpCrop);
				Op(SVOperators.SVP_HDR_BLEND, "HDR blend", OpHdrBlend);
				Op(SVOperators.SVP_OIL_PAINT, "Oil paint", OpOilPaint);
				Op(SVOperators.SVP_DIGI_PAINT, "Digi paint", OpDigiPaint);
				Op(SVOperators.SVP_ANY_TO_96, "Convert to 96 bit", OpNotYet);
			}
			return operatorTable;
		}

		static void Op(int number, string name, SVOperatorFunc run)
		{
			operatorTable.Add(new SVOperatorEntry { number = number, name = name, run = run });
		}

		/// <summary>Runs operator op on src; the new buffer goes to *result.</summary>
		public static uint SV_DoOperator(int op, SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			*result = null;
			if (src == null)
				return SVError.SV_ERROR_NO_IMAGE_LOADED;
			foreach (SVOperatorEntry entry in SV_GetOperators())
				if (entry.number == op)
					return entry.run(src, config, result);
			return SVError.SV_ERROR_UNKNOWN_OPERATOR;
		}

		/// <summary>A new zeroed config, released with xc.</summary>
		public static SVConfig* SVSUP_NewConfig()
		{
			SVConfig* c = (SVConfig*)Marshal.AllocHGlobal(sizeof(SVConfig));
			*c = new SVConfig();
			return c;
		}

		public static void xc(SVConfig* config)
		{
			if (config != null)
				Marshal.FreeHGlobal((IntPtr)config);
		}

		static uint OpNotYet(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		/// <summary>The rectangle config->x, y, w, h of src.</summary>
		static uint OpCrop(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (config == null || config->w <= 0 || config->h <= 0 || config->x < 0 || config->y < 0 ||
				config->x + config->w > src->w || config->y + config->h > src->h)
				return SVError.SV_ERROR_PARAMETER;
			*result = SVSUP_CropGfxBuffer(src, config->x, config->y, config->w, config->h);
			return 0;
		}
	}
}
