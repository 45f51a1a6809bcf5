/*
 * Checks metadata handling: orientation fixing, stripping metadata or only the colour profile,
 * optionally applying that profile first, the EXIF display, and saving metadata into a PNG. Jpeg
 * encodes a bitmap and splices an EXIF segment and optionally an ICC segment in right after the
 * first two bytes, and Load opens the result in a new Main. The profile used swaps red and green,
 * so applying it shows up as exchanged channel bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class MetaDataTests
	{
		/// <summary>
		/// A system colour profile file; the profile tests read it from here.
		/// </summary>
		const string SwapProfile = "/usr/share/color/icc/colord/SwappedRedAndGreen.icc";

		/// <summary>
		/// A JPEG with pixels c(x, y) and, after the header, an EXIF segment with the orientation
		/// and the profile as an ICC segment (Mono's encoder writes no metadata of its own).
		/// </summary>
		static string Jpeg(int w, int h, Func<int, int, Color> c, int orientation, bool profile)
		{
			MemoryStream s = new MemoryStream();
			using (Bitmap bm = new Bitmap(w, h))
			{
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
						bm.SetPixel(x, y, c(x, y));
				bm.Save(s, ImageFormat.Jpeg);
			}
			byte[] f = s.ToArray();
			// The name carries the orientation and the profile flag, so different variants use
			// different files.
			string name = Path.Combine(Path.GetTempPath(), "metatest" + orientation + (profile ? "p" : "") + ".jpg");
			using (BinaryWriter o = new BinaryWriter(File.Create(name)))
			{
				o.Write(f, 0, 2);
				// "Exif\0\0", little-endian TIFF header, one IFD entry: 0x0112 SHORT 1 = orientation
				o.Write(new byte[] { 0xFF, 0xE1, 0, 34, 0x45, 0x78, 0x69, 0x66, 0, 0, 0x49, 0x49, 42, 0, 8, 0, 0, 0,
					1, 0, 0x12, 1, 3, 0, 1, 0, 0, 0, (byte)orientation, 0, 0, 0, 0, 0, 0, 0 });
				if (profile)
				{
					byte[] icc = File.ReadAllBytes(SwapProfile);
					// The segment length counts its own 2 bytes plus the 14-byte "ICC_PROFILE\0"
					// marker with sequence number 1 of 1, hence 16 more than the profile; it is
					// written high byte first in two bytes.
					int len = icc.Length + 16;
					o.Write(new byte[] { 0xFF, 0xE2, (byte)(len >> 8), (byte)len });
					o.Write(System.Text.Encoding.ASCII.GetBytes("ICC_PROFILE\0\x01\x01"));
					o.Write(icc);
				}
				// The rest of the encoded file follows the inserted segments unchanged.
				o.Write(f, 2, f.Length - 2);
			}
			return name;
		}

		static Main Load(string file)
		{
			Main main = TestUtil.NewMain();
			TestUtil.Call(main, "LoadFile", file);
			return main;
		}

		static void Click(Main main, string handler)
		{
			TestUtil.Call(main, handler, null, EventArgs.Empty);
		}

		static byte* Pixel(int x, int y)
		{
			SV_GfxBuffer* b = Module1.SV_GetGfxBuffer();
			// Three bytes per pixel with no row padding, as in the 24-bit images loaded here.
			return (byte*)b->data + (y * b->w + x) * 3;
		}

		[Fact]
		public void FixOrientationTurnsAnOrientationSixJpegUpright()
		{
			// Stored 64 x 32, top half red: shown turned right, the red half is on the right.
			using (Main main = Load(Jpeg(64, 32, (x, y) => y < 16 ? Color.Red : Color.Blue, 6, false)))
			{
				// Orientation 6 from the EXIF segment is read into the metadata on load.
				Assert.Equal(6, Module1.SV_GetMetaData()->rotateindex);
				Click(main, "fixOrientationToolStripMenuItem_Click");
				Assert.Equal(32, Module1.SV_GetGfxBuffer()->w);
				Assert.Equal(64, Module1.SV_GetGfxBuffer()->h);
				// After turning, the top row is blue at the left and red at the right, and the
				// orientation is reset to 1.
				Assert.True(Pixel(31, 0)[0] > 200 && Pixel(0, 0)[2] > 200);
				Assert.Equal(1, Module1.SV_GetMetaData()->rotateindex);

				// Upright now: a second fix leaves the pixels alone.
				Click(main, "fixOrientationToolStripMenuItem_Click");
				Assert.Equal(32, Module1.SV_GetGfxBuffer()->w);
				Assert.EndsWith("already correctly oriented", TestUtil.Get<Label>(main, "labelStatus").Text);
			}
		}

		[Fact]
		public void StripMetaInformationLeavesNoMetadata()
		{
			using (Main main = Load(Jpeg(8, 8, (x, y) => Color.Gray, 6, true)))
			{
				Assert.True(Module1.SV_GetMetaData() != null);
				Click(main, "stripMetaInformationToolStripMenuItem_Click");
				// Stripping removes the whole metadata block, so the pointer becomes null.
				Assert.True(Module1.SV_GetMetaData() == null);
			}
		}

		[Fact]
		public void StripAndApplyIccSwapsRedAndGreenStripIccKeepsPixels()
		{
			string file = Jpeg(16, 16, (x, y) => Color.FromArgb(200, 40, 10), 1, true);
			foreach (bool apply in new[] { true, false })
				using (Main main = Load(file))
				{
					// The embedded profile makes the colour-management apply button available
					// after loading.
					Assert.True(TestUtil.Get<Button>(main, "buttonCMApply").Enabled);
					int r = Pixel(5, 5)[0], g = Pixel(5, 5)[1];
					Click(main, apply ? "stripMetaApplyColorSpaceToolStripMenuItem_Click" : "stripColorSpaceInformationToolStripMenuItem_Click");
					Assert.Equal(0u, Module1.SV_GetMetaData()->cms_data);
					Assert.False(TestUtil.Get<Button>(main, "buttonCMApply").Enabled);
					// Applying the swap profile exchanges red and green within ±2 for rounding;
					// stripping only the profile keeps both bytes.
					Assert.InRange(Pixel(5, 5)[0], (apply ? g : r) - 2, (apply ? g : r) + 2);
					Assert.InRange(Pixel(5, 5)[1], (apply ? r : g) - 2, (apply ? r : g) + 2);
				}
		}

		[Fact]
		public void ShowExifListsTheTagsOrReportsNoMetadata()
		{
			string file = Jpeg(8, 8, (x, y) => Color.Gray, 3, false);
			using (Main main = Load(file))
			{
				string text = null;
				TestUtil.OnDialog<DialogShowEXIF>(d => { text = d.textBoxInfo.Text; d.Close(); });
				Click(main, "showEXIFIPTCToolStripMenuItem_Click");
				Assert.Contains("Orientation: 3", text);

				// With metadata loading off, the reloaded file carries no metadata, so the EXIF
				// handler reports the error.
				TestUtil.Get<CheckBox>(main, "checkBoxMetaLoad").Checked = false;
				TestUtil.Call(main, "LoadFile", file);
				Click(main, "showEXIFIPTCToolStripMenuItem_Click");
				Assert.Equal(" Error No metadata attached", TestUtil.Get<Label>(main, "labelStatus").Text);
			}
		}

		[Fact]
		public void SaveWithMetadataWritesTheProfileAndTheFixedOrientation()
		{
			using (Main main = Load(Jpeg(16, 8, (x, y) => Color.Gray, 6, true)))
			{
				Click(main, "fixOrientationToolStripMenuItem_Click");
				TestUtil.Get<CheckBox>(main, "checkBoxMetaSave").Checked = true;
				string png = TestUtil.SaveAs(main, "PNG", 0, "metatest.png");

				TestUtil.Call(main, "LoadFile", png);
				// The saved PNG carries the whole profile, as many bytes as the file, and the
				// orientation 1 left by the fix.
				Assert.Equal((uint)new FileInfo(SwapProfile).Length, Module1.SV_GetMetaData()->cms_data_size);
				Assert.Equal(1, Module1.SV_GetMetaData()->rotateindex);
			}
		}
	}
}
