using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Draws a rectangle, an ellipse or a line on a preview of an image buffer. Apply and OK write
	/// the preview back into that buffer; Cancel closes without writing.
	/// </summary>
	public unsafe class DialogAddFigure : Form
	{
		private PictureBox pictureBoxPreview = new PictureBox();
		private NumericUpDown numericXPos = new NumericUpDown();
		private NumericUpDown numericYPos = new NumericUpDown();
		private ComboBox comboFigure = new ComboBox();
		private NumericUpDown numericWidth = new NumericUpDown();
		private NumericUpDown numericHeight = new NumericUpDown();
		private CheckBox checkSolid = new CheckBox();
		private NumericUpDown numericPenWidth = new NumericUpDown();
		private Button buttonColor = new Button();
		private NumericUpDown numericOpacity = new NumericUpDown();
		private Button buttonApply = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();
		private ColorDialog colorDialog = new ColorDialog();

		internal SV_GfxBuffer* _gfxb;
		internal int _r;
		internal int _g;
		internal int _b;
		/// <summary>1 while the controls are set from code, so their handlers do not redraw; 1 until ShowDialogP has a buffer.</summary>
		internal int _norefresh = 1;

		public DialogAddFigure()
		{
			pictureBoxPreview.BorderStyle = BorderStyle.Fixed3D;
			pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBoxPreview.Size = new Size(535, 430);
			pictureBoxPreview.MouseDown += pictureBoxPreview_MouseDown;
			Put(pictureBoxPreview, 12, 12, null);
			Put(new Label(), 550, 12, "<- click to change position").ForeColor = SystemColors.ActiveCaption;
			Put(numericXPos, 553, 31, "X Position");
			Put(numericYPos, 553, 50, "Y Position");
			comboFigure.DropDownStyle = ComboBoxStyle.DropDownList;
			comboFigure.Items.AddRange(new object[] { "Rectangle", "Ellipse", "Line" });
			comboFigure.SelectedIndexChanged += Changed;
			Put(comboFigure, 553, 80, null).Width = 131;
			Put(numericWidth, 553, 110, "Width px");
			Put(numericHeight, 553, 129, "Height px");
			checkSolid.AutoSize = true;
			checkSolid.CheckedChanged += Changed;
			Put(checkSolid, 553, 160, "Solid");
			Put(numericPenWidth, 613, 158, "Border px");
			numericPenWidth.Minimum = 1;
			buttonColor.Size = new Size(25, 25);
			buttonColor.UseVisualStyleBackColor = false;
			buttonColor.BackColor = Color.Black;
			buttonColor.Click += buttonColor_Click;
			Put(buttonColor, 552, 337, null);
			Put(new Label(), 582, 342, "<- click to change color").ForeColor = SystemColors.ActiveCaption;
			Put(numericOpacity, 553, 366, "Opacity");
			numericOpacity.Maximum = 255;
			buttonApply.Click += buttonApply_Click;
			Put(buttonApply, 552, 392, "Apply");
			buttonOK.Click += buttonOK_Click;
			Put(buttonOK, 552, 419, "OK");
			buttonCancel.Click += buttonCancel_Click;
			Put(buttonCancel, 647, 419, "Cancel");
			ClientSize = new Size(733, 450);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "AddFigure";
		}

		/// <summary>Adds a control at x, y with its text; a number box gets a range and the text as a label to its right.</summary>
		private Control Put(Control c, int x, int y, string label)
		{
			c.Location = new Point(x, y);
			Controls.Add(c);
			NumericUpDown n = c as NumericUpDown;
			if (n != null)
			{
				n.Width = 52;
				n.Maximum = 65535;
				n.ValueChanged += Changed;
			}
			if (label != null)
			{
				if (n == null)
					c.Text = label;
				else
					Put(new Label(), x + 58, y + 2, label);
			}
			if (c is Label)
				c.AutoSize = true;
			return c;
		}

		/// <summary>
		/// Opens the dialog on the given buffer and blocks until it closes. Apply and OK write into
		/// that same buffer. The return value is always 0.
		/// </summary>
		public int ShowDialogP(SV_GfxBuffer* gfxb)
		{
			_norefresh = 1;
			_gfxb = gfxb;
			_r = 0; _g = 0; _b = 0;
			// A quarter of the image in each direction, at the top-left corner, filled, opaque.
			numericWidth.Value = gfxb->w / 4;
			numericHeight.Value = gfxb->h / 4;
			numericPenWidth.Value = Math.Max(gfxb->h / 100, 1);
			numericOpacity.Value = 255;
			comboFigure.SelectedIndex = 0;
			checkSolid.Checked = true;
			_norefresh = 0;
			Changed(null, null);
			ShowDialog();
			return 0;
		}

		private void Changed(object sender, EventArgs e)
		{
			if (_norefresh != 0)
				return;
			// A line always has a width; the other figures only when they are outlined.
			numericPenWidth.Enabled = !checkSolid.Checked || comboFigure.SelectedIndex == 2;
			UpdatePreview();
		}

		/// <summary>Draws the figure onto a fresh image from the buffer, so earlier previews never build up.</summary>
		private void UpdatePreview()
		{
			View view = new View(_gfxb, 1);
			Image img = view._img;
			view.Dispose();
			Color c = Color.FromArgb((int)numericOpacity.Value, _r, _g, _b);
			int x = (int)numericXPos.Value, y = (int)numericYPos.Value;
			int w = (int)numericWidth.Value, h = (int)numericHeight.Value;
			using (Graphics gr = Graphics.FromImage(img))
			using (SolidBrush brush = new SolidBrush(c))
			using (Pen pen = new Pen(c, (float)numericPenWidth.Value))
			{
				if (comboFigure.SelectedIndex == 2)
					gr.DrawLine(pen, x, y, x + w, y + h);
				else if (comboFigure.SelectedIndex == 1 && checkSolid.Checked)
					gr.FillEllipse(brush, x, y, w, h);
				else if (comboFigure.SelectedIndex == 1)
					gr.DrawEllipse(pen, x, y, w, h);
				else if (checkSolid.Checked)
					gr.FillRectangle(brush, x, y, w, h);
				else
					gr.DrawRectangle(pen, x, y, w, h);
			}
			Image old = pictureBoxPreview.Image;
			pictureBoxPreview.Image = img;
			if (old != null)
				old.Dispose();
		}

		/// <summary>Maps the click to image pixels against the whole control's size, as the sibling dialogs do.</summary>
		private void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e)
		{
			_norefresh = 1;
			numericXPos.Value = Math.Max(e.X * _gfxb->w / pictureBoxPreview.Width, 0);
			numericYPos.Value = Math.Max(e.Y * _gfxb->h / pictureBoxPreview.Height, 0);
			_norefresh = 0;
			Changed(null, null);
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			colorDialog.FullOpen = true;
			colorDialog.Color = buttonColor.BackColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				_r = colorDialog.Color.R;
				_g = colorDialog.Color.G;
				_b = colorDialog.Color.B;
				buttonColor.BackColor = Color.FromArgb(_r, _g, _b);
				UpdatePreview();
			}
		}

		/// <summary>Writes the preview, figure included, back into the buffer.</summary>
		private void buttonApply_Click(object sender, EventArgs e)
		{
			Module1.SVSUP_WriteBitmap(_gfxb, (Bitmap)pictureBoxPreview.Image);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			buttonApply_Click(sender, e);
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
