// Stand-in for the native SView image library: channel access at every buffer depth. The
// program was built against a native library that is not available (see ../../README.md).
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SView5
{
	public static unsafe partial class Module1
	{
		/// <summary>Channel c (0 red, 1 green, 2 blue) of pixel i as 0..1, at any depth.</summary>
		public static float SVSUP_GetChannel(SV_GfxBuffer* b, long i, int c)
		{
			if (b->bits <= 8)
				return b->palette[((byte*)b->data)[i] * 3 + c] / 255f;
			if (b->bits == 24)
				return ((byte*)b->data)[i * 3 + c] / 255f;
			if (b->bits == 48)
				return ((ushort*)b->data)[i * 3 + c] / 65535f;
			return ((float*)b->data)[i * 3 + c];
		}

		/// <summary>Sets channel c of pixel i of a 24, 48 or 96-bit buffer (clipped to 0..1 below 96 bits).</summary>
		public static void SVSUP_SetChannel(SV_GfxBuffer* b, long i, int c, float v)
		{
			if (b->bits == 96)
			{
				((float*)b->data)[i * 3 + c] = v;
				return;
			}
			v = Math.Min(Math.Max(v, 0f), 1f);
			if (b->bits == 24)
				((byte*)b->data)[i * 3 + c] = (byte)(v * 255f + 0.5f);
			else if (b->bits == 48)
				((ushort*)b->data)[i * 3 + c] = (ushort)(v * 65535f + 0.5f);
		}

		/// <summary>
		/// Writes a bitmap of the buffer's size back into the buffer: the colour channels at 24, 48
		/// and 96 bits, the nearest palette entry up to 8 bits. The alpha plane is left as it is.
		/// </summary>
		public static void SVSUP_WriteBitmap(SV_GfxBuffer* b, Bitmap bm)
		{
			BitmapData d = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < d.Height; y++)
				for (int x = 0; x < d.Width; x++)
				{
					byte* p = (byte*)d.Scan0 + (long)y * d.Stride + x * 4;
					long i = (long)y * b->w + x;
					if (b->bits > 8)
					{
						for (int c = 0; c < 3; c++)
							SVSUP_SetChannel(b, i, c, p[2 - c] / 255f);
						continue;
					}
					int best = int.MaxValue;
					for (int e = 0; e < 1 << (int)b->bits; e++)
					{
						int dr = b->palette[e * 3] - p[2], dg = b->palette[e * 3 + 1] - p[1], db = b->palette[e * 3 + 2] - p[0];
						int dist = dr * dr + dg * dg + db * db;
						if (dist < best)
						{
							best = dist;
							((byte*)b->data)[i] = (byte)e;
						}
					}
				}
			bm.UnlockBits(d);
		}
	}
}
