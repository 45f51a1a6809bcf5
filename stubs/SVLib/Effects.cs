// Stand-in for the native SView image library: the effect operators. The program was built
// against a native library that is not available (see ../../README.md, "Stand-ins").
using System;

namespace SView5
{
	public static unsafe partial class Module1
	{
		/// <summary>Each channel becomes the mean of its 3x3 neighbourhood (inside the image).</summary>
		static uint OpBlur(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits < 24)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			SV_GfxBuffer* d = SVSUP_CopyGfxBuffer(src);
			for (int y = 0; y < src->h; y++)
				for (int x = 0; x < src->w; x++)
					for (int c = 0; c < 3; c++)
					{
						float sum = 0;
						int n = 0;
						for (int yy = Math.Max(y - 1, 0); yy <= Math.Min(y + 1, src->h - 1); yy++)
							for (int xx = Math.Max(x - 1, 0); xx <= Math.Min(x + 1, src->w - 1); xx++, n++)
								sum += SVSUP_GetChannel(src, (long)yy * src->w + xx, c);
						SVSUP_SetChannel(d, (long)y * src->w + x, c, sum / n);
					}
			*result = d;
			return 0;
		}

		/// <summary>
		/// Each pixel takes the mean colour of the most frequent of 16 brightness levels in its
		/// 5x5 neighbourhood.
		/// </summary>
		static uint OpOilPaint(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits < 24)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			const int levels = 16;
			SV_GfxBuffer* d = SVSUP_CopyGfxBuffer(src);
			int[] count = new int[levels];
			float[] sum = new float[levels * 3];
			for (int y = 0; y < src->h; y++)
				for (int x = 0; x < src->w; x++)
				{
					Array.Clear(count, 0, levels);
					Array.Clear(sum, 0, sum.Length);
					for (int yy = Math.Max(y - 2, 0); yy <= Math.Min(y + 2, src->h - 1); yy++)
						for (int xx = Math.Max(x - 2, 0); xx <= Math.Min(x + 2, src->w - 1); xx++)
						{
							long i = (long)yy * src->w + xx;
							float r = SVSUP_GetChannel(src, i, 0), g = SVSUP_GetChannel(src, i, 1), b = SVSUP_GetChannel(src, i, 2);
							int l = Math.Min(Math.Max((int)((r + g + b) / 3 * levels), 0), levels - 1);
							count[l]++;
							sum[l * 3] += r;
							sum[l * 3 + 1] += g;
							sum[l * 3 + 2] += b;
						}
					int best = 0;
					for (int l = 1; l < levels; l++)
						if (count[l] > count[best])
							best = l;
					for (int c = 0; c < 3; c++)
						SVSUP_SetChannel(d, (long)y * src->w + x, c, sum[best * 3 + c] / count[best]);
				}
			*result = d;
			return 0;
		}

		/// <summary>Posterises every channel to four levels.</summary>
		static uint OpDigiPaint(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits < 24)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			SV_GfxBuffer* d = SVSUP_CopyGfxBuffer(src);
			for (long i = 0; i < (long)src->w * src->h; i++)
				for (int c = 0; c < 3; c++)
					SVSUP_SetChannel(d, i, c, (float)Math.Round(SVSUP_GetChannel(src, i, c) * 3) / 3);
			*result = d;
			return 0;
		}

		/// <summary>Blocks of config->amount pixels (8 without a config) take their mean colour.</summary>
		static uint OpMosaic(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits < 24)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			int size = config != null && config->amount > 0 ? config->amount : 8;
			SV_GfxBuffer* d = SVSUP_CopyGfxBuffer(src);
			for (int by = 0; by < src->h; by += size)
				for (int bx = 0; bx < src->w; bx += size)
				{
					int ey = Math.Min(by + size, src->h), ex = Math.Min(bx + size, src->w);
					for (int c = 0; c < 3; c++)
					{
						float sum = 0;
						for (int y = by; y < ey; y++)
							for (int x = bx; x < ex; x++)
								sum += SVSUP_GetChannel(src, (long)y * src->w + x, c);
						sum /= (ey - by) * (ex - bx);
						for (int y = by; y < ey; y++)
							for (int x = bx; x < ex; x++)
								SVSUP_SetChannel(d, (long)y * src->w + x, c, sum);
					}
				}
			*result = d;
			return 0;
		}

		/// <summary>
		/// Swaps every pixel with one up to config->amount (8) pixels away along X (config->mode 1)
		/// or Y (2), from a fixed seed, so a run repeats and the pixels stay the same set.
		/// </summary>
		static uint OpScatter(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			int amount = config != null && config->amount > 0 ? config->amount : 8;
			bool alongY = config != null && config->mode == 2;
			int pb = SVSUP_PixelBytes(src);
			byte* t = stackalloc byte[12];
			Random rnd = new Random(4711);
			SV_GfxBuffer* d = SVSUP_CopyGfxBuffer(src);
			byte* p = (byte*)d->data;
			for (int y = 0; y < src->h; y++)
				for (int x = 0; x < src->w; x++)
				{
					int off = rnd.Next(-amount, amount + 1);
					int x2 = alongY ? x : Math.Min(Math.Max(x + off, 0), src->w - 1);
					int y2 = alongY ? Math.Min(Math.Max(y + off, 0), src->h - 1) : y;
					long i = (long)y * src->w + x, j = (long)y2 * src->w + x2;
					Buffer.MemoryCopy(p + i * pb, t, pb, pb);
					Buffer.MemoryCopy(p + j * pb, p + i * pb, pb, pb);
					Buffer.MemoryCopy(t, p + j * pb, pb, pb);
					if (d->alpha != null)
					{
						ushort a = d->alpha[i];
						d->alpha[i] = d->alpha[j];
						d->alpha[j] = a;
					}
				}
			*result = d;
			return 0;
		}

		/// <summary>Red pixels with little green and blue (red above twice both) take the mean of green and blue as red.</summary>
		static uint OpRedEyeFix(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits < 24)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			SV_GfxBuffer* d = SVSUP_CopyGfxBuffer(src);
			for (long i = 0; i < (long)src->w * src->h; i++)
			{
				float r = SVSUP_GetChannel(src, i, 0), g = SVSUP_GetChannel(src, i, 1), b = SVSUP_GetChannel(src, i, 2);
				if (r > 2 * g && r > 2 * b)
					SVSUP_SetChannel(d, i, 0, (g + b) / 2);
			}
			*result = d;
			return 0;
		}
	}
}
