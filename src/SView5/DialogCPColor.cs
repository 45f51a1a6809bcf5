using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogCPColor : Form
	{
		public void ShowDialogS(SV_GfxBuffer* gfxb, string progdir, string envdir)
		{
		}
	}
}
