/*
 * A Windows Forms dialog that loads a second image file beside a first source image and collects
 * per-image gamma and weight settings for blending them. Choosing a file marks the dialog as
 * initialized, reloads the native reference buffer through UpdateReference, and then calls
 * UpdatePreview. The gamma, checkbox and weight handlers copy control values into public fields
 * and also call UpdatePreview. OK stores 0 and Cancel stores 1 in _exit before closing, so the
 * caller reads _exit and the setting fields once the dialog closes.
 */
using System;



using System.ComponentModel;

using System.Drawing;




using System.Windows.Forms;

using System.Runtime.ExceptionServices;

using System.Runtime.InteropServices;



using SView5;



using Button = System.Windows.Forms.Button;

using Image = System.Drawing.Image;



namespace SView5

{
	public partial class DialogSVOHdrBlend : Form

	{

		public DialogSVOHdrBlend()

		{

			// If InitializeComponent throws, the flag stays false and the finally block disposes
			// the partly built form before the exception propagates.
			bool initialized = false;

			try

			{

				this.InitializeComponent();

				initialized = true;

			}

			finally

			{

				if (!initialized)

				{

					base.Dispose(true);

				}

			}

		}

		

		[HandleProcessCorruptedStateExceptions]

		[param: MarshalAs(UnmanagedType.U1)]

		protected override void Dispose(bool disposing)

		{

			// The return inside try still runs the finally, so base.Dispose(true) follows
			// DisposeComponents even if it throws. base.Dispose(false) is reached only when
			// disposing is false.
			if (disposing)

			{

				try

				{

					DisposeComponents();

					return;

				}

				finally

				{

					base.Dispose(true);

				}

			}

			base.Dispose(false);

		}

		

		/// <summary>
		/// The decimal arrays carry a scale in their last element, where 65536 means one decimal
		/// place: {1,0,0,65536} is 0.1, {10,0,0,65536} is 1.0 and {20,0,0,65536} is 2.0. So gammas
		/// run from 0 to 4 and weights from 0.1 to 2.0, each in steps of 0.1 with a default of 1.0.
		/// </summary>
		private void InitializeComponent()

		{

			this.labelOpacity = new Label();

			this.numericGammaOne = new NumericUpDown();

			this.label4 = new Label();

			this.label3 = new Label();

			this.label2 = new Label();

			this.pictureBoxSource = new PictureBox();

			this.labelReference = new Label();

			this.labelStatus = new Label();

			this.label8 = new Label();

			this.labelRef = new Label();

			this.labelFileName = new Label();

			this.button1 = new Button();

			this.pictureBoxReference = new PictureBox();

			this.buttonCancel = new Button();

			this.buttonOK = new Button();

			this.pictureBoxPreview = new PictureBox();

			this.openFileDialog = new OpenFileDialog();

			this.label1 = new Label();

			this.numericGammaTwo = new NumericUpDown();

			this.checkBoxApplyGammaOne = new CheckBox();

			this.checkBoxApplyGammaTwo = new CheckBox();

			this.label5 = new Label();

			this.numericWeightTwo = new NumericUpDown();

			this.label6 = new Label();

			this.numericWeightOne = new NumericUpDown();

			((ISupportInitialize)this.numericGammaOne).BeginInit();

			((ISupportInitialize)this.pictureBoxSource).BeginInit();

			((ISupportInitialize)this.pictureBoxReference).BeginInit();

			((ISupportInitialize)this.pictureBoxPreview).BeginInit();

			((ISupportInitialize)this.numericGammaTwo).BeginInit();

			((ISupportInitialize)this.numericWeightTwo).BeginInit();

			((ISupportInitialize)this.numericWeightOne).BeginInit();

			this.SuspendLayout();

			// 

			// labelOpacity

			// 

			this.labelOpacity.AutoSize = true;

			this.labelOpacity.Location = new Point(12, 257);

			this.labelOpacity.Name = "labelOpacity";

			this.labelOpacity.Size = new Size(78, 13);

			this.labelOpacity.TabIndex = 377;

			this.labelOpacity.Text = "Gamma Adjust:";

			// 

			// numericGammaOne

			// 

			this.numericGammaOne.DecimalPlaces = 2;

			this.numericGammaOne.Increment = new decimal(new int[] { 1, 0, 0, 65536 });

			this.numericGammaOne.Location = new Point(91, 255);

			this.numericGammaOne.Maximum = new decimal(new int[] { 4, 0, 0, 0 });

			this.numericGammaOne.Name = "numericGammaOne";

			this.numericGammaOne.Size = new Size(43, 20);

			this.numericGammaOne.TabIndex = 376;

			this.numericGammaOne.Value = new decimal(new int[] { 10, 0, 0, 65536 });

			this.numericGammaOne.ValueChanged += new EventHandler(this.numericGammaOne_ValueChanged);

			// 

			// label4

			// 

			this.label4.AutoSize = true;

			this.label4.ForeColor = SystemColors.ControlDark;

			this.label4.Location = new Point(431, 12);

			this.label4.Name = "label4";

			this.label4.Size = new Size(110, 13);

			this.label4.TabIndex = 374;

			this.label4.Text = "Resulting HDR Image";

			// 

			// label3

			// 

			this.label3.AutoSize = true;

			this.label3.ForeColor = SystemColors.ControlDark;

			this.label3.Location = new Point(219, 12);

			this.label3.Name = "label3";

			this.label3.Size = new Size(89, 13);

			this.label3.TabIndex = 373;

			this.label3.Text = "Source Image #2";

			// 

			// label2

			// 

			this.label2.AutoSize = true;

			this.label2.ForeColor = SystemColors.ControlDark;

			this.label2.Location = new Point(12, 12);

			this.label2.Name = "label2";

			this.label2.Size = new Size(89, 13);

			this.label2.TabIndex = 372;

			this.label2.Text = "Source Image #1";

			// 

			// pictureBoxSource

			// 

			this.pictureBoxSource.BorderStyle = BorderStyle.Fixed3D;

			this.pictureBoxSource.Location = new Point(12, 33);

			this.pictureBoxSource.Name = "pictureBoxSource";

			this.pictureBoxSource.Size = new Size(191, 166);

			this.pictureBoxSource.SizeMode = PictureBoxSizeMode.Zoom;

			this.pictureBoxSource.TabIndex = 369;

			this.pictureBoxSource.TabStop = false;

			// 

			// labelReference

			// 

			this.labelReference.AutoSize = true;

			this.labelReference.ForeColor = SystemColors.ControlDark;

			this.labelReference.Location = new Point(12, 352);

			this.labelReference.Name = "labelReference";

			this.labelReference.Size = new Size(181, 13);

			this.labelReference.TabIndex = 368;

			this.labelReference.Text = "You have to select a second file first.";

			// 

			// labelStatus

			// 

			this.labelStatus.AutoSize = true;

			this.labelStatus.Location = new Point(78, 324);

			this.labelStatus.Name = "labelStatus";

			this.labelStatus.Size = new Size(48, 13);

			this.labelStatus.TabIndex = 367;

			this.labelStatus.Text = "No error.";

			// 

			// label8

			// 

			this.label8.AutoSize = true;

			this.label8.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);

			this.label8.Location = new Point(12, 324);

			this.label8.Name = "label8";

			this.label8.Size = new Size(40, 13);

			this.label8.TabIndex = 366;

			this.label8.Text = "Status:";

			// 

			// labelRef

			// 

			this.labelRef.AutoSize = true;

			this.labelRef.Location = new Point(12, 302);

			this.labelRef.Name = "labelRef";

			this.labelRef.Size = new Size(60, 13);

			this.labelRef.TabIndex = 365;

			this.labelRef.Text = "Reference:";

			// 

			// labelFileName

			// 

			this.labelFileName.AutoSize = true;

			this.labelFileName.Location = new Point(79, 302);

			this.labelFileName.Name = "labelFileName";

			this.labelFileName.Size = new Size(109, 13);

			this.labelFileName.TabIndex = 364;

			this.labelFileName.Text = "No filename selected.";

			// 

			// button1

			// 

			this.button1.Location = new Point(328, 205);

			this.button1.Name = "button1";

			this.button1.Size = new Size(85, 23);

			this.button1.TabIndex = 363;

			this.button1.Text = "Load Image...";

			this.button1.UseVisualStyleBackColor = true;

			this.button1.Click += new EventHandler(this.buttonSelectFile_Click);

			// 

			// pictureBoxReference

			// 

			this.pictureBoxReference.BorderStyle = BorderStyle.Fixed3D;

			this.pictureBoxReference.Location = new Point(222, 33);

			this.pictureBoxReference.Name = "pictureBoxReference";

			this.pictureBoxReference.Size = new Size(191, 166);

			this.pictureBoxReference.SizeMode = PictureBoxSizeMode.Zoom;

			this.pictureBoxReference.TabIndex = 362;

			this.pictureBoxReference.TabStop = false;

			// 

			// buttonCancel

			// 

			this.buttonCancel.Location = new Point(563, 340);

			this.buttonCancel.Name = "buttonCancel";

			this.buttonCancel.Size = new Size(62, 23);

			this.buttonCancel.TabIndex = 361;

			this.buttonCancel.Text = "Cancel";

			this.buttonCancel.UseVisualStyleBackColor = true;

			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

			// 

			// buttonOK

			// 

			this.buttonOK.Location = new Point(502, 340);

			this.buttonOK.Name = "buttonOK";

			this.buttonOK.Size = new Size(62, 23);

			this.buttonOK.TabIndex = 360;

			this.buttonOK.Text = "OK";

			this.buttonOK.UseVisualStyleBackColor = true;

			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

			// 

			// pictureBoxPreview

			// 

			this.pictureBoxPreview.BorderStyle = BorderStyle.Fixed3D;

			this.pictureBoxPreview.Location = new Point(434, 33);

			this.pictureBoxPreview.Name = "pictureBoxPreview";

			this.pictureBoxPreview.Size = new Size(191, 166);

			this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;

			this.pictureBoxPreview.TabIndex = 359;

			this.pictureBoxPreview.TabStop = false;

			// 

			// openFileDialog

			// 

			this.openFileDialog.DefaultExt = "none";

			this.openFileDialog.Filter = "All Files|*.*";

			// 

			// label1

			// 

			this.label1.AutoSize = true;

			this.label1.Location = new Point(219, 257);

			this.label1.Name = "label1";

			this.label1.Size = new Size(78, 13);

			this.label1.TabIndex = 379;

			this.label1.Text = "Gamma Adjust:";

			// 

			// numericGammaTwo

			// 

			this.numericGammaTwo.DecimalPlaces = 2;

			this.numericGammaTwo.Increment = new decimal(new int[] { 1, 0, 0, 65536 });

			this.numericGammaTwo.Location = new Point(298, 255);

			this.numericGammaTwo.Maximum = new decimal(new int[] { 4, 0, 0, 0 });

			this.numericGammaTwo.Name = "numericGammaTwo";

			this.numericGammaTwo.Size = new Size(43, 20);

			this.numericGammaTwo.TabIndex = 378;

			this.numericGammaTwo.Value = new decimal(new int[] { 10, 0, 0, 65536 });

			this.numericGammaTwo.ValueChanged += new EventHandler(this.numericGammaTwo_ValueChanged);

			// 

			// checkBoxApplyGammaOne

			// 

			this.checkBoxApplyGammaOne.AutoSize = true;

			this.checkBoxApplyGammaOne.Location = new Point(15, 237);

			this.checkBoxApplyGammaOne.Name = "checkBoxApplyGammaOne";

			this.checkBoxApplyGammaOne.Size = new Size(91, 17);

			this.checkBoxApplyGammaOne.TabIndex = 380;

			this.checkBoxApplyGammaOne.Text = "Apply Gamma";

			this.checkBoxApplyGammaOne.UseVisualStyleBackColor = true;

			this.checkBoxApplyGammaOne.CheckedChanged += new EventHandler(this.checkBoxApplyGamma_CheckedChanged);

			// 

			// checkBoxApplyGammaTwo

			// 

			this.checkBoxApplyGammaTwo.AutoSize = true;

			this.checkBoxApplyGammaTwo.Location = new Point(222, 237);

			this.checkBoxApplyGammaTwo.Name = "checkBoxApplyGammaTwo";

			this.checkBoxApplyGammaTwo.Size = new Size(91, 17);

			this.checkBoxApplyGammaTwo.TabIndex = 381;

			this.checkBoxApplyGammaTwo.Text = "Apply Gamma";

			this.checkBoxApplyGammaTwo.UseVisualStyleBackColor = true;

			this.checkBoxApplyGammaTwo.CheckedChanged += new EventHandler(this.checkBoxApplyGamma_CheckedChanged);

			// 

			// label5

			// 

			this.label5.AutoSize = true;

			this.label5.Location = new Point(219, 278);

			this.label5.Name = "label5";

			this.label5.Size = new Size(76, 13);

			this.label5.TabIndex = 385;

			this.label5.Text = "Image Weight:";

			// 

			// numericWeightTwo

			// 

			this.numericWeightTwo.DecimalPlaces = 2;

			this.numericWeightTwo.Increment = new decimal(new int[] { 1, 0, 0, 65536 });

			this.numericWeightTwo.Location = new Point(298, 276);

			this.numericWeightTwo.Maximum = new decimal(new int[] { 20, 0, 0, 65536 });

			this.numericWeightTwo.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });

			this.numericWeightTwo.Name = "numericWeightTwo";

			this.numericWeightTwo.Size = new Size(43, 20);

			this.numericWeightTwo.TabIndex = 384;

			this.numericWeightTwo.Value = new decimal(new int[] { 10, 0, 0, 65536 });

			this.numericWeightTwo.ValueChanged += new EventHandler(this.numericWeight_ValueChanged);

			// 

			// label6

			// 

			this.label6.AutoSize = true;

			this.label6.Location = new Point(12, 278);

			this.label6.Name = "label6";

			this.label6.Size = new Size(76, 13);

			this.label6.TabIndex = 383;

			this.label6.Text = "Image Weight:";

			// 

			// numericWeightOne

			// 

			this.numericWeightOne.DecimalPlaces = 2;

			this.numericWeightOne.Increment = new decimal(new int[] { 1, 0, 0, 65536 });

			this.numericWeightOne.Location = new Point(91, 276);

			this.numericWeightOne.Maximum = new decimal(new int[] { 20, 0, 0, 65536 });

			this.numericWeightOne.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });

			this.numericWeightOne.Name = "numericWeightOne";

			this.numericWeightOne.Size = new Size(43, 20);

			this.numericWeightOne.TabIndex = 382;

			this.numericWeightOne.Value = new decimal(new int[] { 10, 0, 0, 65536 });

			this.numericWeightOne.ValueChanged += new EventHandler(this.numericWeight_ValueChanged);

			// 

			// DialogSVOHdrBlend

			// 

			this.AutoScaleDimensions = new SizeF(6f, 13f);

			this.AutoScaleMode = AutoScaleMode.Font;

			this.ClientSize = new Size(628, 368);

			this.Controls.Add(this.label5);

			this.Controls.Add(this.numericWeightTwo);

			this.Controls.Add(this.label6);

			this.Controls.Add(this.numericWeightOne);

			this.Controls.Add(this.checkBoxApplyGammaTwo);

			this.Controls.Add(this.checkBoxApplyGammaOne);

			this.Controls.Add(this.label1);

			this.Controls.Add(this.numericGammaTwo);

			this.Controls.Add(this.labelOpacity);

			this.Controls.Add(this.numericGammaOne);

			this.Controls.Add(this.label4);

			this.Controls.Add(this.label3);

			this.Controls.Add(this.label2);

			this.Controls.Add(this.pictureBoxSource);

			this.Controls.Add(this.labelReference);

			this.Controls.Add(this.labelStatus);

			this.Controls.Add(this.label8);

			this.Controls.Add(this.labelRef);

			this.Controls.Add(this.labelFileName);

			this.Controls.Add(this.button1);

			this.Controls.Add(this.pictureBoxReference);

			this.Controls.Add(this.buttonCancel);

			this.Controls.Add(this.buttonOK);

			this.Controls.Add(this.pictureBoxPreview);

			this.FormBorderStyle = FormBorderStyle.Fixed3D;

			this.Name = "DialogSVOHdrBlend";

			this.Text = "HDR Blending (Source1 + Source2 => Result)";

			((ISupportInitialize)this.numericGammaOne).EndInit();

			((ISupportInitialize)this.pictureBoxSource).EndInit();

			((ISupportInitialize)this.pictureBoxReference).EndInit();

			((ISupportInitialize)this.pictureBoxPreview).EndInit();

			((ISupportInitialize)this.numericGammaTwo).EndInit();

			((ISupportInitialize)this.numericWeightTwo).EndInit();

			((ISupportInitialize)this.numericWeightOne).EndInit();

			this.ResumeLayout(false);

			this.PerformLayout();

		}

		

		private unsafe void UpdateReference()

		{

			sbyte* loadname = null;

			// Nothing loads until a file has been picked, because initimg is set to 1 only in
			// buttonSelectFile_Click.
			if (this.initimg != 0)

			{

				// The previous buffer is freed and the field nulled before loading, so the freed
				// pointer is not left in _refgfxb.
				SV_GfxBuffer* refgfxb = this._refgfxb;

				if (refgfxb != null)

				{

					Module1.SVSUP_FreeGfxBuffer(refgfxb);

				}

				this._refgfxb = null;

				// The converted name is native memory. It is released with _freechar at the end,
				// whether or not the load succeeded.
				loadname = Module1._stringtochar(this._loadname);

				uint ret;

				if (loadname != null)

				{

					ret = this.LoadFile(loadname);

				}

				else

				{

					// A name that fails to convert is reported as a name error without attempting
					// a load.
					ret = SVError.SV_ERROR_NAME;

				}

				if (ret == 0u)

				{

					// The View is disposed right after its image is taken, and only the image is
					// kept for the picture box.
					View view = new View(this._refgfxb);

					Image image = view._img;

					view.Dispose();

					this.pictureBoxReference.Image = image;

					this.labelStatus.Text = "No error.";

				}

				else

				{

					// On failure, the library's error text is shown and the reference picture is
					// cleared.
					this.labelStatus.Text = "Error: " + Module1._chartostring(Module1.SVL_GetErrorString(ret));

					this.pictureBoxReference.Image = null;

				}

				if (loadname != null)

				{

					Module1._freechar(loadname);

				}

			}

		}

		

		private void buttonOK_Click(object sender, EventArgs e)

		{

			this._exit = 0;

			base.Close();

		}

		

		private void buttonCancel_Click(object sender, EventArgs e)

		{

			this._exit = 1;

			base.Close();

		}

		

		private void buttonSelectFile_Click(object sender, EventArgs e)

		{

			this.openFileDialog.InitialDirectory = this.loaddir;

			if (this.openFileDialog.ShowDialog() == DialogResult.OK)

			{

				string fileName = this.openFileDialog.FileName;

				this._loadname = fileName;

				this.labelFileName.Text = fileName;

				this.labelReference.Visible = false;

				// initimg must be set before UpdateReference, or that method returns without
				// loading anything.
				this.initimg = 1;

				this.UpdateReference();

				this.UpdatePreview();

			}

		}

		

		private void numericGammaOne_ValueChanged(object sender, EventArgs e)

		{

			this._gamma1 = (float)this.numericGammaOne.Value;

			this.UpdatePreview();

		}

		

		private void numericGammaTwo_ValueChanged(object sender, EventArgs e)

		{

			this._gamma2 = (float)this.numericGammaTwo.Value;

			this.UpdatePreview();

		}

		

		private void checkBoxApplyGamma_CheckedChanged(object sender, EventArgs e)

		{

			// Both checkboxes share this handler, so both flags are re-read whichever one changed.
			this._usegamma1 = (this.checkBoxApplyGammaOne.Checked ? 1 : 0);

			this._usegamma2 = (this.checkBoxApplyGammaTwo.Checked ? 1 : 0);

			this.UpdatePreview();

		}

		

		private void numericWeight_ValueChanged(object sender, EventArgs e)

		{

			// Both weight controls share this handler, so both weights are refreshed together.
			this._weight1 = (float)this.numericWeightOne.Value;

			this._weight2 = (float)this.numericWeightTwo.Value;

			this.UpdatePreview();

		}

		

		private void DisposeComponents()

		{

			IContainer container = this.components;

			if (container != null)

			{

				container.Dispose();

			}

		}

		

		public int _flag;

		

		public int _exit;

		

		public int _loadsel;

		

		public int _usegamma1;

		

		public int _usegamma2;

		

		public float _gamma1;

		

		public float _gamma2;

		

		public float _weight1;

		

		public float _weight2;

		

		public string _loadname;

		

		public string progdir;

		

		public string loaddir;

		

		/// <summary>
		/// This native buffer is released through SVSUP_FreeGfxBuffer whenever a new reference file
		/// is loaded.
		/// </summary>
		public unsafe SV_GfxBuffer* _refgfxb;

		

		private unsafe SV_GfxBuffer* _gfxb;

		

		private unsafe SVClass* _SVClass2;

		

		private unsafe SVObject** svoRead;

		

		private unsafe SVObject** svoWrite;

		

		private unsafe SVObject* objr;

		

		private Image img;

		private int initimg;

		

		private OpenFileDialog openFileDialog;

		

		private Label label1;

		

		private NumericUpDown numericGammaTwo;

		

		private CheckBox checkBoxApplyGammaOne;

		

		private CheckBox checkBoxApplyGammaTwo;

		

		private Label label5;

		

		private NumericUpDown numericWeightTwo;

		

		private Label label6;

		

		private NumericUpDown numericWeightOne;

		

		private Label labelOpacity;

		

		private NumericUpDown numericGammaOne;

		

		private Label label4;

		

		private Label label3;

		

		private Label label2;

		

		private PictureBox pictureBoxSource;

		

		private Label labelReference;

		

		private Label labelStatus;

		

		private Label label8;

		

		private Label labelRef;

		

		private Label labelFileName;

		

		private Button button1;

		

		private PictureBox pictureBoxReference;

		

		private Button buttonCancel;

		

		private Button buttonOK;

		

		private PictureBox pictureBoxPreview;

		

		private Container components;

	}

}
