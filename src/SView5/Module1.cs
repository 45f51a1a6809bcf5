using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SView5
{
	/// <summary>
	/// C-string and endian helpers for the calls into the image library.
	/// </summary>
	public static unsafe partial class Module1
	{
		public static string _chartostring(sbyte* s)
		{
			if (s == null)
				return "";
			return Marshal.PtrToStringAnsi((IntPtr)s);
		}

		/// <summary>A new C string, released with _freechar; null on failure.</summary>
		public static sbyte* _stringtochar(string s)
		{
			if (s == null)
				return null;
			return (sbyte*)Marshal.StringToHGlobalAnsi(s);
		}

		public static void _freechar(void* p)
		{
			if (p != null)
				Marshal.FreeHGlobal((IntPtr)p);
		}

		/// <summary>Swaps the bytes of count 16-bit words in place (EndianFLOAT: 32-bit floats).</summary>
		public static void EndianWORD(ushort* p, int count, int size)
		{
			Swap((byte*)p, count, 2);
		}

		public static void EndianFLOAT(float* p, int count, int size)
		{
			Swap((byte*)p, count, 4);
		}

		static void Swap(byte* p, int count, int size)
		{
			for (int n = 0; n < count; n++, p += size)
				for (int i = 0, j = size - 1; i < j; i++, j--)
				{
					byte t = p[i];
					p[i] = p[j];
					p[j] = t;
				}
		}
	}
}
