using System;
using System.Windows.Forms;

namespace SView5
{
	public class DialogRegCode : Form
	{
		public int _exit = 1;

		public void ShowDialogP(string regFile, bool fromMain)
		{
		}
	}
}
