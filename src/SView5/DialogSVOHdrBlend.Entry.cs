/*
 * Opens the HDR blend dialog and builds its preview. ShowDialogP seeds the gamma and weight fields
 * from the number boxes and shows the first source. LoadFile stores a second source in _refgfxb.
 * UpdatePreview runs the HDR blend operator on both buffers through a config from GetConfig, and
 * does nothing until both are set.
 */
using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class DialogSVOHdrBlend : Form
	{
		/// <summary>Shows the dialog for gfxb, the first source; _exit 0 = OK.</summary>
		public unsafe void ShowDialogP(SV_GfxBuffer* gfxb, string progdir, string loaddir)
		{
			this._gfxb = gfxb;
			this.progdir = progdir;
			this.loaddir = loaddir;
			// Reset on each showing, so a value left by an earlier showing does not count.
			this._exit = 1;
			this._gamma1 = (float)this.numericGammaOne.Value;
			this._gamma2 = (float)this.numericGammaTwo.Value;
			this._weight1 = (float)this.numericWeightOne.Value;
			this._weight2 = (float)this.numericWeightTwo.Value;

			View view = new View(gfxb);
			this.pictureBoxSource.Image = view._img;
			view.Dispose();

			this.ShowDialog();
		}

		/// <summary>The HDR blend operator's config from the dialog's values; released with Module1.xc.</summary>
		public unsafe SVConfig* GetConfig()
		{
			SVConfig* config = Module1.SVSUP_NewConfig();
			config->ref1 = this._refgfxb;
			// Bit 0 carries _usegamma1 and bit 1 _usegamma2; with both set to 1 the mode is 1 | 2
			// = 3.
			config->mode = this._usegamma1 | (this._usegamma2 << 1);
			config->f1 = this._gamma1;
			config->f2 = this._gamma2;
			config->f3 = this._weight1;
			config->f4 = this._weight2;
			return config;
		}

		private unsafe uint LoadFile(sbyte* fileName)
		{
			SV_GfxBuffer* refgfxb;
			uint ret = Module1.SVSUP_LoadGfxBuffer(fileName, &refgfxb);
			this._refgfxb = refgfxb;
			return ret;
		}

		private unsafe void UpdatePreview()
		{
			if (this._gfxb == null || this._refgfxb == null)
				return;

			SV_GfxBuffer* result;
			SVConfig* config = GetConfig();
			uint ret = Module1.SV_DoOperator(SVOperators.SVP_HDR_BLEND, this._gfxb, config, &result);
			// The config is released right after the operator runs, before its result is checked,
			// so no path leaves it allocated.
			Module1.xc(config);
			if (ret != 0)
			{
				this.labelStatus.Text = "Error: " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
				return;
			}

			View view = new View(result);
			this.pictureBoxPreview.Image = view._img;
			view.Dispose();
			// The result buffer is freed after View is disposed, so the picture box keeps only the
			// image.
			Module1.SVSUP_FreeGfxBuffer(result);
		}
	}
}
