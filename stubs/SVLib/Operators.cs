// Stand-in for the native SView image library: the operator table and the operators on
// geometry, colour depth and channels. The program was built against a native library that is
// not available (see ../../README.md, "Stand-ins").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SView5
{
	/// <summary>An operator: makes *result from src and the optional config.</summary>
	public unsafe delegate uint SVOperatorFunc(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result);

	public class SVOperatorEntry
	{
		public int number;
		public string name;
		public SVOperatorFunc run;
	}

	public static unsafe partial class Module1
	{
		static List<SVOperatorEntry> operatorTable;

		/// <summary>The operators by number.</summary>
		public static List<SVOperatorEntry> SV_GetOperators()
		{
			if (operatorTable == null)
			{
				operatorTable = new List<SVOperatorEntry>();
				Op(SVOperators.SVP_ANY_TO_24, "Convert to 24 bit", (s, c, r) => AnyTo(s, c, 24, r));
				Op(SVOperators.SVP_ANY_TO_48, "Convert to 48 bit", (s, c, r) => AnyTo(s, c, 48, r));
				Op(SVOperators.SVP_AUTO_BORDER, "Auto border", OpAutoBorder);
				Op(SVOperators.SVP_BLUR, "Blur", OpBlur);
				// Rotation is clockwise: 90 is the right turn of key R, 270 the left turn of key L.
				Op(SVOperators.SVP_ROT_ANGLE90, "Rotate 90",
					(s, c, r) => Remap(s, r, s->h, s->w, (x, y, w, h) => (long)(h - 1 - x) * w + y));
				Op(SVOperators.SVP_ROT_ANGLE180, "Rotate 180",
					(s, c, r) => Remap(s, r, s->w, s->h, (x, y, w, h) => (long)(h - 1 - y) * w + w - 1 - x));
				Op(SVOperators.SVP_ROT_ANGLE270, "Rotate 270",
					(s, c, r) => Remap(s, r, s->h, s->w, (x, y, w, h) => (long)x * w + w - 1 - y));
				Op(SVOperators.SVP_FILTER_FLIP, "Flip left-right",
					(s, c, r) => Remap(s, r, s->w, s->h, (x, y, w, h) => (long)y * w + w - 1 - x));
				Op(SVOperators.SVP_FILTER_MIRROR, "Flip top-bottom",
					(s, c, r) => Remap(s, r, s->w, s->h, (x, y, w, h) => (long)(h - 1 - y) * w + x));
				Op(SVOperators.SVP_HALF_SIZE, "Half size", OpHalfSize);
				Op(SVOperators.SVP_OPTIMIZE_PALETTE, "Optimize palette (8 bit)",
					(s, c, r) => Quantize(s, 8, false, r));
				Op(SVOperators.SVP_DOUBLE_SIZE, "Double size",
					(s, c, r) => Remap(s, r, s->w * 2, s->h * 2, (x, y, w, h) => (long)(y / 2) * w + x / 2));
				Op(SVOperators.SVP_DITHER, "Dither", OpDither);
				Op(SVOperators.SVP_HILBERT_DITHER, "Hilbert dither", OpHilbertDither);
				Op(SVOperators.SVP_EXTRACT_RED, "Extract red", (s, c, r) => Extract(s, 0, r));
				Op(SVOperators.SVP_EXTRACT_GREEN, "Extract green", (s, c, r) => Extract(s, 1, r));
				Op(SVOperators.SVP_EXTRACT_BLUE, "Extract blue", (s, c, r) => Extract(s, 2, r));
				Op(SVOperators.SVP_EXTRACT_ALPHA, "Extract alpha", (s, c, r) => Extract(s, 3, r));
				Op(SVOperators.SVP_INVERT_ALPHA, "Invert alpha", (s, c, r) => AlphaMap(s, r, a => 65535 - a));
				Op(SVOperators.SVP_ALPHA_OPTIMIZE_BINARY, "Optimize alpha to binary",
					(s, c, r) => AlphaMap(s, r, a => a >= 32768 ? 65535 : 0));
				Op(SVOperators.SVP_STRIP_ALPHA, "Strip alpha", OpStripAlpha);
				Op(SVOperators.SVP_COLOR_CYCLE, "Colour cycle", OpColorCycle);
				Op(SVOperators.SVP_GHOST, "Ghost", OpGhost);
				Op(SVOperators.SVP_MOSAIC, "Mosaic", OpMosaic);
				Op(SVOperators.SVP_SCATTER, "Scatter", OpScatter);
				Op(SVOperators.SVP_REDEYEFIX, "Red-eye fix", OpRedEyeFix);
				Op(SVOperators.SVP_HDR_BLEND, "HDR blend", OpHdrBlend);
				Op(SVOperators.SVP_OIL_PAINT, "Oil paint", OpOilPaint);
				Op(SVOperators.SVP_DIGI_PAINT, "Digi paint", OpDigiPaint);
				Op(SVOperators.SVP_ANY_TO_96, "Convert to 96 bit", (s, c, r) => AnyTo(s, c, 96, r));
			}
			return operatorTable;
		}

		static void Op(int number, string name, SVOperatorFunc run)
		{
			operatorTable.Add(new SVOperatorEntry { number = number, name = name, run = run });
		}

		/// <summary>Runs operator op on src; the new buffer goes to *result.</summary>
		public static uint SV_DoOperator(int op, SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			*result = null;
			if (src == null)
				return SVError.SV_ERROR_NO_IMAGE_LOADED;
			foreach (SVOperatorEntry entry in SV_GetOperators())
				if (entry.number == op)
					return entry.run(src, config, result);
			return SVError.SV_ERROR_UNKNOWN_OPERATOR;
		}

		/// <summary>A new zeroed config, released with xc.</summary>
		public static SVConfig* SVSUP_NewConfig()
		{
			SVConfig* c = (SVConfig*)Marshal.AllocHGlobal(sizeof(SVConfig));
			*c = new SVConfig();
			return c;
		}

		public static void xc(SVConfig* config)
		{
			if (config != null)
				Marshal.FreeHGlobal((IntPtr)config);
		}

		/// <summary>
		/// A new w x h buffer for a result of src: src's palette and HAM flags at the same depth,
		/// and src's alpha plane (copied when the size is the same).
		/// </summary>
		static SV_GfxBuffer* NewLike(SV_GfxBuffer* src, int w, int h, uint bits)
		{
			SV_GfxBuffer* d = SVSUP_AllocGfxBuffer((uint)w, (uint)h, bits);
			if (bits == src->bits)
			{
				for (int i = 0; i < 768; i++)
					d->palette[i] = src->palette[i];
				d->s0 = src->s0;
				d->s1 = src->s1;
			}
			if (src->alpha != null)
			{
				SVSUP_AddAlpha(d);
				if (w == src->w && h == src->h)
					Buffer.MemoryCopy(src->alpha, d->alpha, w * 2L * h, w * 2L * h);
			}
			return d;
		}

		/// <summary>
		/// Geometry: a w x h result whose pixel (x, y) is src's pixel at(x, y, src width, src
		/// height), bytes and alpha copied as they are, so every depth works.
		/// </summary>
		static uint Remap(SV_GfxBuffer* src, SV_GfxBuffer** result, int w, int h, Func<int, int, int, int, long> at)
		{
			SV_GfxBuffer* d = NewLike(src, w, h, src->bits);
			int pb = SVSUP_PixelBytes(src);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					long i = (long)y * w + x, s = at(x, y, src->w, src->h);
					Buffer.MemoryCopy((byte*)src->data + s * pb, (byte*)d->data + i * pb, pb, pb);
					if (d->alpha != null)
						d->alpha[i] = src->alpha[s];
				}
			*result = d;
			return 0;
		}

		/// <summary>Each pixel the mean of a 2 x 2 block; palette images keep the block's top-left pixel.</summary>
		static uint OpHalfSize(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			int w = src->w, h = src->h, dw = Math.Max(1, w / 2), dh = Math.Max(1, h / 2);
			Remap(src, result, dw, dh, (x, y, sw, sh) => (long)2 * y * sw + 2 * x);
			SV_GfxBuffer* d = *result;
			for (int y = 0; y < dh; y++)
				for (int x = 0; x < dw; x++)
				{
					long i = (long)y * dw + x, x1 = Math.Min(2 * x + 1, w - 1);
					long y0 = 2L * y * w, y1 = (long)Math.Min(2 * y + 1, h - 1) * w;
					long[] block = { y0 + 2 * x, y0 + x1, y1 + 2 * x, y1 + x1 };
					for (int ch = 0; ch < 3 && src->bits > 8; ch++)
						SVSUP_SetChannel(d, i, ch, block.Sum(k => SVSUP_GetChannel(src, k, ch)) / 4);
					if (d->alpha != null)
						d->alpha[i] = (ushort)((block.Sum(k => (long)src->alpha[k]) + 2) / 4);
				}
			return 0;
		}

		/// <summary>Crops away the border that has the top-left pixel's colour.</summary>
		static uint OpAutoBorder(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			int w = src->w, h = src->h, pb = SVSUP_PixelBytes(src);
			int left = w, top = h, right = -1, bottom = -1;
			byte* p = (byte*)src->data;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					for (int k = 0; k < pb; k++)
						if (p[((long)y * w + x) * pb + k] != p[k])
						{
							left = Math.Min(left, x);
							right = Math.Max(right, x);
							top = Math.Min(top, y);
							bottom = Math.Max(bottom, y);
							break;
						}
			*result = right < 0 ? SVSUP_CopyGfxBuffer(src) :
				SVSUP_CropGfxBuffer(src, left, top, right - left + 1, bottom - top + 1);
			return 0;
		}

		/// <summary>To 24, 48 or 96 bits: config->bits when set, else the operator's own depth.</summary>
		static uint AnyTo(SV_GfxBuffer* src, SVConfig* config, uint bits, SV_GfxBuffer** result)
		{
			if (config != null && config->bits != 0)
				bits = (uint)config->bits;
			if (bits != 24 && bits != 48 && bits != 96)
				return SVError.SV_ERROR_PARAMETER;
			SV_GfxBuffer* d = NewLike(src, src->w, src->h, bits);
			for (long i = (long)src->w * src->h - 1; i >= 0; i--)
				for (int ch = 0; ch < 3; ch++)
					SVSUP_SetChannel(d, i, ch, SVSUP_GetChannel(src, i, ch));
			*result = d;
			return 0;
		}

		/// <summary>Dither to 2^config->bits colours (1..8); config->mode 0 best pen, 1 Floyd-Steinberg.</summary>
		static uint OpDither(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits <= 8)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			int bits = config != null ? Math.Max(1, Math.Min(8, config->bits)) : 1;
			return Quantize(src, bits, config != null && config->mode == 1, result);
		}

		/// <summary>
		/// To a palette of up to 2^bits colours chosen for the image (its own colours when there
		/// are no more, else a median cut of them). Each pixel takes the nearest colour ("best
		/// pen"); with diffuse its error spreads to the next pixels (Floyd-Steinberg).
		/// </summary>
		static uint Quantize(SV_GfxBuffer* src, int bits, bool diffuse, SV_GfxBuffer** result)
		{
			int w = src->w, h = src->h;
			Dictionary<int, int> count = new Dictionary<int, int>(), nearest = new Dictionary<int, int>();
			float[] v = new float[3];
			for (long i = (long)w * h - 1; i >= 0; i--)
			{
				int n;
				for (int ch = 0; ch < 3; ch++)
					v[ch] = SVSUP_GetChannel(src, i, ch);
				int c = Key(v);
				count[c] = count.TryGetValue(c, out n) ? n + 1 : 1;
			}
			List<List<int>> boxes = new List<List<int>> { count.Keys.ToList() };
			List<int> widest = new List<int> { Widest(boxes[0]) };
			while (boxes.Count < 1 << bits)
			{
				// The box with the widest channel is cut at its median.
				int j = widest.IndexOf(widest.Max()), shift = widest[j] & 31, k = 0;
				if (widest[j] < 32)
					break;
				List<int> cut = boxes[j];
				cut.Sort((a, b) => (a >> shift & 255).CompareTo(b >> shift & 255));
				int half = cut.Sum(c => count[c]) / 2;
				for (int sum = 0; k < cut.Count - 2 && (sum += count[cut[k]]) < half; k++) ;
				boxes[j] = cut.GetRange(0, k + 1);
				widest[j] = Widest(boxes[j]);
				boxes.Add(cut.GetRange(k + 1, cut.Count - k - 1));
				widest.Add(Widest(boxes[boxes.Count - 1]));
			}

			SV_GfxBuffer* d = NewLike(src, w, h, (uint)bits);
			float[] pal = new float[boxes.Count * 3];
			for (int j = 0; j < boxes.Count; j++)
			{
				long total = boxes[j].Sum(c => (long)count[c]);
				for (int ch = 0; ch < 3; ch++)
				{
					int shift = 16 - 8 * ch;
					long sum = boxes[j].Sum(c => (long)(c >> shift & 255) * count[c]);
					d->palette[j * 3 + ch] = (byte)((sum + total / 2) / total);
					pal[j * 3 + ch] = d->palette[j * 3 + ch] / 255f;
				}
			}
			float[] err = new float[(w + 2) * 6];
			for (int y = 0; y < h; y++)
			{
				// err holds this row's errors at 3 (x + 1) and the next row's after (w + 2) * 3.
				Array.Copy(err, (w + 2) * 3, err, 0, (w + 2) * 3);
				Array.Clear(err, (w + 2) * 3, (w + 2) * 3);
				for (int x = 0; x < w; x++)
				{
					long i = (long)y * w + x;
					for (int ch = 0; ch < 3; ch++)
						v[ch] = SVSUP_GetChannel(src, i, ch) + err[(x + 1) * 3 + ch];
					int key = Key(v), best;
					if (!nearest.TryGetValue(key, out best))
					{
						float bestDist = float.MaxValue;
						for (int j = 0; j < boxes.Count; j++)
						{
							float dist = 0;
							for (int ch = 0; ch < 3; ch++)
								dist += (v[ch] - pal[j * 3 + ch]) * (v[ch] - pal[j * 3 + ch]);
							if (dist < bestDist)
							{
								bestDist = dist;
								best = j;
							}
						}
						nearest[key] = best;
					}
					((byte*)d->data)[i] = (byte)best;
					for (int ch = 0; diffuse && ch < 3; ch++)
					{
						float e = v[ch] - pal[best * 3 + ch];
						int next = (w + 2) * 3 + (x + 1) * 3 + ch;
						err[(x + 2) * 3 + ch] += e * 7 / 16;
						err[next - 3] += e * 3 / 16;
						err[next] += e * 5 / 16;
						err[next + 3] += e / 16;
					}
				}
			}
			*result = d;
			return 0;
		}

		/// <summary>Clamps the colour v to 0..1 and gives it as 24-bit RGB.</summary>
		static int Key(float[] v)
		{
			int c = 0;
			for (int ch = 0; ch < 3; ch++)
			{
				v[ch] = Math.Max(0, Math.Min(1, v[ch]));
				c = c << 8 | (int)(v[ch] * 255 + 0.5f);
			}
			return c;
		}

		/// <summary>The widest channel range of colours (24-bit RGB) times 32, plus the channel's shift.</summary>
		static int Widest(List<int> box)
		{
			int widest = 0;
			for (int shift = 0; shift < 24; shift += 8)
			{
				int lo = 255, hi = 0;
				foreach (int c in box)
				{
					lo = Math.Min(lo, c >> shift & 255);
					hi = Math.Max(hi, c >> shift & 255);
				}
				widest = Math.Max(widest, (hi - lo) << 5 | shift);
			}
			return widest;
		}

		/// <summary>
		/// 1-bit black and white: the pixels are visited along a Hilbert curve and each one's grey
		/// error passes on to the next on the curve. Pen 0 is the background: black when
		/// config->mode is 1, else white; pen 1 is the other colour.
		/// </summary>
		static uint OpHilbertDither(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			if (src->bits <= 8)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			int w = src->w, h = src->h, n = 1;
			byte black = (byte)(config != null && config->mode == 1 ? 1 : 0);
			SV_GfxBuffer* d = NewLike(src, w, h, 1);
			for (int ch = 0; ch < 3; ch++)
			{
				d->palette[ch] = (byte)(black == 1 ? 0 : 255);
				d->palette[3 + ch] = (byte)(black == 1 ? 255 : 0);
			}
			while (n < w || n < h)
				n *= 2;
			float e = 0;
			for (long t = 0; t < (long)n * n; t++)
			{
				// Position t on the curve of side n, built up from the smallest square.
				int x = 0, y = 0;
				long q = t;
				for (int s = 1; s < n; s *= 2, q /= 4)
				{
					int rx = (int)(q / 2) & 1, ry = (int)(q ^ rx) & 1;
					if (ry == 0)
					{
						if (rx == 1)
						{
							x = s - 1 - x;
							y = s - 1 - y;
						}
						int tmp = x;
						x = y;
						y = tmp;
					}
					x += s * rx;
					y += s * ry;
				}
				if (x >= w || y >= h)
					continue;
				long i = (long)y * w + x;
				float v = e + 0.299f * SVSUP_GetChannel(src, i, 0) + 0.587f * SVSUP_GetChannel(src, i, 1) +
					0.114f * SVSUP_GetChannel(src, i, 2);
				byte white = (byte)(v >= 0.5f ? 1 : 0);
				e = v - white;
				((byte*)d->data)[i] = (byte)(white ^ black ^ 1);
			}
			*result = d;
			return 0;
		}

		/// <summary>Channel ch (3 = alpha) as an 8-bit grey image.</summary>
		static uint Extract(SV_GfxBuffer* src, int ch, SV_GfxBuffer** result)
		{
			if (ch == 3 && src->alpha == null)
				return SVError.SV_ERROR_NOT_SUPPORTED;
			SV_GfxBuffer* d = NewLike(src, src->w, src->h, 8);
			for (int i = 0; i < 768; i++)
				d->palette[i] = (byte)(i / 3);
			for (long i = (long)src->w * src->h - 1; i >= 0; i--)
			{
				float v = ch == 3 ? src->alpha[i] / 65535f : Math.Max(0, Math.Min(1, SVSUP_GetChannel(src, i, ch)));
				((byte*)d->data)[i] = (byte)(v * 255 + 0.5f);
			}
			if (ch == 3)
				SVSUP_RemoveAlpha(d);
			*result = d;
			return 0;
		}

		/// <summary>A copy with each alpha value a changed to f(a); needs an alpha plane.</summary>
		static uint AlphaMap(SV_GfxBuffer* src, SV_GfxBuffer** result, Func<int, int> f)
		{
			if (src->alpha == null)
				return SVError.SV_ERROR_NOT_SUPPORTED;
			*result = SVSUP_CopyGfxBuffer(src);
			for (long i = (long)src->w * src->h - 1; i >= 0; i--)
				(*result)->alpha[i] = (ushort)f(src->alpha[i]);
			return 0;
		}

		static uint OpStripAlpha(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			*result = SVSUP_CopyGfxBuffer(src);
			SVSUP_RemoveAlpha(*result);
			return 0;
		}

		// The source channel of the new red, green and blue for colour cycle modes 1..5.
		static readonly int[,] cycles = { { 1, 2, 0 }, { 2, 0, 1 }, { 2, 1, 0 }, { 1, 0, 2 }, { 0, 2, 1 } };

		/// <summary>Channel order config->mode 1..5: GBR, BRG, BGR, GRB, RBG (palette images: the palette).</summary>
		static uint OpColorCycle(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			int m = config != null ? config->mode - 1 : -1;
			if (m < 0 || m > 4)
				return SVError.SV_ERROR_PARAMETER;
			SV_GfxBuffer* d = *result = SVSUP_CopyGfxBuffer(src);
			if (src->bits <= 8)
				for (int i = 0; i < 768; i++)
					d->palette[i] = src->palette[i - i % 3 + cycles[m, i % 3]];
			else
				for (long i = (long)src->w * src->h - 1; i >= 0; i--)
					for (int ch = 0; ch < 3; ch++)
						SVSUP_SetChannel(d, i, ch, SVSUP_GetChannel(src, i, cycles[m, ch]));
			return 0;
		}

		/// <summary>
		/// Ghost on channel config->mode (0 red, 1 green, 2 blue): that channel gets a faint echo
		/// of itself, each value becoming the mean of itself and the value width / 16 (at least 1)
		/// pixels to its left; the other channels stay.
		/// </summary>
		static uint OpGhost(SV_GfxBuffer* src, SVConfig* config, SV_GfxBuffer** result)
		{
			int ch = config != null ? config->mode : 0, w = src->w, shift = Math.Max(1, w / 16);
			if (src->bits <= 8)
				return SVError.SV_ERROR_NEEDS_TRUECOLOR;
			if (ch < 0 || ch > 2)
				return SVError.SV_ERROR_PARAMETER;
			*result = SVSUP_CopyGfxBuffer(src);
			for (long i = (long)w * src->h - 1; i >= 0; i--)
				if (i % w >= shift)
					SVSUP_SetChannel(*result, i, ch,
						(SVSUP_GetChannel(src, i, ch) + SVSUP_GetChannel(src, i - shift, ch)) / 2);
			return 0;
		}
	}
}
