/*
 * Runs Main's Processing handlers on a 3 x 2 picture set as the shared buffer. The picture is
 * either 24-bit with the rgb bytes, or 8-bit with pixel i pointing at palette entry i. The
 * handlers replace the current buffer, so each step fetches it again with SV_GetGfxBuffer. Results
 * are read back as width, height, depth, palette and pixel colours through At.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	/// <summary>The Processing menu's operations through Main's handlers on a 3 x 2 picture.</summary>
	public unsafe class OperationsTests
	{
		// Red, green, blue / white, black, brown.
		static readonly byte[] rgb = { 255, 0, 0, 0, 255, 0, 0, 0, 255, 255, 255, 255, 0, 0, 0, 128, 64, 32 };

		/// <summary>
		/// At 24 bits the rgb bytes are copied straight in. At 8 bits they become palette entries 0
		/// to 5, and pixel n holds index n, so both depths show the same six colours.
		/// </summary>
		static SV_GfxBuffer* Picture(uint bits)
		{
			SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer(3, 2, bits);
			for (int i = 0; i < 18; i++)
				if (bits == 24)
					((byte*)b->data)[i] = rgb[i];
				else
				{
					b->palette[i] = rgb[i];
					((byte*)b->data)[i / 3] = (byte)(i / 3);
				}
			Module1.SV_SetGfxBuffer(b);
			return b;
		}

		/// <summary>
		/// Handlers take the usual (sender, args) pair; the buffer current after the call is
		/// returned.
		/// </summary>
		static SV_GfxBuffer* Run(Main main, string handler)
		{
			TestUtil.Call(main, handler, null, EventArgs.Empty);
			return Module1.SV_GetGfxBuffer();
		}

		/// <summary>
		/// For methods that take a single int argument.
		/// </summary>
		static void Run(Main main, string method, int arg)
		{
			TestUtil.Call(main, method, arg);
		}

		/// <summary>The 24-bit colour of pixel (x, y), palette images through their palette.</summary>
		static string At(SV_GfxBuffer* b, int x, int y)
		{
			// The byte offset uses 1 byte per pixel up to 8 bits and 3 above, so pixel (2, 1) of a
			// 24-bit 3-wide picture starts at (1 * 3 + 2) * 3 = 15.
			byte* p = (byte*)b->data + (y * b->w + x) * (b->bits <= 8 ? 1 : 3);
			if (b->bits <= 8)
				p = b->palette + *p * 3;
			return p[0] + "," + p[1] + "," + p[2];
		}

		[Fact]
		public void RotateFlipAndSizeMovePixels()
		{
			using (Main main = TestUtil.NewMain())
			{
				Picture(24);
				SV_GfxBuffer* b = Run(main, "rotDeg90ToolStripMenuItem_Click");
				// A clockwise quarter turn makes the rows W R / K G / Br B, so white is at (0, 0)
				// and blue at (1, 2).
				Assert.Equal(new[] { 2, 3 }, new[] { b->w, b->h });
				Assert.Equal("255,255,255", At(b, 0, 0));
				Assert.Equal("0,0,255", At(b, 1, 2));
				b = Run(main, "rotDeg270ToolStripMenuItem_Click");
				Assert.Equal("255,0,0", At(b, 0, 0));
				b = Run(main, "rotDeg180ToolStripMenuItem_Click");
				Assert.Equal("128,64,32", At(b, 0, 0));
				// After the half turn the rows are Br K W / B G R; flipping top to bottom puts
				// blue at (0, 0), and the left-right flip then puts red there.
				b = Run(main, "flipYTopToBottomToolStripMenuItem_Click");
				Assert.Equal("0,0,255", At(b, 0, 0));
				b = Run(main, "flipXLeftToRightToolStripMenuItem_Click");
				Assert.Equal("255,0,0", At(b, 0, 0));
				b = Run(main, "doubleSizeToolStripMenuItem_Click");
				// Doubling gives 6 x 4, and (3, 1) comes from source pixel (1, 0), which is green.
				Assert.Equal(new[] { 6, 4 }, new[] { b->w, b->h });
				Assert.Equal("0,255,0", At(b, 3, 1));
				b = Run(main, "halfSizeToolStripMenuItem_Click");
				b = Run(main, "halfSizeToolStripMenuItem_Click");
				// Two halvings take 6 x 4 to 3 x 2 and then to 1 x 1.
				Assert.Equal(new[] { 1, 1 }, new[] { b->w, b->h });
				Assert.Equal("128,128,64", At(b, 0, 0));

				// Geometry works on palette images too.
				Picture(8);
				// At 8 bits the flip moves index 2, which is blue, to (0, 0) and keeps the depth.
				b = Run(main, "flipXLeftToRightToolStripMenuItem_Click");
				Assert.Equal(8u, b->bits);
				Assert.Equal("0,0,255", At(b, 0, 0));
			}
		}

		[Fact]
		public void ConversionsAndDithersGiveTheDepthAsked()
		{
			using (Main main = TestUtil.NewMain())
			{
				Picture(8);
				SV_GfxBuffer* b = Run(main, "convertTo48BitToolStripMenuItem_Click");
				Assert.Equal(48u, b->bits);
				// Word 15 is the red channel of pixel (2, 1): 128 * 257 = 32896.
				Assert.Equal(32896, ((ushort*)b->data)[15]);
				b = Run(main, "convertTo96BitToolStripMenuItem_Click");
				Assert.Equal(96u, b->bits);
				b = Run(main, "convertTo24BitToolStripMenuItem_Click");
				Assert.Equal("128,64,32", At(b, 2, 1));
				// Every dither level from 1 to 8 is run with both groups, and the resulting depth
				// must equal the level.
				for (int group = 0; group < 2; group++)
					for (int level = 1; level <= 8; level++)
					{
						Picture(24);
						TestUtil.Call(main, "Dither24Bit", level, group);
						b = Module1.SV_GetGfxBuffer();
						Assert.Equal((uint)level, b->bits);
						// Six colours fit from three bits on, so each pixel keeps its own.
						if (level >= 3)
							Assert.Equal("128,64,32", At(b, 2, 1));
					}
				Picture(24);
				b = Run(main, "optimizePalette8BitToolStripMenuItem_Click");
				Assert.Equal(8u, b->bits);
				Assert.Equal("0,255,0", At(b, 1, 0));
				Picture(24);
				Run(main, "HilbertDither", 1);
				b = Module1.SV_GetGfxBuffer();
				Assert.Equal(1u, b->bits);
				// At 1 bit the black and white pixels of the picture keep their colours, and
				// palette entry 0 starts with 0.
				Assert.Equal("0,0,0", At(b, 1, 1));
				Assert.Equal("255,255,255", At(b, 0, 1));
				Assert.Equal(0, b->palette[0]);
			}
		}

		[Fact]
		public void ChannelsAlphaCycleAndGhost()
		{
			using (Main main = TestUtil.NewMain())
			{
				Picture(24);
				SV_GfxBuffer* b = Run(main, "extractRedToolStripMenuItem_Click");
				Assert.Equal(8u, b->bits);
				// Extracting red gives an 8-bit grey picture; pixel (2, 1) has red 128, so its
				// grey is 128.
				Assert.Equal("128,128,128", At(b, 2, 1));
				Module1.SVSUP_AddAlpha(Picture(24));
				// Pixel 0's alpha is set to 20000. Optimising turns it to 0, and inverting then
				// gives 65535 for pixel 0 and 0 for pixel 1.
				Module1.SV_GetGfxBuffer()->alpha[0] = 20000;
				b = Run(main, "optimizeAlphaToolStripMenuItem_Click");
				Assert.Equal(0, b->alpha[0]);
				b = Run(main, "invertAlphaToolStripMenuItem_Click");
				Assert.Equal(65535, b->alpha[0]);
				Assert.Equal(0, b->alpha[1]);
				// Extracting alpha makes the alpha plane the picture and removes the plane; pixel
				// 0 is white from its alpha of 65535.
				b = Run(main, "extractAlphaToolStripMenuItem_Click");
				Assert.Equal("255,255,255", At(b, 0, 0));
				Assert.True(b->alpha == null);
				Module1.SVSUP_AddAlpha(Picture(24));
				b = Run(main, "stripAlphaToolStripMenuItem_Click");
				// Stripping clears both the alpha pointer and bit 2 of special.
				Assert.True(b->alpha == null && (b->special & 2) == 0);

				Picture(24);
				Run(main, "ColorCycle", 1);
				// Cycling by 1 turns 128, 64, 32 into 64, 32, 128: each channel takes the value of
				// the one after it.
				Assert.Equal("64,32,128", At(Module1.SV_GetGfxBuffer(), 2, 1));
				Picture(24);
				Run(main, "Ghost", 0);
				Assert.Equal("128,255,0", At(Module1.SV_GetGfxBuffer(), 1, 0));
			}
		}

		[Fact]
		public void ErrorsGoToTheStatusLine()
		{
			using (Main main = TestUtil.NewMain())
			{
				Label status = TestUtil.Get<Label>(main, "labelStatus");
				// With no current buffer, rotating reports the text of library error 9.
				Module1.SV_SetGfxBuffer(null);
				TestUtil.Call(main, "rotDeg90ToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Contains(Module1._chartostring(Module1.SVL_GetErrorString(9)), status.Text);

				// Ghost 1 on the 8-bit picture reports error 20 and leaves the same buffer
				// current.
				SV_GfxBuffer* b = Picture(8);
				Run(main, "Ghost", 1);
				Assert.Contains(Module1._chartostring(Module1.SVL_GetErrorString(20)), status.Text);
				Assert.True(Module1.SV_GetGfxBuffer() == b);
			}
		}
	}
}
