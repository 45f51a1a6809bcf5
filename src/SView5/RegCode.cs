using System.Runtime.InteropServices;

namespace SView5
{
	/// <summary>The registration key record (380 bytes).</summary>
	[StructLayout(LayoutKind.Sequential, Size = 380)]
	public struct RegCode
	{
	}
}
