using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	public unsafe partial class View : Form
	{
		private int _diastop;

		/// <summary>
		/// Shows _img as the viewer window: full screen when diaval[0] is 1, else diaval[2] x
		/// diaval[3] when diaval[1] is 1, else the picture's size within the screen. It closes
		/// after seconds when timerOn is 1, or on a key or a click; Escape sets diaval[4] to 1.
		/// next is the file shown next, named in the title.
		/// </summary>
		public void ShowDialogDia(int* diaval, string next, int timerOn, int seconds)
		{
			PictureBox picture = new PictureBox();
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			picture.BackColor = Color.Black;
			// Mono's picture box draws nothing for a 24-bit bitmap at its own size, so the viewer
			// shows a 32-bit copy.
			picture.Image = new Bitmap(_img);
			picture.Click += new EventHandler(this.dia_Close);
			this.Controls.Add(picture);
			this.Text = next != null ? "SView5 - next: " + Path.GetFileName(next) : "SView5";
			this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler(this.dia_KeyDown);
			this.StartPosition = FormStartPosition.CenterScreen;

			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			if (diaval[0] != 0)
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.WindowState = FormWindowState.Maximized;
			}
			else if (diaval[1] != 0)
				this.ClientSize = new Size(diaval[2], diaval[3]);
			else
				this.ClientSize = new Size(Math.Min(_img.Width, screen.Width), Math.Min(_img.Height, screen.Height));

			Timer timer = new Timer();
			timer.Interval = Math.Max(seconds, 1) * 1000;
			timer.Tick += new EventHandler(this.dia_Close);
			if (timerOn != 0)
				timer.Start();

			this._diastop = 0;
			this.ShowDialog();
			timer.Dispose();
			picture.Image.Dispose();
			_img.Dispose();
			diaval[4] = this._diastop;
		}

		private void dia_Close(object sender, EventArgs e)
		{
			this.Close();
		}

		private void dia_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this._diastop = 1;
			this.Close();
		}
	}
}
