/*
 * Tests Main's loading, saving and save preferences. Input files are written with System.Drawing,
 * then loaded through LoadFile or saved through the Save As handler. The results are checked in
 * the shared graphics buffer, the form's labels and the files read back. The preferences test
 * deletes the JPEG prefs file before and after, so the default quality is in force each time.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class OpenSaveTests
	{
		/// <summary>A file in a folder of the tests' own, small enough for the file dialog to list at once.</summary>
		static string Temp(string name)
		{
			// All load inputs share this one folder; it is created when missing and never emptied.
			string dir = Path.Combine(Path.GetTempPath(), "sv5_open");
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, name);
		}

		static string Status(Main main)
		{
			return TestUtil.Get<Label>(main, "labelStatus").Text;
		}

		[Fact]
		public void LoadFileShowsTheImageAndReportsErrors()
		{
			// The inputs are a 32-bit ARGB PNG wider than 1024, an 8-bit palette GIF, and a text
			// file with a .png name.
			string png = Temp("wide.png"), gif = Temp("pal.gif"), text = Temp("text.png");
			using (Bitmap bm = new Bitmap(1040, 30, PixelFormat.Format32bppArgb))
			{
				// Pixel (3, 4) gets alpha 128 and colour 10, 20, 30; it is read back at index 4 *
				// 1040 + 3.
				bm.SetPixel(3, 4, Color.FromArgb(128, 10, 20, 30));
				bm.Save(png, ImageFormat.Png);
			}
			using (Bitmap bm = new Bitmap(5, 4, PixelFormat.Format8bppIndexed))
			{
				ColorPalette pal = bm.Palette;
				pal.Entries[0] = Color.FromArgb(200, 100, 50);
				bm.Palette = pal;
				bm.Save(gif, ImageFormat.Gif);
			}
			File.WriteAllText(text, "not an image");

			using (Main main = TestUtil.NewMain())
			{
				TestUtil.Call(main, "LoadFile", png);
				SV_GfxBuffer* b = Module1.SV_GetGfxBuffer();
				Assert.Equal(1040, b->w);
				Assert.Equal(30, b->h);
				// The ARGB file loads as 24 bits of colour with a separate alpha plane.
				Assert.Equal(24u, b->bits);
				// Alpha is 16 bits: 128 * 257 = 32896, the scale that maps 255 to 65535. The data
				// holds 3 bytes per pixel, so the green byte of that pixel is at (4 * 1040 + 3) *
				// 3 + 1.
				Assert.Equal(128 * 257, b->alpha[4 * 1040 + 3]);
				Assert.Equal(20, ((byte*)b->data)[(4 * 1040 + 3) * 3 + 1]);
				// The preview is scaled into the box.
				PictureBox box = TestUtil.Get<PictureBox>(main, "pictureBoxPreview");
				Assert.Equal(box.ClientSize.Width, box.Image.Width);
				Assert.Equal("1040 x 30 x 24 bit", TestUtil.Get<Label>(main, "labelFileInfo").Text);
				Assert.Equal(png, TestUtil.Get<Label>(main, "labelFileName").Text);

				TestUtil.Call(main, "LoadFile", gif);
				b = Module1.SV_GetGfxBuffer();
				Assert.Equal(8u, b->bits);
				// The palette holds 3 bytes per entry, red first.
				Assert.Equal(new byte[] { 200, 100, 50 }, new[] { b->palette[0], b->palette[1], b->palette[2] });

				// A failed load leaves the image before and reports the library's text.
				TestUtil.Call(main, "LoadFile", Temp("missing.png"));
				Assert.Equal("Error loading " + Temp("missing.png") + ": File not found", Status(main));
				TestUtil.Call(main, "LoadFile", text);
				Assert.EndsWith("Unknown or damaged file format", Status(main));
				// The pointer comparison shows the buffer from the GIF load is still current after
				// both failed loads.
				Assert.True(b == Module1.SV_GetGfxBuffer());
			}
		}

		[Fact]
		public void SaveAsWritesEachFormatFromA48BitImage()
		{
			using (Main main = TestUtil.NewMain())
			{
				// 48 bits with alpha: saving brings it down to 8 bits a channel.
				SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer(6, 5, 48);
				Module1.SVSUP_AddAlpha(b);
				for (int i = 0; i < 30; i++)
				{
					for (int c = 0; c < 3; c++)
						((ushort*)b->data)[i * 3 + c] = (ushort)((i * 8 + c) * 257);
					// Alpha falls from 255 * 257 by one high-byte step per pixel.
					b->alpha[i] = (ushort)((255 - i) * 257);
				}
				Module1.SV_SetGfxBuffer(b);
				// Marking the image modified lets the check after the loop show that saving clears
				// the flag.
				TestUtil.Set(main, "modified", 1);

				foreach (string format in new[] { "PNG", "JPEG", "BMP", "TIFF" })
				{
					string name = TestUtil.SaveAs(main, format, 0, "out." + format);
					Assert.Equal("Saving " + name + " done", Status(main));
					using (Bitmap back = new Bitmap(name))
					{
						Assert.Equal(new Size(6, 5), back.Size);
						// Only the PNG and BMP results have their pixel values checked; the other
						// formats are checked for size alone.
						if (format != "PNG" && format != "BMP")
							continue;
						for (int i = 0; i < 30; i++)
						{
							Color p = back.GetPixel(i % 6, i / 6);
							Assert.Equal(new[] { i * 8, i * 8 + 1, i * 8 + 2 }, new int[] { p.R, p.G, p.B });
							// PNG keeps the alpha, while the BMP reads back fully opaque at 255.
							Assert.Equal(format == "PNG" ? 255 - i : 255, p.A);
						}
					}
				}
				Assert.Equal(0, TestUtil.Get<int>(main, "modified"));

				// The sub-format reaches the writer: JPEG quality 25 gives a smaller file than 90.
				string q25 = TestUtil.SaveAs(main, "JPEG", 3, "q25.jpeg");
				// The comparison file is out.JPEG from the loop, saved with sub-format 0 into the
				// folder SaveAs builds from its name.
				Assert.True(new FileInfo(q25).Length < new FileInfo(Path.Combine(Path.GetTempPath(), "sv5_save_out.JPEG", "out.JPEG")).Length);
			}
		}

		[Fact]
		public void ConfigStoresTheDefaultSubFormatOfFormatsWithAChoice()
		{
			using (Main main = TestUtil.NewMain())
			{
				ComboBox format = TestUtil.Get<ComboBox>(main, "comboBoxFormat");
				ComboBox sub = TestUtil.Get<ComboBox>(main, "comboBoxSubFormat");
				Button config = TestUtil.Get<Button>(main, "buttonConfig");
				// The JPEG preferences file lives in the folder held in envarcdir.
				string prefs = Path.Combine(TestUtil.Get<string>(main, "envarcdir"), "SV_JPEG.prefs");
				File.Delete(prefs);

				format.Text = "PNG";
				// PNG disables the Config button and JPEG enables it.
				Assert.False(config.Enabled);
				format.Text = "JPEG";
				Assert.True(config.Enabled);
				Assert.Equal("Quality 90", sub.Text);

				// The handler is registered before the click because buttonConfig_Click shows the
				// dialog modally and does not return until the dialog closes.
				TestUtil.OnDialog<DialogSVPreferences>(d =>
				{
					TestUtil.Get<ComboBox>(d, "comboSubFormat").SelectedItem = "Quality 50";
					d.AcceptButton.PerformClick();
				});
				TestUtil.Call(main, "buttonConfig_Click", null, EventArgs.Empty);
				// Switching away from JPEG and back makes the sub-format box show the stored
				// default again.
				format.Text = "PNG";
				format.Text = "JPEG";
				Assert.Equal("Quality 50", sub.Text);
				File.Delete(prefs);
			}
		}
	}
}
