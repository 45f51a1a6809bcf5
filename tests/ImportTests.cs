/*
 * Checks the raw, scanner and camera import paths of Main. MakeDng writes a minimal little-endian
 * TIFF-structured DNG by hand; the raw import must keep its 16-bit samples as a 48-bit image. The
 * other tests steer the external programs through environment variables and restore them so later
 * tests see the original values.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class ImportTests
	{
		/// <summary>A linear (demosaiced) 16-bit RGB DNG; dcraw takes nothing under 22 x 22.</summary>
		static string MakeDng(int w, int h)
		{
			// extra is the first byte after the IFD: 8 header bytes, a 2-byte count, 13 entries of
			// 12 bytes and a 4-byte next offset, 174 in all; the 6 bytes of sample sizes and the
			// 10-byte camera name put the pixel strip at 190.
			int n = 13, extra = 8 + 2 + n * 12 + 4, strip = extra + 16;
			int[,] entries = {
				{ 254, 4, 1, 0 }, { 256, 4, 1, w }, { 257, 4, 1, h }, { 258, 3, 3, extra }, { 259, 3, 1, 1 },
				{ 262, 3, 1, 34892 }, { 273, 4, 1, strip }, { 277, 3, 1, 3 }, { 278, 4, 1, h }, { 279, 4, 1, w * h * 6 },
				{ 284, 3, 1, 1 }, { 50706, 1, 4, 0x0401 }, { 50708, 2, 8, extra + 6 } };
			string name = Path.Combine(Path.GetTempPath(), "import_test.dng");
			using (BinaryWriter f = new BinaryWriter(File.Create(name)))
			{
				// Writes the little-endian byte order mark and 42, then 8 as the offset of the
				// only IFD.
				f.Write(0x002A4949);
				f.Write(8);
				f.Write((ushort)n);
				for (int i = 0; i < n; i++)
				{
					f.Write((ushort)entries[i, 0]);
					f.Write((ushort)entries[i, 1]);
					// Each entry is tag and type as two shorts, then count and value or offset as
					// two ints, 12 bytes.
					f.Write(entries[i, 2]);
					f.Write(entries[i, 3]);
				}
				// A next-IFD offset of 0 ends the chain.
				f.Write(0);
				f.Write(new ushort[] { 16, 16, 16 }.SelectMany(BitConverter.GetBytes).ToArray());
				f.Write(Encoding.ASCII.GetBytes("TestCam\0\0\0"));
				// Three 2-byte samples per pixel, matching the strip size w × h × 6 given in the
				// table.
				for (int i = 0; i < w * h * 3; i++)
					f.Write((ushort)(i % 3 == 0 ? 60000 : 1000));
			}
			return name;
		}

		[Fact]
		public void RawImportKeeps48Bits()
		{
			using (Main main = TestUtil.NewMain())
			{
				// 24 x 22 stays at or above the 22 x 22 that dcraw needs.
				string dng = MakeDng(24, 22);
				TestUtil.Call(main, "RawImportDialog", dng);
				SV_GfxBuffer* b = Module1.SV_GetGfxBuffer();
				Assert.Equal(48u, b->bits);
				Assert.Equal(24, b->w);
				Assert.Equal(22, b->h);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_IMPORT_RAW") + dng, TestUtil.Get<Label>(main, "labelStatus").Text);
			}
		}

		[Fact]
		public void ScannerHandsOverItsNewestFile()
		{
			string dir = Path.Combine(Path.GetTempPath(), "scanner_test");
			Directory.CreateDirectory(dir);
			using (Bitmap bm = new Bitmap(5, 4))
				bm.Save(Path.Combine(dir, "scan.png"), System.Drawing.Imaging.ImageFormat.Png);
			// Points the scanner handler at the folder holding the 5 x 4 PNG; the finally block
			// clears the variable again.
			Environment.SetEnvironmentVariable("SVIEW5_SCANNER_DIR", dir);
			try
			{
				using (Main main = TestUtil.NewMain())
				{
					TestUtil.Call(main, "scannerToolStripMenuItem_Click", null, EventArgs.Empty);
					Assert.Equal(5, Module1.SV_GetGfxBuffer()->w);
					Assert.Equal(1, TestUtil.Get<int>(main, "is_virtual"));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("SVIEW5_SCANNER_DIR", null);
			}
		}

		[Fact]
		public void MissingConverterOrDeviceReportsItsText()
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			using (Main main = TestUtil.NewMain())
			{
				Label status = TestUtil.Get<Label>(main, "labelStatus");
				// With PATH set to the temp folder the converter cannot be found; the finally
				// block restores PATH even if the call throws.
				Environment.SetEnvironmentVariable("PATH", Path.GetTempPath());
				try
				{
					TestUtil.Call(main, "RawImportDialog", "x.dng");
				}
				finally
				{
					Environment.SetEnvironmentVariable("PATH", path);
				}
				Assert.Contains(TestUtil.Get<string>(main, "TXT_ERROR_NO_CONFIG_DCRAW"), status.Text);

				TestUtil.Call(main, "cameraToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Contains(TestUtil.Get<string>(main, "TXT_ERROR_NO_WIA_CAMERA"), status.Text);

				// The test assembly itself is no raw image, so with the converter reachable again
				// loading fails.
				TestUtil.Call(main, "RawImportDialog", typeof(ImportTests).Assembly.Location);
				Assert.Contains(TestUtil.Get<string>(main, "TXT_ERROR_LOADING"), status.Text);
			}
		}
	}
}
