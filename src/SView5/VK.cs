namespace SView5
{
	/// <summary>Key codes of the global hot keys, as Main.SVOSVE_Keypress takes them.</summary>
	public static class VK
	{
		public const int VK_LEFT = 1;
		public const int VK_LEFT_CTRL = 2;
		public const int VK_RIGHT = 3;
		public const int VK_RIGHT_CTRL = 4;
		public const int VK_PAGEUP = 5;
		public const int VK_PAGEUP_CTRL = 6;
		public const int VK_PAGEDN = 7;
		public const int VK_PAGEDN_CTRL = 8;
	}
}
