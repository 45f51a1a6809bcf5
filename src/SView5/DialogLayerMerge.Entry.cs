using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	public partial class DialogLayerMerge : Form
	{
		/// <summary>
		/// Shows the layers' newest undo steps as thumbnails and merges the selected ones over the
		/// foreground. After OK (_exit 0) the caller owns _result.
		/// </summary>
		public unsafe void ShowDialogP(SV_GfxBuffer* fore, string progdir, string envdir, string homedir, string appdir,
			string[] layerNames, int[] undoCounts)
		{
			_gfxb = fore;
			this.progdir = progdir;
			this.envdir = envdir;
			this.appdir = appdir;
			tmpdir = homedir;
			_n_layer = layerNames;
			_n_count = undoCounts;
			_exit = 1;

			// The alpha handlers stay quiet while the thumbnails set each layer's alpha choice.
			initimg = 0;
			for (int i = 0; i < 8; i++)
				if (_n_layer[i] != null)
					UpdateLayerPreview(tmpdir + "undo" + _n_layer[i] + "_" + (_n_count[i] - 1) + ".tmp", i);

			// Called from another layer, the foreground is that layer, which the merge takes as
			// one of layers 1 to 7; the bottom of the merge is then layer 0's newest step.
			if (_active != 0)
			{
				LoadLayerFile(0);
				if (_refgfxb != null)
					_gfxb = _refgfxb;
				_refgfxb = null;
			}

			initimg = 1;
			UpdatePreview();

			ShowDialog();

			if (_gfxb != fore)
				Module1.SVSUP_FreeGfxBuffer(_gfxb);
		}

		private unsafe uint LoadFile(sbyte* fileName)
		{
			SV_GfxBuffer* gfxb;
			uint err = Module1.SVSUP_LoadGfxBuffer(fileName, &gfxb);

			_refgfxb = gfxb;

			return err;
		}

		/// <summary>
		/// Blends layer index + 1 (its step file loadname) over _dest with the layer's fixed
		/// opacity, or its own alpha when "Alpha from Source" is ticked.
		/// </summary>
		private unsafe void UpdatePreview(int index, string loadname)
		{
			int layer = index + 1;
			SV_GfxBuffer* refgfxb;

			_loadsel = layer;
			_userblend = (int)((NumericUpDown)Controls["numericTransparency" + layer]).Value;
			_sourcealpha = ((CheckBox)Controls["checkBoxSourceAlpha" + layer]).Checked ? 1 : 0;
			_useralpha = 1 - _sourcealpha;

			sbyte* c_name = Module1._stringtochar(loadname);
			uint err = (c_name != null) ? LoadFile(c_name) : 3;
			if (c_name != null) { Module1._freechar(c_name); }
			if (err != 0)
			{
				labelStatus.Text = "Error: " + Module1._chartostring(Module1.SVL_GetErrorString(err));
				return;
			}
			refgfxb = _refgfxb;
			_refgfxb = null;

			// The layer lies at the top left corner; only the part over the foreground counts.
			int w = Math.Min(refgfxb->w, _dest->w), h = Math.Min(refgfxb->h, _dest->h);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					long pd = (long)y * _dest->w + x, pl = (long)y * refgfxb->w + x;
					float a = (_sourcealpha != 0 && refgfxb->alpha != null) ? refgfxb->alpha[pl] / 65535f : _userblend / 255f;

					for (int c = 0; c < 3; c++)
					{
						float v = Module1.SVSUP_GetChannel(_dest, pd, c);
						Module1.SVSUP_SetChannel(_dest, pd, c, v + (Module1.SVSUP_GetChannel(refgfxb, pl, c) - v) * a);
					}
				}
			Module1.SVSUP_FreeGfxBuffer(refgfxb);
		}

		/// <summary>_dest as a copy of the foreground, at 24 bits or more.</summary>
		private unsafe void NewDest()
		{
			long n = (long)_gfxb->w * _gfxb->h;

			if (_dest != null) { Module1.SVSUP_FreeGfxBuffer(_dest); }
			_dest = Module1.SVSUP_AllocGfxBuffer(_gfxb->width, _gfxb->height, (_gfxb->bits < 24) ? 24u : _gfxb->bits);
			for (long p = 0; p < n; p++)
				for (int c = 0; c < 3; c++)
					Module1.SVSUP_SetChannel(_dest, p, c, Module1.SVSUP_GetChannel(_gfxb, p, c));
		}

		/// <summary>Shows _dest in the preview and releases the picture shown before.</summary>
		private unsafe void ShowDest()
		{
			Image old = pictureBoxPreview.Image;
			View vi = new View(_dest);
			pictureBoxPreview.Image = vi._img;
			vi.Dispose();
			if (old != null)
				old.Dispose();
		}
	}
}
