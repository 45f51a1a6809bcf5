using System;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void DiaShow(FileInfo[] files)
		{
		}

		private void SVOSVE_Keypress(int key)
		{
		}

		private void buttonBackward_Click(object sender, EventArgs e)
		{
		}

		private void buttonForward_Click(object sender, EventArgs e)
		{
		}

		private void buttonFullBackward_Click(object sender, EventArgs e)
		{
		}

		private void buttonFullForward_Click(object sender, EventArgs e)
		{
		}

		private void toolStripView_Click(object sender, EventArgs e)
		{
		}
	}
}
