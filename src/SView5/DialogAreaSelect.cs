using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Area selection: the image zoomed to fit, a rectangle dragged with the mouse or typed into
	/// four boxes (kept inside the image) and drawn as a red frame. OK copies the rectangle's
	/// pixels into resgfxb, which the caller owns, and sets _exit to 0; Cancel sets it to 1.
	/// </summary>
	public unsafe class DialogAreaSelect : Form
	{
		private PictureBox pictureBoxPreview;

		private NumericUpDown numericL;

		private NumericUpDown numericT;

		private NumericUpDown numericW;

		private NumericUpDown numericH;

		private Button buttonOK;

		private Button buttonCancel;

		private SV_GfxBuffer* _gfxb;

		/// <summary>
		/// Image point where the mouse button went down.
		/// </summary>
		private int _downX;

		private int _downY;

		/// <summary>
		/// 0 after OK, 1 after Cancel or any other close.
		/// </summary>
		public int _exit = 1;

		public int numL, numT, numW, numH;

		public SV_GfxBuffer* resgfxb;

		public DialogAreaSelect()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Shows gfxb with the whole image selected.
		/// </summary>
		public void ShowDialogP(SV_GfxBuffer* gfxb)
		{
			this._gfxb = gfxb;
			View view = new View(gfxb, 1);
			this.pictureBoxPreview.Image = view._img;
			view.Dispose();
			this.numericL.Maximum = gfxb->w - 1;
			this.numericT.Maximum = gfxb->h - 1;
			this.numericW.Minimum = 1;
			this.numericH.Minimum = 1;
			this.numericW.Value = gfxb->w;
			this.numericH.Value = gfxb->h;
			base.ShowDialog();
		}

		private void InitializeComponent()
		{
			this.pictureBoxPreview = new PictureBox();
			this.pictureBoxPreview.BorderStyle = BorderStyle.Fixed3D;
			this.pictureBoxPreview.Location = new Point(4, 7);
			this.pictureBoxPreview.Size = new Size(535, 430);
			this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBoxPreview.MouseDown += this.pictureBoxPreview_MouseDown;
			this.pictureBoxPreview.MouseMove += this.pictureBoxPreview_MouseMove;
			this.pictureBoxPreview.Paint += this.pictureBoxPreview_Paint;
			base.Controls.Add(this.pictureBoxPreview);
			this.numericL = this.AddBox("Left", 30);
			this.numericT = this.AddBox("Top", 56);
			this.numericW = this.AddBox("Width", 82);
			this.numericH = this.AddBox("Height", 108);
			this.buttonOK = new Button();
			this.buttonOK.Location = new Point(545, 414);
			this.buttonOK.Size = new Size(74, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += this.buttonOK_Click;
			base.Controls.Add(this.buttonOK);
			this.buttonCancel = new Button();
			this.buttonCancel.Location = new Point(625, 414);
			this.buttonCancel.Size = new Size(74, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += this.buttonCancel_Click;
			base.Controls.Add(this.buttonCancel);
			Label label = new Label();
			label.AutoSize = true;
			label.ForeColor = SystemColors.ActiveCaption;
			label.Location = new Point(542, 7);
			label.Text = "<- drag to select";
			base.Controls.Add(label);
			base.ClientSize = new Size(705, 444);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.Text = "Select Area";
		}

		private NumericUpDown AddBox(string text, int y)
		{
			NumericUpDown box = new NumericUpDown();
			box.Location = new Point(545, y);
			box.Size = new Size(60, 20);
			box.Maximum = 65535;
			box.ValueChanged += this.numeric_ValueChanged;
			base.Controls.Add(box);
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(610, y + 2);
			label.Text = text;
			base.Controls.Add(label);
			return box;
		}

		/// <summary>
		/// Width and height may reach the image's right and bottom edges only; lowering the
		/// maximum pulls a larger value down to it.
		/// </summary>
		private void numeric_ValueChanged(object sender, EventArgs e)
		{
			this.numericW.Maximum = this._gfxb->w - this.numericL.Value;
			this.numericH.Maximum = this._gfxb->h - this.numericT.Value;
			this.pictureBoxPreview.Invalidate();
		}

		/// <summary>
		/// The zoom factor of the shown image and its offset in the picture box (Zoom centres it).
		/// </summary>
		private float Zoom(out float offX, out float offY)
		{
			Size size = this.pictureBoxPreview.ClientSize;
			float zoom = Math.Min((float)size.Width / this._gfxb->w, (float)size.Height / this._gfxb->h);
			offX = (size.Width - this._gfxb->w * zoom) / 2;
			offY = (size.Height - this._gfxb->h * zoom) / 2;
			return zoom;
		}

		/// <summary>
		/// The image pixel under a picture box point, clamped to 0..w and 0..h.
		/// </summary>
		private Point ToImage(Point p)
		{
			float offX, offY;
			float zoom = this.Zoom(out offX, out offY);
			int x = Math.Max(0, Math.Min(this._gfxb->w, (int)((p.X - offX) / zoom)));
			int y = Math.Max(0, Math.Min(this._gfxb->h, (int)((p.Y - offY) / zoom)));
			return new Point(x, y);
		}

		private void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e)
		{
			Point p = this.ToImage(e.Location);
			this._downX = Math.Min(p.X, this._gfxb->w - 1);
			this._downY = Math.Min(p.Y, this._gfxb->h - 1);
		}

		/// <summary>
		/// While the left button is held, the rectangle spans from the press point to the mouse,
		/// at least one pixel each way. Left and top are set first, so their new width and height
		/// limits are in place.
		/// </summary>
		private void pictureBoxPreview_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			Point p = this.ToImage(e.Location);
			this.numericL.Value = Math.Min(this._downX, p.X);
			this.numericT.Value = Math.Min(this._downY, p.Y);
			this.numericW.Value = Math.Max(1, Math.Abs(p.X - this._downX));
			this.numericH.Value = Math.Max(1, Math.Abs(p.Y - this._downY));
		}

		private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
		{
			float offX, offY;
			float zoom = this.Zoom(out offX, out offY);
			e.Graphics.DrawRectangle(new Pen(Color.Red, 2), offX + (float)this.numericL.Value * zoom,
				offY + (float)this.numericT.Value * zoom, (float)this.numericW.Value * zoom, (float)this.numericH.Value * zoom);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.numL = (int)this.numericL.Value;
			this.numT = (int)this.numericT.Value;
			this.numW = (int)this.numericW.Value;
			this.numH = (int)this.numericH.Value;
			this.resgfxb = Module1.SVSUP_CropGfxBuffer(this._gfxb, this.numL, this.numT, this.numW, this.numH);
			this._exit = 0;
			base.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this._exit = 1;
			base.Close();
		}
	}
}
