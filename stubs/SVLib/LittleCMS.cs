// Stand-in for the native SView image library's colour management: Little CMS 2 (Debian's
// liblcms2-2) through P/Invoke (see ../../README.md, "Stand-ins").
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SView5
{
	public static unsafe class LCMS
	{
		const string Lib = "liblcms2.so.2";
		const uint SigRgb = 0x52474220, SigGray = 0x47524159; // 'RGB ', 'GRAY'

		[DllImport(Lib)] static extern IntPtr cmsOpenProfileFromMem(byte[] mem, uint size);
		[DllImport(Lib)] static extern IntPtr cmsCreate_sRGBProfile();
		[DllImport(Lib)] static extern int cmsCloseProfile(IntPtr profile);
		[DllImport(Lib)] static extern uint cmsGetColorSpace(IntPtr profile);
		[DllImport(Lib)] static extern uint cmsGetProfileInfoASCII(IntPtr profile, int info, string lang, string country, byte[] buffer, uint size);
		[DllImport(Lib)] static extern IntPtr cmsCreateTransform(IntPtr input, uint inFormat, IntPtr output, uint outFormat, uint intent, uint flags);
		[DllImport(Lib)] static extern void cmsDoTransform(IntPtr transform, void* input, void* output, uint count);
		[DllImport(Lib)] static extern void cmsDeleteTransform(IntPtr transform);

		public static bool IsProfile(byte[] data)
		{
			IntPtr p = data == null ? IntPtr.Zero : cmsOpenProfileFromMem(data, (uint)data.Length);
			if (p == IntPtr.Zero)
				return false;
			cmsCloseProfile(p);
			return true;
		}

		/// <summary>The profile's description and colour space ("RGB", "GRAY", ...); false when it is no profile.</summary>
		public static bool Describe(byte[] data, out string description, out string space)
		{
			description = space = null;
			IntPtr p = cmsOpenProfileFromMem(data, (uint)data.Length);
			if (p == IntPtr.Zero)
				return false;
			byte[] buf = new byte[256];
			uint n = cmsGetProfileInfoASCII(p, 0, "en", "US", buf, (uint)buf.Length);
			description = Encoding.ASCII.GetString(buf, 0, (int)Math.Max(n, 1) - 1);
			uint cs = cmsGetColorSpace(p);
			space = Encoding.ASCII.GetString(new byte[] { (byte)(cs >> 24), (byte)(cs >> 16), (byte)(cs >> 8), (byte)cs }).Trim();
			cmsCloseProfile(p);
			return true;
		}

		/// <summary>
		/// Converts count RGB pixels (1, 2 or 4 = float bytes per channel) in place from the
		/// profile to sRGB; a grey profile reads the first channel of each pixel.
		/// </summary>
		public static uint ToSRGB(byte[] profile, byte* pixels, long count, int bytes)
		{
			IntPtr input = cmsOpenProfileFromMem(profile, (uint)profile.Length);
			if (input == IntPtr.Zero)
				return SVError.SV_ERROR_PROFILE;
			uint cs = cmsGetColorSpace(input);
			// Little CMS format words: float << 22, colour space << 16, extra channels << 7, channels << 3, bytes
			uint bits = (bytes == 4 ? 1u << 22 : 0) | (uint)(bytes & 7);
			uint outFormat = bits | 4 << 16 | 3 << 3;
			uint inFormat = cs == SigRgb ? outFormat : bits | 3 << 16 | 2 << 7 | 1 << 3;
			IntPtr srgb = cmsCreate_sRGBProfile();
			IntPtr t = cs == SigRgb || cs == SigGray ? cmsCreateTransform(input, inFormat, srgb, outFormat, 0, 0) : IntPtr.Zero;
			cmsCloseProfile(input);
			cmsCloseProfile(srgb);
			if (t == IntPtr.Zero)
				return SVError.SV_ERROR_PROFILE;
			long size = count * 3 * bytes;
			IntPtr o = Marshal.AllocHGlobal((IntPtr)Math.Max(size, 1));
			cmsDoTransform(t, pixels, (void*)o, (uint)count);
			Buffer.MemoryCopy((void*)o, pixels, size, size);
			Marshal.FreeHGlobal(o);
			cmsDeleteTransform(t);
			return 0;
		}
	}
}
