/*
 * Counts every pixel's colour in a dictionary keyed by its raw channel values, while keeping a
 * minimum, maximum and sum for each channel. It then builds a text report of the most frequent
 * colours and these statistics and shows it through ShowText. Float pixels are keyed by their bit
 * patterns, so Value turns them back into numbers for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Colour analyzer: the distinct colours of an image buffer, the most frequent ones and the
	/// minimum, maximum and mean of each channel.
	/// </summary>
	public unsafe class DialogCPColor : DialogText
	{
		private static readonly string[] ChannelNames = { "Red", "Green", "Blue", "Alpha" };

		/// <summary>A colour by its channel values as stored: integers, or float bits at 96 bits.</summary>
		private struct Colour : IEquatable<Colour>
		{
			/// <summary>
			/// At 96 bits these hold float bit patterns, so equality compares exact bits.
			/// </summary>
			public uint R, G, B;

			public bool Equals(Colour o)
			{
				return R == o.R && G == o.G && B == o.B;
			}

			public override int GetHashCode()
			{
				// Mixes all three channels, so colours that differ in any channel usually hash
				// apart.
				return (int)(R * 0x9E3779B1u ^ G * 0x85EBCA77u ^ B * 0xC2B2AE3Du);
			}
		}

		/// <summary>
		/// Palette pixels count as their palette colour; values are in the buffer's own scale
		/// (0..255, 0..65535 or 0..1, alpha 0..65535).
		/// </summary>
		public void ShowDialogS(SV_GfxBuffer* gfxb, string progdir, string envdir)
		{
			Dictionary<Colour, int> counts = new Dictionary<Colour, int>();
			long pixels = (long)gfxb->width * gfxb->height;
			// Alpha gets statistics only when the buffer has an alpha plane, and it never enters
			// the colour key.
			int channels = gfxb->alpha != null ? 4 : 3;
			uint[] raw = new uint[3];
			double[] v = new double[4];
			double[] min = { double.MaxValue, double.MaxValue, double.MaxValue, double.MaxValue };
			double[] max = { double.MinValue, double.MinValue, double.MinValue, double.MinValue };
			double[] sum = new double[4];

			for (long i = 0; i < pixels; i++)
			{
				for (int c = 0; c < 3; c++)
				{
					// Up to 8 bits, each pixel is one byte indexing three palette bytes; for
					// example, index 5 reads palette entries 15, 16 and 17.
					if (gfxb->bits <= 8)
						raw[c] = gfxb->palette[((byte*)gfxb->data)[i] * 3 + c];
					else if (gfxb->bits == 24)
						raw[c] = ((byte*)gfxb->data)[i * 3 + c];
					else
						raw[c] = gfxb->bits == 48 ? ((ushort*)gfxb->data)[i * 3 + c] : ((uint*)gfxb->data)[i * 3 + c];
					// 96-bit values are read again as floats for the statistics, while raw keeps
					// their bits for the key.
					v[c] = gfxb->bits == 96 ? ((float*)gfxb->data)[i * 3 + c] : raw[c];
				}
				if (gfxb->alpha != null)
					v[3] = gfxb->alpha[i];

				Colour key = new Colour { R = raw[0], G = raw[1], B = raw[2] };
				int count;
				// A missing key leaves count at 0, so the first sighting stores 1.
				counts.TryGetValue(key, out count);
				counts[key] = count + 1;

				for (int c = 0; c < channels; c++)
				{
					min[c] = Math.Min(min[c], v[c]);
					max[c] = Math.Max(max[c], v[c]);
					sum[c] += v[c];
				}
			}

			string text = "Pixels: " + pixels + "\r\n"
				+ "Distinct colours: " + counts.Count + "\r\n\r\n"
				+ "Most frequent colours (red, green, blue: pixels):\r\n";
			// Only the 16 largest counts are listed, however many distinct colours there are.
			foreach (KeyValuePair<Colour, int> kv in counts.OrderByDescending(x => x.Value).Take(16))
				text += "  " + Value(kv.Key.R, gfxb->bits) + ", " + Value(kv.Key.G, gfxb->bits) + ", "
					+ Value(kv.Key.B, gfxb->bits) + ": " + kv.Value + "\r\n";
			text += "\r\nChannel: minimum, maximum, mean\r\n";
			// With zero pixels, the mean divides by zero and the minimum and maximum keep their
			// starting values.
			for (int c = 0; c < channels; c++)
				text += "  " + ChannelNames[c] + ": " + min[c].ToString("0.####") + ", " + max[c].ToString("0.####")
					+ ", " + (sum[c] / pixels).ToString("0.####") + "\r\n";

			ShowText("Colour Analyzer", text, 420);
		}

		private static string Value(uint raw, uint bits)
		{
			// At 96 bits, the stored bits are reinterpreted as a float rather than converted as an
			// integer.
			return bits == 96 ? (*(float*)&raw).ToString("0.####") : raw.ToString();
		}
	}
}
