// Stand-in for the native SView image library: the reader for the binary PPM files (P6) that
// the RAW converter dcraw writes with 16 bits per channel, kept as a 48-bit buffer.
using System;
using System.IO;

namespace SView5
{
	public static unsafe partial class Module1
	{
		/// <summary>Reads a 16-bit P6 file; null when it is not one.</summary>
		public static SV_GfxBuffer* SVSUP_LoadPpm(string name)
		{
			byte[] f = File.ReadAllBytes(name);
			if (f.Length < 2 || f[0] != 'P' || f[1] != '6')
				return null;
			int pos = 2;
			int width = PpmNumber(f, ref pos), height = PpmNumber(f, ref pos), max = PpmNumber(f, ref pos);
			pos++;
			if (width <= 0 || height <= 0 || max <= 255 || max > 65535 || f.Length < pos + (long)width * height * 6)
				return null;
			SV_GfxBuffer* b = SVSUP_AllocGfxBuffer((uint)width, (uint)height, 48);
			for (long i = 0; i < (long)width * height * 3; i++)
				((ushort*)b->data)[i] = (ushort)(((f[pos + i * 2] << 8) | f[pos + i * 2 + 1]) * 65535L / max);
			return b;
		}

		/// <summary>The next decimal number of a PPM header, skipping blanks and comments.</summary>
		static int PpmNumber(byte[] f, ref int pos)
		{
			while (pos < f.Length && (char.IsWhiteSpace((char)f[pos]) || f[pos] == '#'))
			{
				if (f[pos] == '#')
					while (pos < f.Length && f[pos] != '\n')
						pos++;
				pos++;
			}
			int n = 0;
			while (pos < f.Length && f[pos] >= '0' && f[pos] <= '9')
				n = n * 10 + (f[pos++] - '0');
			return n;
		}
	}
}
