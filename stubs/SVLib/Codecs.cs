// Stand-in for the native SView image library: loading and saving. The program was built
// against a native library that is not available (see ../../README.md, "Stand-ins").
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace SView5
{
	public static unsafe partial class Module1
	{
		/// <summary>The writer SV_Save uses: the format SV_GetSaveFormat returned last.</summary>
		public static SVObject* svoWrite;

		/// <summary>Loads a file as the new current image.</summary>
		public static uint SV_Load(sbyte* fileName, uint flags)
		{
			SV_GfxBuffer* b;
			uint ret = SVSUP_LoadGfxBuffer(fileName, &b);
			if (ret == 0)
				SV_SetGfxBuffer(b);
			if (ret == 0)
				SVSUP_ReadMetaData(_chartostring(fileName), flags);
			return ret;
		}

		/// <summary>
		/// Loads a file into a new buffer of the caller's, leaving the current image alone: a raw
		/// dump, or an image System.Drawing decodes. Progress goes from state 3 (new task) to 2.
		/// </summary>
		public static uint SVSUP_LoadGfxBuffer(sbyte* fileName, SV_GfxBuffer** result)
		{
			*result = null;
			string name = _chartostring(fileName);
			if (!File.Exists(name))
				return SVError.SV_ERROR_FILE_NOT_FOUND;
			Thread.VolatileWrite(ref sv_value_progress, 0);
			Thread.VolatileWrite(ref sv_update_progress, 3);
			*result = SVSUP_LoadRaw(name);
			if (*result == null)
				*result = SVSUP_LoadPpm(name);
			if (*result == null)
				*result = LoadImage(name);
			Thread.VolatileWrite(ref sv_value_progress, 100);
			Thread.VolatileWrite(ref sv_update_progress, 2);
			return *result == null ? SVError.SV_ERROR_UNKNOWN_FORMAT : 0;
		}

		static SV_GfxBuffer* LoadImage(string name)
		{
			try
			{
				using (FileStream fs = File.OpenRead(name))
				using (Bitmap bm = new Bitmap(fs))
					return FromBitmap(bm);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Indexed bitmaps keep their depth (1, 4 or 8 bits) and palette; the others become 24 bits,
		/// with an alpha plane when the image has alpha.
		/// </summary>
		static SV_GfxBuffer* FromBitmap(Bitmap bm)
		{
			int w = bm.Width, h = bm.Height;
			bool indexed = (bm.PixelFormat & PixelFormat.Indexed) != 0;
			int depth = Image.GetPixelFormatSize(bm.PixelFormat);
			bool alpha = !indexed && (bm.Flags & (int)ImageFlags.HasAlpha) != 0;
			SV_GfxBuffer* b = SVSUP_AllocGfxBuffer((uint)w, (uint)h, indexed ? (uint)depth : 24);
			if (alpha)
				SVSUP_AddAlpha(b);
			if (indexed)
			{
				Color[] pal = bm.Palette.Entries;
				for (int i = 0; i < pal.Length && i < 256; i++)
				{
					b->palette[i * 3] = pal[i].R;
					b->palette[i * 3 + 1] = pal[i].G;
					b->palette[i * 3 + 2] = pal[i].B;
				}
			}
			BitmapData d = bm.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly,
				indexed ? bm.PixelFormat : PixelFormat.Format32bppArgb);
			byte* dst = (byte*)b->data;
			for (int y = 0; y < h; y++)
			{
				byte* row = (byte*)d.Scan0 + (long)y * d.Stride;
				for (int x = 0; x < w; x++)
				{
					if (indexed)
					{
						// Pixels packed from the high bits down: 8 / depth of them per byte.
						*dst++ = (byte)((row[x * depth / 8] >> (8 - depth - x * depth % 8)) & ((1 << depth) - 1));
						continue;
					}
					byte* p = row + x * 4;
					*dst++ = p[2];
					*dst++ = p[1];
					*dst++ = p[0];
					if (alpha)
						b->alpha[(long)y * w + x] = (ushort)(p[3] * 257);
				}
				Thread.VolatileWrite(ref sv_value_progress, (y + 1) * 100 / h);
			}
			bm.UnlockBits(d);
			return b;
		}

		/// <summary>
		/// A bitmap of the buffer: 8-bit indexed with its palette when palette is set and the
		/// buffer has one, else 32 bits with the alpha plane when alpha is set and the buffer has
		/// one, else 24 bits. 48 and 96-bit pixels are brought down to 8 bits a channel.
		/// </summary>
		public static Bitmap SVSUP_ToBitmap(SV_GfxBuffer* b, bool alpha, bool palette)
		{
			int w = b->w, h = b->h;
			palette = palette && b->bits <= 8;
			alpha = alpha && !palette && b->alpha != null;
			PixelFormat f = palette ? PixelFormat.Format8bppIndexed : alpha ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
			int pb = palette ? 1 : alpha ? 4 : 3;
			Bitmap bm = new Bitmap(w, h, f);
			if (palette)
			{
				ColorPalette pal = bm.Palette;
				for (int i = 0; i < pal.Entries.Length && i < 256; i++)
					pal.Entries[i] = Color.FromArgb(b->palette[i * 3], b->palette[i * 3 + 1], b->palette[i * 3 + 2]);
				bm.Palette = pal;
			}
			BitmapData d = bm.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, f);
			for (int y = 0; y < h; y++)
			{
				byte* row = (byte*)d.Scan0 + (long)y * d.Stride;
				for (int x = 0; x < w; x++)
				{
					long i = (long)y * w + x;
					byte* p = row + x * pb;
					if (palette)
					{
						*p = ((byte*)b->data)[i];
						continue;
					}
					p[0] = Channel(b, i, 2);
					p[1] = Channel(b, i, 1);
					p[2] = Channel(b, i, 0);
					if (alpha)
						p[3] = (byte)(b->alpha[i] >> 8);
				}
			}
			bm.UnlockBits(d);
			return bm;
		}

		/// <summary>Channel c (0 red, 1 green, 2 blue) of pixel i, as a byte.</summary>
		static byte Channel(SV_GfxBuffer* b, long i, int c)
		{
			return (byte)(Math.Min(Math.Max(SVSUP_GetChannel(b, i, c), 0f), 1f) * 255f + 0.5f);
		}

		// The save formats in SV_GetSaveFormat's order. Mono's GDI+ writes no compression but
		// none into TIFF, no alpha into BMP, and no indexed TIFF, so those are not offered.
		static readonly string[] FormatNames = { "BMP", "PNG", "JPEG", "GIF", "TIFF" };
		static readonly string[] FormatMimes = { "image/bmp", "image/png", "image/jpeg", "image/gif", "image/tiff" };
		static readonly bool[] FormatPalette = { true, true, false, true, false };
		static readonly uint[] FormatFeatures =
		{
			SVCodecFeatures.SVF_ACCEPT_24_BIT,
			SVCodecFeatures.SVF_ACCEPT_24_BIT | SVCodecFeatures.SVF_ACCEPT_ALPHA | SVCodecFeatures.SVF_ACCEPT_METADATA,
			SVCodecFeatures.SVF_ACCEPT_24_BIT | SVCodecFeatures.SVF_ACCEPT_METADATA,
			0,
			SVCodecFeatures.SVF_ACCEPT_24_BIT | SVCodecFeatures.SVF_ACCEPT_ALPHA,
		};
		static readonly string[][] SubFormatKeys =
		{
			new[] { "Standard" },
			new[] { "Standard" },
			new[] { "Quality 90", "Quality 75", "Quality 50", "Quality 25" },
			new[] { "Standard" },
			new[] { "Uncompressed" },
		};
		// The JPEG quality of each sub-format; 0 for the others.
		static readonly int[][] SubFormatValues = { new[] { 0 }, new[] { 0 }, new[] { 90, 75, 50, 25 }, new[] { 0 }, new[] { 0 } };

		static SVObject* formats;

		/// <summary>The save format index (the writer for SV_Save from now on); null past the end.</summary>
		public static SVObject* SV_GetSaveFormat(int index)
		{
			if (formats == null)
			{
				formats = (SVObject*)Marshal.AllocHGlobal(sizeof(SVObject) * FormatNames.Length);
				for (int i = 0; i < FormatNames.Length; i++)
				{
					SVObject* o = formats + i;
					o->defaultFFName = _stringtochar(FormatNames[i]);
					o->codec_features = FormatFeatures[i];
					o->num_operators = (uint)SubFormatKeys[i].Length;
					o->subformat = (SVSubFormat*)Marshal.AllocHGlobal(sizeof(SVSubFormat) * SubFormatKeys[i].Length);
					for (int n = 0; n < SubFormatKeys[i].Length; n++)
					{
						o->subformat[n].key = _stringtochar(SubFormatKeys[i][n]);
						o->subformat[n].value = SubFormatValues[i][n];
					}
					o->svClass = o;
					o->index = i;
				}
			}
			if (index < 0 || index >= FormatNames.Length)
				return null;
			svoWrite = formats + index;
			return svoWrite;
		}

		/// <summary>
		/// Writes the current image with the writer svoWrite; the low byte of flags is the
		/// sub-format. Flag 0x100 writes info's metadata blocks into the file (SVSUP_WriteMetaData).
		/// </summary>
		public static uint SV_Save(sbyte* fileName, uint flags, SVOSpecialInfo* info)
		{
			SV_GfxBuffer* b = current;
			if (b == null)
				return SVError.SV_ERROR_NO_IMAGE_LOADED;
			if (svoWrite == null || (flags & 0xff) >= svoWrite->svClass->num_operators)
				return SVError.SV_ERROR_PARAMETER;
			SVObject* o = svoWrite->svClass;
			bool alpha = b->alpha != null && (o->codec_features & SVCodecFeatures.SVF_ACCEPT_ALPHA) != 0;
			EncoderParameters p = new EncoderParameters(1);
			p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)o->subformat[flags & 0xff].value);
			try
			{
				ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == FormatMimes[o->index]);
				using (Bitmap bm = SVSUP_ToBitmap(b, alpha, FormatPalette[o->index] && !alpha))
				using (FileStream fs = File.Create(_chartostring(fileName)))
					bm.Save(fs, codec, o->subformat[flags & 0xff].value != 0 ? p : null);
				return (flags & 0x100) != 0 && info != null ? SVSUP_WriteMetaData(_chartostring(fileName), info) : 0;
			}
			catch (Exception)
			{
				return SVError.SV_ERROR_WRITE;
			}
		}

		const uint RawMagic = 0x31525653; // "SVR1"

		/// <summary>Writes the whole buffer (header, palette, pixels, alpha) to a file.</summary>
		public static uint SVSUP_SaveRaw(SV_GfxBuffer* b, string name)
		{
			try
			{
				using (BinaryWriter w = new BinaryWriter(File.Create(name)))
				{
					w.Write(RawMagic);
					w.Write(b->width);
					w.Write(b->height);
					w.Write(b->bits);
					w.Write(b->s0);
					w.Write(b->s1);
					w.Write(b->alpha != null ? 1 : 0);
					for (int i = 0; i < 768; i++)
						w.Write(b->palette[i]);
					WriteBlock(w, (byte*)b->data, SVSUP_DataSize(b));
					if (b->alpha != null)
						WriteBlock(w, (byte*)b->alpha, (long)b->width * b->height * 2);
				}
				return 0;
			}
			catch (Exception)
			{
				return SVError.SV_ERROR_WRITE;
			}
		}

		/// <summary>Reads a file written by SVSUP_SaveRaw; null when it is not one.</summary>
		public static SV_GfxBuffer* SVSUP_LoadRaw(string name)
		{
			try
			{
				using (BinaryReader r = new BinaryReader(File.OpenRead(name)))
				{
					if (r.BaseStream.Length < 28 || r.ReadUInt32() != RawMagic)
						return null;
					uint width = r.ReadUInt32(), height = r.ReadUInt32(), bits = r.ReadUInt32();
					SV_GfxBuffer* b = SVSUP_AllocGfxBuffer(width, height, bits);
					b->s0 = r.ReadUInt32();
					b->s1 = r.ReadUInt32();
					if (r.ReadInt32() != 0)
						SVSUP_AddAlpha(b);
					for (int i = 0; i < 768; i++)
						b->palette[i] = r.ReadByte();
					ReadBlock(r, (byte*)b->data, SVSUP_DataSize(b));
					if (b->alpha != null)
						ReadBlock(r, (byte*)b->alpha, (long)width * height * 2);
					return b;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		static void WriteBlock(BinaryWriter w, byte* p, long n)
		{
			byte[] a = new byte[n];
			System.Runtime.InteropServices.Marshal.Copy((IntPtr)p, a, 0, (int)n);
			w.Write(a);
		}

		static void ReadBlock(BinaryReader r, byte* p, long n)
		{
			byte[] a = r.ReadBytes((int)n);
			if (a.Length != n)
				throw new EndOfStreamException();
			System.Runtime.InteropServices.Marshal.Copy(a, 0, (IntPtr)p, (int)n);
		}
	}
}
