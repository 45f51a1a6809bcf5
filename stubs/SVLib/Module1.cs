// Stand-in for the native SView image library: buffers, the current image, error texts,
// progress state and memory blocks. The program was built against a native library that is not
// available; this replacement keeps the calls its code makes (see ../../README.md, "Stand-ins").
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SView5
{
	public static unsafe partial class Module1
	{
		/// <summary>Progress of the running load: 3 new task, 1 running, 2 done requested, 0 finished.</summary>
		public static int sv_update_progress;
		/// <summary>Progress value 0..100.</summary>
		public static int sv_value_progress;

		static SV_GfxBuffer* current;
		static SVClass* svclass;

		/// <summary>A new zeroed buffer; bits 1..8 (palette), 24, 48 or 96.</summary>
		public static SV_GfxBuffer* SVSUP_AllocGfxBuffer(uint width, uint height, uint bits)
		{
			SV_GfxBuffer* b = (SV_GfxBuffer*)Marshal.AllocHGlobal(sizeof(SV_GfxBuffer));
			byte* p = (byte*)b;
			for (int i = 0; i < sizeof(SV_GfxBuffer); i++)
				p[i] = 0;
			b->width = width;
			b->height = height;
			b->bits = bits;
			b->channels = bits <= 8 ? 1u : 3u;
			long size = SVSUP_DataSize(b);
			b->data = (void*)Marshal.AllocHGlobal((IntPtr)Math.Max(size, 1));
			for (long i = 0; i < size; i++)
				((byte*)b->data)[i] = 0;
			return b;
		}

		/// <summary>Bytes per pixel: 1 up to 8 bits, 3, 6 or 12.</summary>
		public static int SVSUP_PixelBytes(SV_GfxBuffer* b)
		{
			return b->bits <= 8 ? 1 : (int)b->bits / 8;
		}

		public static long SVSUP_DataSize(SV_GfxBuffer* b)
		{
			return (long)b->width * b->height * SVSUP_PixelBytes(b);
		}

		/// <summary>Attaches an opaque alpha plane, or keeps the one there.</summary>
		public static void SVSUP_AddAlpha(SV_GfxBuffer* b)
		{
			if (b->alpha == null)
			{
				long n = (long)b->width * b->height;
				b->alpha = (ushort*)Marshal.AllocHGlobal((IntPtr)Math.Max(n * 2, 2));
				for (long i = 0; i < n; i++)
					b->alpha[i] = 65535;
			}
			b->special |= 0x2;
			b->format |= 8;
			b->channels = b->bits <= 8 ? 1u : 4u;
		}

		public static void SVSUP_RemoveAlpha(SV_GfxBuffer* b)
		{
			if (b->alpha != null)
				Marshal.FreeHGlobal((IntPtr)b->alpha);
			b->alpha = null;
			b->special &= ~0x2u;
			b->format &= ~8u;
			b->channels = b->bits <= 8 ? 1u : 3u;
		}

		public static void SVSUP_FreeGfxBuffer(SV_GfxBuffer* gfxb)
		{
			if (gfxb == null)
				return;
			if (gfxb->data != null)
				Marshal.FreeHGlobal((IntPtr)gfxb->data);
			if (gfxb->alpha != null)
				Marshal.FreeHGlobal((IntPtr)gfxb->alpha);
			Marshal.FreeHGlobal((IntPtr)gfxb);
		}

		/// <summary>A copy of the rectangle (x, y, w, h) of src, with palette, flags and alpha.</summary>
		public static SV_GfxBuffer* SVSUP_CropGfxBuffer(SV_GfxBuffer* src, int x, int y, int w, int h)
		{
			SV_GfxBuffer* d = NewLike(src, w, h, src->bits);
			int pb = SVSUP_PixelBytes(src);
			for (int row = 0; row < h; row++)
			{
				Buffer.MemoryCopy((byte*)src->data + ((long)(y + row) * src->width + x) * pb,
					(byte*)d->data + (long)row * w * pb, (long)w * pb, (long)w * pb);
				if (src->alpha != null)
					Buffer.MemoryCopy(src->alpha + (long)(y + row) * src->width + x,
						d->alpha + (long)row * w, w * 2L, w * 2L);
			}
			return d;
		}

		public static SV_GfxBuffer* SVSUP_CopyGfxBuffer(SV_GfxBuffer* src)
		{
			return SVSUP_CropGfxBuffer(src, 0, 0, src->w, src->h);
		}

		/// <summary>Writes part (same depth) into dest at (x, y), cut at dest's right and bottom edges.</summary>
		public static void SVSUP_PasteGfxBuffer(SV_GfxBuffer* dest, SV_GfxBuffer* part, int x, int y)
		{
			int pb = SVSUP_PixelBytes(dest);
			int w = Math.Min(part->w, dest->w - x);
			for (int row = 0; row < part->h && y + row < dest->h; row++)
			{
				Buffer.MemoryCopy((byte*)part->data + (long)row * part->w * pb,
					(byte*)dest->data + ((long)(y + row) * dest->width + x) * pb, (long)w * pb, (long)w * pb);
				if (dest->alpha != null && part->alpha != null)
					Buffer.MemoryCopy(part->alpha + (long)row * part->w,
						dest->alpha + (long)(y + row) * dest->width + x, w * 2L, w * 2L);
			}
		}

		public static SV_GfxBuffer* SV_GetGfxBuffer()
		{
			return current;
		}

		/// <summary>gfxb becomes the current image; the one before is freed.</summary>
		public static void SV_SetGfxBuffer(SV_GfxBuffer* gfxb)
		{
			if (current != null && current != gfxb)
				SVSUP_FreeGfxBuffer(current);
			current = gfxb;
		}

		/// <summary>Drops the current image and its metadata.</summary>
		public static void SV_ResetHandle(uint image, uint meta, uint progress)
		{
			if (image != 0)
				SV_SetGfxBuffer(null);
			if (meta != 0)
				SV_StripMetaData();
		}

		/// <summary>The library's instance data; homedir is its folder for temporary files.</summary>
		public static SVClass* SV_GetClass()
		{
			if (svclass == null)
			{
				string home = Path.Combine(Path.GetTempPath(), "SView5") + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(home);
				svclass = (SVClass*)Marshal.AllocHGlobal(sizeof(SVClass));
				svclass->homedir = _stringtochar(home);
			}
			return svclass;
		}

		static readonly Dictionary<uint, string> errorTexts = new Dictionary<uint, string>
		{
			{ SVError.SV_OK, "No error" },
			{ SVError.SV_ERROR_FILE_NOT_FOUND, "File not found" },
			{ SVError.SV_ERROR_UNKNOWN_FORMAT, "Unknown or damaged file format" },
			{ SVError.SV_ERROR_NAME, "Name could not be converted" },
			{ SVError.SV_ERROR_WRITE, "Cannot write file" },
			{ SVError.SV_ERROR_UNKNOWN_OPERATOR, "Unknown operator" },
			{ SVError.SV_ERROR_PARAMETER, "Invalid parameter" },
			{ SVError.SV_ERROR_NOT_SUPPORTED, "Operation not supported for this image" },
			{ SVError.SV_ERROR_NO_IMAGE_LOADED, "No image loaded" },
			{ SVError.SV_ERROR_NEEDS_TRUECOLOR, "Operation needs an image of 24 bits or more" },
			{ SVError.SV_ERROR_METADATA_READONLY, "Metadata is read-only" },
			{ SVError.SV_ERROR_PROFILE, "Invalid colour profile" },
		};
		static readonly Dictionary<uint, IntPtr> errorStrings = new Dictionary<uint, IntPtr>();

		/// <summary>The text of an error code; the library keeps the string.</summary>
		public static sbyte* SVL_GetErrorString(uint err)
		{
			lock (errorStrings)
			{
				IntPtr p;
				if (!errorStrings.TryGetValue(err, out p))
				{
					string text;
					if (!errorTexts.TryGetValue(err, out text))
						text = "Error " + err;
					p = (IntPtr)_stringtochar(text);
					errorStrings[err] = p;
				}
				return (sbyte*)p;
			}
		}

		// Memory blocks the library hands out as 32-bit handles (metadata blocks).
		static readonly Dictionary<uint, byte[]> blocks = new Dictionary<uint, byte[]>();
		static uint nextBlock = 1;

		public static uint SVSUP_AllocVec(byte[] data)
		{
			lock (blocks)
			{
				uint h = nextBlock++;
				blocks[h] = data;
				return h;
			}
		}

		public static byte[] SVSUP_GetVec(uint handle)
		{
			lock (blocks)
			{
				byte[] data;
				return blocks.TryGetValue(handle, out data) ? data : null;
			}
		}

		public static void FreeVec(uint memory)
		{
			lock (blocks)
				blocks.Remove(memory);
		}
	}
}
