using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogSVColorSpace : Form
	{
		public void ShowDialogP(SVOSpecialInfo* meta, SV_GfxBuffer* gfxb, string fileName, string fileInfo,
			string subType, int autoCM, string progdir)
		{
		}
	}
}
