/*
 * Checks byte-repair, endian-swap and information menu handlers. Image installs a buffer whose
 * leading data bytes are given, and DialogText queues a reader that takes textBoxInfo from the
 * next dialog of type T and closes it, then calls the handler that opens it. Byte results are read
 * through the pointer kept from Image, so the handlers are expected to work in place.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class InfoRepairTests
	{
		static SV_GfxBuffer* Image(uint w, uint h, uint bits, params byte[] data)
		{
			SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer(w, h, bits);
			// Only the given leading bytes are written; the rest keep whatever the allocator left.
			for (int i = 0; i < data.Length; i++)
				((byte*)b->data)[i] = data[i];
			Module1.SV_SetGfxBuffer(b);
			return b;
		}

		static string DialogText<T>(Main main, string handler) where T : Form
		{
			string text = null;
			TestUtil.OnDialog<T>(d => { text = TestUtil.Get<TextBox>(d, "textBoxInfo").Text; d.Close(); });
			TestUtil.Call(main, handler, null, EventArgs.Empty);
			return text;
		}

		[Fact]
		public void FlipNibblesItemsRepairEveryDataByte()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = Image(1, 1, 24, 0x12, 0x53, 0xF0);
				TestUtil.Call(main, "swapToolStripMenuItem_Click", null, EventArgs.Empty);
				// Each byte's nibbles change places, 0x12 to 0x21 and 0xF0 to 0x0F, and the image
				// is flagged as modified; a second swap restores 0x12.
				Assert.Equal(new byte[] { 0x21, 0x35, 0x0F }, new[] { ((byte*)b->data)[0], ((byte*)b->data)[1], ((byte*)b->data)[2] });
				Assert.Equal(1, TestUtil.Get<int>(main, "modified"));
				TestUtil.Call(main, "swapToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Equal(0x12, ((byte*)b->data)[0]);

				string[] items = { "minusLow", "minusHigh", "shiftLow", "shiftHigh", "doubleLow", "doubleHigh" };
				// For 0x53 these are, in order: 5 − 3 in the high nibble (0x23), 3 − 5 mod 16 in
				// the low nibble (0x5E), a right shift by 4 (0x05), a left shift by 4 within the
				// byte (0x30), the low nibble in both halves (0x33) and the high nibble in both
				// halves (0x55).
				byte[] expected = { 0x23, 0x5E, 0x05, 0x30, 0x33, 0x55 };
				for (int i = 0; i < items.Length; i++)
				{
					b = Image(1, 1, 8, 0x53);
					TestUtil.Call(main, items[i] + "ToolStripMenuItem_Click", null, EventArgs.Empty);
					Assert.Equal(expected[i], ((byte*)b->data)[0]);
				}

				// With no image the handler ends its status text with library error 9.
				Module1.SV_SetGfxBuffer(null);
				TestUtil.Call(main, "swapToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.EndsWith(Module1._chartostring(Module1.SVL_GetErrorString(9u)), TestUtil.Get<Label>(main, "labelStatus").Text);
			}
		}

		[Fact]
		public void ColourAnalyzerCountsPaletteAndTrueColours()
		{
			using (Main main = TestUtil.NewMain())
			{
				// Pixels (255,0,0) twice, (0,0,255) and (1,2,3) give 3 distinct colours, and red
				// has minimum 0, maximum 255 and mean (255 + 255 + 0 + 1) / 4 = 127.75.
				Image(2, 2, 24, 255, 0, 0, 255, 0, 0, 0, 0, 255, 1, 2, 3);
				string text = DialogText<DialogCPColor>(main, "colorAnalyzerToolStripMenuItem_Click");
				Assert.Contains("Distinct colours: 3", text);
				Assert.Contains("255, 0, 0: 2", text);
				Assert.Contains("Red: 0, 255, 127.75", text);

				// Two palette indexes of the same colour are one colour.
				SV_GfxBuffer* b = Image(3, 1, 8, 0, 1, 2);
				// Changes only entry 2's first byte, so indexes 0 and 1 still name one colour and
				// the count is 2.
				b->palette[6] = 9;
				text = DialogText<DialogCPColor>(main, "colorAnalyzerToolStripMenuItem_Click");
				Assert.Contains("Distinct colours: 2", text);
			}
		}

		[Fact]
		public void InformationDialogsShowBufferAndInstance()
		{
			using (Main main = TestUtil.NewMain())
			{
				// A 4-bit image gives a 16-entry palette; the added alpha plane must show as
				// "yes".
				SV_GfxBuffer* b = Image(3, 2, 4);
				Module1.SVSUP_AddAlpha(b);
				string text = DialogText<DialogSVGfxInfo>(main, "imageInformationToolStripMenuItem_Click");
				Assert.Contains("Size: 3 x 2 pixels", text);
				Assert.Contains("Palette size: 16", text);
				Assert.Contains("Alpha: yes", text);

				text = DialogText<DialogInstanceInfo>(main, "programInstanceInfoToolStripMenuItem_Click");
				Assert.Contains("Library home folder: " + Module1._chartostring(Module1.SV_GetClass()->homedir), text);
			}
		}

		[Fact]
		public void EndianSwapSwapsWordsAndRefuses24Bit()
		{
			using (Main main = TestUtil.NewMain())
			{
				// Read as little-endian shorts the data is 0x3412, 0x7856 and 0xBC9A, so the swap
				// must give 0x1234, 0x5678 and 0x9ABC, and alpha 0x0102 becomes 0x0201.
				SV_GfxBuffer* b = Image(1, 1, 48, 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC);
				Module1.SVSUP_AddAlpha(b);
				b->alpha[0] = 0x0102;
				TestUtil.Call(main, "endianSwapToolStripMenuItem_Click", null, EventArgs.Empty);
				ushort* s = (ushort*)b->data;
				Assert.Equal(new ushort[] { 0x1234, 0x5678, 0x9ABC, 0x0201 }, new[] { s[0], s[1], s[2], b->alpha[0] });

				Image(1, 1, 24, 1, 2, 3);
				string text = null;
				TestUtil.OnDialog<Form>(f => { text = TestUtil.Get<string>(f, "msgbox_text"); f.Close(); });
				TestUtil.Call(main, "endianSwapToolStripMenuItem_Click", null, EventArgs.Empty);
				// A 24-bit image is refused with a message box showing TXT_ERROR_NOT_HDR.
				Assert.Equal(TestUtil.Get<string>(main, "TXT_ERROR_NOT_HDR"), text);
			}
		}
	}
}
