using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Pastes the clipboard picture into the current image, at the area's corner when an area
		/// is selected, else at 0,0: alpha 0 ignores its alpha, alpha 1 keeps it as the image's
		/// alpha, and blend 1 mixes it over the image by its alpha instead.
		/// </summary>
		private unsafe void pasteFromClipboard(object sender, EventArgs e, int alpha, int blend)
		{
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			if (gfxb == null)
			{
				labelStatus.Text = TXT_ERROR + " " + TXT_NO_FILE_LOADED;
				return;
			}

			// The same formats openFromClipboard reads, handed to the loader through svtempfile.
			IDataObject iData = Clipboard.GetDataObject();
			Bitmap bm = null;
			if (iData != null)
			{
				bm = iData.GetData(DataFormats.Bitmap) as Bitmap;
				MemoryStream ms = iData.GetData("PNG") as MemoryStream;
				if (bm == null && ms != null)
					bm = Image.FromStream(ms, true) as Bitmap;
			}

			SV_GfxBuffer* part = null;
			if (bm != null)
			{
				bm.Save(svtempfile, System.Drawing.Imaging.ImageFormat.Png);
				bm.Dispose();
				sbyte* name = Module1._stringtochar(svtempfile);
				Module1.SVSUP_LoadGfxBuffer(name, &part);
				Module1._freechar(name);
			}
			if (part == null)
			{
				labelStatus.Text = TXT_ERROR_PASTING;
				return;
			}

			bool palette = gfxb->bits <= 8;
			for (int i = 0; palette && i < 768; i++)
				if (part->bits > 8 || part->palette[i] != gfxb->palette[i])
				{
					Module1.SVSUP_FreeGfxBuffer(part);
					labelStatus.Text = TXT_ERROR + " " + TXT_ERROR_ALPHABLEND_COLORMAP;
					return;
				}

			if (checkBoxUndo.Checked && undoskip == 0)
				AddUndoStep(gfxb);
			if (alpha != 0 && blend == 0)
				Module1.SVSUP_AddAlpha(gfxb);

			int x0 = area != null ? areaL : 0;
			int y0 = area != null ? areaT : 0;
			for (int y = 0; y < part->h && y0 + y < gfxb->h; y++)
				for (int x = 0; x < part->w && x0 + x < gfxb->w; x++)
				{
					long s = (long)y * part->w + x, d = (long)(y0 + y) * gfxb->w + x0 + x;
					float a = alpha != 0 && part->alpha != null ? part->alpha[s] / 65535f : 1f;
					if (blend == 0 && alpha != 0)
						gfxb->alpha[d] = (ushort)(a * 65535f);
					if (blend == 0)
						a = 1f;
					if (palette)
					{
						if (a >= 0.5f)
							((byte*)gfxb->data)[d] = ((byte*)part->data)[s];
						continue;
					}
					for (int c = 0; c < 3; c++)
						Module1.SVSUP_SetChannel(gfxb, d, c, Module1.SVSUP_GetChannel(part, s, c) * a
							+ Module1.SVSUP_GetChannel(gfxb, d, c) * (1f - a));
				}
			Module1.SVSUP_FreeGfxBuffer(part);

			modified = 1;
			UpdatePreview(0, null);
			UpdateImageInfo(gfxb, null);
			labelStatus.Text = TXT_CLIP_PASTE;
		}

		/// <summary>Draws the current image scaled into the page's margin bounds, keeping its aspect ratio.</summary>
		private unsafe void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			if (gfxb == null)
				return;

			View view = new View(gfxb, 1, checkBoxAutoCM.Checked ? 1 : 0);
			view.Dispose();

			using (Image img = view._img)
			{
				Rectangle m = e.MarginBounds;
				float scale = Math.Min((float)m.Width / img.Width, (float)m.Height / img.Height);
				e.Graphics.DrawImage(img, m.X, m.Y, img.Width * scale, img.Height * scale);
			}
			e.HasMorePages = false;
		}

		/// <summary>Ctrl+Print registers as the screenshot hot key (HK_HotKeyPressed).</summary>
		private void RegisterScreenshotHotKey()
		{
			HotKeyFilter hotKey = new HotKeyFilter();
			hotKey.Main = this;
			hotKey.HotKeyPressed += new HotKeyFilter.HotKeyPressedEventHandler(HK_HotKeyPressed);
			hotKey.AddHotKey(Keys.PrintScreen, HotKeyFilter.MODKEY.MOD_CONTROL, 1);
		}
	}
}
