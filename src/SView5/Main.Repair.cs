using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void FlipNibbles(int mode)
		{
		}
	}
}
