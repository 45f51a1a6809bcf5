using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogShowEXIF : Form
	{
		public void ShowDialogP(SVOSpecialInfo* meta, SVClass* svclass, string atomstr, int autoCM, string progdir)
		{
		}
	}
}
