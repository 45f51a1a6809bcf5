/*
 * Tests cropping and area selection in Main on a 4x3 24-bit image installed as the current buffer.
 * Each test queues a DialogAreaSelect answer before the menu click or checkbox change that opens
 * the dialog. It then checks the buffer bytes, the pointer and the labels. HasArea reads the area
 * state indirectly through the Auto Conv checkbox.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class AreaTests
	{
		/// <summary>A 4x3 24-bit current image whose bytes count up from 0.</summary>
		static SV_GfxBuffer* Image4x3()
		{
			// 36 bytes, 12 per row, so byte i lies in row i / 12 and column i / 3 % 4.
			SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer(4, 3, 24);
			for (int i = 0; i < 36; i++)
				((byte*)b->data)[i] = (byte)i;
			Module1.SV_SetGfxBuffer(b);
			return b;
		}

		/// <summary>Answers the next area dialog with the rectangle, then OK; or Cancel when l is -1.</summary>
		static void Answer(int l, int t, int w, int h)
		{
			TestUtil.OnDialog<DialogAreaSelect>(d =>
			{
				// A negative left value means cancel, and the other values are ignored.
				if (l < 0)
				{
					TestUtil.Get<Button>(d, "buttonCancel").PerformClick();
					return;
				}
				TestUtil.Get<NumericUpDown>(d, "numericL").Value = l;
				TestUtil.Get<NumericUpDown>(d, "numericT").Value = t;
				TestUtil.Get<NumericUpDown>(d, "numericW").Value = w;
				TestUtil.Get<NumericUpDown>(d, "numericH").Value = h;
				TestUtil.Get<Button>(d, "buttonOK").PerformClick();
			});
		}

		/// <summary>
		/// Whether main holds an area, seen the way the program shows it: unticking Auto Conv
		/// is refused while there is one. (Mono reads pointer fields through reflection wrongly.)
		/// </summary>
		static bool HasArea(Main main)
		{
			CheckBox autoConv = TestUtil.Get<CheckBox>(main, "checkBoxAutoConv");
			// The click handler runs after the box is unticked; it ticks it again only while an
			// area is held, so the result is true exactly then.
			autoConv.Checked = false;
			TestUtil.Call(main, "checkBoxAutoConv_Click", null, EventArgs.Empty);
			return autoConv.Checked;
		}

		[Fact]
		public void CropToATypedRectangle()
		{
			using (Main main = TestUtil.NewMain())
			{
				Image4x3();
				Answer(1, 1, 2, 2);
				TestUtil.Call(main, "cropToolStripMenuItem_Click", null, EventArgs.Empty);
				SV_GfxBuffer* c = Module1.SV_GetGfxBuffer();
				Assert.True(c->w == 2 && c->h == 2);
				byte[] pixels = new byte[12];
				for (int i = 0; i < 12; i++)
					pixels[i] = ((byte*)c->data)[i];
				// Rows 1 and 2 start at bytes 12 and 24, and column 1 adds 3, giving bytes 15 to
				// 20 and 27 to 32.
				Assert.Equal(new byte[] { 15, 16, 17, 18, 19, 20, 27, 28, 29, 30, 31, 32 }, pixels);
				Assert.EndsWith("1, 1, 2, 2", TestUtil.Get<Label>(main, "labelStatus").Text);
				Assert.StartsWith("2 x 2", TestUtil.Get<Label>(main, "labelFileInfo").Text);
				Assert.Equal(1, TestUtil.Get<int>(main, "modified"));
			}
		}

		[Fact]
		public void OperationWithAnAreaChangesOnlyTheArea()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = Image4x3();
				TestUtil.Call(main, "UpdatePreview", 0, null);
				CheckBox checkBoxArea = TestUtil.Get<CheckBox>(main, "checkBoxArea");
				Answer(1, 1, 2, 2);
				// Ticking the box opens the dialog, which takes the queued 1, 1, 2, 2 answer.
				checkBoxArea.Checked = true;
				Assert.Equal("1 / 1: 2 x 2", TestUtil.Get<Label>(main, "labelAreaPos").Text);
				Assert.True(HasArea(main));

				// Digi paint takes every byte below 43 to 0: only the area's do.
				TestUtil.Call(main, "digipaintToolStripMenuItem_Click", null, EventArgs.Empty);
				for (int i = 0; i < 36; i++)
				{
					// For i = 16, x = 5 % 4 = 1 and y = 1, so it lies inside the area and must be
					// 0; for i = 35, x = 3, outside, so it keeps 35. y >= 1 covers rows 1 and 2 of
					// the three.
					int x = i / 3 % 4, y = i / 12;
					bool inArea = x >= 1 && x <= 2 && y >= 1;
					Assert.Equal(inArea ? 0 : i, ((byte*)b->data)[i]);
				}

				checkBoxArea.Checked = false;
				Assert.False(HasArea(main));
				Assert.Equal("", TestUtil.Get<Label>(main, "labelAreaPos").Text);
			}
		}

		[Fact]
		public void AreaCoveringTheWholeImageIsNoArea()
		{
			using (Main main = TestUtil.NewMain())
			{
				Image4x3();
				TestUtil.Call(main, "UpdatePreview", 0, null);
				CheckBox checkBoxArea = TestUtil.Get<CheckBox>(main, "checkBoxArea");
				Answer(0, 0, 4, 3);
				checkBoxArea.Checked = true;
				// A rectangle equal to the whole 4x3 image unticks the box again and leaves no
				// area.
				Assert.False(checkBoxArea.Checked);
				Assert.False(HasArea(main));
			}
		}

		[Fact]
		public void CancelledDialogChangesNothing()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = Image4x3();
				Label status = TestUtil.Get<Label>(main, "labelStatus");
				Answer(-1, 0, 0, 0);
				TestUtil.Call(main, "cropToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_CROP_SELECT_CANCEL"), status.Text);
				// Same buffer pointer, width and last byte show the cancelled crop left the image
				// untouched.
				Assert.True(Module1.SV_GetGfxBuffer() == b && b->w == 4 && ((byte*)b->data)[35] == 35);

				CheckBox checkBoxArea = TestUtil.Get<CheckBox>(main, "checkBoxArea");
				Answer(-1, 0, 0, 0);
				checkBoxArea.Checked = true;
				// Cancelling the area dialog unticks the box and sets its own cancel text.
				Assert.False(checkBoxArea.Checked);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_AREA_SELECT_CANCEL"), status.Text);
			}
		}
	}
}
