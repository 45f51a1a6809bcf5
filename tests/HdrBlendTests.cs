/*
 * Checks the HDR blend dialog. The first test saves a 1 x 1 raw image to a temp file, installs a 2
 * x 1 current image and lets the dialog load that file as the second source with weight 0.5; the
 * result must be a 96-bit image of three floats per pixel scaled to 0..1. The second test covers
 * calling the handler with no image and cancelling the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class HdrBlendTests
	{
		static SV_GfxBuffer* Rgb(int w, int h, byte r, byte g, byte b)
		{
			SV_GfxBuffer* buf = Module1.SVSUP_AllocGfxBuffer((uint)w, (uint)h, 24);
			for (int i = 0; i < w * h; i++)
			{
				((byte*)buf->data)[i * 3] = r;
				((byte*)buf->data)[i * 3 + 1] = g;
				((byte*)buf->data)[i * 3 + 2] = b;
			}
			return buf;
		}

		[Fact]
		public void OkSumsTheWeightedSourcesIntoA96BitImage()
		{
			string second = Path.Combine(Path.GetTempPath(), "hdr_second.tmp");
			SV_GfxBuffer* two = Rgb(1, 1, 51, 0, 255);
			// The second source is saved and freed before Main exists; the dialog reads it back by
			// path through _loadname.
			Module1.SVSUP_SaveRaw(two, second);
			Module1.SVSUP_FreeGfxBuffer(two);
			using (Main main = TestUtil.NewMain())
			{
				Module1.SV_SetGfxBuffer(Rgb(2, 1, 100, 50, 0));
				TestUtil.OnDialog<DialogSVOHdrBlend>(d =>
				{
					d._loadname = second;
					TestUtil.Set(d, "initimg", 1);
					TestUtil.Call(d, "UpdateReference");
					TestUtil.Get<NumericUpDown>(d, "numericWeightTwo").Value = 0.5m;
					TestUtil.Get<Button>(d, "buttonOK").PerformClick();
				});
				TestUtil.Call(main, "hDRTabletToolStripMenuItem_Click", null, EventArgs.Empty);

				SV_GfxBuffer* res = Module1.SV_GetGfxBuffer();
				Assert.Equal(96u, res->bits);
				Assert.Equal(2, res->w);
				// Skips the three floats of pixel 0 to read pixel 1.
				float* px = (float*)res->data + 3;
				// Red is (100 + 0.5 × 51) / 255 ≈ 0.4922; green gets nothing from the second
				// source, and blue is 0.5 × 255 / 255 = 0.5.
				Assert.Equal((100 + 25.5f) / 255f, px[0], 4);
				Assert.Equal(50 / 255f, px[1], 4);
				Assert.Equal(0.5f, px[2], 4);
			}
		}

		[Fact]
		public void CancelLeavesTheImageAndNoImageReportsError9()
		{
			using (Main main = TestUtil.NewMain())
			{
				TestUtil.Call(main, "hDRTabletToolStripMenuItem_Click", null, EventArgs.Empty);
				// With no image the status text contains library error 9.
				Assert.Contains(Module1._chartostring(Module1.SVL_GetErrorString(9)), TestUtil.Get<Label>(main, "labelStatus").Text);

				SV_GfxBuffer* one = Rgb(2, 2, 1, 2, 3);
				Module1.SV_SetGfxBuffer(one);
				TestUtil.OnDialog<DialogSVOHdrBlend>(d => TestUtil.Get<Button>(d, "buttonCancel").PerformClick());
				TestUtil.Call(main, "hDRTabletToolStripMenuItem_Click", null, EventArgs.Empty);
				// After Cancel the same buffer pointer is still current and keeps 24 bits.
				Assert.True(one == Module1.SV_GetGfxBuffer());
				Assert.Equal(24u, one->bits);
			}
		}
	}
}
