using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void RawImportDialog(string fileName)
		{
		}

		private void imageAcquisition(int device)
		{
		}
	}
}
