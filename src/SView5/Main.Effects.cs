using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>Mosaic of size x size blocks.</summary>
		private void Mosaic(int size)
		{
			RunEffect(SVOperators.SVP_MOSAIC, 0, size);
		}

		/// <summary>Scatter along X (axis 1) or Y (axis 2) by up to amount pixels.</summary>
		private void Scatter(int axis, int amount)
		{
			RunEffect(SVOperators.SVP_SCATTER, axis, amount);
		}

		private unsafe void RunEffect(int op, int mode, int amount)
		{
			UInt32 ret;
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();

			if (gfxb != null)
			{
				SVConfig* config = Module1.SVSUP_NewConfig();
				config->mode = mode;
				config->amount = amount;
				ret = DoOperation(gfxb, op, config);
				Module1.xc(config);
			}
			else
			{
				ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
			}

			if (ret != 0)
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
		}
	}
}
