/*
 * Checks Main's clipboard copy and paste handlers and its printing by installing a small current
 * image with SV_SetGfxBuffer, calling private handlers through TestUtil and reading back pixel
 * bytes, 16-bit alpha words, the status label and rendered page bitmaps. Paste checks reuse the
 * pointer from Black because the plain, alpha and blend pastes are expected to write into that
 * buffer, while open-from-clipboard installs a new one that is fetched again. Printing is observed
 * through a PreviewPrintController, through the preview dialog's rendered page, and finally
 * through a real print to the default printer, which must write one new PDF file.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class ClipboardPrintTests
	{
		/// <summary>A 2 x 1 black opaque current image.</summary>
		static SV_GfxBuffer* Black()
		{
			// Two pixels of three bytes each, so byte 3 is the first channel of the second pixel.
			SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer(2, 1, 24);
			Module1.SV_SetGfxBuffer(b);
			return b;
		}

		/// <summary>Puts a 1 x 1 red PNG with alpha 102 on the clipboard.</summary>
		static void ClipRed()
		{
			using (Bitmap bm = new Bitmap(1, 1))
			{
				// Alpha 102 of 255 becomes 102 × 257 = 26214 on the 16-bit alpha scale, the value
				// the alpha paste check allows 300 either way for rounding.
				bm.SetPixel(0, 0, Color.FromArgb(102, 255, 0, 0));
				MemoryStream ms = new MemoryStream();
				bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				DataObject d = new DataObject();
				d.SetData("PNG", true, ms);
				// Passing false keeps the data on the clipboard only while this process runs.
				Clipboard.SetDataObject(d, false);
			}
		}

		[Fact]
		public void CopyWithAlphaThenOpenGivesTheSamePixels()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = Black();
				((byte*)b->data)[3] = 200;
				// After the alpha plane is added, pixel 0 is made fully transparent, so the round
				// trip has to keep a zero word next to a full 65535 for pixel 1.
				Module1.SVSUP_AddAlpha(b);
				b->alpha[0] = 0;
				TestUtil.Call(main, "copyToClipboardAlphaToolStripMenuItem_Click", null, EventArgs.Empty);
				TestUtil.Call(main, "openFromClipboardToolStripMenuItem_Click", null, EventArgs.Empty);
				// Opening from the clipboard installs a new buffer, so the result is fetched again
				// instead of reading b.
				SV_GfxBuffer* c = Module1.SV_GetGfxBuffer();
				Assert.Equal(200, ((byte*)c->data)[3]);
				Assert.Equal(0, c->alpha[0]);
				Assert.Equal(65535, c->alpha[1]);
			}
		}

		[Fact]
		public void PasteReplacesKeepsAlphaOrBlends()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = Black();
				ClipRed();
				TestUtil.Call(main, "pasteToolStripMenuItem_Click", null, EventArgs.Empty);
				// Byte 0 is the red channel of pixel 0, so a plain paste turns it from black to
				// full red and adds no alpha plane.
				Assert.Equal(255, ((byte*)b->data)[0]);
				Assert.True(b->alpha == null);

				b = Black();
				TestUtil.Call(main, "pasteToolStripAlphaMenuItem_Click", null, EventArgs.Empty);
				Assert.Equal(255, ((byte*)b->data)[0]);
				// The pasted alpha 102 must arrive as roughly 102 × 257 = 26214.
				Assert.InRange(b->alpha[0], 102 * 257 - 300, 102 * 257 + 300);

				b = Black();
				TestUtil.Call(main, "pasteToolStripAlphaBlendMenuItem_Click", null, EventArgs.Empty);
				// Blending red at 102/255 over black gives 255 × 102 / 255 = 102; byte 3 is pixel
				// 1, which the 1 x 1 clipboard image does not cover, so it stays 0.
				Assert.Equal(102, ((byte*)b->data)[0]);
				Assert.Equal(0, ((byte*)b->data)[3]);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_CLIP_PASTE"), TestUtil.Get<Label>(main, "labelStatus").Text);

				// An empty data object holds no image, so the paste must end in the error text.
				Clipboard.SetDataObject(new DataObject(), false);
				TestUtil.Call(main, "pasteToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_ERROR_PASTING"), TestUtil.Get<Label>(main, "labelStatus").Text);
			}
		}

		[Fact]
		public void PrintPageDrawsTheImageIntoTheMargins()
		{
			using (Main main = TestUtil.NewMain())
			{
				// A 40 x 20 buffer has the 2:1 shape the page checks depend on.
				Module1.SV_SetGfxBuffer(Module1.SVSUP_AllocGfxBuffer(40, 20, 24));
				PrintDocument doc = TestUtil.Get<PrintDocument>(main, "printDocumentFile");
				PreviewPrintController preview = new PreviewPrintController();
				doc.PrintController = preview;
				// PrintPage is a private method of main, bound by name so the document draws
				// through it.
				doc.PrintPage += (PrintPageEventHandler)Delegate.CreateDelegate(typeof(PrintPageEventHandler), main, "PrintPage");
				doc.Print();
				using (Bitmap page = new Bitmap(preview.GetPreviewPageInfo()[0].Image))
				{
					// The black 2:1 picture fills the margins' width, from their top down to half the width.
					Rectangle m = doc.DefaultPageSettings.Bounds;
					// Shrinks the page bounds by 100 on each side, the same as the default
					// one-inch margins.
					m.Inflate(-100, -100);
					// With width W inside the margins the picture is W/2 high, so y = W/4 is its
					// middle and W/2 + 50 is below it; for W = 650 those are 162 (black) and 375
					// (white).
					Assert.Equal(Color.FromArgb(255, 0, 0, 0), page.GetPixel(m.X + m.Width / 2, m.Y + m.Width / 4));
					Assert.Equal(Color.FromArgb(255, 255, 255, 255), page.GetPixel(m.X + m.Width / 2, m.Y + m.Width / 2 + 50));
				}

				// Print Preview draws a half transparent image once, grey, although the handler added above
				// is still on the document, as after an earlier print.
				SV_GfxBuffer* b = Module1.SV_GetGfxBuffer();
				Module1.SVSUP_AddAlpha(b);
				for (int i = 0; i < 40 * 20; i++)
					b->alpha[i] = 32768;
				int grey = 0;
				TestUtil.OnDialog<PrintPreviewDialog>(d =>
				{
					d.PrintPreviewControl.Refresh();
					// The preview control keeps its rendered pages in the non-public page_infos
					// field; Refresh makes sure a page exists before it is read.
					using (Bitmap page = new Bitmap(TestUtil.Get<PreviewPageInfo[]>(d.PrintPreviewControl, "page_infos")[0].Image))
						grey = page.GetPixel(page.Width / 2, page.Height / 4).R;
					d.Close();
				});
				TestUtil.Call(main, "printPreviewToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.InRange(grey, 120, 135);

				// A print after a preview still reaches the default printer, cups-pdf, which writes a PDF into ~/PDF.
				string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
				// Counts the PDFs already there so only a file written by this print is counted.
				int before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
				TestUtil.Call(main, "printToolStripMenuItem_Click", null, EventArgs.Empty);
				// Waits up to 300 × 100 ms = 30 s for the printer to create the folder or a new
				// file.
				for (int i = 0; i < 300 && (!Directory.Exists(pdfs) || Directory.GetFiles(pdfs).Length == before); i++)
					System.Threading.Thread.Sleep(100);
				Assert.Equal(before + 1, Directory.GetFiles(pdfs).Length);
			}
		}
	}
}
