using System;
using System.Windows.Forms;

namespace SView5
{
	public class DialogSVOList : Form
	{
		public void ShowDialogS(string progdir, string envdir, string envarcdir, string xpappdir)
		{
		}
	}
}
