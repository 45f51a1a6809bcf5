using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Shows a palette buffer's 2^bits entries as colour cells; clicking a cell picks a new colour
	/// for that entry, written into the buffer's palette at once. OK keeps the changes, Cancel
	/// (or closing the window) restores the palette the dialog was opened with.
	/// </summary>
	public unsafe class DialogPalette : Form
	{
		private ColorDialog colorDialog = new ColorDialog();
		private SV_GfxBuffer* _gfxb;

		public void ShowDialogP(SV_GfxBuffer* gfxb)
		{
			_gfxb = gfxb;
			byte[] saved = new byte[768];
			for (int i = 0; i < 768; i++)
				saved[i] = gfxb->palette[i];

			// 16 cells a row, 20 pixels each.
			int count = 1 << (int)gfxb->bits;
			for (int i = 0; i < count; i++)
			{
				Panel cell = new Panel();
				cell.Tag = i;
				cell.BorderStyle = BorderStyle.FixedSingle;
				cell.SetBounds(8 + i % 16 * 20, 8 + i / 16 * 20, 18, 18);
				cell.BackColor = Color.FromArgb(gfxb->palette[i * 3], gfxb->palette[i * 3 + 1], gfxb->palette[i * 3 + 2]);
				cell.Click += cell_Click;
				Controls.Add(cell);
			}
			int bottom = 16 + (count + 15) / 16 * 20;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(8, bottom, 74, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(254, bottom, 74, 23);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(336, bottom + 31);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "Palette";

			if (ShowDialog() != DialogResult.OK)
				for (int i = 0; i < 768; i++)
					gfxb->palette[i] = saved[i];
		}

		private void cell_Click(object sender, EventArgs e)
		{
			Panel cell = (Panel)sender;
			int i = (int)cell.Tag;
			colorDialog.FullOpen = true;
			colorDialog.Color = cell.BackColor;
			if (colorDialog.ShowDialog() != DialogResult.OK)
				return;
			Color c = colorDialog.Color;
			cell.BackColor = Color.FromArgb(c.R, c.G, c.B);
			_gfxb->palette[i * 3] = c.R;
			_gfxb->palette[i * 3 + 1] = c.G;
			_gfxb->palette[i * 3 + 2] = c.B;
		}
	}
}
