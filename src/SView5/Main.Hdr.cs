using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// HDR blending of the current image with a second picture; on OK the 96-bit result
		/// becomes the current image.
		/// </summary>
		private unsafe void hDRTabletToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			uint ret = 0;

			if (gfxb == null)
			{
				ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
			}
			else
			{
				// The 96-bit result replaces the whole image, so a marked area is cleared first.
				checkBoxArea.Checked = false;
				DialogSVOHdrBlend s1 = new DialogSVOHdrBlend();
				s1.ShowDialogP(gfxb, progdir, loadRememberPath);

				if (s1._exit == 0 && s1._refgfxb != null)
				{
					SVConfig* config = s1.GetConfig();
					ret = DoOperation(gfxb, SVOperators.SVP_HDR_BLEND, config);
					Module1.xc(config);
				}

				Module1.SVSUP_FreeGfxBuffer(s1._refgfxb);
				s1.Dispose();
			}

			if (ret != 0)
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
		}
	}
}
