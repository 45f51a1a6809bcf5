using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogAreaSelect : Form
	{
		public int _exit = 1;
		public int numL, numT, numW, numH;
		public SV_GfxBuffer* resgfxb;

		public void ShowDialogP(SV_GfxBuffer* gfxb)
		{
		}
	}
}
