using System;
using System.Windows.Forms;

namespace SView5
{
	public class DialogSVPreferences : Form
	{
		public void ShowDialogP(string formatName, string progdir, string envdir, string envarcdir,
			int a, int b, int c, int d, int e, int f)
		{
		}
	}
}
