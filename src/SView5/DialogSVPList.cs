using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogSVPList : Form
	{
		public int _exit = 1;
		public int _svpnum;

		public void ShowDialogP(SV_GfxBuffer* gfxb, string progdir, string envdir, string envarcdir, string xpappdir,
			int useArea, int areaL, int areaT, int areaW, int areaH)
		{
		}

		public void ShowDialogS(string progdir, string envdir, string envarcdir, string xpappdir)
		{
		}
	}
}
