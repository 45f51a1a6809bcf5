using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogAddFigure : Form
	{
		public int ShowDialogP(SV_GfxBuffer* gfxb)
		{
			return 0;
		}
	}
}
