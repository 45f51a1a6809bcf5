// Stand-in for the native SView image library: its data structures.
// The program was built against a native library that is not available; these structs keep
// the field names and offsets its callers use (see ../../README.md, "Stand-ins").
using System.Runtime.InteropServices;

namespace SView5
{
	/// <summary>
	/// Image buffer. Offsets 0, 16 and 812 are read raw by DialogLayerMerge; the other names are
	/// aliases of the same values used by different callers.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public unsafe struct SV_GfxBuffer
	{
		[FieldOffset(0)] public uint channels;
		[FieldOffset(4)] public uint width;
		[FieldOffset(4)] public uint svi_width;
		[FieldOffset(4)] public int w;
		[FieldOffset(4)] public int Width;
		[FieldOffset(8)] public uint height;
		[FieldOffset(8)] public int h;
		[FieldOffset(8)] public int Height;
		[FieldOffset(16)] public uint cbp;
		[FieldOffset(16)] public uint bits;
		[FieldOffset(16)] public uint type;
		[FieldOffset(16)] public uint subtype;
		[FieldOffset(16)] public int Bpp;
		/// <summary>256 RGB triplets, used when bits per pixel is 8 or less.</summary>
		[FieldOffset(44)] public fixed byte palette[768];
		/// <summary>Bit 0x2: an alpha plane is attached.</summary>
		[FieldOffset(812)] public uint special;
		/// <summary>Bit 8: an alpha plane is attached.</summary>
		[FieldOffset(816)] public uint format;
		[FieldOffset(820)] public uint s0;
		[FieldOffset(824)] public uint s1;
		[FieldOffset(832)] public void* data;
		[FieldOffset(832)] public void* image;
		[FieldOffset(832)] public void* Buf;
		/// <summary>One ushort per pixel, 0 transparent to 65535 opaque; null when none.</summary>
		[FieldOffset(840)] public ushort* alpha;
	}

	/// <summary>Metadata of the current image. Data fields are handles of library-held blocks.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SVOSpecialInfo
	{
		public uint exif_data;
		public uint exif_data_size;
		public uint raw_exif;
		public uint image_xmp_data;
		public uint image_xmp_data_len;
		public uint orig_xmp_data_len;
		public uint orig_xmp_data;
		public uint image_xmp_data_len2;
		public uint image_xmp_data2;
		public uint image_xmp_packet;
		public uint image_xmp_packet_len;
		public uint iptc_data;
		public uint IPTC_Header;
		public uint jpeg_comment_length;
		public uint jpeg_comment_text;
		public uint cms_data;
		public uint cms_data_size;
		public uint exif_datal;
		public uint inptr;
		public uint black_curve_red;
		public int rotateindex;
	}

	/// <summary>One sub-format of a save format.</summary>
	public unsafe struct SVSubFormat
	{
		public sbyte* key;
		public int value;
	}

	/// <summary>A codec (save format) object.</summary>
	public unsafe struct SVObject
	{
		public sbyte* defaultFFName;
		public uint codec_features;
		public uint num_operators;
		public SVSubFormat* subformat;
		/// <summary>The object's class: the codec that does the work.</summary>
		public SVObject* svClass;
		/// <summary>Index of the format in SV_GetSaveFormat's order.</summary>
		public int index;
	}

	/// <summary>Library instance data.</summary>
	public unsafe struct SVClass
	{
		public sbyte* homedir;
	}

	/// <summary>Parameters of an operator; the values' meaning depends on the operator.</summary>
	public unsafe struct SVConfig
	{
		public int bits;
		public int mode;
		public int amount;
		public float f1, f2, f3, f4;
		public SV_GfxBuffer* ref1;
	}

	/// <summary>An entry of the library's operator table.</summary>
	public unsafe struct SVOperator
	{
		public int number;
		public sbyte* name;
	}

	public static class SVOperators
	{
		public const int SVP_ANY_TO_24 = 0;
		public const int SVP_ANY_TO_48 = 1;
		public const int SVP_AUTO_BORDER = 2;
		public const int SVP_BLUR = 3;
		public const int SVP_ROT_ANGLE90 = 4;
		public const int SVP_ROT_ANGLE180 = 5;
		public const int SVP_ROT_ANGLE270 = 6;
		public const int SVP_FILTER_FLIP = 7;
		public const int SVP_FILTER_MIRROR = 8;
		public const int SVP_HALF_SIZE = 9;
		public const int SVP_OPTIMIZE_PALETTE = 10;
		public const int SVP_DOUBLE_SIZE = 11;
		public const int SVP_DITHER = 12;
		public const int SVP_HILBERT_DITHER = 13;
		public const int SVP_EXTRACT_RED = 14;
		public const int SVP_EXTRACT_GREEN = 15;
		public const int SVP_EXTRACT_BLUE = 16;
		public const int SVP_EXTRACT_ALPHA = 17;
		public const int SVP_INVERT_ALPHA = 18;
		public const int SVP_ALPHA_OPTIMIZE_BINARY = 19;
		public const int SVP_STRIP_ALPHA = 20;
		public const int SVP_COLOR_CYCLE = 21;
		public const int SVP_GHOST = 22;
		public const int SVP_MOSAIC = 23;
		public const int SVP_SCATTER = 24;
		public const int SVP_REDEYEFIX = 25;
		public const int SVP_HDR_BLEND = 27;
		public const int SVP_OIL_PAINT = 42;
		public const int SVP_DIGI_PAINT = 43;
		public const int SVP_ANY_TO_96 = 63;
	}

	public static class SVError
	{
		public const uint SV_OK = 0;
		public const uint SV_ERROR_FILE_NOT_FOUND = 1;
		public const uint SV_ERROR_UNKNOWN_FORMAT = 2;
		public const uint SV_ERROR_NAME = 3;
		public const uint SV_ERROR_WRITE = 5;
		public const uint SV_ERROR_UNKNOWN_OPERATOR = 6;
		public const uint SV_ERROR_PARAMETER = 7;
		public const uint SV_ERROR_NOT_SUPPORTED = 8;
		public const uint SV_ERROR_NO_IMAGE_LOADED = 9;
		public const uint SV_ERROR_NEEDS_TRUECOLOR = 20;
		public const uint SV_ERROR_METADATA_READONLY = 29;
		public const uint SV_ERROR_PROFILE = 30;
	}

	public static class SVCodecFeatures
	{
		public const uint SVF_ACCEPT_24_BIT = 0x1;
		public const uint SVF_ACCEPT_48_BIT = 0x2;
		public const uint SVF_ACCEPT_96_BIT = 0x4;
		public const uint SVF_ACCEPT_ALPHA = 0x8;
		public const uint SVF_ACCEPT_METADATA = 0x10;
	}

	public static class SVGfxFlags
	{
		public const uint SGFX_HAMEMODE = 0x1;
		public const uint SGFX_HALFLITEMODE = 0x2;
		public const uint SGFX_SETCHIPPALBLE = 0x1;
		public const uint SGFX_SETCHIPTRUEBLE = 0x2;
	}
}
