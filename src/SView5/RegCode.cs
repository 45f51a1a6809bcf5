using System.Runtime.InteropServices;

namespace SView5
{
	/// <summary>
	/// The registration key record (380 bytes): the user's name and the registration code, each a
	/// zero-ended ANSI text. The key file holds the record scrambled by About.Key_Decrypt.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 380)]
	public unsafe struct RegCode
	{
		public fixed byte name[190];
		public fixed byte code[190];

		/// <summary>
		/// Whether the code is one the author issued for the name. Codes come from the author
		/// (About's "Reg code from:" line) and this program holds no rule that tells an issued
		/// code from a made-up one, so no record is taken as valid.
		/// </summary>
		public bool Valid()
		{
			return false;
		}
	}
}
