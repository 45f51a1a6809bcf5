/*
 * Checks image-effect handlers on small 24-bit images built by Image, whose pixel i has f(i) in
 * its first byte, and mostly inspects that byte through Red. Red and Colours read whatever buffer
 * is current, so they see the result a handler installed. Click calls a private menu handler with
 * a null sender and empty arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class EffectsTests
	{
		/// <summary>A w x h 24-bit current image whose pixel i is (f(i), f(i) / 2, 255 - f(i)).</summary>
		static SV_GfxBuffer* Image(int w, int h, Func<int, int> f)
		{
			SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer((uint)w, (uint)h, 24);
			byte* p = (byte*)b->data;
			for (int i = 0; i < w * h; i++)
			{
				p[i * 3] = (byte)f(i);
				// The byte casts truncate: f(i) = 255 gives (255, 127, 0).
				p[i * 3 + 1] = (byte)(f(i) / 2);
				p[i * 3 + 2] = (byte)(255 - f(i));
			}
			Module1.SV_SetGfxBuffer(b);
			return b;
		}

		static int Red(int i)
		{
			return ((byte*)Module1.SV_GetGfxBuffer()->data)[i * 3];
		}

		static int Colours()
		{
			SV_GfxBuffer* b = Module1.SV_GetGfxBuffer();
			var set = new HashSet<int>();
			for (int i = 0; i < b->w * b->h; i++)
				set.Add(Red(i) << 16 | ((byte*)b->data)[i * 3 + 1] << 8 | ((byte*)b->data)[i * 3 + 2]);
			return set.Count;
		}

		static void Click(Main main, string handler)
		{
			TestUtil.Call(main, handler, null, EventArgs.Empty);
		}

		[Fact]
		public void BlurSpreadsABrightPixel()
		{
			using (Main main = TestUtil.NewMain())
			{
				Image(3, 3, i => i == 4 ? 255 : 0);
				Click(main, "blurToolStripMenuItem_Click");
				// The values equal 255 divided by the number of in-image cells of a 3 x 3 window,
				// rounded: 9 at the centre (28), 4 at a corner (64), 6 at an edge (43).
				Assert.Equal(28, Red(4));
				Assert.Equal(64, Red(0));
				Assert.Equal(43, Red(1));
			}
		}

		[Fact]
		public void MosaicMakesEachBlockOneColour()
		{
			using (Main main = TestUtil.NewMain())
			{
				// Red bytes run 0, 16, ..., 240 across the 4 x 4 image.
				Image(4, 4, i => i * 16);
				Click(main, "toolStripMenuItemMosaic32_Click");
				// The 2 x 2 blocks start at indexes 0, 2, 8 and 10; +1, +4 and +5 are the other
				// three pixels of each block.
				foreach (int block in new[] { 0, 2, 8, 10 })
					foreach (int i in new[] { block + 1, block + 4, block + 5 })
						Assert.Equal(Red(block), Red(i));
				// Block 0 holds 0, 16, 64 and 80, whose average is 40.
				Assert.Equal((0 + 16 + 64 + 80) / 4, Red(0));
			}
		}

		[Fact]
		public void ScatterMovesPixelsOnlyAlongItsAxis()
		{
			using (Main main = TestUtil.NewMain())
			{
				Image(16, 16, i => i);
				Click(main, "toolStripMenuItemScatterY8_Click");
				// Each column still holds its 16 original values in some order, so pixels only
				// moved vertically.
				for (int x = 0; x < 16; x++)
					Assert.Equal(Enumerable.Range(0, 16).Select(y => y * 16 + x),
						Enumerable.Range(0, 16).Select(y => Red(y * 16 + x)).OrderBy(v => v));
				// Some pixel did move, so the effect was not a no-op.
				Assert.NotEqual(Enumerable.Range(0, 256), Enumerable.Range(0, 256).Select(Red));
			}
		}

		[Fact]
		public void OilAndDigiPaintReduceTheColours()
		{
			using (Main main = TestUtil.NewMain())
			{
				Image(16, 16, i => i);
				Click(main, "oilpaintToolStripMenuItem_Click");
				// The input has 256 distinct colours because every red byte is unique.
				Assert.InRange(Colours(), 1, 255);
				Image(16, 16, i => i);
				Click(main, "digipaintToolStripMenuItem_Click");
				Assert.InRange(Colours(), 1, 16);
			}
		}

		[Fact]
		public void RedEyeFixLowersRedOnlyInsideTheArea()
		{
			using (Main main = TestUtil.NewMain())
			{
				// Red eyes (200, 20, 20) at 0 and 1, a skin tone (200, 150, 150) at 2; the area is 1..2.
				Image(3, 1, i => 200);
				byte* p = (byte*)Module1.SV_GetGfxBuffer()->data;
				p[1] = p[2] = p[4] = p[5] = 20;
				p[7] = p[8] = 150;
				TestUtil.Call(main, "UpdatePreview", 0, null);
				TestUtil.OnDialog<DialogAreaSelect>(d =>
				{
					TestUtil.Get<NumericUpDown>(d, "numericL").Value = 1;
					TestUtil.Get<NumericUpDown>(d, "numericW").Value = 2;
					TestUtil.Get<Button>(d, "buttonOK").PerformClick();
				});
				Click(main, "redEyeFixToolStripMenuItem_Click");
				// Only pixel 1, red and inside the area, loses its red; the skin tone inside the
				// area and the red pixel outside it keep 200.
				Assert.Equal(new[] { 200, 20, 200 }, new[] { Red(0), Red(1), Red(2) });
			}
		}

		[Fact]
		public void OperatorListRunsTheChosenOperatorAndCancelRunsNone()
		{
			using (Main main = TestUtil.NewMain())
			{
				Image(3, 3, i => i == 4 ? 255 : 0);
				TestUtil.OnDialog<DialogSVPList>(d => TestUtil.Get<Button>(d, "buttonCancel").PerformClick());
				Click(main, "operatorFullListToolStripMenuItem_Click");
				// Cancel runs nothing, so the centre stays 255.
				Assert.Equal(255, Red(4));

				TestUtil.OnDialog<DialogSVPList>(d =>
				{
					ListView list = TestUtil.Get<ListView>(d, "listViewOperators");
					foreach (ListViewItem it in list.Items)
						it.Selected = it.Text == SVOperators.SVP_BLUR.ToString();
					TestUtil.Get<Button>(d, "buttonOK").PerformClick();
				});
				Click(main, "operatorFullListToolStripMenuItem_Click");
				Assert.Equal(28, Red(4));
			}
		}
	}
}
