using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>Turns an image buffer into a bitmap (_img) and shows it.</summary>
	public unsafe partial class View : Form
	{
		/// <summary>The buffer as a 24-bit bitmap, or 32 bits with alpha; not disposed with the View.</summary>
		public Image _img;

		public View(SV_GfxBuffer* gfxb) : this(gfxb, 0, 0)
		{
		}

		public View(SV_GfxBuffer* gfxb, int alpha) : this(gfxb, alpha, 0)
		{
		}

		/// <summary>alpha 1 shows the alpha plane; colorManaged 1 applies the image's ICC profile.</summary>
		public View(SV_GfxBuffer* gfxb, int alpha, int colorManaged)
		{
			SV_GfxBuffer* source = gfxb;
			SVOSpecialInfo* meta = Module1.SV_GetMetaData();

			// Colour management works on a copy, so the buffer itself keeps its pixels.
			if (colorManaged == 1 && meta != null && meta->cms_data != 0)
			{
				source = Module1.SVSUP_CopyGfxBuffer(gfxb);
				if (Module1.SVSUP_ApplyCMSProfile(source, meta->cms_data, meta->cms_data_size, 0, 0) != 0)
				{
					Module1.SVSUP_FreeGfxBuffer(source);
					source = gfxb;
				}
			}

			_img = Module1.SVSUP_ToBitmap(source, alpha == 1, false);

			if (source != gfxb)
				Module1.SVSUP_FreeGfxBuffer(source);
		}
	}
}
