using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void CheckVersionInBackground(string url, int a, int b, int c, int d)
		{
			checkVersion = 0;
		}
	}
}
