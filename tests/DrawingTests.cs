/*
 * Checks Main's drawing and palette menu handlers: text, filled figures, painting with undo,
 * palette editing and palette depth increase. Each test installs a fresh 60 x 40 image, queues the
 * answers to the dialog with TestUtil.OnDialog before calling the handler that opens it, and then
 * reads the buffer the library holds afterwards, since a handler may replace it. AnswerColor
 * handles a colour dialog opened from inside another dialog by waiting for it on Application.Idle.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class DrawingTests
	{
		static SV_GfxBuffer* NewImage(uint bits)
		{
			Module1.SV_SetGfxBuffer(Module1.SVSUP_AllocGfxBuffer(60, 40, bits));
			return Module1.SV_GetGfxBuffer();
		}

		static byte[] Pixel(SV_GfxBuffer* b, int x, int y)
		{
			// Assumes three bytes per pixel and no row padding, so it only fits 24-bit buffers;
			// pixel (20, 5) in a 60-wide image starts at (5 × 60 + 20) × 3 = 960.
			byte* p = (byte*)b->data + (y * b->w + x) * 3;
			return new[] { p[0], p[1], p[2] };
		}

		/// <summary>Answers the colour dialog that opens over owner with colour c and OK.</summary>
		static void AnswerColor(Form owner, Color c)
		{
			// Declared as null first so the lambda can refer to itself and unsubscribe.
			EventHandler idle = null;
			idle = (s, e) =>
			{
				// Until a visible modal form other than owner exists, each idle pass just returns;
				// the first hit unsubscribes, so only one dialog is answered.
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && x != owner);
				if (f == null)
					return;
				Application.Idle -= idle;
				// The colour is put straight into the owner's colorDialog field, then the modal
				// form is closed with OK.
				TestUtil.Get<ColorDialog>(owner, "colorDialog").Color = c;
				f.DialogResult = DialogResult.OK;
			};
			Application.Idle += idle;
		}

		[Fact]
		public void AddTextWritesColouredTextAtItsPosition()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = NewImage(24);
				TestUtil.OnDialog<DialogAddText>(d =>
				{
					TestUtil.Get<RichTextBox>(d, "richTextBox").Text = "H";
					// The private _r field sets the red part of the text colour to 255.
					TestUtil.Set(d, "_r", 255);
					TestUtil.Get<NumericUpDown>(d, "numericXPos").Value = 20;
					TestUtil.Get<NumericUpDown>(d, "numericYPos").Value = 5;
					TestUtil.Get<Button>(d, "button1").PerformClick();
				});
				TestUtil.Call(main, "addTextToolStripMenuItem_Click", null, EventArgs.Empty);
				b = Module1.SV_GetGfxBuffer();
				int red = 0;
				for (int y = 0; y < 40; y++)
					for (int x = 0; x < 60; x++)
					{
						byte[] p = Pixel(b, x, y);
						// Any non-black pixel must lie at or right and below (20, 5) and be
						// exactly (255, 0, 0), so a blended edge pixel would also fail.
						if (p.Any(v => v != 0))
						{
							Assert.True(x >= 20 && y >= 5, "pixel at " + x + "," + y);
							Assert.Equal(new byte[] { 255, 0, 0 }, p);
							red++;
						}
					}
				// More than 20 red pixels show that a glyph was actually drawn.
				Assert.True(red > 20);
			}
		}

		[Fact]
		public void DrawingNeedsTrueColourOrConvertsToIt()
		{
			using (Main main = TestUtil.NewMain())
			{
				// Auto conversion off: a palette image is refused with error 20.
				TestUtil.Get<CheckBox>(main, "checkBoxAutoConv").Checked = false;
				NewImage(8);
				TestUtil.Call(main, "addTextToolStripMenuItem_Click", null, EventArgs.Empty);
				// With conversion off the handler stops with library error 20 and leaves the image
				// at 8 bits.
				Assert.Equal(" Error " + Module1._chartostring(Module1.SVL_GetErrorString(20)), TestUtil.Get<Label>(main, "labelStatus").Text);
				Assert.Equal(8u, Module1.SV_GetGfxBuffer()->bits);

				// Auto conversion on: the image becomes 24 bits and Add Figure fills the rectangle.
				TestUtil.Get<CheckBox>(main, "checkBoxAutoConv").Checked = true;
				SV_GfxBuffer* b = NewImage(8);
				// Sets the green byte of palette entry 0; the zeroed pixel indexes all point at
				// that entry, so after conversion every pixel outside the figure reads (0, 200,
				// 0).
				b->palette[1] = 200;
				TestUtil.OnDialog<DialogAddFigure>(d =>
				{
					// The private _b field makes the figure colour pure blue.
					TestUtil.Set(d, "_b", 255);
					TestUtil.Get<NumericUpDown>(d, "numericXPos").Value = 10;
					TestUtil.Get<NumericUpDown>(d, "numericYPos").Value = 20;
					TestUtil.Get<NumericUpDown>(d, "numericWidth").Value = 30;
					TestUtil.Get<NumericUpDown>(d, "numericHeight").Value = 15;
					TestUtil.Get<Button>(d, "buttonOK").PerformClick();
				});
				TestUtil.Call(main, "addFigureToolStripMenuItem_Click", null, EventArgs.Empty);
				b = Module1.SV_GetGfxBuffer();
				Assert.Equal(24u, b->bits);
				for (int y = 0; y < 40; y++)
					for (int x = 0; x < 60; x++)
					{
						// Width 30 and height 15 from (10, 20) cover x 10 to 39 and y 20 to 34,
						// with the far edges excluded.
						bool inside = x >= 10 && x < 40 && y >= 20 && y < 35;
						Assert.Equal(inside ? new byte[] { 0, 0, 255 } : new byte[] { 0, 200, 0 }, Pixel(b, x, y));
					}
			}
		}

		[Fact]
		public void PaintCancelUndoesTheStrokes()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = NewImage(24);
				// Undo is switched on so the check on undocount below means something.
				TestUtil.Get<CheckBox>(main, "checkBoxUndo").Checked = true;
				bool painted = false;
				TestUtil.OnDialog<DialogPaint>(d =>
				{
					TestUtil.Set(d, "_r", 255);
					TestUtil.Get<NumericUpDown>(d, "numericOpacity").Value = 128;
					TestUtil.Call(d, "pictureBoxPreview_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 200, 200, 0));
					// A change of the brush size commits the stroke, half opaque red over black, to the buffer.
					TestUtil.Get<NumericUpDown>(d, "numericWidth").Value = 4;
					// Half-opaque red over black gives a red byte of 128 in the live buffer while
					// the dialog is still open.
					painted = Enumerable.Range(0, 60 * 40).Any(i => Pixel(b, i % 60, i / 60)[0] == 128);
					TestUtil.Get<Button>(d, "buttonOK").PerformClick();
				});
				TestUtil.Call(main, "paintToolStripMenuItem_Click", null, EventArgs.Empty);
				b = Module1.SV_GetGfxBuffer();
				Assert.True(painted);
				// Afterwards every byte of the image is back to 0 and no undo step is counted.
				Assert.True(Enumerable.Range(0, 60 * 40).All(i => Pixel(b, i % 60, i / 60).All(v => v == 0)));
				Assert.Equal(0, TestUtil.Get<int>(main, "undocount"));
			}
		}

		[Fact]
		public void PaletteDialogEditsEntriesAndCancelRestores()
		{
			using (Main main = TestUtil.NewMain())
			{
				// A 4-bit image has 16 palette entries, one panel cell each.
				SV_GfxBuffer* b = NewImage(4);
				// The first colour is confirmed with OK and the second, chosen when c.R is not 10,
				// with Cancel.
				foreach (Color c in new[] { Color.FromArgb(10, 20, 30), Color.FromArgb(99, 99, 99) })
				{
					int cells = 0, green = 0;
					TestUtil.OnDialog<DialogPalette>(d =>
					{
						cells = d.Controls.OfType<Panel>().Count();
						AnswerColor(d, c);
						TestUtil.Call(d, "cell_Click", d.Controls.OfType<Panel>().First(), EventArgs.Empty);
						// Read while the dialog is open, so both rounds see their own green even
						// though the second is later cancelled.
						green = b->palette[1];
						d.Controls.OfType<Button>().First(x => x.Text == (c.R == 10 ? "OK" : "Cancel")).PerformClick();
					});
					TestUtil.Call(main, "editPalToolStripMenuItem_Click", null, EventArgs.Empty);
					Assert.Equal(16, cells);
					Assert.Equal(c.G, green);
				}
				// The cancelled round leaves entry 0 at the first colour (10, 20, 30), and entry
				// 1's first byte stays 0.
				Assert.Equal(new byte[] { 10, 20, 30, 0 }, new[] { b->palette[0], b->palette[1], b->palette[2], b->palette[3] });
			}
		}

		[Fact]
		public void IncreasePaletteStopsAtEightBitsAndTrueColour()
		{
			using (Main main = TestUtil.NewMain())
			{
				foreach (uint bits in new uint[] { 8, 24 })
				{
					NewImage(bits);
					string text = null;
					// The message box is caught as a plain Form and its text read from the
					// msgbox_text field before it is closed.
					TestUtil.OnDialog<Form>(f => { text = TestUtil.Get<string>(f, "msgbox_text"); f.Close(); });
					TestUtil.Call(main, "increasePaletteToolStripMenuItem_Click", null, EventArgs.Empty);
					Assert.Equal(TestUtil.Get<string>(main, bits == 8 ? "TXT_ERROR_PALETTE_MAX_DEPTH" : "TXT_ERROR_PALETTE_TRUECOLOR_DEPTH"), text);
					Assert.Equal(bits, Module1.SV_GetGfxBuffer()->bits);
				}
				NewImage(4);
				TestUtil.Call(main, "increasePaletteToolStripMenuItem_Click", null, EventArgs.Empty);
				// From 4 bits the handler goes up one step to 5 bits, with no message.
				Assert.Equal(5u, Module1.SV_GetGfxBuffer()->bits);
			}
		}
	}
}
