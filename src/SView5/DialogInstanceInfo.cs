using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe class DialogInstanceInfo : Form
	{
		public void ShowDialogP(SVClass* svclass, string loadPath, string savePath, string diaPath, string progdir,
			string atomstr, string iccdir, int logstart, int loglevel)
		{
		}
	}
}
