/*
 * Lets the user stamp round or square brush shapes onto an SV_GfxBuffer image and writes the
 * result back into that buffer's pixels. ShowDialogP stores the buffer, seeds the brush settings
 * from the buffer height and opens the form modally. Each settings change first copies the current
 * preview image into the buffer through buttonApply_Click, then rebuilds the preview from the
 * buffer with the shape drawn at the new settings, so every committed preview becomes part of the
 * image. Dragging on the preview keeps drawing shapes onto the same displayed image until the next
 * commit. The _norefresh and _nodraw flags stop handlers from committing or drawing while code
 * itself changes controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
    /// <summary>
    /// Form whose private fields hold the brush state; the designer controls mirror those fields
    /// and call back into the handlers below.
    /// </summary>
    public class DialogPaint : Form
    {
        private ComboBox comboFigure;

        private NumericUpDown numericWidth;

        private Label labelWidth;

        private Label label6;

        private NumericUpDown numericPenWidth;

        private CheckBox checkSolid;

        private Label label5;

        private NumericUpDown numericOpacity;

        private Button button1;

        private Label label4;

        private NumericUpDown numericYPos;

        private NumericUpDown numericXPos;

        private Label label3;

        private PictureBox pictureBoxPreview;

        private Label label1;

        private Button buttonColor;

        private Button buttonOK;

        private ColorDialog colorDialog;

        private Label label2;

        /// <summary>
        /// Buffer being painted, set by ShowDialogP; where it is null the preview and commit code
        /// fall back to Module1.SV_GetGfxBuffer(), but the mouse handler reads it directly.
        /// </summary>
        private unsafe SV_GfxBuffer* _gfxb;

        /// <summary>
        /// Brush colour channels, each in 0..255, taken from the colour dialog's ARGB value; _a
        /// comes from the opacity box, whose range is also 0..255.
        /// </summary>
        private int _r;

        private int _g;

        private int _b;

        private int _a;

        /// <summary>
        /// Top-left corner of the shape in buffer pixels, not preview pixels; the mouse handler
        /// clamps it so it is never negative there.
        /// </summary>
        private int _xpos;

        private int _ypos;

        /// <summary>
        /// Side length of the shape's square bounding box, in buffer pixels.
        /// </summary>
        private int _width;

        /// <summary>
        /// 1 while a mouse button is held on the preview; UpdatePreview then draws onto the image
        /// already shown instead of rebuilding it from the buffer.
        /// </summary>
        private int _down;

        /// <summary>
        /// When 1, UpdatePreview rebuilds the image without drawing any shape.
        /// </summary>
        private int _nodraw;

        /// <summary>
        /// When 1, value-changed handlers only store the new value and skip commit and redraw, so
        /// code can set controls without side effects.
        /// </summary>
        private int _norefresh;

        /// <summary>
        /// 1 fills the shape; 0 outlines it with a pen _pensize pixels wide.
        /// </summary>
        private int _solid;

        private int _pensize;

        /// <summary>
        /// Graphics bound to the image UpdatePreview last built; AddCircle and AddRectangle draw
        /// through it, so it must stay tied to the image shown while the mouse is down.
        /// </summary>
        private Graphics _gr;

        /// <summary>
        /// 0 after OK, 1 after Cancel; closing the form any other way leaves whatever value it
        /// already had.
        /// </summary>
        public int _undo;

        private Container components;

        public DialogPaint()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// gfxb must be non-null, since its Height is read at once; always returns 0, and the
        /// outcome is left in _undo.
        /// </summary>
        public unsafe int ShowDialogP(SV_GfxBuffer* gfxb)
        {
            // Blocks the value-changed handlers while the controls are filled, so only the fields
            // update and nothing is committed.
            this._norefresh = 1;
            this._gfxb = gfxb;
            this._r = 0;
            this._g = 0;
            this._b = 0;
            this._a = 255;
            this._down = 0;
            this._xpos = 0;
            this._ypos = 0;
            // Defaults scale with image height: for a height of 1000 the brush is 50 px, the pen
            // 10 px and the pen maximum 500.
            this._width = gfxb->Height * 5 / 100;
            this._solid = 1;
            this._pensize = gfxb->Height / 100;
            // The designer leaves this maximum at 0, so it has to be raised before Value is set,
            // or the assignment would be out of range and throw.
            this.numericPenWidth.Maximum = gfxb->Height * 50 / 100;
            this.numericPenWidth.Value = this._pensize;
            // Set after Value: for a height under 100 the pen size starts at 0, raising Minimum to
            // 1 lifts the value to 1, and the ValueChanged handler then sets _pensize to 1 without
            // redrawing because _norefresh is still 1.
            this.numericPenWidth.Minimum = 1;
            this.numericWidth.Value = this._width;
            this.numericXPos.Value = this._xpos;
            this.numericYPos.Value = this._ypos;
            this.numericOpacity.Value = this._a;
            // The CheckedChanged handler this triggers stays inert because _norefresh is still 1.
            this.UpdateChecked();
            this._norefresh = 0;
            // Handlers are live again, but _nodraw keeps the first preview a plain copy of the
            // buffer with no shape stamped on it.
            this._nodraw = 1;
            // Runs the shared commit-then-redraw path; while the preview has no image yet, the
            // commit copies nothing.
            this.comboFigure_SelectedIndexChanged(null, null);
            this.UpdateButtonColor();
            this.UpdatePreview();
            this._nodraw = 0;
            // The modal dialog's result is discarded; OK and Cancel report through _undo instead.
            base.ShowDialog();
            return 0;
        }

        /// <summary>
        /// Designer layout: button1, captioned OK, runs buttonOK_Click, while buttonOK, captioned
        /// Cancel, runs buttonCancel_Click; numericWidth feeds numericXY_ValueChanged and
        /// checkSolid feeds buttonFontStyleCheck_Click; the pen-width box starts disabled with a
        /// maximum of 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboFigure = new ComboBox();
            this.numericWidth = new NumericUpDown();
            this.labelWidth = new Label();
            this.label6 = new Label();
            this.numericPenWidth = new NumericUpDown();
            this.checkSolid = new CheckBox();
            this.label5 = new Label();
            this.numericOpacity = new NumericUpDown();
            this.button1 = new Button();
            this.label4 = new Label();
            this.numericYPos = new NumericUpDown();
            this.numericXPos = new NumericUpDown();
            this.label3 = new Label();
            this.pictureBoxPreview = new PictureBox();
            this.label1 = new Label();
            this.buttonColor = new Button();
            this.colorDialog = new ColorDialog();
            this.label2 = new Label();
            this.buttonOK = new Button();
            this.numericWidth.BeginInit();
            this.numericPenWidth.BeginInit();
            this.numericOpacity.BeginInit();
            this.numericYPos.BeginInit();
            this.numericXPos.BeginInit();
            ((ISupportInitialize)this.pictureBoxPreview).BeginInit();
            base.SuspendLayout();
            this.comboFigure.FormattingEnabled = true;
            this.comboFigure.Items.AddRange(new object[]
            {
                "Round Brush",
                "Square Brush"
            });
            this.comboFigure.Location = new Point(545, 81);
            this.comboFigure.Name = "comboFigure";
            this.comboFigure.Size = new Size(131, 21);
            this.comboFigure.TabIndex = 656;
            this.comboFigure.Text = "Round Brush";
            this.comboFigure.SelectedIndexChanged += this.comboFigure_SelectedIndexChanged;
            this.numericWidth.Location = new Point(545, 113);
            this.numericWidth.Maximum = new decimal(new int[]
            {
                65535,
                0,
                0,
                0
            });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new Size(52, 20);
            this.numericWidth.TabIndex = 654;
            this.numericWidth.ValueChanged += this.numericXY_ValueChanged;
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new Point(600, 115);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new Size(48, 13);
            this.labelWidth.TabIndex = 652;
            this.labelWidth.Text = "Brush px";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(672, 144);
            this.label6.Name = "label6";
            this.label6.Size = new Size(52, 13);
            this.label6.TabIndex = 651;
            this.label6.Text = "Border px";
            this.numericPenWidth.Enabled = false;
            this.numericPenWidth.Location = new Point(614, 140);
            this.numericPenWidth.Maximum = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.numericPenWidth.Name = "numericPenWidth";
            this.numericPenWidth.Size = new Size(52, 20);
            this.numericPenWidth.TabIndex = 650;
            this.numericPenWidth.ValueChanged += this.numericPenWidth_ValueChanged;
            this.checkSolid.AutoSize = true;
            this.checkSolid.Checked = true;
            this.checkSolid.CheckState = CheckState.Checked;
            this.checkSolid.Location = new Point(545, 143);
            this.checkSolid.Name = "checkSolid";
            this.checkSolid.Size = new Size(49, 17);
            this.checkSolid.TabIndex = 649;
            this.checkSolid.Text = "Solid";
            this.checkSolid.UseVisualStyleBackColor = true;
            this.checkSolid.CheckedChanged += this.buttonFontStyleCheck_Click;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(603, 197);
            this.label5.Name = "label5";
            this.label5.Size = new Size(43, 13);
            this.label5.TabIndex = 648;
            this.label5.Text = "Opacity";
            this.numericOpacity.Location = new Point(545, 195);
            this.numericOpacity.Maximum = new decimal(new int[]
            {
                255,
                0,
                0,
                0
            });
            this.numericOpacity.Name = "numericOpacity";
            this.numericOpacity.Size = new Size(52, 20);
            this.numericOpacity.TabIndex = 647;
            this.numericOpacity.Value = new decimal(new int[]
            {
                255,
                0,
                0,
                0
            });
            this.numericOpacity.ValueChanged += this.numericOpacity_ValueChanged;
            this.button1.Location = new Point(545, 414);
            this.button1.Name = "button1";
            this.button1.Size = new Size(74, 23);
            this.button1.TabIndex = 646;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += this.buttonOK_Click;
            this.label4.AutoSize = true;
            this.label4.ForeColor = SystemColors.ActiveCaption;
            this.label4.Location = new Point(542, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(183, 13);
            this.label4.TabIndex = 645;
            this.label4.Text = "<- click & hold (or double-click) to draw";
            this.numericYPos.Location = new Point(545, 49);
            this.numericYPos.Maximum = new decimal(new int[]
            {
                65535,
                0,
                0,
                0
            });
            this.numericYPos.Name = "numericYPos";
            this.numericYPos.Size = new Size(52, 20);
            this.numericYPos.TabIndex = 644;
            this.numericYPos.ValueChanged += this.numericYPos_ValueChanged;
            this.numericXPos.Location = new Point(545, 30);
            this.numericXPos.Maximum = new decimal(new int[]
            {
                65535,
                0,
                0,
                0
            });
            this.numericXPos.Name = "numericXPos";
            this.numericXPos.Size = new Size(52, 20);
            this.numericXPos.TabIndex = 643;
            this.numericXPos.ValueChanged += this.numericXPos_ValueChanged;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(603, 52);
            this.label3.Name = "label3";
            this.label3.Size = new Size(54, 13);
            this.label3.TabIndex = 642;
            this.label3.Text = "Y Position";
            this.pictureBoxPreview.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBoxPreview.Location = new Point(4, 7);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new Size(535, 430);
            this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxPreview.TabIndex = 639;
            this.pictureBoxPreview.TabStop = false;
            this.pictureBoxPreview.MouseMove += this.pictureBoxPreview_MouseMove;
            this.pictureBoxPreview.MouseDoubleClick += this.pictureBoxPreview_MouseDoubleClick;
            this.pictureBoxPreview.MouseDown += this.pictureBoxPreview_MouseDown;
            this.pictureBoxPreview.MouseUp += this.pictureBoxPreview_MouseUp;
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ActiveCaption;
            this.label1.Location = new Point(574, 171);
            this.label1.Name = "label1";
            this.label1.Size = new Size(118, 13);
            this.label1.TabIndex = 640;
            this.label1.Text = "<- click to change color";
            this.buttonColor.BackColor = Color.Black;
            this.buttonColor.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonColor.Location = new Point(544, 166);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new Size(25, 25);
            this.buttonColor.TabIndex = 637;
            this.buttonColor.TextAlign = ContentAlignment.MiddleRight;
            this.buttonColor.TextImageRelation = TextImageRelation.TextAboveImage;
            this.buttonColor.UseVisualStyleBackColor = false;
            this.buttonColor.Click += this.buttonColor_Click;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(603, 32);
            this.label2.Name = "label2";
            this.label2.Size = new Size(54, 13);
            this.label2.TabIndex = 641;
            this.label2.Text = "X Position";
            this.buttonOK.Location = new Point(639, 414);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(74, 23);
            this.buttonOK.TabIndex = 638;
            this.buttonOK.Text = "Cancel";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += this.buttonCancel_Click;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(727, 444);
            base.Controls.Add(this.comboFigure);
            base.Controls.Add(this.numericWidth);
            base.Controls.Add(this.labelWidth);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.numericPenWidth);
            base.Controls.Add(this.checkSolid);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.numericOpacity);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.numericYPos);
            base.Controls.Add(this.numericXPos);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.pictureBoxPreview);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.buttonColor);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Name = "DialogPaint";
            this.Text = "Paint";
            this.numericWidth.EndInit();
            this.numericPenWidth.EndInit();
            this.numericOpacity.EndInit();
            this.numericYPos.EndInit();
            this.numericXPos.EndInit();
            ((ISupportInitialize)this.pictureBoxPreview).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// With the mouse up, makes a fresh image from the buffer and a new _gr for it; with the
        /// mouse down, keeps drawing onto the image already shown, so strokes pile up until the
        /// next commit.
        /// </summary>
        private unsafe void UpdatePreview()
        {
            SV_GfxBuffer* gfxBuffer;
            if (this._gfxb != null)
            {
                gfxBuffer = this._gfxb;
            }
            else
            {
                // Fallback when no buffer was passed in; if this also yields null, the method does
                // nothing.
                gfxBuffer = Module1.SV_GetGfxBuffer();
            }
            if (gfxBuffer != null)
            {
                View view = null;
                Image previewImage;
                if (this._down == 0)
                {
                    view = new View(gfxBuffer, 1);
                    previewImage = view._img;
                    if (this._gr != null)
                    {
                        // The old Graphics belongs to the image about to be replaced, so it is
                        // released before binding to the new one.
                        this._gr.Dispose();
                    }
                    this._gr = Graphics.FromImage(previewImage);
                }
                else
                {
                    previewImage = this.pictureBoxPreview.Image;
                }
                // Alpha comes from the opacity box, so shapes blend with what lies under them:
                // black at opacity 128 over white gives roughly 127 per channel.
                Color c = Color.FromArgb(this._a, this._r, this._g, this._b);
                if (this._nodraw == 0)
                {
                    // Index 0 draws a circle and 1 a square; any other index, such as -1 with
                    // nothing selected, draws nothing.
                    int selectedIndex = this.comboFigure.SelectedIndex;
                    if (selectedIndex != 0)
                    {
                        if (selectedIndex == 1)
                        {
                            this.AddRectangle(previewImage, c, this._solid, this._pensize);
                        }
                    }
                    else
                    {
                        this.AddCircle(previewImage, c, this._solid, this._pensize);
                    }
                }
                if (this._down == 0)
                {
                    view.Dispose();
                    // The previous image is disposed only after the picture box points at the new
                    // one, so the control never holds a disposed image.
                    Image image = this.pictureBoxPreview.Image;
                    this.pictureBoxPreview.Image = previewImage;
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
                else
                {
                    // Same image object as before, reassigned so the control repaints with the
                    // added shape.
                    this.pictureBoxPreview.Image = previewImage;
                }
            }
        }

        /// <summary>
        /// Shows the brush colour, without its opacity, on the colour button, both as BackColor and
        /// as a 1x1 background image.
        /// </summary>
        private void UpdateButtonColor()
        {
            if (this.buttonColor.BackgroundImage != null)
            {
                // Frees the previous 1x1 bitmap so repeated colour changes do not pile up GDI
                // objects.
                this.buttonColor.BackgroundImage.Dispose();
            }
            this.buttonColor.BackgroundImage = null;
            Color backColor = Color.FromArgb(255, this._r, this._g, this._b);
            this.buttonColor.BackColor = backColor;
            Bitmap bitmap = new Bitmap(1, 1, PixelFormat.Format24bppRgb);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            unsafe
            {
                // Format24bppRgb stores each pixel as blue, green, red in memory, hence red at
                // offset 2 and blue at 0.
                byte* ptr = (byte*)bitmapData.Scan0;
                *(ptr + 2) = (byte)this._r;
                *(ptr + 1) = (byte)this._g;
                *ptr = (byte)this._b;
            }
            bitmap.UnlockBits(bitmapData);
            this.buttonColor.BackgroundImage = bitmap;
        }

        /// <summary>
        /// Mirrors _solid onto the checkbox and enables the pen-width box only for outlined shapes,
        /// the only case that uses a pen.
        /// </summary>
        private void UpdateChecked()
        {
            if (this._solid != 0)
            {
                this.checkSolid.Checked = true;
            }
            else
            {
                this.checkSolid.Checked = false;
            }
            if (this._solid != 0)
            {
                this.numericPenWidth.Enabled = false;
            }
            else
            {
                this.numericPenWidth.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the Solid checkbox: outside ShowDialogP's setup it stores the new state, toggles
        /// the pen-width box, commits the current preview and redraws.
        /// </summary>
        private void buttonFontStyleCheck_Click(object sender, EventArgs e)
        {
            if (this._norefresh == 0)
            {
                this._solid = this.checkSolid.Checked ? 1 : 0;
                if (this._solid != 0)
                {
                    this.numericPenWidth.Enabled = false;
                }
                else
                {
                    this.numericPenWidth.Enabled = true;
                }
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            this.colorDialog.AllowFullOpen = true;
            this.colorDialog.FullOpen = true;
            this.colorDialog.AnyColor = true;
            // The colour dialog's custom colours use 0x00BBGGRR, so red and blue swap places from
            // the ARGB value while green stays put: ARGB FF102030 becomes 00302010.
            int[] customColors = new int[1];
            Color backColor = this.buttonColor.BackColor;
            int red = backColor.ToArgb() >> 16 & 255;
            int blue = backColor.ToArgb() & 255;
            customColors[0] = ((backColor.ToArgb() & 65280) | blue << 16 | red);
            this.colorDialog.CustomColors = customColors;
            this.colorDialog.Color = backColor;
            // After a colour is picked, the current preview is committed and then rebuilt from the
            // buffer with no shape, so nothing appears in the new colour until the next change.
            this._nodraw = 1;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                Color color = this.colorDialog.Color;
                // Only RGB is taken from the dialog; alpha stays as the opacity box set it.
                this._r = (color.ToArgb() >> 16 & 255);
                this._g = (color.ToArgb() >> 8 & 255);
                this._b = (color.ToArgb() & 255);
                this.buttonApply_Click(null, null);
                this.UpdateButtonColor();
                this.UpdatePreview();
            }
            // Reset whether the dialog was accepted or cancelled.
            this._nodraw = 0;
        }

        /// <summary>
        /// Commits the preview into the buffer before closing and records 0 in _undo.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.buttonApply_Click(sender, e);
            this._undo = 0;
            base.Close();
        }

        /// <summary>
        /// Copies the preview image's pixels into the buffer's memory in the buffer's layout; only
        /// Bpp values of 8 or less, 24 and 48 are copied, and any other depth leaves the buffer
        /// untouched. The loops write width times height pixels with no row padding on the buffer
        /// side, so the buffer must hold at least that many packed pixels.
        /// </summary>
        private unsafe void buttonApply_Click(object sender, EventArgs e)
        {
            SV_GfxBuffer* gfxBuffer;
            if (this._gfxb != null)
            {
                gfxBuffer = this._gfxb;
            }
            else
            {
                gfxBuffer = Module1.SV_GetGfxBuffer();
            }
            // With no preview image nothing is copied.
            Image image = this.pictureBoxPreview.Image;
            if (image != null)
            {
                // Locking bits on this copy leaves the image the picture box shows untouched.
                Bitmap bitmap = new Bitmap(image);
                if (bitmap != null)
                {
                    if (gfxBuffer->Bpp <= 8)
                    {
                        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        // One byte per pixel, copied unchanged into the buffer.
                        BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
                        if (bitmapData != null)
                        {
                            unsafe
                            {
                                byte* buf = (byte*)gfxBuffer->Buf;
                                byte* ptr = (byte*)bitmapData.Scan0;
                                for (int i = 0; i < bitmapData.Height; i++)
                                {
                                    for (int j = 0; j < bitmapData.Width; j++)
                                    {
                                        *buf = *ptr;
                                        buf++;
                                        ptr++;
                                    }
                                    // Skips the row padding GDI+ adds: width 5 with stride 8 skips
                                    // 3 bytes per row.
                                    ptr += bitmapData.Stride - bitmapData.Width;
                                }
                            }
                            bitmap.UnlockBits(bitmapData);
                        }
                    }
                    if (gfxBuffer->Bpp == 24)
                    {
                        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        // GDI+ hands back pixels as blue, green, red; the loop writes them to the
                        // buffer as red, green, blue.
                        BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        if (bitmapData != null)
                        {
                            unsafe
                            {
                                byte* buf = (byte*)gfxBuffer->Buf;
                                byte* ptr = (byte*)bitmapData.Scan0;
                                for (int i = 0; i < bitmapData.Height; i++)
                                {
                                    for (int j = 0; j < bitmapData.Width; j++)
                                    {
                                        *buf = *(ptr + 2);
                                        buf++;
                                        *buf = *(ptr + 1);
                                        buf++;
                                        *buf = *ptr;
                                        buf++;
                                        ptr += 3;
                                    }
                                    // A width of 5 uses 15 bytes; with a stride of 16 the extra
                                    // byte is skipped.
                                    ptr += bitmapData.Stride - bitmapData.Width * 3;
                                }
                            }
                            bitmap.UnlockBits(bitmapData);
                        }
                    }
                    if (gfxBuffer->Bpp == 48)
                    {
                        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        if (bitmapData != null)
                        {
                            unsafe
                            {
                                // Each 8-bit channel is widened to 16 bits by repeating the byte:
                                // 0xFF becomes 0xFFFF, 0x80 becomes 0x8080 and 0 stays 0, so both
                                // ends of the range are kept.
                                ushort* buf = (ushort*)gfxBuffer->Buf;
                                byte* ptr = (byte*)bitmapData.Scan0;
                                for (int i = 0; i < bitmapData.Height; i++)
                                {
                                    for (int j = 0; j < bitmapData.Width; j++)
                                    {
                                        byte red = *(ptr + 2);
                                        *buf = (ushort)(red << 8 | red);
                                        buf++;
                                        byte green = *(ptr + 1);
                                        *buf = (ushort)(green << 8 | green);
                                        buf++;
                                        byte blue = *ptr;
                                        *buf = (ushort)(blue << 8 | blue);
                                        buf++;
                                        ptr += 3;
                                    }
                                    ptr += bitmapData.Stride - bitmapData.Width * 3;
                                }
                            }
                            bitmap.UnlockBits(bitmapData);
                        }
                    }
                    bitmap.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes without a final commit and sets _undo to 1; anything earlier handlers already
        /// committed stays in the buffer.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this._undo = 1;
            base.Close();
        }

        /// <summary>
        /// Dragging moves the shape to the pointer and draws it again onto the shown image; pointer
        /// coordinates are scaled by buffer size over control size, so a 535 px wide box over a
        /// 1070 px wide buffer maps X 100 to 200.
        /// </summary>
        private unsafe void pictureBoxPreview_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._down != 0)
            {
                SV_GfxBuffer* gfxb = this._gfxb;
                int x = (int)(e.X / (float)this.pictureBoxPreview.Width * (double)gfxb->Width);
                this._xpos = x;
                int y = (int)(e.Y / (float)this.pictureBoxPreview.Height * (double)gfxb->Height);
                this._ypos = y;
                // Keeps the position boxes' handlers from committing on every move; the strokes
                // are committed on the next settings change or on OK.
                this._norefresh = 1;
                // With the button held, the pointer can leave the control and report negative
                // coordinates, which the boxes' minimum of 0 would reject, so they are clamped
                // first.
                if (x < 0)
                {
                    this._xpos = 0;
                }
                if (y < 0)
                {
                    this._ypos = 0;
                }
                this.numericXPos.Value = this._xpos;
                this.numericYPos.Value = this._ypos;
                this._norefresh = 0;
                // Runs with _down set, so the shape is added to the image already shown rather
                // than to a fresh one.
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Fills or outlines a square of side _width with its top-left at (_xpos, _ypos), drawing
        /// through _gr onto whatever image it was last bound to; does nothing when _gr is null.
        /// </summary>
        public void AddRectangle(Image img, Color c, int solid, int pensize)
        {
            Graphics gr = this._gr;
            if (gr != null)
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                if (graphicsPath != null)
                {
                    int width = this._width;
                    Rectangle rect = new Rectangle(this._xpos, this._ypos, width, width);
                    graphicsPath.AddRectangle(rect);
                    if (solid != 0)
                    {
                        SolidBrush solidBrush = new SolidBrush(c);
                        if (solidBrush != null)
                        {
                            gr.FillPath(solidBrush, graphicsPath);
                        }
                        solidBrush.Dispose();
                    }
                    else
                    {
                        // The pen is centred on the path, so a width of 10 reaches about 5 px
                        // inside and 5 px outside the square.
                        Pen pen = new Pen(c, pensize);
                        if (pen != null)
                        {
                            gr.DrawPath(pen, graphicsPath);
                        }
                        pen.Dispose();
                    }
                    graphicsPath.Dispose();
                }
            }
        }

        /// <summary>
        /// Like AddRectangle but draws the ellipse inscribed in that square, a circle of diameter
        /// _width.
        /// </summary>
        public void AddCircle(Image img, Color c, int solid, int pensize)
        {
            Graphics gr = this._gr;
            if (gr != null)
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                if (graphicsPath != null)
                {
                    int width = this._width;
                    Rectangle rect = new Rectangle(this._xpos, this._ypos, width, width);
                    graphicsPath.AddEllipse(rect);
                    if (solid != 0)
                    {
                        SolidBrush solidBrush = new SolidBrush(c);
                        if (solidBrush != null)
                        {
                            gr.FillPath(solidBrush, graphicsPath);
                        }
                        solidBrush.Dispose();
                    }
                    else
                    {
                        Pen pen = new Pen(c, pensize);
                        if (pen != null)
                        {
                            gr.DrawPath(pen, graphicsPath);
                        }
                        pen.Dispose();
                    }
                    graphicsPath.Dispose();
                }
            }
        }

        /// <summary>
        /// Stores the value even while _norefresh is set, so code that fills the box still updates
        /// the field; user edits also commit and redraw.
        /// </summary>
        private void numericXPos_ValueChanged(object sender, EventArgs e)
        {
            this._xpos = (int)this.numericXPos.Value;
            if (this._norefresh == 0)
            {
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Same store-then-commit-and-redraw pattern for the Y position.
        /// </summary>
        private void numericYPos_ValueChanged(object sender, EventArgs e)
        {
            this._ypos = (int)this.numericYPos.Value;
            if (this._norefresh == 0)
            {
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Same pattern for opacity, which becomes the alpha of the next shape drawn.
        /// </summary>
        private void numericOpacity_ValueChanged(object sender, EventArgs e)
        {
            this._a = (int)this.numericOpacity.Value;
            if (this._norefresh == 0)
            {
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Same pattern for the outline width, used only when _solid is 0.
        /// </summary>
        private void numericPenWidth_ValueChanged(object sender, EventArgs e)
        {
            this._pensize = (int)this.numericPenWidth.Value;
            if (this._norefresh == 0)
            {
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Handles the brush size box with the same store-then-commit-and-redraw pattern.
        /// </summary>
        private void numericXY_ValueChanged(object sender, EventArgs e)
        {
            this._width = (int)this.numericWidth.Value;
            if (this._norefresh == 0)
            {
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Only commits and redraws; UpdatePreview reads the selected index itself.
        /// </summary>
        private void comboFigure_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._norefresh == 0)
            {
                this.buttonApply_Click(null, null);
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Starts drag mode; nothing is drawn until the pointer moves.
        /// </summary>
        private void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e)
        {
            this._down = 1;
        }

        /// <summary>
        /// Ends drag mode, so the next UpdatePreview rebuilds the image from the buffer.
        /// </summary>
        private void pictureBoxPreview_MouseUp(object sender, MouseEventArgs e)
        {
            this._down = 0;
        }

        /// <summary>
        /// Draws one shape at the clicked point by running the drag path once, then restores _down
        /// to 0.
        /// </summary>
        private void pictureBoxPreview_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this._down = 1;
            this.pictureBoxPreview_MouseMove(sender, e);
            this._down = 0;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The try/finally makes base.Dispose(true) run even if disposing the container throws.
            if (disposing)
            {
                try
                {
                    Container container = this.components;
                    if (container != null)
                    {
                        container.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
