using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private unsafe void AddUndoStep(SV_GfxBuffer* gfxb)
		{
		}

		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void ClearUndo()
		{
		}

		private void ClearLayerUndo(string atomname, int count)
		{
		}
	}
}
