using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void pasteFromClipboard(object sender, EventArgs e, int alpha, int blend)
		{
		}

		private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
		}
	}
}
