/*
 * Lets the user choose which of eight layers, each stored as a temporary undo file, take part in a
 * merge and how each layer gets its alpha. Layer, opacity and alpha controls call UpdatePreview,
 * which calls NewDest, passes each checked, non-empty layer from 1 to 7 to the two-argument
 * UpdatePreview overload, and then calls ShowDest. UpdateLayerPreview loads one layer file into
 * _refgfxb, sets that layer's alpha checkboxes from the buffer's format, draws its thumbnail and
 * frees the buffer again. OK runs a last pass with _real at 1 and hands _dest to the caller
 * through _result. Cancel sets _exit to 1 and leaves _dest for Dispose to free.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
    //********************************************************************************
    // DialogLayerMerge
    //********************************************************************************

    public partial class DialogLayerMerge : Form
    {
        //********************************************************************************
        // DialogLayerMerge : vars
        //********************************************************************************

        public int _exit;
        /// <summary>
        /// Gets the buffer held in _dest when OK is pressed and is not touched on Cancel. _exit, 0
        /// after OK and 1 after Cancel, tells the caller which of the two happened.
        /// </summary>
        public unsafe SV_GfxBuffer* _result;

        public int _active;
        public int _rw, _rh; // requestedw/h
        public int _loadsel;
        public int _sourcealpha;
        public int _useralpha;
        public int _userblend;
        public int _real;
        public int _RW, _GW, _BW;
        /// <summary>
        /// Gate for the opacity and alpha handlers: while it is 0, which is the field's default,
        /// they return at once. The alpha handlers set it to 0 while they change the partner
        /// checkbox and then set it back to 1.
        /// </summary>
        private int initimg;

        public string _loadname;
	    public string progdir;
	    public string envdir;
	    public string loaddir;
        public string appdir;
	    public string tmpdir;

        private Image img;

        private unsafe SV_GfxBuffer* _gfxb;
        /// <summary>
        /// Read right after each LoadFile call. UpdateLayerPreview frees it and sets it back to
        /// null once the thumbnail is drawn, and LoadLayerFile sets it to null when a load fails or
        /// the slot is empty.
        /// </summary>
        private unsafe SV_GfxBuffer* _refgfxb;
        /// <summary>
        /// The form owns this until OK moves it to _result. Otherwise DisposeResources frees it.
        /// </summary>
        private unsafe SV_GfxBuffer* _dest;

	    private unsafe SVClass* _SVClass2;

        private unsafe SVObject** svoRead;
        private unsafe SVObject** svoWrite;

        /// <summary>
        /// Name part of each slot's temp file, indexed 0 to 7. A null entry marks an empty slot,
        /// which LoadLayerFile and UpdatePreview both skip. _n_count[i] minus one gives the numeric
        /// suffix of the same file name.
        /// </summary>
        private String[] _n_layer;
        private int[] _n_count;

        /// <summary>
        /// Opacity boxes, indexed 0 to 7 like the layer checkboxes. The designer sets their range
        /// to 0 through 255 and their start value to 127.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericTransparency0;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha0;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha0;
        private System.Windows.Forms.NumericUpDown numericTransparency1;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha1;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha1;
        private System.Windows.Forms.NumericUpDown numericTransparency2;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha2;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha2;
        private System.Windows.Forms.NumericUpDown numericTransparency3;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha3;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha3;
        private System.Windows.Forms.NumericUpDown numericTransparency4;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha4;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha4;
        private System.Windows.Forms.NumericUpDown numericTransparency5;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha5;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha5;
        private System.Windows.Forms.NumericUpDown numericTransparency6;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha6;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha6;
        private System.Windows.Forms.NumericUpDown numericTransparency7;
        private System.Windows.Forms.CheckBox checkBoxUserAlpha7;
        private System.Windows.Forms.CheckBox checkBoxSourceAlpha7;
        private unsafe SVObject* objr;
        private System.Windows.Forms.PictureBox pictureBox0;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        /// <summary>
        /// Any toggle reruns UpdatePreview. Layers 0 and 1 start checked and disabled, so the user
        /// cannot leave them out. The other six start checked and can be turned off.
        /// </summary>
        private System.Windows.Forms.CheckBox checkLayer0;
        private System.Windows.Forms.CheckBox checkLayer1;
        private System.Windows.Forms.CheckBox checkLayer2;
        private System.Windows.Forms.CheckBox checkLayer3;
        private System.Windows.Forms.CheckBox checkLayer4;
        private System.Windows.Forms.CheckBox checkLayer5;
        private System.Windows.Forms.CheckBox checkLayer6;
        private System.Windows.Forms.CheckBox checkLayer7;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.ComponentModel.Container components;

        //********************************************************************************
        // DialogLayerMerge : main
        //********************************************************************************

	    public DialogLayerMerge()
	    {
            // Only builds the controls. The layer arrays, the directories and initimg are not set
            // here.
            InitializeComponent();
	    }

        //********************************************************************************
        // DialogLayerMerge : DisposeResources
        //********************************************************************************

        unsafe private void DisposeResources()
        {
            if (_dest != null) { Module1.SVSUP_FreeGfxBuffer(_dest); }
		    _dest = null;
            // InitializeComponent never assigns components, so it is null unless it is set
            // elsewhere, and the check keeps this call from throwing.
            if (components != null) { components.Dispose(); }
        }
 
        //********************************************************************************
        // DialogLayerMerge : InitializeComponent
        //********************************************************************************
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.checkLayer0 = new System.Windows.Forms.CheckBox();
            this.checkLayer1 = new System.Windows.Forms.CheckBox();
            this.checkLayer2 = new System.Windows.Forms.CheckBox();
            this.checkLayer3 = new System.Windows.Forms.CheckBox();
            this.checkLayer4 = new System.Windows.Forms.CheckBox();
            this.checkLayer5 = new System.Windows.Forms.CheckBox();
            this.checkLayer6 = new System.Windows.Forms.CheckBox();
            this.checkLayer7 = new System.Windows.Forms.CheckBox();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericTransparency0 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha0 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha0 = new System.Windows.Forms.CheckBox();
            this.numericTransparency1 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha1 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha1 = new System.Windows.Forms.CheckBox();
            this.numericTransparency2 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha2 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha2 = new System.Windows.Forms.CheckBox();
            this.numericTransparency3 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha3 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha3 = new System.Windows.Forms.CheckBox();
            this.numericTransparency4 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha4 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha4 = new System.Windows.Forms.CheckBox();
            this.numericTransparency5 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha5 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha5 = new System.Windows.Forms.CheckBox();
            this.numericTransparency6 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha6 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha6 = new System.Windows.Forms.CheckBox();
            this.numericTransparency7 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUserAlpha7 = new System.Windows.Forms.CheckBox();
            this.checkBoxSourceAlpha7 = new System.Windows.Forms.CheckBox();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency7)).BeginInit();
            this.SuspendLayout();

            this.pictureBox0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox0.Location = new System.Drawing.Point(12, 12);
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.Size = new System.Drawing.Size(114, 94);
            this.pictureBox0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox0.TabIndex = 299;
            this.pictureBox0.TabStop = false;

            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(132, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(114, 94);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 300;
            this.pictureBox1.TabStop = false;

            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Location = new System.Drawing.Point(252, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(114, 94);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 301;
            this.pictureBox2.TabStop = false;

            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox3.Location = new System.Drawing.Point(372, 12);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(114, 94);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 302;
            this.pictureBox3.TabStop = false;

            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox4.Location = new System.Drawing.Point(12, 202);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(114, 94);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 303;
            this.pictureBox4.TabStop = false;

            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox5.Location = new System.Drawing.Point(132, 202);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(114, 94);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.TabIndex = 318;
            this.pictureBox5.TabStop = false;

            this.pictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox6.Location = new System.Drawing.Point(252, 202);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(114, 94);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabIndex = 320;
            this.pictureBox6.TabStop = false;

            this.pictureBox7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox7.Location = new System.Drawing.Point(372, 202);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(114, 94);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox7.TabIndex = 322;
            this.pictureBox7.TabStop = false;

            this.checkLayer0.AutoSize = true;
            this.checkLayer0.Checked = true;
            this.checkLayer0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer0.Enabled = false;
            this.checkLayer0.Location = new System.Drawing.Point(12, 112);
            this.checkLayer0.Name = "checkLayer0";
            this.checkLayer0.Size = new System.Drawing.Size(61, 17);
            this.checkLayer0.TabIndex = 324;
            this.checkLayer0.Text = "Layer 0";
            this.checkLayer0.UseVisualStyleBackColor = true;
            this.checkLayer0.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer1.AutoSize = true;
            this.checkLayer1.Checked = true;
            this.checkLayer1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer1.Enabled = false;
            this.checkLayer1.Location = new System.Drawing.Point(132, 113);
            this.checkLayer1.Name = "checkLayer1";
            this.checkLayer1.Size = new System.Drawing.Size(61, 17);
            this.checkLayer1.TabIndex = 325;
            this.checkLayer1.Text = "Layer 1";
            this.checkLayer1.UseVisualStyleBackColor = true;
            this.checkLayer1.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer2.AutoSize = true;
            this.checkLayer2.Checked = true;
            this.checkLayer2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer2.Location = new System.Drawing.Point(252, 112);
            this.checkLayer2.Name = "checkLayer2";
            this.checkLayer2.Size = new System.Drawing.Size(61, 17);
            this.checkLayer2.TabIndex = 326;
            this.checkLayer2.Text = "Layer 2";
            this.checkLayer2.UseVisualStyleBackColor = true;
            this.checkLayer2.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer3.AutoSize = true;
            this.checkLayer3.Checked = true;
            this.checkLayer3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer3.Location = new System.Drawing.Point(372, 112);
            this.checkLayer3.Name = "checkLayer3";
            this.checkLayer3.Size = new System.Drawing.Size(61, 17);
            this.checkLayer3.TabIndex = 327;
            this.checkLayer3.Text = "Layer 3";
            this.checkLayer3.UseVisualStyleBackColor = true;
            this.checkLayer3.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer4.AutoSize = true;
            this.checkLayer4.Checked = true;
            this.checkLayer4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer4.Location = new System.Drawing.Point(12, 302);
            this.checkLayer4.Name = "checkLayer4";
            this.checkLayer4.Size = new System.Drawing.Size(61, 17);
            this.checkLayer4.TabIndex = 328;
            this.checkLayer4.Text = "Layer 4";
            this.checkLayer4.UseVisualStyleBackColor = true;
            this.checkLayer4.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer5.AutoSize = true;
            this.checkLayer5.Checked = true;
            this.checkLayer5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer5.Location = new System.Drawing.Point(132, 302);
            this.checkLayer5.Name = "checkLayer5";
            this.checkLayer5.Size = new System.Drawing.Size(61, 17);
            this.checkLayer5.TabIndex = 329;
            this.checkLayer5.Text = "Layer 5";
            this.checkLayer5.UseVisualStyleBackColor = true;
            this.checkLayer5.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer6.AutoSize = true;
            this.checkLayer6.Checked = true;
            this.checkLayer6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer6.Location = new System.Drawing.Point(252, 302);
            this.checkLayer6.Name = "checkLayer6";
            this.checkLayer6.Size = new System.Drawing.Size(61, 17);
            this.checkLayer6.TabIndex = 330;
            this.checkLayer6.Text = "Layer 6";
            this.checkLayer6.UseVisualStyleBackColor = true;
            this.checkLayer6.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.checkLayer7.AutoSize = true;
            this.checkLayer7.Checked = true;
            this.checkLayer7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLayer7.Location = new System.Drawing.Point(372, 302);
            this.checkLayer7.Name = "checkLayer7";
            this.checkLayer7.Size = new System.Drawing.Size(61, 17);
            this.checkLayer7.TabIndex = 331;
            this.checkLayer7.Text = "Layer 7";
            this.checkLayer7.UseVisualStyleBackColor = true;
            this.checkLayer7.CheckedChanged += new System.EventHandler(checkLayer_CheckedChanged);

            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxPreview.Location = new System.Drawing.Point(492, 12);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(259, 218);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPreview.TabIndex = 332;
            this.pictureBoxPreview.TabStop = false;
            
            this.buttonOK.Location = new System.Drawing.Point(622, 392);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 23);
            this.buttonOK.TabIndex = 336;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            this.buttonCancel.Location = new System.Drawing.Point(686, 392);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 23);
            this.buttonCancel.TabIndex = 335;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(75, 397);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(48, 13);
            this.labelStatus.TabIndex = 364;
            this.labelStatus.Text = "No error.";
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(9, 397);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 363;
            this.label8.Text = "Status:";
            
            this.numericTransparency0.Location = new System.Drawing.Point(31, 175);
            this.numericTransparency0.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency0.Name = "numericTransparency0";
            this.numericTransparency0.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency0.TabIndex = 367;
            this.numericTransparency0.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency0.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha0.AutoSize = true;
            this.checkBoxUserAlpha0.Location = new System.Drawing.Point(12, 158);
            this.checkBoxUserAlpha0.Name = "checkBoxUserAlpha0";
            this.checkBoxUserAlpha0.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha0.TabIndex = 366;
            this.checkBoxUserAlpha0.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha0.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha0.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);
           
            this.checkBoxSourceAlpha0.AutoSize = true;
            this.checkBoxSourceAlpha0.Checked = true;
            this.checkBoxSourceAlpha0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha0.Location = new System.Drawing.Point(12, 135);
            this.checkBoxSourceAlpha0.Name = "checkBoxSourceAlpha0";
            this.checkBoxSourceAlpha0.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha0.TabIndex = 365;
            this.checkBoxSourceAlpha0.Text = "Alpha from Source";
            this.checkBoxSourceAlpha0.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha0.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
           
            this.numericTransparency1.Location = new System.Drawing.Point(151, 175);
            this.numericTransparency1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency1.Name = "numericTransparency1";
            this.numericTransparency1.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency1.TabIndex = 370;
            this.numericTransparency1.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency1.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha1.AutoSize = true;
            this.checkBoxUserAlpha1.Location = new System.Drawing.Point(132, 158);
            this.checkBoxUserAlpha1.Name = "checkBoxUserAlpha1";
            this.checkBoxUserAlpha1.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha1.TabIndex = 369;
            this.checkBoxUserAlpha1.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha1.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha1.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);

            this.checkBoxSourceAlpha1.AutoSize = true;
            this.checkBoxSourceAlpha1.Checked = true;
            this.checkBoxSourceAlpha1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha1.Location = new System.Drawing.Point(132, 135);
            this.checkBoxSourceAlpha1.Name = "checkBoxSourceAlpha1";
            this.checkBoxSourceAlpha1.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha1.TabIndex = 368;
            this.checkBoxSourceAlpha1.Text = "Alpha from Source";
            this.checkBoxSourceAlpha1.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha1.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
            
            this.numericTransparency2.Location = new System.Drawing.Point(271, 175);
            this.numericTransparency2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency2.Name = "numericTransparency2";
            this.numericTransparency2.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency2.TabIndex = 373;
            this.numericTransparency2.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency2.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha2.AutoSize = true;
            this.checkBoxUserAlpha2.Location = new System.Drawing.Point(252, 158);
            this.checkBoxUserAlpha2.Name = "checkBoxUserAlpha2";
            this.checkBoxUserAlpha2.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha2.TabIndex = 372;
            this.checkBoxUserAlpha2.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha2.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha2.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);

            this.checkBoxSourceAlpha2.AutoSize = true;
            this.checkBoxSourceAlpha2.Checked = true;
            this.checkBoxSourceAlpha2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha2.Location = new System.Drawing.Point(252, 135);
            this.checkBoxSourceAlpha2.Name = "checkBoxSourceAlpha2";
            this.checkBoxSourceAlpha2.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha2.TabIndex = 371;
            this.checkBoxSourceAlpha2.Text = "Alpha from Source";
            this.checkBoxSourceAlpha2.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha2.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
            
            this.numericTransparency3.Location = new System.Drawing.Point(391, 175);
            this.numericTransparency3.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency3.Name = "numericTransparency3";
            this.numericTransparency3.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency3.TabIndex = 376;
            this.numericTransparency3.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency3.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha3.AutoSize = true;
            this.checkBoxUserAlpha3.Location = new System.Drawing.Point(372, 158);
            this.checkBoxUserAlpha3.Name = "checkBoxUserAlpha3";
            this.checkBoxUserAlpha3.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha3.TabIndex = 375;
            this.checkBoxUserAlpha3.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha3.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha3.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);

            this.checkBoxSourceAlpha3.AutoSize = true;
            this.checkBoxSourceAlpha3.Checked = true;
            this.checkBoxSourceAlpha3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha3.Location = new System.Drawing.Point(372, 135);
            this.checkBoxSourceAlpha3.Name = "checkBoxSourceAlpha3";
            this.checkBoxSourceAlpha3.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha3.TabIndex = 374;
            this.checkBoxSourceAlpha3.Text = "Alpha from Source";
            this.checkBoxSourceAlpha3.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha3.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
           
            this.numericTransparency4.Location = new System.Drawing.Point(31, 365);
            this.numericTransparency4.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency4.Name = "numericTransparency4";
            this.numericTransparency4.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency4.TabIndex = 379;
            this.numericTransparency4.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency4.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha4.AutoSize = true;
            this.checkBoxUserAlpha4.Location = new System.Drawing.Point(12, 348);
            this.checkBoxUserAlpha4.Name = "checkBoxUserAlpha4";
            this.checkBoxUserAlpha4.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha4.TabIndex = 378;
            this.checkBoxUserAlpha4.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha4.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha4.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);
            
            this.checkBoxSourceAlpha4.AutoSize = true;
            this.checkBoxSourceAlpha4.Checked = true;
            this.checkBoxSourceAlpha4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha4.Location = new System.Drawing.Point(12, 325);
            this.checkBoxSourceAlpha4.Name = "checkBoxSourceAlpha4";
            this.checkBoxSourceAlpha4.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha4.TabIndex = 377;
            this.checkBoxSourceAlpha4.Text = "Alpha from Source";
            this.checkBoxSourceAlpha4.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha4.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
            
            this.numericTransparency5.Location = new System.Drawing.Point(151, 365);
            this.numericTransparency5.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency5.Name = "numericTransparency5";
            this.numericTransparency5.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency5.TabIndex = 382;
            this.numericTransparency5.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency5.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha5.AutoSize = true;
            this.checkBoxUserAlpha5.Location = new System.Drawing.Point(132, 348);
            this.checkBoxUserAlpha5.Name = "checkBoxUserAlpha5";
            this.checkBoxUserAlpha5.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha5.TabIndex = 381;
            this.checkBoxUserAlpha5.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha5.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha5.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);

            this.checkBoxSourceAlpha5.AutoSize = true;
            this.checkBoxSourceAlpha5.Checked = true;
            this.checkBoxSourceAlpha5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha5.Location = new System.Drawing.Point(132, 325);
            this.checkBoxSourceAlpha5.Name = "checkBoxSourceAlpha5";
            this.checkBoxSourceAlpha5.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha5.TabIndex = 380;
            this.checkBoxSourceAlpha5.Text = "Alpha from Source";
            this.checkBoxSourceAlpha5.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha5.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
            
            this.numericTransparency6.Location = new System.Drawing.Point(270, 365);
            this.numericTransparency6.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency6.Name = "numericTransparency6";
            this.numericTransparency6.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency6.TabIndex = 385;
            this.numericTransparency6.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency6.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
           
            this.checkBoxUserAlpha6.AutoSize = true;
            this.checkBoxUserAlpha6.Location = new System.Drawing.Point(251, 348);
            this.checkBoxUserAlpha6.Name = "checkBoxUserAlpha6";
            this.checkBoxUserAlpha6.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha6.TabIndex = 384;
            this.checkBoxUserAlpha6.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha6.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha6.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);

            this.checkBoxSourceAlpha6.AutoSize = true;
            this.checkBoxSourceAlpha6.Checked = true;
            this.checkBoxSourceAlpha6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha6.Location = new System.Drawing.Point(251, 325);
            this.checkBoxSourceAlpha6.Name = "checkBoxSourceAlpha6";
            this.checkBoxSourceAlpha6.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha6.TabIndex = 383;
            this.checkBoxSourceAlpha6.Text = "Alpha from Source";
            this.checkBoxSourceAlpha6.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha6.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
           
            this.numericTransparency7.Location = new System.Drawing.Point(391, 365);
            this.numericTransparency7.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTransparency7.Name = "numericTransparency7";
            this.numericTransparency7.Size = new System.Drawing.Size(40, 20);
            this.numericTransparency7.TabIndex = 388;
            this.numericTransparency7.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericTransparency7.ValueChanged += new System.EventHandler(numericTransparency_ValueChanged);
            
            this.checkBoxUserAlpha7.AutoSize = true;
            this.checkBoxUserAlpha7.Location = new System.Drawing.Point(372, 348);
            this.checkBoxUserAlpha7.Name = "checkBoxUserAlpha7";
            this.checkBoxUserAlpha7.Size = new System.Drawing.Size(93, 17);
            this.checkBoxUserAlpha7.TabIndex = 387;
            this.checkBoxUserAlpha7.Text = "Fixed Opacity:";
            this.checkBoxUserAlpha7.UseVisualStyleBackColor = true;
            this.checkBoxUserAlpha7.CheckedChanged += new System.EventHandler(checkBoxUserAlpha_CheckedChanged);

            this.checkBoxSourceAlpha7.AutoSize = true;
            this.checkBoxSourceAlpha7.Checked = true;
            this.checkBoxSourceAlpha7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSourceAlpha7.Location = new System.Drawing.Point(372, 325);
            this.checkBoxSourceAlpha7.Name = "checkBoxSourceAlpha7";
            this.checkBoxSourceAlpha7.Size = new System.Drawing.Size(113, 17);
            this.checkBoxSourceAlpha7.TabIndex = 386;
            this.checkBoxSourceAlpha7.Text = "Alpha from Source";
            this.checkBoxSourceAlpha7.UseVisualStyleBackColor = true;
            this.checkBoxSourceAlpha7.CheckedChanged += new System.EventHandler(checkBoxSourceAlpha_CheckedChanged);
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            
            this.ClientSize = new System.Drawing.Size(758, 417);
            this.Controls.Add(this.numericTransparency7);
            this.Controls.Add(this.checkBoxUserAlpha7);
            this.Controls.Add(this.checkBoxSourceAlpha7);
            this.Controls.Add(this.numericTransparency6);
            this.Controls.Add(this.checkBoxUserAlpha6);
            this.Controls.Add(this.checkBoxSourceAlpha6);
            this.Controls.Add(this.numericTransparency5);
            this.Controls.Add(this.checkBoxUserAlpha5);
            this.Controls.Add(this.checkBoxSourceAlpha5);
            this.Controls.Add(this.numericTransparency4);
            this.Controls.Add(this.checkBoxUserAlpha4);
            this.Controls.Add(this.checkBoxSourceAlpha4);
            this.Controls.Add(this.numericTransparency3);
            this.Controls.Add(this.checkBoxUserAlpha3);
            this.Controls.Add(this.checkBoxSourceAlpha3);
            this.Controls.Add(this.numericTransparency2);
            this.Controls.Add(this.checkBoxUserAlpha2);
            this.Controls.Add(this.checkBoxSourceAlpha2);
            this.Controls.Add(this.numericTransparency1);
            this.Controls.Add(this.checkBoxUserAlpha1);
            this.Controls.Add(this.checkBoxSourceAlpha1);
            this.Controls.Add(this.numericTransparency0);
            this.Controls.Add(this.checkBoxUserAlpha0);
            this.Controls.Add(this.checkBoxSourceAlpha0);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.checkLayer7);
            this.Controls.Add(this.checkLayer6);
            this.Controls.Add(this.checkLayer5);
            this.Controls.Add(this.checkLayer4);
            this.Controls.Add(this.checkLayer3);
            this.Controls.Add(this.checkLayer2);
            this.Controls.Add(this.checkLayer1);
            this.Controls.Add(this.checkLayer0);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogLayerMerge";
            this.Text = "Layer Merge";

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTransparency7)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Loads slot i from tmpdir + "undo" + _n_layer[i] + "_" + (_n_count[i] - 1) + ".tmp". For
        /// example, a layer name of "3" with a count of 5 gives the file name undo3_4.tmp. A
        /// LoadFile result of 0 counts as success, and on success _refgfxb is left as it is and not
        /// freed here.
        /// </summary>
        unsafe private void LoadLayerFile(int i)
        {
            if (_n_layer[i] != null)
            {
                int goodload;
                sbyte* c_name = Module1._stringtochar(tmpdir + "undo" + _n_layer[i] + "_" + (_n_count[i] - 1) + ".tmp");
                if ((c_name != null) && (LoadFile(c_name) == 0)) { goodload = 1; } else { goodload = 0; }
                if (c_name != null) { Module1._freechar(c_name); }
                // A failed name conversion, a failed load and an empty slot all leave _refgfxb
                // null, so callers can test it directly.
                if (goodload == 0) { _refgfxb = null; }
            }
            else { _refgfxb = null; }
        }

        /// <summary>
        /// Loads the file at loadname, adjusts slot i's pair of alpha checkboxes to the buffer's
        /// format, shows the buffer in picture box i and then frees it. i must be 0 to 7, because
        /// the switch picks a picture box only for those values.
        /// </summary>
        unsafe private void UpdateLayerPreview(String loadname, int i)
        {
            SV_GfxBuffer* gfxb;

            PictureBox pictureboxDest = null;

            switch (i)
            {
                case 0: pictureboxDest = pictureBox0; break;
                case 1: pictureboxDest = pictureBox1; break;
                case 2: pictureboxDest = pictureBox2; break;
                case 3: pictureboxDest = pictureBox3; break;
                case 4: pictureboxDest = pictureBox4; break;
                case 5: pictureboxDest = pictureBox5; break;
                case 6: pictureboxDest = pictureBox6; break;
                case 7: pictureboxDest = pictureBox7; break;
            }

            sbyte* c_name = Module1._stringtochar(loadname);

            SV_GfxBuffer* refgfxb;
            uint err;
            // A failed name conversion is reported as SV_ERROR_NAME. The error branch then shows
            // the text SVL_GetErrorString gives for it.
            if (c_name != null) { err = LoadFile(c_name); } else { err = SVError.SV_ERROR_NAME; }
            refgfxb = _refgfxb;
            // A result is shown only when err is 0 and a buffer is present. Otherwise the status
            // label shows the error text and the thumbnail is cleared.
            if ((refgfxb != null) && (err == 0))
            {
                // The layer is forced to fixed opacity, with both choices locked, when it has at
                // most 2 channels or its alpha-plane bit (special & 2) is clear. Checked is set
                // after Enabled is cleared, so the user cannot switch back.
                if ((!(refgfxb->channels > 2u)) || ((refgfxb->special & 2) == 0))
                {
                    // Each switch in this block changes only slot i's control. Setting Checked
                    // raises the matching CheckedChanged handler, which acts only when initimg is
                    // 1.
                    switch (i)
                    {
                        case 0: checkBoxSourceAlpha0.Enabled = false; break;
                        case 1: checkBoxSourceAlpha1.Enabled = false; break;
                        case 2: checkBoxSourceAlpha2.Enabled = false; break;
                        case 3: checkBoxSourceAlpha3.Enabled = false; break;
                        case 4: checkBoxSourceAlpha4.Enabled = false; break;
                        case 5: checkBoxSourceAlpha5.Enabled = false; break;
                        case 6: checkBoxSourceAlpha6.Enabled = false; break;
                        case 7: checkBoxSourceAlpha7.Enabled = false; break;
                    }
                    switch (i)
                    {
                        case 0: checkBoxUserAlpha0.Enabled = false; break;
                        case 1: checkBoxUserAlpha1.Enabled = false; break;
                        case 2: checkBoxUserAlpha2.Enabled = false; break;
                        case 3: checkBoxUserAlpha3.Enabled = false; break;
                        case 4: checkBoxUserAlpha4.Enabled = false; break;
                        case 5: checkBoxUserAlpha5.Enabled = false; break;
                        case 6: checkBoxUserAlpha6.Enabled = false; break;
                        case 7: checkBoxUserAlpha7.Enabled = false; break;
                    }
                    switch (i)
                    {
                        case 0: checkBoxUserAlpha0.Checked = true; break;
                        case 1: checkBoxUserAlpha1.Checked = true; break;
                        case 2: checkBoxUserAlpha2.Checked = true; break;
                        case 3: checkBoxUserAlpha3.Checked = true; break;
                        case 4: checkBoxUserAlpha4.Checked = true; break;
                        case 5: checkBoxUserAlpha5.Checked = true; break;
                        case 6: checkBoxUserAlpha6.Checked = true; break;
                        case 7: checkBoxUserAlpha7.Checked = true; break;
                    }
                    switch (i)
                    {
                        case 0: checkBoxSourceAlpha0.Checked = false; break;
                        case 1: checkBoxSourceAlpha1.Checked = false; break;
                        case 2: checkBoxSourceAlpha2.Checked = false; break;
                        case 3: checkBoxSourceAlpha3.Checked = false; break;
                        case 4: checkBoxSourceAlpha4.Checked = false; break;
                        case 5: checkBoxSourceAlpha5.Checked = false; break;
                        case 6: checkBoxSourceAlpha6.Checked = false; break;
                        case 7: checkBoxSourceAlpha7.Checked = false; break;
                    }
                }
                refgfxb = _refgfxb;
                // The layer switches back to source alpha only when it has more than 8 bits per
                // pixel and the channel and alpha-plane tests both pass. This runs after the block
                // above, so it wins when both apply.
                if ((refgfxb->bits > 8u) && ((refgfxb->channels > 2u) && ((refgfxb->special & 2) != 0)))
                {
                    // Example: a buffer with bits 32, channels 4 and special 2 lands here and gets
                    // source alpha. The same buffer with bits 8 matches neither block, so its
                    // checkboxes keep their current state.
                    switch (i)
                    {
                        case 0: checkBoxUserAlpha0.Checked = false; break;
                        case 1: checkBoxUserAlpha1.Checked = false; break;
                        case 2: checkBoxUserAlpha2.Checked = false; break;
                        case 3: checkBoxUserAlpha3.Checked = false; break;
                        case 4: checkBoxUserAlpha4.Checked = false; break;
                        case 5: checkBoxUserAlpha5.Checked = false; break;
                        case 6: checkBoxUserAlpha6.Checked = false; break;
                        case 7: checkBoxUserAlpha7.Checked = false; break;
                    }
                    switch (i)
                    {
                        case 0: checkBoxSourceAlpha0.Checked = true; break;
                        case 1: checkBoxSourceAlpha1.Checked = true; break;
                        case 2: checkBoxSourceAlpha2.Checked = true; break;
                        case 3: checkBoxSourceAlpha3.Checked = true; break;
                        case 4: checkBoxSourceAlpha4.Checked = true; break;
                        case 5: checkBoxSourceAlpha5.Checked = true; break;
                        case 6: checkBoxSourceAlpha6.Checked = true; break;
                        case 7: checkBoxSourceAlpha7.Checked = true; break;
                    }
                }
                if (_refgfxb != null)
                {
                    // The Image is taken out of the View before the View is disposed, and it stays
                    // on the picture box.
                    View vi = new View(_refgfxb);
                    Image image = vi._img;
                    vi.Dispose();
                    pictureboxDest.Image = image;
                    labelStatus.Text = "No error.";
                }
                gfxb = _refgfxb;
                // The buffer is freed right after drawing, so _refgfxb is null again before the
                // next load.
                if (gfxb != null) { Module1.SVSUP_FreeGfxBuffer(gfxb); _refgfxb = null; }
            }
            else
            {
                labelStatus.Text = "Error: " + Module1._chartostring(Module1.SVL_GetErrorString(err));
                pictureboxDest.Image = null;
            }
            // The native name string is freed on the success path and the error path.
            if (c_name != null) { Module1._freechar(c_name); }
        }

        /// <summary>
        /// Rebuilds the preview from the current control state. Slot 0 is never passed to the
        /// overload. Slot i goes in as index i - 1, so layer 1 is passed as 0 and layer 7 as 6.
        /// </summary>
        private void UpdatePreview()
        {
            {
                int i;

                // Every pass starts again from the foreground.
                NewDest();

                for (i = 1; i < 8; i++)
                {
                    switch (i)
                    {
                        // The loop starts at 1, so case 0 is never reached.
                        case 0: if (!checkLayer0.Checked) continue; break;
                        case 1: if (!checkLayer1.Checked) continue; break;
                        case 2: if (!checkLayer2.Checked) continue; break;
                        case 3: if (!checkLayer3.Checked) continue; break;
                        case 4: if (!checkLayer4.Checked) continue; break;
                        case 5: if (!checkLayer5.Checked) continue; break;
                        case 6: if (!checkLayer6.Checked) continue; break;
                        case 7: if (!checkLayer7.Checked) continue; break;
                    }
                    if (_n_layer[i] != null)
                    {
                        // Uses the same file naming as LoadLayerFile, which picks the newest undo
                        // step for the slot.
                        String loadname = tmpdir + "undo" + _n_layer[i] + "_" + (_n_count[i] - 1) + ".tmp";
                        this.UpdatePreview((i - 1), loadname);
                    }
                }
                // ShowDest runs once, after every selected layer has been passed in.
                ShowDest();
            }
        }

	    private void checkLayer_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no initimg gate, so it rebuilds the preview
            // even while initimg is 0.
            UpdatePreview();
        }

	    private void numericTransparency_ValueChanged(object sender, EventArgs e)
	    {
            // Value changes made while initimg is 0 do not rerun the preview.
            if (initimg == 0) { return; }

            UpdatePreview();
	    }

	    private void checkBoxUserAlpha_CheckedChanged(object sender, EventArgs e)
	    {
            if (initimg == 0) { return; }
            // With the gate dropped first, the partner checkbox's CheckedChanged, raised by the
            // assignment below, returns at once instead of flipping this box back and rebuilding.
            initimg = 0;

            CheckBox cb = (CheckBox)sender;
            // Checking fixed opacity clears "Alpha from Source" and unchecking it sets it again,
            // so exactly one of the pair stays checked.
            // Only the pair whose fixed opacity box raised the event is changed. The other seven
            // are left alone.
            for (int i = 0; i < 8; i++)
            {
                switch (i)
                {
                    case 0:
                        if (checkBoxUserAlpha0 == cb)
                        {
                            checkBoxSourceAlpha0.Checked = !cb.Checked;
                        }
                        break;
                    case 1:
                        if (checkBoxUserAlpha1 == cb)
                        {
                            checkBoxSourceAlpha1.Checked = !cb.Checked;
                        }
                        break;
                    case 2:
                        if (checkBoxUserAlpha2 == cb)
                        {
                            checkBoxSourceAlpha2.Checked = !cb.Checked;
                        }
                        break;
                    case 3:
                        if (checkBoxUserAlpha3 == cb)
                        {
                            checkBoxSourceAlpha3.Checked = !cb.Checked;
                        }
                        break;
                    case 4:
                        if (checkBoxUserAlpha4 == cb)
                        {
                            checkBoxSourceAlpha4.Checked = !cb.Checked;
                        }
                        break;
                    case 5:
                        if (checkBoxUserAlpha5 == cb)
                        {
                            checkBoxSourceAlpha5.Checked = !cb.Checked;
                        }
                        break;
                    case 6:
                        if (checkBoxUserAlpha6 == cb)
                        {
                            checkBoxSourceAlpha6.Checked = !cb.Checked;
                        }
                        break;
                    case 7:
                        if (checkBoxUserAlpha7 == cb)
                        {
                            checkBoxSourceAlpha7.Checked = !cb.Checked;
                        }
                        break;
                }
            }
	        // The gate is restored before the single rebuild, so one click triggers exactly one
	        // UpdatePreview from here.
	        initimg = 1;

            UpdatePreview();
	    }

	    private void checkBoxSourceAlpha_CheckedChanged(object sender, EventArgs e)
	    {
            if (initimg == 0) { return; }
            // Dropped for the same reason as in the fixed opacity handler: the assignment below
            // raises the partner's handler, and that handler must return without acting.
            initimg = 0;

            CheckBox cb = (CheckBox)sender;
            // This mirrors the fixed opacity handler: checking source alpha clears fixed opacity
            // and unchecking it sets it.
            // Only the pair whose source alpha box raised the event is changed.
            for (int i = 0; i < 8; i++)
            {
                switch (i)
                {
                    case 0:
                        if (checkBoxSourceAlpha0 == cb)
                        {
                            checkBoxUserAlpha0.Checked = !cb.Checked;
                        }
                        break;
                    case 1:
                        if (checkBoxSourceAlpha1 == cb)
                        {
                            checkBoxUserAlpha1.Checked = !cb.Checked;
                        }
                        break;
                    case 2:
                        if (checkBoxSourceAlpha2 == cb)
                        {
                            checkBoxUserAlpha2.Checked = !cb.Checked;
                        }
                        break;
                    case 3:
                        if (checkBoxSourceAlpha3 == cb)
                        {
                            checkBoxUserAlpha3.Checked = !cb.Checked;
                        }
                        break;
                    case 4:
                        if (checkBoxSourceAlpha4 == cb)
                        {
                            checkBoxUserAlpha4.Checked = !cb.Checked;
                        }
                        break;
                    case 5:
                        if (checkBoxSourceAlpha5 == cb)
                        {
                            checkBoxUserAlpha5.Checked = !cb.Checked;
                        }
                        break;
                    case 6:
                        if (checkBoxSourceAlpha6 == cb)
                        {
                            checkBoxUserAlpha6.Checked = !cb.Checked;
                        }
                        break;
                    case 7:
                        if (checkBoxSourceAlpha7 == cb)
                        {
                            checkBoxUserAlpha7.Checked = !cb.Checked;
                        }
                        break;
                }
            }
	        // Restored before the rebuild, so one click rebuilds the preview once.
	        initimg = 1;

            UpdatePreview();
	    }

	    unsafe private void buttonOK_Click(object sender, EventArgs e)
        {
            // _real is set to 1 before the last pass, so that pass runs with it at 1. It is not
            // reset afterwards.
            _real = 1;
            // This last rebuild makes _dest match the controls as they stand when OK is pressed.
            UpdatePreview();

            // The merged buffer is handed to the caller through _result. _dest is cleared right
            // after, so DisposeResources does not free a buffer the caller now owns.
            _result = _dest;
            _dest = null;
            // _exit of 0 tells the caller that _result holds the merged buffer.
            _exit = 0;
            this.Close();
        }

        //********************************************************************************
        // DialogLayerMerge : buttonCancel_Click
        //********************************************************************************

	    private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves _result unchanged and _dest still owned by the form, so
            // DisposeResources frees it.
            _exit = 1;
            this.Close();
        }

        //********************************************************************************
        // DialogLayerMerge DIALOG : dispose
        //********************************************************************************

	    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	    {
	            // Only the disposing path frees _dest and components. The finally makes sure
	            // base.Dispose(true) still runs when DisposeResources throws.
	            if (disposing)
	            {
	                try { this.DisposeResources(); } finally { base.Dispose(true); }
	            }
	            else
	            {
	                base.Dispose(false);
	            }
	    }
	}
}
