// Stand-in for the native SView image library: channel access at every buffer depth. The
// program was built against a native library that is not available (see ../../README.md).
using System;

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
			else
				((ushort*)b->data)[i * 3 + c] = (ushort)(v * 65535f + 0.5f);
		}
	}
}
