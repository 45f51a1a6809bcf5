// Stand-in for the native SView image library: loading and saving. The program was built
// against a native library that is not available (see ../../README.md, "Stand-ins").
using System;
using System.IO;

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
			return ret;
		}

		/// <summary>Loads a file into a new buffer of the caller's, leaving the current image alone.</summary>
		public static uint SVSUP_LoadGfxBuffer(sbyte* fileName, SV_GfxBuffer** result)
		{
			*result = null;
			string name = _chartostring(fileName);
			if (!File.Exists(name))
				return SVError.SV_ERROR_FILE_NOT_FOUND;
			*result = SVSUP_LoadRaw(name);
			if (*result == null)
				*result = SVSUP_LoadPpm(name);
			return *result == null ? SVError.SV_ERROR_UNKNOWN_FORMAT : 0;
		}

		public static uint SV_Save(sbyte* fileName, uint flags, SVOSpecialInfo* info)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		public static SVObject* SV_GetSaveFormat(int index)
		{
			return null;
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
