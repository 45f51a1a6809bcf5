using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class About : Form
	{
		public void AboutShow(string progdir, string ver, int dd, int mm, int yy, int mode)
		{
		}

		private void linkAndOthers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}
	}
}
