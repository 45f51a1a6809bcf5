using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogSVGfxInfo : Form
	{
		public void ShowDialogP(SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType)
		{
		}
	}
}
