using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogPalette : Form
	{
		public void ShowDialogP(SV_GfxBuffer* gfxb)
		{
		}
	}
}
