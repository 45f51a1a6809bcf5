using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void LoadFile(string fileName)
		{
		}

		/// <summary>Redraws the preview from the current image; clear 1 empties it.</summary>
		private void UpdatePreview(int clear, object unused)
		{
		}

		private unsafe void UpdateImageInfo(SV_GfxBuffer* gfxb, SV_GfxBuffer* unused)
		{
		}

		private void toolStripSave_Click(object sender, EventArgs e)
		{
		}

		private void buttonConfig_CheckEnabled()
		{
		}
	}
}
