// Stand-in for the native SView image library: metadata and colour management. The program
// was built against a native library that is not available (see ../../README.md, "Stand-ins").
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace SView5
{
	public static unsafe partial class Module1
	{
		static SVOSpecialInfo* meta;
		/// <summary>1 while the metadata is the loaded file's (read-only) until SV_UnLinkMetaData.</summary>
		static int metaLinked;

		public static SVOSpecialInfo* SV_GetMetaData()
		{
			return meta;
		}

		public static uint SV_IsUnlinkedMetaData()
		{
			return meta == null || metaLinked == 0 ? 1u : 0u;
		}

		/// <summary>Makes the metadata the image's own, so the program may change it.</summary>
		public static uint SV_UnLinkMetaData()
		{
			metaLinked = 0;
			return 0;
		}

		/// <summary>Drops the metadata and frees its blocks.</summary>
		public static void SV_StripMetaData()
		{
			if (meta == null)
				return;
			FreeVec(meta->exif_data);
			FreeVec(meta->image_xmp_data);
			FreeVec(meta->iptc_data);
			FreeVec(meta->jpeg_comment_text);
			FreeVec(meta->cms_data);
			FreeVec(meta->exif_datal);
			Marshal.FreeHGlobal((IntPtr)meta);
			meta = null;
			metaLinked = 0;
		}

		/// <summary>
		/// Attaches an ICC profile to the current image (new unlinked metadata when there is none).
		/// SV_ERROR_PROFILE when the data is no profile, SV_ERROR_METADATA_READONLY while linked.
		/// </summary>
		public static uint SVSUP_SetCMSProfile(byte[] profile)
		{
			if (!LCMS.IsProfile(profile))
				return SVError.SV_ERROR_PROFILE;
			if (SV_IsUnlinkedMetaData() == 0)
				return SVError.SV_ERROR_METADATA_READONLY;
			if (meta == null)
				meta = NewMeta(new SVOSpecialInfo());
			FreeVec(meta->cms_data);
			meta->cms_data = SVSUP_AllocVec(profile);
			meta->cms_data_size = (uint)profile.Length;
			return 0;
		}

		static SVOSpecialInfo* NewMeta(SVOSpecialInfo m)
		{
			SVOSpecialInfo* p = (SVOSpecialInfo*)Marshal.AllocHGlobal(sizeof(SVOSpecialInfo));
			*p = m;
			return p;
		}

		/// <summary>
		/// After a load: drops the metadata before, and with flags bit 0 reads the file's as the
		/// current (linked) metadata: the JPEG segments or PNG chunks, or for other formats the
		/// property items System.Drawing gives (orientation, profile, XMP, IPTC).
		/// </summary>
		public static void SVSUP_ReadMetaData(string fileName, uint flags)
		{
			SV_StripMetaData();
			if ((flags & 1) == 0)
				return;
			SVOSpecialInfo m = new SVOSpecialInfo();
			try
			{
				byte[] f = File.ReadAllBytes(fileName);
				if (f.Length > 4 && f[0] == 0xFF && f[1] == 0xD8)
					ReadJpegMeta(f, &m);
				else if (f.Length > 8 && f[0] == 0x89 && f[1] == 'P')
					ReadPngMeta(f, &m);
				else
					ReadPropertyItems(f, &m);
			}
			catch (Exception)
			{
				// a damaged block, or a file System.Drawing does not read (a raw dump, PPM): the
				// blocks read so far are kept
			}
			int orient = m.rotateindex;
			ExifWalk(SVSUP_GetVec(m.exif_data), (e, le, tag, type, count, off) =>
			{
				if (tag == 0x0112)
					orient = U16(e, off, le);
			});
			m.rotateindex = orient;
			if (m.exif_data != 0 || m.image_xmp_data != 0 || m.iptc_data != 0 || m.jpeg_comment_text != 0 ||
				m.cms_data != 0 || m.rotateindex != 0)
			{
				meta = NewMeta(m);
				metaLinked = 1;
			}
		}

		static void ReadPropertyItems(byte[] f, SVOSpecialInfo* m)
		{
			using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(f), false, false))
				foreach (System.Drawing.Imaging.PropertyItem p in img.PropertyItems)
				{
					if (p.Id == 0x0112)
						m->rotateindex = p.Value[0] | p.Value[1] << 8;
					else if (p.Id == 0x8773)
						m->cms_data_size = SetBlock(&m->cms_data, p.Value);
					else if (p.Id == 0x02bc)
						m->image_xmp_data_len = SetBlock(&m->image_xmp_data, p.Value);
					else if (p.Id == 0x83bb)
						SetBlock(&m->iptc_data, p.Value);
				}
		}

		static uint SetBlock(uint* handle, byte[] data)
		{
			*handle = SVSUP_AllocVec(data);
			return (uint)data.Length;
		}

		static void ReadJpegMeta(byte[] f, SVOSpecialInfo* m)
		{
			MemoryStream icc = new MemoryStream();
			for (int pos = 2; pos + 4 <= f.Length && f[pos] == 0xFF && f[pos + 1] != 0xDA && f[pos + 1] != 0xD9; )
			{
				int len = f[pos + 2] << 8 | f[pos + 3], start = pos + 4, n = Math.Min(len - 2, f.Length - start);
				byte[] seg = new byte[Math.Max(n, 0)];
				Array.Copy(f, start, seg, 0, seg.Length);
				switch (f[pos + 1])
				{
					case 0xE1:
						if (StartsWith(seg, ExifId))
							m->exif_data_size = SetBlock(&m->exif_data, Tail(seg, ExifId.Length));
						else if (StartsWith(seg, XmpId))
							m->image_xmp_data_len = SetBlock(&m->image_xmp_data, Tail(seg, XmpId.Length));
						break;
					case 0xE2:
						if (StartsWith(seg, IccId)) // chunks in file order
							icc.Write(seg, IccId.Length + 2, seg.Length - IccId.Length - 2);
						break;
					case 0xED:
						if (StartsWith(seg, IptcId))
							SetBlock(&m->iptc_data, Tail(seg, IptcId.Length));
						break;
					case 0xFE:
						m->jpeg_comment_length = SetBlock(&m->jpeg_comment_text, seg);
						break;
				}
				pos = start + len - 2;
			}
			if (icc.Length > 0)
				m->cms_data_size = SetBlock(&m->cms_data, icc.ToArray());
		}

		static void ReadPngMeta(byte[] f, SVOSpecialInfo* m)
		{
			for (int pos = 8; pos + 12 <= f.Length; )
			{
				int len = (int)U32(f, pos, false);
				string type = Encoding.ASCII.GetString(f, pos + 4, 4);
				if (len < 0 || pos + 12 + len > f.Length)
					break;
				byte[] data = new byte[len];
				Array.Copy(f, pos + 8, data, 0, len);
				int z = Array.IndexOf(data, (byte)0);
				if (type == "iCCP" && z > 0 && z + 4 < len)
				{
					// name, 0, method, then a zlib stream: 2 header bytes before the deflate data
					using (DeflateStream d = new DeflateStream(new MemoryStream(data, z + 4, len - z - 4), CompressionMode.Decompress))
					{
						MemoryStream o = new MemoryStream();
						d.CopyTo(o);
						m->cms_data_size = SetBlock(&m->cms_data, o.ToArray());
					}
				}
				else if (type == "eXIf")
					m->exif_data_size = SetBlock(&m->exif_data, data);
				else if (type == "iTXt" && Encoding.ASCII.GetString(data, 0, Math.Max(z, 0)) == "XML:com.adobe.xmp" && data[z + 1] == 0)
				{
					// keyword, 0, compression flag, method, language, 0, translated keyword, 0, text
					int t = Array.IndexOf(data, (byte)0, Array.IndexOf(data, (byte)0, z + 3) + 1) + 1;
					m->image_xmp_data_len = SetBlock(&m->image_xmp_data, Tail(data, t));
				}
				pos += 12 + len;
			}
		}

		/// <summary>
		/// Writes info's blocks into a file the codec has just saved: JPEG segments after the
		/// header, PNG chunks after IHDR; other formats stay as they are. The EXIF orientation is
		/// written as rotateindex (1 after a reset).
		/// </summary>
		public static uint SVSUP_WriteMetaData(string fileName, SVOSpecialInfo* info)
		{
			byte[] f = File.ReadAllBytes(fileName);
			byte[] exif = SVSUP_GetVec(info->exif_data);
			int orient = Math.Max(info->rotateindex, 1);
			if (exif != null)
			{
				exif = (byte[])exif.Clone();
				ExifWalk(exif, (e, le, tag, type, count, off) =>
				{
					if (tag == 0x0112 && type == 3)
						Put16(e, off, le, orient);
				});
			}
			byte[] icc = SVSUP_GetVec(info->cms_data), xmp = SVSUP_GetVec(info->image_xmp_data);
			MemoryStream o = new MemoryStream();
			if (f.Length > 4 && f[0] == 0xFF && f[1] == 0xD8)
			{
				int at = f[3] == 0xE0 ? 4 + (f[4] << 8 | f[5]) : 2; // after SOI and JFIF
				o.Write(f, 0, at);
				JpegSegment(o, 0xE1, ExifId, exif);
				JpegSegment(o, 0xE1, XmpId, xmp);
				for (int i = 0, n = icc == null ? 0 : (icc.Length + 65518) / 65519; i < n; i++)
				{
					byte[] part = new byte[Math.Min(65519, icc.Length - i * 65519) + 2];
					part[0] = (byte)(i + 1);
					part[1] = (byte)n;
					Array.Copy(icc, i * 65519, part, 2, part.Length - 2);
					JpegSegment(o, 0xE2, IccId, part);
				}
				JpegSegment(o, 0xED, IptcId, SVSUP_GetVec(info->iptc_data));
				JpegSegment(o, 0xFE, new byte[0], SVSUP_GetVec(info->jpeg_comment_text));
				o.Write(f, at, f.Length - at);
			}
			else if (f.Length > 33 && f[0] == 0x89 && f[1] == 'P')
			{
				o.Write(f, 0, 33); // signature and IHDR
				if (icc != null)
				{
					MemoryStream z = new MemoryStream();
					z.Write(Encoding.ASCII.GetBytes("ICC profile\0\0"), 0, 13);
					z.Write(new byte[] { 0x78, 0x9C }, 0, 2); // zlib header
					using (DeflateStream d = new DeflateStream(z, CompressionMode.Compress, true))
						d.Write(icc, 0, icc.Length);
					uint a = 1, b = 0;
					foreach (byte c in icc)
					{
						a = (a + c) % 65521;
						b = (b + a) % 65521;
					}
					z.Write(Be32(b << 16 | a), 0, 4);
					PngChunk(o, "iCCP", z.ToArray());
				}
				if (exif != null)
					PngChunk(o, "eXIf", exif);
				if (xmp != null)
					PngChunk(o, "iTXt", Concat(Encoding.ASCII.GetBytes("XML:com.adobe.xmp\0\0\0\0\0"), xmp));
				// The encoder's own colour space chunks give way to the profile.
				for (int at = 33, len; at + 12 <= f.Length; at += len + 12)
				{
					len = (int)U32(f, at, false);
					string type = Encoding.ASCII.GetString(f, at + 4, 4);
					if (icc == null || (type != "sRGB" && type != "gAMA" && type != "cHRM"))
						o.Write(f, at, Math.Min(len + 12, f.Length - at));
				}
			}
			else
				return 0;
			try
			{
				File.WriteAllBytes(fileName, o.ToArray());
			}
			catch (Exception)
			{
				return SVError.SV_ERROR_WRITE;
			}
			return 0;
		}

		static void JpegSegment(Stream o, int marker, byte[] id, byte[] data)
		{
			if (data == null || id.Length + data.Length > 65533)
				return;
			int len = id.Length + data.Length + 2;
			o.Write(new byte[] { 0xFF, (byte)marker, (byte)(len >> 8), (byte)len }, 0, 4);
			o.Write(id, 0, id.Length);
			o.Write(data, 0, data.Length);
		}

		static void PngChunk(Stream o, string type, byte[] data)
		{
			byte[] td = Concat(Encoding.ASCII.GetBytes(type), data);
			uint crc = 0xFFFFFFFF;
			foreach (byte c in td)
			{
				crc ^= c;
				for (int k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			o.Write(Be32((uint)data.Length), 0, 4);
			o.Write(td, 0, td.Length);
			o.Write(Be32(~crc), 0, 4);
		}

		static readonly byte[] ExifId = Encoding.ASCII.GetBytes("Exif\0\0");
		static readonly byte[] XmpId = Encoding.ASCII.GetBytes("http://ns.adobe.com/xap/1.0/\0");
		static readonly byte[] IccId = Encoding.ASCII.GetBytes("ICC_PROFILE\0");
		static readonly byte[] IptcId = Encoding.ASCII.GetBytes("Photoshop 3.0\0");

		static bool StartsWith(byte[] a, byte[] id)
		{
			if (a.Length < id.Length)
				return false;
			for (int i = 0; i < id.Length; i++)
				if (a[i] != id[i])
					return false;
			return true;
		}

		static byte[] Tail(byte[] a, int from)
		{
			byte[] t = new byte[a.Length - from];
			Array.Copy(a, from, t, 0, t.Length);
			return t;
		}

		static byte[] Concat(byte[] a, byte[] b)
		{
			byte[] c = new byte[a.Length + b.Length];
			a.CopyTo(c, 0);
			b.CopyTo(c, a.Length);
			return c;
		}

		static byte[] Be32(uint v)
		{
			return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}

		static int U16(byte[] a, int p, bool le)
		{
			return le ? a[p] | a[p + 1] << 8 : a[p] << 8 | a[p + 1];
		}

		static uint U32(byte[] a, int p, bool le)
		{
			return le ? (uint)(U16(a, p, true) | U16(a, p + 2, true) << 16) : (uint)(U16(a, p, false) << 16 | U16(a, p + 2, false));
		}

		static void Put16(byte[] a, int p, bool le, int v)
		{
			a[p + (le ? 0 : 1)] = (byte)v;
			a[p + (le ? 1 : 0)] = (byte)(v >> 8);
		}

		delegate void ExifEntry(byte[] e, bool le, int tag, int type, int count, int valueOffset);

		static readonly int[] ExifTypeSize = { 0, 1, 1, 2, 4, 8, 1, 1, 2, 4, 8, 4, 8 };

		/// <summary>Calls f for each entry of an EXIF block's first IFD and its Exif IFD.</summary>
		static void ExifWalk(byte[] e, ExifEntry f)
		{
			if (e == null || e.Length < 8)
				return;
			bool le = e[0] == 'I';
			long ifd = U32(e, 4, le), sub = 0;
			for (int pass = 0; pass < 2 && ifd > 0 && ifd + 2 <= e.Length; pass++, ifd = sub)
			{
				int n = U16(e, (int)ifd, le);
				for (int i = 0; i < n && ifd + 14 + i * 12 <= e.Length; i++)
				{
					int p = (int)ifd + 2 + i * 12, tag = U16(e, p, le), type = U16(e, p + 2, le);
					long count = U32(e, p + 4, le), size = count * (type < ExifTypeSize.Length ? ExifTypeSize[type] : 1);
					long off = size <= 4 ? p + 8 : (long)U32(e, p + 8, le);
					if (tag == 0x8769)
						sub = U32(e, p + 8, le);
					else if (off + size <= e.Length)
						f(e, le, tag, type, (int)count, (int)off);
				}
			}
		}

		static readonly Dictionary<int, string> ExifNames = new Dictionary<int, string>
		{
			{ 0x010e, "Image description" }, { 0x010f, "Make" }, { 0x0110, "Model" }, { 0x0112, "Orientation" },
			{ 0x011a, "X resolution" }, { 0x011b, "Y resolution" }, { 0x0128, "Resolution unit" },
			{ 0x0131, "Software" }, { 0x0132, "Date and time" }, { 0x013b, "Artist" }, { 0x0213, "YCbCr positioning" },
			{ 0x8298, "Copyright" }, { 0x829a, "Exposure time" }, { 0x829d, "F number" }, { 0x8822, "Exposure program" },
			{ 0x8825, "GPS info" }, { 0x8827, "ISO speed" }, { 0x9000, "Exif version" }, { 0x9003, "Date taken" },
			{ 0x9004, "Date digitized" }, { 0x9201, "Shutter speed" }, { 0x9202, "Aperture" },
			{ 0x9204, "Exposure bias" }, { 0x9207, "Metering mode" }, { 0x9209, "Flash" }, { 0x920a, "Focal length" },
			{ 0x927c, "Maker note" }, { 0x9286, "User comment" }, { 0xa001, "Colour space" },
			{ 0xa002, "Pixel width" }, { 0xa003, "Pixel height" },
		};

		/// <summary>The tags of the EXIF block behind handle as "name: value" lines.</summary>
		public static List<string> SVSUP_ExifLines(uint handle)
		{
			List<string> lines = new List<string>();
			ExifWalk(SVSUP_GetVec(handle), (e, le, tag, type, count, off) =>
			{
				string name, value;
				if (!ExifNames.TryGetValue(tag, out name))
					name = "Tag 0x" + tag.ToString("x4");
				if (type == 2)
					value = Encoding.ASCII.GetString(e, off, count).TrimEnd('\0');
				else if (type == 3 || type == 4 || type == 5 || type == 10)
				{
					StringBuilder s = new StringBuilder();
					for (int i = 0; i < Math.Min(count, 8); i++)
						s.Append(i > 0 ? " " : "").Append(type == 3 ? U16(e, off + 2 * i, le).ToString() : type == 4 ?
							U32(e, off + 4 * i, le).ToString() : (int)U32(e, off + 8 * i, le) + "/" + (int)U32(e, off + 8 * i + 4, le));
					value = s.ToString();
				}
				else
					value = count <= 8 ? BitConverter.ToString(e, off, count) : "(" + count + " bytes)";
				lines.Add(name + ": " + value);
			});
			return lines;
		}

		/// <summary>Converts the pixels (or the palette) from the ICC profile to sRGB.</summary>
		public static uint SVSUP_ApplyCMSProfile(SV_GfxBuffer* source, uint profile, uint profileSize, int a, int b)
		{
			byte[] p = SVSUP_GetVec(profile);
			if (source == null)
				return SVError.SV_ERROR_NO_IMAGE_LOADED;
			if (p == null)
				return SVError.SV_ERROR_PROFILE;
			if (profileSize < p.Length)
				Array.Resize(ref p, (int)profileSize);
			if (source->bits <= 8)
				return LCMS.ToSRGB(p, source->palette, 256, 1);
			return LCMS.ToSRGB(p, (byte*)source->data, (long)source->width * source->height, (int)source->bits / 24);
		}
	}
}
