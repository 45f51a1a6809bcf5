/*
 * Shows a modal dialog that lays user-typed text over an image buffer, previews the result and can
 * write it back into that buffer. ShowDialogP seeds the settings fields and controls while redraws
 * are suppressed, then opens the form. Each control handler copies its value into a field and
 * calls UpdatePreview, which draws the text onto an image of the buffer through AddText and shows
 * it. Apply and OK copy the preview's pixels back into the buffer in the layout its bit depth
 * calls for. The _norefresh flag lets code set controls without each change triggering its own
 * redraw.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Configuration.Assemblies;
using System.Media;

namespace SView5
{
    public class DialogAddText : Form
    {
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Label labelPt;
        private System.Windows.Forms.NumericUpDown numericFontSize;
        private System.Windows.Forms.Button buttonChangeFont;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericXPos;
        private System.Windows.Forms.NumericUpDown numericYPos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBold;
        private System.Windows.Forms.CheckBox checkItalic;
        private System.Windows.Forms.CheckBox checkStrikeout;
        private System.Windows.Forms.CheckBox checkUnderline;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown numericOpacity;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Image buffer the dialog works on; its width and height size the font range and the click
        /// mapping, its bit depth picks the Apply copy path, and Apply writes its data.
        /// </summary>
        internal unsafe SV_GfxBuffer* _gfxb;
        /// <summary>
        /// Text colour components, each 0 to 255; _a comes from the Opacity control and is used
        /// only for the drawn text, not for the colour button.
        /// </summary>
        internal int _r;
        internal int _g;
        internal int _b;
        internal int _a;
        internal int _xpos;
        internal int _ypos;
        /// <summary>
        /// While nonzero, the value-changed handlers store their values but skip UpdatePreview, so
        /// setting several controls from code ends in one redraw instead of one per control.
        /// </summary>
        internal int _norefresh;
        internal int _fontSize;
        /// <summary>
        /// Font size range in pixels; the maximum is set from the buffer height and becomes the
        /// upper limit of the size control and the font dialog.
        /// </summary>
        internal int _fontSizeMin;
        internal int _fontSizeMax;
        /// <summary>
        /// Style flags, each 0 or 1, turned into FontStyle bits by UpdatePreview and mirrored in
        /// the check boxes by UpdateChecked.
        /// </summary>
        internal int _bold;
        internal int _strikeout;
        internal int _italic;
        internal int _underline;
        /// <summary>
        /// Nonzero fills the text; zero draws only its outline with a pen _pensize pixels wide,
        /// which is why the pen width control is enabled only when this is zero.
        /// </summary>
        internal int _solid;
        internal int _pensize;
        internal string _fontName;
        private CheckBox checkSolid;
        private NumericUpDown numericPenWidth;
        private Label label6;
        private Button buttonApply;
        /// <summary>
        /// Font family used for drawing; created from _fontName on the first preview and replaced
        /// by the family chosen in the font dialog.
        /// </summary>
        internal FontFamily _ff;
        private System.ComponentModel.Container components;

        public DialogAddText()
        {
            // If building the controls throws, the partly built form is disposed before the
            // exception is rethrown, so no half-made form is left holding resources.
            try
            {
                InitializeComponent();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
                components.Dispose();
        }

        protected unsafe override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    DisposeComponents();
                }
            }
            finally
            {
                // Runs in finally so the base form is disposed even if releasing the components
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Resets every setting to its default, pushes the values into the controls, draws the
        /// first preview and runs the dialog modally; 0 is returned once the dialog closes,
        /// whatever button closed it.
        /// </summary>
        public unsafe int ShowDialogP(SV_GfxBuffer* gfxb)
        {
            int result = 1;

            float fontSize;

            // Suppresses redraws while the controls below are set, since each assignment raises
            // its value-changed handler.
            _norefresh = 1;

            this._gfxb = gfxb;

            _fontSizeMin = 4;

            // Largest font size is 1.5 times the buffer height, at least 5; e.g. height 100 gives
            // 150, height 2 gives 3, raised to 5, and the default size 32 is then cut to 5.
            double height = (float)gfxb->height;
            int newMax = (int)(height + (height / 2.0f)); // x1.5
            this._fontSizeMax = newMax;
            if (newMax < 5) { this._fontSizeMax = 5; }

            _fontSize = 32;
            if (32 > _fontSizeMax)
                _fontSize = _fontSizeMax;

            _fontName = "Arial";

            _r = 0; _g = 0; _b = 0; _a = 255;
            _xpos = 0; _ypos = 0;
            _bold = 0; _italic = 0; _underline = 0; _strikeout = 0; 
            _solid = 1;

            // The designer sets Maximum to 0, and NumericUpDown rejects a Value above its Maximum,
            // so Maximum must be raised before Value is set.
            numericFontSize.Maximum = _fontSizeMax;
            numericFontSize.Value = _fontSize; 
            numericFontSize.Minimum = _fontSizeMin;

            fontSize = _fontSize;
            // Default outline width is 5% of the font size with integer division: size 32 gives
            // 160 / 100 = 1, size 5 gives 0.
            _pensize = (_fontSize * 5) / 100;

            numericPenWidth.Maximum = (int)fontSize;
            // Setting this Value raises numericPenWidth_ValueChanged, which stores the control's
            // value back into _pensize, so the field follows whatever the control accepts.
            numericPenWidth.Value = Math.Max(_pensize, (int)numericPenWidth.Minimum);
            // Raising Minimum to 1 after the value is set lifts a width of 0 up to 1, since
            // NumericUpDown moves its Value up to a larger new Minimum.
            numericPenWidth.Minimum = result;

            labelFont.Text = _fontName;

            numericXPos.Value = _xpos;
            numericYPos.Value = _ypos;

            numericOpacity.Value = _a;

            // Check box changes made here reach buttonFontStyleCheck_Click, which does nothing
            // while _norefresh is set.
            UpdateChecked();
 
            // Redraws are allowed again from here, so user edits to any control refresh the
            // preview.
            _norefresh = 0;
 
            UpdateButtonColor();
            UpdatePreview();

            ShowDialog();

            return 0;
        }

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonColor = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.labelFont = new System.Windows.Forms.Label();
            this.labelPt = new System.Windows.Forms.Label();
            this.numericFontSize = new System.Windows.Forms.NumericUpDown();
            this.buttonChangeFont = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericXPos = new System.Windows.Forms.NumericUpDown();
            this.numericYPos = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBold = new System.Windows.Forms.CheckBox();
            this.checkItalic = new System.Windows.Forms.CheckBox();
            this.checkStrikeout = new System.Windows.Forms.CheckBox();
            this.checkUnderline = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.numericOpacity = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.checkSolid = new System.Windows.Forms.CheckBox();
            this.numericPenWidth = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPenWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(647, 419);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(74, 23);
            this.buttonOK.TabIndex = 567;
            this.buttonOK.Text = "Cancel";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.BackColor = System.Drawing.Color.Black;
            this.buttonColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonColor.Location = new System.Drawing.Point(552, 337);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(25, 25);
            this.buttonColor.TabIndex = 311;
            this.buttonColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonColor.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonColor.UseVisualStyleBackColor = false;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxPreview.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(535, 430);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPreview.TabIndex = 571;
            this.pictureBoxPreview.TabStop = false;
            this.pictureBoxPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPreview_MouseDown);
            // 
            // richTextBox
            // 
            this.richTextBox.Location = new System.Drawing.Point(553, 187);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(170, 144);
            this.richTextBox.TabIndex = 572;
            this.richTextBox.Text = "<Text>";
            this.richTextBox.TextChanged += new System.EventHandler(this.richTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(582, 342);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 573;
            this.label1.Text = "<- click to change color";
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(550, 76);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(27, 13);
            this.labelFont.TabIndex = 574;
            this.labelFont.Text = "Arial";
            // 
            // labelPt
            // 
            this.labelPt.AutoSize = true;
            this.labelPt.Location = new System.Drawing.Point(607, 97);
            this.labelPt.Name = "labelPt";
            this.labelPt.Size = new System.Drawing.Size(18, 13);
            this.labelPt.TabIndex = 576;
            this.labelPt.Text = "px";
            // 
            // numericFontSize
            // 
            this.numericFontSize.Location = new System.Drawing.Point(553, 95);
            this.numericFontSize.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericFontSize.Name = "numericFontSize";
            this.numericFontSize.Size = new System.Drawing.Size(52, 20);
            this.numericFontSize.TabIndex = 578;
            this.numericFontSize.ValueChanged += new System.EventHandler(this.numericFontSize_ValueChanged);
            // 
            // buttonChangeFont
            // 
            this.buttonChangeFont.Location = new System.Drawing.Point(633, 91);
            this.buttonChangeFont.Name = "buttonChangeFont";
            this.buttonChangeFont.Size = new System.Drawing.Size(87, 26);
            this.buttonChangeFont.TabIndex = 579;
            this.buttonChangeFont.Text = "Change Font...";
            this.buttonChangeFont.UseVisualStyleBackColor = true;
            this.buttonChangeFont.Click += new System.EventHandler(this.buttonChangeFont_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(611, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 580;
            this.label2.Text = "X Position";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(611, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 581;
            this.label3.Text = "Y Position";
            // 
            // numericXPos
            // 
            this.numericXPos.Location = new System.Drawing.Point(553, 31);
            this.numericXPos.Maximum = new decimal(new int[] {
            0xffff,
            0,
            0,
            0});
            this.numericXPos.Name = "numericXPos";
            this.numericXPos.Size = new System.Drawing.Size(52, 20);
            this.numericXPos.TabIndex = 582;
            this.numericXPos.ValueChanged += new System.EventHandler(this.numericXPos_ValueChanged);
            // 
            // numericYPos
            // 
            this.numericYPos.Location = new System.Drawing.Point(553, 50);
            this.numericYPos.Maximum = new decimal(new int[] {
            0xffff,
            0,
            0,
            0});
            this.numericYPos.Name = "numericYPos";
            this.numericYPos.Size = new System.Drawing.Size(52, 20);
            this.numericYPos.TabIndex = 583;
            this.numericYPos.ValueChanged += new System.EventHandler(this.numericYPos_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Location = new System.Drawing.Point(550, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 13);
            this.label4.TabIndex = 584;
            this.label4.Text = "<- click to change position";
            // 
            // checkBold
            // 
            this.checkBold.AutoSize = true;
            this.checkBold.Location = new System.Drawing.Point(553, 120);
            this.checkBold.Name = "checkBold";
            this.checkBold.Size = new System.Drawing.Size(47, 17);
            this.checkBold.TabIndex = 585;
            this.checkBold.Text = "Bold";
            this.checkBold.UseVisualStyleBackColor = true;
            this.checkBold.CheckedChanged += new System.EventHandler(this.buttonFontStyleCheck_Click);
            // 
            // checkItalic
            // 
            this.checkItalic.AutoSize = true;
            this.checkItalic.Location = new System.Drawing.Point(633, 120);
            this.checkItalic.Name = "checkItalic";
            this.checkItalic.Size = new System.Drawing.Size(48, 17);
            this.checkItalic.TabIndex = 586;
            this.checkItalic.Text = "Italic";
            this.checkItalic.UseVisualStyleBackColor = true;
            this.checkItalic.CheckedChanged += new System.EventHandler(this.buttonFontStyleCheck_Click);
            // 
            // checkStrikeout
            // 
            this.checkStrikeout.AutoSize = true;
            this.checkStrikeout.Location = new System.Drawing.Point(633, 143);
            this.checkStrikeout.Name = "checkStrikeout";
            this.checkStrikeout.Size = new System.Drawing.Size(68, 17);
            this.checkStrikeout.TabIndex = 588;
            this.checkStrikeout.Text = "Strikeout";
            this.checkStrikeout.UseVisualStyleBackColor = true;
            this.checkStrikeout.CheckedChanged += new System.EventHandler(this.buttonFontStyleCheck_Click);
            // 
            // checkUnderline
            // 
            this.checkUnderline.AutoSize = true;
            this.checkUnderline.Location = new System.Drawing.Point(553, 143);
            this.checkUnderline.Name = "checkUnderline";
            this.checkUnderline.Size = new System.Drawing.Size(71, 17);
            this.checkUnderline.TabIndex = 587;
            this.checkUnderline.Text = "Underline";
            this.checkUnderline.UseVisualStyleBackColor = true;
            this.checkUnderline.CheckedChanged += new System.EventHandler(this.buttonFontStyleCheck_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(552, 419);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 23);
            this.button1.TabIndex = 589;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // numericOpacity
            // 
            this.numericOpacity.Location = new System.Drawing.Point(553, 366);
            this.numericOpacity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericOpacity.Name = "numericOpacity";
            this.numericOpacity.Size = new System.Drawing.Size(52, 20);
            this.numericOpacity.TabIndex = 590;
            this.numericOpacity.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericOpacity.ValueChanged += new System.EventHandler(this.numericOpacity_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(611, 368);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 591;
            this.label5.Text = "Opacity";
            // 
            // checkSolid
            // 
            this.checkSolid.AutoSize = true;
            this.checkSolid.Checked = true;
            this.checkSolid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSolid.Location = new System.Drawing.Point(553, 166);
            this.checkSolid.Name = "checkSolid";
            this.checkSolid.Size = new System.Drawing.Size(49, 17);
            this.checkSolid.TabIndex = 592;
            this.checkSolid.Text = "Solid";
            this.checkSolid.UseVisualStyleBackColor = true;
            this.checkSolid.CheckedChanged += new System.EventHandler(this.buttonFontStyleCheck_Click);
            // 
            // numericPenWidth
            // 
            this.numericPenWidth.Enabled = false;
            this.numericPenWidth.Location = new System.Drawing.Point(633, 163);
            this.numericPenWidth.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericPenWidth.Name = "numericPenWidth";
            this.numericPenWidth.Size = new System.Drawing.Size(52, 20);
            this.numericPenWidth.TabIndex = 593;
            this.numericPenWidth.ValueChanged += new System.EventHandler(this.numericPenWidth_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(691, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 13);
            this.label6.TabIndex = 594;
            this.label6.Text = "px";
            // 
            // buttonApply
            // 
            this.buttonApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonApply.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.buttonApply.Location = new System.Drawing.Point(552, 392);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(74, 23);
            this.buttonApply.TabIndex = 595;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // DialogAddText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 450);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericPenWidth);
            this.Controls.Add(this.checkSolid);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericOpacity);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkStrikeout);
            this.Controls.Add(this.checkUnderline);
            this.Controls.Add(this.checkItalic);
            this.Controls.Add(this.checkBold);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericYPos);
            this.Controls.Add(this.numericXPos);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonChangeFont);
            this.Controls.Add(this.numericFontSize);
            this.Controls.Add(this.labelPt);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonColor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogAddText";
            this.Text = "AddText";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPenWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Redraws the preview: the text with the current font, style, colour, opacity, position
        /// and fill mode is drawn onto an image of the buffer, which then replaces the PictureBox
        /// image.
        /// </summary>
        unsafe void UpdatePreview()
        {
            int font_style;
            SV_GfxBuffer* gfxb;
            // Falls back to the buffer from Module1 when none was passed in; if that is also null
            // nothing is drawn and the old preview stays.
            if (_gfxb != null)
                gfxb = _gfxb;
            else
                gfxb = Module1.SV_GetGfxBuffer();
   
            if (gfxb != null)
            {
                // A new View is built on every call, so the text is drawn on an image taken from
                // the buffer and not on the previous preview, and earlier placements do not pile
                // up.
                View view = new View(gfxb, 1);
                Image image = view._img;

                if (this._ff == null)
                    _ff = new FontFamily(this._fontName);

                {
                    Color color = Color.FromArgb(_a, _r, _g, _b);

                    // Builds FontStyle bits: Bold 1, Italic 2, Underline 4, Strikeout 8; e.g. bold
                    // and underline give 5.
                    font_style = 0;

                    if (_bold != 0)
                        font_style |= 1;
                    if (_italic != 0)
                        font_style |= 2;
                    if (_underline != 0)
                        font_style |= 4;
                    if (_strikeout != 0)
                        font_style |= 8;

                    Point origin = new Point(_xpos, _ypos);

                    // The origin is in image pixels and the size is the em height in pixels,
                    // matching the numbers shown in the controls.
                    AddText(image, richTextBox.Text, _ff,
                        font_style, _fontSize, origin,
                        StringFormat.GenericDefault, color, _solid, _pensize);

                    view.Dispose();
                    // The old image is kept until the new one is assigned, then disposed, so the
                    // PictureBox never holds a disposed image.
                    Image oldimg = pictureBoxPreview.Image;

                    pictureBoxPreview.Image = image;

                    if (oldimg != null)
                        oldimg.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets the colour button to the current RGB colour at full alpha, both as its BackColor
        /// and as a one-pixel background image, disposing any earlier image first.
        /// </summary>
        void UpdateButtonColor()
        {
            if (buttonColor.BackgroundImage != null)
                buttonColor.BackgroundImage.Dispose();
            buttonColor.BackgroundImage = null;

            Color color = Color.FromArgb(255, _r, _g, _b);
            buttonColor.BackColor = color;

            // bitmap with one pixel and color
            Bitmap bitmap = new Bitmap(1, 1, PixelFormat.Format24bppRgb);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            unsafe
            {
                // A 24bpp GDI+ pixel is stored blue, green, red in memory, so red goes into byte 2
                // and blue into byte 0.
                byte* s = (byte*)data.Scan0;

                s[2] = (byte)_r;
                s[1] = (byte)_g;
                s[0] = (byte)_b;
            }

            bitmap.UnlockBits(data);
 
            buttonColor.BackgroundImage = bitmap;
        }

        /// <summary>
        /// Copies the style flags into the check boxes; callers set _norefresh first, because each
        /// change raises buttonFontStyleCheck_Click.
        /// </summary>
        void UpdateChecked()
        {
            if (_bold != 0)
                checkBold.Checked = true;
            else
                checkBold.Checked = false;

            if (_italic != 0)
                checkItalic.Checked = true;
            else
                checkItalic.Checked = false;

            if (_underline != 0)
                checkUnderline.Checked = true;
            else
                checkUnderline.Checked = false;

            if (_strikeout != 0)
                checkStrikeout.Checked = true;
            else
                checkStrikeout.Checked = false;

            if (_solid != 0)
                checkSolid.Checked = true;
            else
                checkSolid.Checked = false;

            // Pen width only matters for outline text, so its control is enabled only when fill is
            // off.
            if (_solid == 0)
                numericPenWidth.Enabled = true;
            else
                numericPenWidth.Enabled = false;
        }

        /// <summary>
        /// Shared by all five style check boxes: it rereads every box, not just the sender, so the
        /// flags always match the boxes as a set.
        /// </summary>
        void buttonFontStyleCheck_Click(object sender, EventArgs e)
        {
            if (_norefresh == 0)
            {
                if (checkBold.Checked)
                    _bold = 1;
                else
                    _bold = 0;

                if (checkItalic.Checked)
                    _italic = 1;
                else
                    _italic = 0;

                if (checkUnderline.Checked)
                    _underline = 1;
                else
                    _underline = 0;

                if (checkStrikeout.Checked)
                    _strikeout = 1;
                else
                    _strikeout = 0;

                if (checkSolid.Checked)
                    _solid = 1;
                else
                    _solid = 0;

                if (_solid == 0)
                    numericPenWidth.Enabled = true;
                else
                    numericPenWidth.Enabled = false;

                UpdatePreview();
            }
        }

        /// <summary>
        /// Opens the colour picker seeded with the button's colour, also given as its one custom
        /// colour, and on OK stores the chosen RGB and redraws; opacity is left as it was.
        /// </summary>
        void buttonColor_Click(object sender, EventArgs e)
        {
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            colorDialog.AnyColor = true;

            int[] custom = new int[1];
            Color color;

            // The value built here is B<<16 | G<<8 | R, the blue-green-red int order that
            // CustomColors takes. For example, pure red gives 0x0000FF.
            int red = (buttonColor.BackColor.ToArgb() >> 16) & 0xff;
            int blueRed = (buttonColor.BackColor.ToArgb() & 0xff) << 16 | red;
            color = buttonColor.BackColor;
            int bgr = (color.ToArgb() & 0xff00) | blueRed;
            custom[0] = bgr;
            colorDialog.CustomColors = custom;

            color = buttonColor.BackColor;
            colorDialog.Color = color;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Color selcolor = colorDialog.Color;
                // ToArgb packs the colour as 0xAARRGGBB, so shifting by 16 and masking gives red,
                // by 8 gives green, and the low byte is blue.
                _r = (selcolor.ToArgb() >> 16) & 0xff;

                _g = (selcolor.ToArgb() >> 8) & 0xff;

                _b = selcolor.ToArgb() & 0xff;

                UpdateButtonColor();
                UpdatePreview();
            }
        }

        /// <summary>
        /// Writes the preview into the buffer through the Apply handler and then closes the dialog.
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            buttonApply_Click(sender, e);
            Close();
        }

        /// <summary>
        /// Copies the current preview image into the buffer's pixel data; the layout depends on the
        /// buffer bit depth, and depths other than 0 to 8, 24 and 48 leave the buffer unchanged.
        /// </summary>
        private unsafe void buttonApply_Click(object sender, EventArgs e)
        {
            Bitmap bitmap;
            SV_GfxBuffer* gfxb;
            if (_gfxb != null)
                gfxb = _gfxb;
            else
                gfxb = Module1.SV_GetGfxBuffer();

            Image image = pictureBoxPreview.Image;
            if (image != null)
            {
                bitmap = new Bitmap(image);
                if (bitmap != null)
                {
                    // Depths 0 to 8 take one byte per pixel from an 8bpp indexed lock of the
                    // preview.
                    if (gfxb->bits >= 0 && gfxb->bits <= 8)
                    {
                        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        BitmapData bitmapData = bitmap.LockBits(rect,
                            ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
                        if (bitmapData != null)
                        {
                            byte* dests = (byte*)gfxb->data;
                            byte* srcs = (byte*)bitmapData.Scan0;

                            // GDI+ rows are padded to a multiple of 4 bytes, so after each row the
                            // source skips the padding; the destination is written packed, Width
                            // pixels per row with no gaps, so it must hold at least Width times
                            // Height pixels.
                            int src_jump = bitmapData.Stride - bitmapData.Width;

                            for (int y = 0; y < bitmapData.Height; y++)
                            {
                                for (int x = 0; x < bitmapData.Width; x++)
                                {
                                    *dests = *srcs;
                                    dests++;
                                    srcs++;
                                }

                                srcs += src_jump;
                            }

                            bitmap.UnlockBits(bitmapData);
                        }
                    }

                    // For 24 bits the buffer gets three bytes per pixel in red, green, blue order.
                    if (gfxb->bits == 24)
                    {
                        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        BitmapData bitmapData = bitmap.LockBits(rect,
                            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        if (bitmapData != null)
                        {
                            byte* dests = (byte*)gfxb->data;
                            byte* srcs = (byte*)bitmapData.Scan0;

                            // E.g. width 10 gives 30 bytes of pixels in a 32-byte stride, so 2
                            // padding bytes are skipped per row.
                            int src_jump = bitmapData.Stride - (bitmapData.Width * 3);

                            for (int y = 0; y < bitmapData.Height; y++)
                            {
                                for (int x = 0; x < bitmapData.Width; x++)
                                {
                                    // The locked source is blue, green, red in memory, so bytes 2,
                                    // 1 and 0 are read to write red, green, blue.
                                    byte red = *(srcs + 2);
                                    *dests = red;
                                    dests++;

                                    byte green = *(srcs + 1);
                                    *dests = green;
                                    dests++;

                                    byte blue = *(srcs + 0);
                                    *dests = blue;
                                    dests++;

                                    srcs += 3;
                                }

                                srcs += src_jump;
                            }

                            bitmap.UnlockBits(bitmapData);
                        }
                    }

                    // For 48 bits each pixel is three 16-bit channels, red first, filled from the
                    // same 24bpp lock.
                    if (gfxb->bits == 48)
                    {
                        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        BitmapData bitmapData = bitmap.LockBits(rect,
                            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        if (bitmapData != null)
                        {
                            ushort* dests = (ushort*)gfxb->data;
                            byte* srcs = (byte*)bitmapData.Scan0;

                            int src_jump = bitmapData.Stride - (bitmapData.Width * 3);

                            for (int y = 0; y < bitmapData.Height; y++)
                            {
                                for (int x = 0; x < bitmapData.Width; x++)
                                {
                                    // Each 8-bit channel is widened by repeating the byte in both
                                    // halves, so 0xFF becomes 0xFFFF and 0x80 becomes 0x8080,
                                    // keeping full white and black at the ends of the 16-bit
                                    // range.
                                    byte red = *(srcs + 2);
                                    *dests = (ushort)((red << 8) | red);
                                    dests++;

                                    byte green = *(srcs + 1);
                                    *dests = (ushort)((green << 8) | green);
                                    dests++;

                                    byte blue = *(srcs + 0);
                                    *dests = (ushort)((blue << 8) | blue);
                                    dests++;

                                    srcs += 3;
                                }

                                srcs += src_jump;
                            }

                            bitmap.UnlockBits(bitmapData);
                        }
                    }

                    // The copy made from the preview is disposed here; the PictureBox keeps its
                    // own image.
                    bitmap.Dispose();
                }
            }
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Typing redraws the preview on each change unless redraws are suppressed.
        /// </summary>
        void richTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_norefresh == 0)
                UpdatePreview();
        }

        /// <summary>
        /// Stores the new size and resets the outline width to 5% of it, clamped into the pen width
        /// control's range; e.g. size 60 gives 300 / 100 = 3.
        /// </summary>
        void numericFontSize_ValueChanged(object sender, EventArgs e)
        {
            int result = 1;
             
            int fontSize = (int)numericFontSize.Value;

            _fontSize = fontSize;
            _pensize = (_fontSize * 5) / 100;

            // Pen width may not exceed the font size, so its Maximum follows the size before the
            // new width is set.
            numericPenWidth.Maximum = fontSize;
            numericPenWidth.Value = Math.Max(_pensize, (int)numericPenWidth.Minimum);
            numericPenWidth.Minimum = result;

            if (_norefresh == 0)
                UpdatePreview();
        }

        /// <summary>
        /// Opens the font dialog seeded with the current family, size and colour and limited to the
        /// size control's range; on any result but Cancel it takes family, colour, size and style
        /// from the dialog and redraws once.
        /// </summary>
        void buttonChangeFont_Click(object sender, EventArgs e)
        {
            fontDialog.ShowColor = true;

            Color color = Color.FromArgb(255, _r, _g, _b);
            fontDialog.Color = color;

            fontDialog.Font = new Font(_ff, _fontSize);

            decimal min = numericFontSize.Minimum;
            fontDialog.MinSize = (int)min;

            decimal max = numericFontSize.Maximum;
            fontDialog.MaxSize = (int)max;

            // The fill mode and opacity are not part of the font dialog and stay as they were.
            if (fontDialog.ShowDialog() != DialogResult.Cancel)
            {
                _ff = fontDialog.Font.FontFamily;

                _r = fontDialog.Color.R;
                _g = fontDialog.Color.G;
                _b = fontDialog.Color.B;


                // Size is truncated to whole pixels, e.g. 12.75 becomes 12.
                _fontSize = (int)fontDialog.Font.Size;
              
                _bold = (fontDialog.Font.Bold ? 1 : 0);
                _italic = (fontDialog.Font.Italic ? 1 : 0);
                _underline = (fontDialog.Font.Underline ? 1 : 0);
                _strikeout = (fontDialog.Font.Strikeout ? 1 : 0);
    
                // Redraws are suppressed while the size control and check boxes are set; the size
                // handler still runs and resets the pen width, but only one preview is drawn at
                // the end.
                _norefresh = 1;
                numericFontSize.Value = _fontSize;
                labelFont.Text = _ff.Name;
                
                UpdateChecked();

                _norefresh = 0;

                UpdateButtonColor();
                UpdatePreview();
            }
        }

        /// <summary>
        /// Moves the text origin to the clicked point by scaling the click from PictureBox
        /// coordinates to buffer pixels, then updates the position controls and redraws once.
        /// </summary>
        unsafe void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e)
        {
            SV_GfxBuffer* gfxb = _gfxb;

            float width = gfxb->width;
            float height = gfxb->height;

            // Click position is scaled as a fraction of the control size; e.g. x 267 in a
            // 535-pixel-wide box over a 1000-pixel-wide buffer gives 267 / 535 × 1000, truncated
            // to 499.
            double dX = e.X;
            float normX = (float)(dX / (float)pictureBoxPreview.Width);

            double dY = e.Y;
            float normY = (float)(dY / (float)pictureBoxPreview.Height);

            int x = (int)((double)normX * width);
            int y = (int)((double)normY * height);

            _xpos = x;
            _ypos = y;

            // Negative results are raised to 0, as the position controls start at 0.
            if (x < 0)
                _xpos = 0;

            if (y < 0)
                _ypos = 0;


            // Setting both controls with redraws suppressed avoids two previews; the handlers
            // still store the values in the position fields.
            _norefresh = 1;
            numericXPos.Value = _xpos;
            numericYPos.Value = _ypos;
            _norefresh = 0;

            UpdatePreview();
        }

        void numericXPos_ValueChanged(object sender, EventArgs e)
        {
            decimal pos = numericXPos.Value;
            _xpos = (int)pos;

            if (_norefresh == 0)
                UpdatePreview();
        }

        void numericYPos_ValueChanged(object sender, EventArgs e)
        {
            decimal pos = numericYPos.Value;
            _ypos = (int)pos;

            if (_norefresh == 0)
                UpdatePreview();
        }

        /// <summary>
        /// Opacity 0 to 255 becomes the alpha of the text colour in the preview.
        /// </summary>
        void numericOpacity_ValueChanged(object sender, EventArgs e)
        {
            decimal alpha = numericOpacity.Value;
            _a = (int)alpha;

            if (_norefresh == 0)
                UpdatePreview();
        }

        /// <summary>
        /// The control's value becomes the outline pen width used when fill is off.
        /// </summary>
        void numericPenWidth_ValueChanged(object sender, EventArgs e)
        {
            decimal penWidth = numericPenWidth.Value;
            _pensize = (int)penWidth;

            if (_norefresh == 0)
                UpdatePreview();
        }
 
        /// <summary>
        /// Draws a string onto an image as a path: filled with a solid brush of colour c when solid
        /// is nonzero, otherwise outlined with a pen width pixels wide.
        /// </summary>
        public void AddText(Image img, string s, FontFamily family, int style, float emSize, 
            Point origin, StringFormat format, Color c, int solid, int width)
        {
            Graphics g = Graphics.FromImage(img);
            if (g != null)
            {
                GraphicsPath p = new GraphicsPath();
                if (p != null)
                {
                    // The style int is passed as FontStyle bits, and the path keeps the glyph
                    // outlines so one path serves both fill and outline.
                    p.AddString(s, family, style, emSize, origin, format);

                    if (solid != 0)
                    {
                        SolidBrush brush = new SolidBrush(c);
                        if (brush != null)
                            g.FillPath(brush, p);
                        brush.Dispose();
                    }
                    else
                    {
                        // draw outline
                        Pen pen = new Pen(c, width);
                        if (pen != null)
                            g.DrawPath(pen, p);
                        pen.Dispose();
                    }

                    p.Dispose();
                }
                g.Dispose();
            }
        }
    }
}
