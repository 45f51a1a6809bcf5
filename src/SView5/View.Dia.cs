using System;
using System.Windows.Forms;

namespace SView5
{
	public unsafe partial class View : Form
	{
		public void ShowDialogDia(int* diaval, string next, int timerOn, int seconds)
		{
		}
	}
}
