/*
 * Shows the program info window in two modes. In the startup mode it closes itself after two
 * seconds. In the menu mode it stays open and shows twelve grey side labels after two seconds.
 * Both modes hide those labels, start a Windows Forms timer whose static Tick handler reaches the
 * form through the static _about field, and then pass the version and date values to AboutShow.
 * Click handlers open fixed web or mail targets through the shell, the registration button shows
 * DialogRegCode modally, and Key_Decrypt XORs a RegCode block in place.
 */
namespace SView5
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Diagnostics;
  using System.Threading;

  public partial class About:Form
  { private PictureBox pictureBox1;
    private LinkLabel linkLabelWebSite;
    private Button buttonPayPal;
    private Label label1;
    private LinkLabel linkLabelMail;
    private Label regLine13;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label labelVersionString;
    private Label label6;
    private Label labelAmiga;
    private Container components;
    private Label regLine42;
    private Label regLine11;
    private Label regLine12;
    private PictureBox pictureBoxRingo;
    private Label regLine41;
    private Label regLine31;
    private Label regLine21;
    private Label labelA1;
    private Label labelA10;
    private Label labelA11;
    private Label labelA12;
    private Label labelA6;
    private Label labelA7;
    private Label labelA8;
    private Label labelA9;
    private Label labelA2;
    private Label labelA3;
    private Label labelA4;
    private Label labelA5;
    /// <summary>
    /// Shared by every About instance: each AboutStart or AboutMenu call replaces it with a new
    /// two-second timer, so only the latest one is reachable here.
    /// </summary>
    private static System.Windows.Forms.Timer tmrWindowsFormsTimer;
    private Button enterRegCode;
    private PictureBox pictureBox2;
    private Label labelRegistered;
    private LinkLabel linkAndOthers;
    private Button buttonMB;
    private Label label5;
    /// <summary>
    /// Lets the static Tick handlers reach the form; it is set just before the timer starts, so the
    /// handlers never run before it holds a form.
    /// </summary>
    private static About _about = null;
    /// <summary>
    /// Passed to DialogRegCode when the registration button is clicked.
    /// </summary>
    private String _regfile;
    private String _regimg;
    private String _progdir;
    public int _check_ok;

    /// <summary>
    /// Splash-mode tick: it stops the timer before closing, so the form is closed only once, 2000
    /// ms after AboutStart.
    /// </summary>
    static private void tmrWindowsFormsTimer_Tick(Object sender, EventArgs e)
    { tmrWindowsFormsTimer.Stop();
      _about.Close();
    }

    /// <summary>
    /// Menu-mode tick: it stops the timer, then shows all twelve labels that AboutMenu hid, so they
    /// appear two seconds after the window opens.
    /// </summary>
    static private void tmrWindowsFormsTimer_Tick2(Object sender, EventArgs e)
    { tmrWindowsFormsTimer.Stop();
      _about.labelA1.Visible = true;
      _about.labelA2.Visible = true;
      _about.labelA3.Visible = true;
      _about.labelA4.Visible = true;
      _about.labelA5.Visible = true;
      _about.labelA12.Visible = true;
      _about.labelA6.Visible = true;
      _about.labelA7.Visible = true;
      _about.labelA8.Visible = true;
      _about.labelA9.Visible = true;
      _about.labelA10.Visible = true;
      _about.labelA11.Visible = true;
    }

    /// <summary>
    /// If building the controls fails, the half-built form is disposed before the exception is
    /// rethrown.
    /// </summary>
    public About()
    { try {
          this.InitializeComponent();
      }
      catch
      { base.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// Startup mode: this also hides the small picture and the registration button and shows the
    /// unregistered text, none of which AboutMenu changes.
    /// </summary>
    public void AboutStart(String progdir, String ver, int dd, int mm, int yy)
    { _progdir = progdir;
      // 2 sec. timer
      About.tmrWindowsFormsTimer = new System.Windows.Forms.Timer();
      About.tmrWindowsFormsTimer.Interval = 2000;
      About.tmrWindowsFormsTimer.Tick += new EventHandler(tmrWindowsFormsTimer_Tick);
      About._about = this;
      About.tmrWindowsFormsTimer.Start();
      this.Text = "Program Info [auto-close]";
      pictureBoxRingo.Visible = false;
      labelA1.Visible = false;
      labelA2.Visible = false;
      labelA3.Visible = false;
      labelA4.Visible = false;
      labelA5.Visible = false;
      labelA6.Visible = false;
      labelA7.Visible = false;
      labelA8.Visible = false;
      labelA9.Visible = false;
      labelA10.Visible = false;
      labelA11.Visible = false;
      labelA12.Visible = false;
      enterRegCode.Visible = false;
      labelRegistered.Text = "                Unregistered Copy";
      labelRegistered.Visible = true;

      AboutShow(progdir, ver, dd, mm, yy, 0);
    }
    
    /// <summary>
    /// Menu mode: it wires Tick2 instead of the closing handler, so the window stays open until the
    /// user closes it.
    /// </summary>
    public void AboutMenu(String progdir, String ver, int dd, int mm, int yy)
    { About.tmrWindowsFormsTimer = new System.Windows.Forms.Timer();
      About.tmrWindowsFormsTimer.Interval = 2000;
      About.tmrWindowsFormsTimer.Tick += new EventHandler(tmrWindowsFormsTimer_Tick2);
      About._about = this;
      About.tmrWindowsFormsTimer.Start();
      labelA1.Visible = false;
      labelA2.Visible = false;
      labelA3.Visible = false;
      labelA4.Visible = false;
      labelA5.Visible = false;
      labelA6.Visible = false;
      labelA7.Visible = false;
      labelA8.Visible = false;
      labelA9.Visible = false;
      labelA10.Visible = false;
      labelA11.Visible = false;
      labelA12.Visible = false;
      AboutShow(progdir, ver, dd, mm, yy, 0);
    }

    /// <summary>
    /// The try/finally makes sure the base form is disposed even if disposing the components
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    { if( disposing )
      { try {
          this.abk();
        }
        finally
        {  base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }

    private void abk()
    { if( components != null )
        components.Dispose();
    }

    private void InitializeComponent()
    { System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.linkLabelWebSite = new System.Windows.Forms.LinkLabel();
      this.buttonPayPal = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.linkLabelMail = new System.Windows.Forms.LinkLabel();
      this.regLine13 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.labelVersionString = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.labelAmiga = new System.Windows.Forms.Label();
      this.regLine42 = new System.Windows.Forms.Label();
      this.regLine11 = new System.Windows.Forms.Label();
      this.regLine12 = new System.Windows.Forms.Label();
      this.pictureBoxRingo = new System.Windows.Forms.PictureBox();
      this.regLine41 = new System.Windows.Forms.Label();
      this.regLine31 = new System.Windows.Forms.Label();
      this.regLine21 = new System.Windows.Forms.Label();
      this.labelA1 = new System.Windows.Forms.Label();
      this.labelA10 = new System.Windows.Forms.Label();
      this.labelA11 = new System.Windows.Forms.Label();
      this.labelA12 = new System.Windows.Forms.Label();
      this.labelA6 = new System.Windows.Forms.Label();
      this.labelA7 = new System.Windows.Forms.Label();
      this.labelA8 = new System.Windows.Forms.Label();
      this.labelA9 = new System.Windows.Forms.Label();
      this.labelA2 = new System.Windows.Forms.Label();
      this.labelA3 = new System.Windows.Forms.Label();
      this.labelA4 = new System.Windows.Forms.Label();
      this.labelA5 = new System.Windows.Forms.Label();
      this.enterRegCode = new System.Windows.Forms.Button();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.labelRegistered = new System.Windows.Forms.Label();
      this.linkAndOthers = new System.Windows.Forms.LinkLabel();
      this.buttonMB = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRingo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.SuspendLayout();
      //
      // pictureBox1
      //
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(101, 9);
      this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(219, 235);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
      //
      // linkLabelWebSite
      //
      this.linkLabelWebSite.AutoSize = true;
      this.linkLabelWebSite.Location = new System.Drawing.Point(120, 324);
      this.linkLabelWebSite.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.linkLabelWebSite.Name = "linkLabelWebSite";
      this.linkLabelWebSite.Size = new System.Drawing.Size(159, 17);
      this.linkLabelWebSite.TabIndex = 1;
      this.linkLabelWebSite.TabStop = true;
      this.linkLabelWebSite.Text = "http://www.author-homepage.example";
      this.linkLabelWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebSite_LinkClicked);
      //
      // buttonPayPal
      //
      this.buttonPayPal.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonPayPal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SlateGray;
      this.buttonPayPal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonPayPal.Image = ((System.Drawing.Image)(resources.GetObject("buttonPayPal.Image")));
      this.buttonPayPal.Location = new System.Drawing.Point(7, 366);
      this.buttonPayPal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.buttonPayPal.Name = "buttonPayPal";
      this.buttonPayPal.Size = new System.Drawing.Size(87, 52);
      this.buttonPayPal.TabIndex = 3;
      this.buttonPayPal.UseVisualStyleBackColor = true;
      this.buttonPayPal.Click += new System.EventHandler(this.buttonPayPal_Click);
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(52, 302);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(246, 17);
      this.label1.TabIndex = 4;
      this.label1.Text = "(C) 1993-2013 by Alex Example";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // linkLabelMail
      //
      this.linkLabelMail.AutoSize = true;
      this.linkLabelMail.Location = new System.Drawing.Point(97, 345);
      this.linkLabelMail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.linkLabelMail.Name = "linkLabelMail";
      this.linkLabelMail.Size = new System.Drawing.Size(217, 17);
      this.linkLabelMail.TabIndex = 5;
      this.linkLabelMail.TabStop = true;
      this.linkLabelMail.Text = "mailto:alex_example@mail.example";
      this.linkLabelMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMail_LinkClicked);
      //
      // regLine13
      //
      this.regLine13.AutoSize = true;
      this.regLine13.ForeColor = System.Drawing.SystemColors.Highlight;
      this.regLine13.Location = new System.Drawing.Point(252, 368);
      this.regLine13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine13.Name = "regLine13";
      this.regLine13.Size = new System.Drawing.Size(51, 17);
      this.regLine13.TabIndex = 6;
      this.regLine13.Text = "usage,";
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(92, 277);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(265, 17);
      this.label2.TabIndex = 7;
      this.label2.Text = "Image Processing Toolbox for .NET (TM)";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // label3
      //
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(28, 444);
      this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(309, 17);
      this.label3.TabIndex = 8;
      this.label3.Text = "Portable Embedded SDK available for licensing.";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // label4
      //
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.Location = new System.Drawing.Point(28, 469);
      this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(40, 17);
      this.label4.TabIndex = 9;
      this.label4.Text = "Only";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // labelVersionString
      //
      this.labelVersionString.AutoSize = true;
      this.labelVersionString.Location = new System.Drawing.Point(123, 252);
      this.labelVersionString.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelVersionString.Name = "labelVersionString";
      this.labelVersionString.Size = new System.Drawing.Size(179, 17);
      this.labelVersionString.TabIndex = 10;
      this.labelVersionString.Text = "SView5 v3.83 (24.12.2012)";
      this.labelVersionString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // label6
      //
      this.label6.AutoSize = true;
      this.label6.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label6.Location = new System.Drawing.Point(120, 469);
      this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(184, 17);
      this.label6.TabIndex = 12;
      this.label6.Text = "(TM) made it possible.";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // labelAmiga
      //
      this.labelAmiga.AutoSize = true;
      this.labelAmiga.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelAmiga.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.labelAmiga.Location = new System.Drawing.Point(72, 469);
      this.labelAmiga.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelAmiga.Name = "labelAmiga";
      this.labelAmiga.Size = new System.Drawing.Size(48, 17);
      this.labelAmiga.TabIndex = 13;
      this.labelAmiga.Text = "Amiga";
      this.labelAmiga.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelAmiga.Click += new System.EventHandler(this.labelAmiga_Click);
      //
      // regLine42
      //
      this.regLine42.AutoSize = true;
      this.regLine42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.regLine42.Location = new System.Drawing.Point(313, 422);
      this.regLine42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine42.Name = "regLine42";
      this.regLine42.Size = new System.Drawing.Size(49, 17);
      this.regLine42.TabIndex = 14;
      this.regLine42.Text = "7 EUR";
      //
      // regLine11
      //
      this.regLine11.AutoSize = true;
      this.regLine11.ForeColor = System.Drawing.SystemColors.Highlight;
      this.regLine11.Location = new System.Drawing.Point(95, 368);
      this.regLine11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine11.Name = "regLine11";
      this.regLine11.Size = new System.Drawing.Size(57, 17);
      this.regLine11.TabIndex = 15;
      this.regLine11.Text = "Feeless";
      //
      // regLine12
      //
      this.regLine12.AutoSize = true;
      this.regLine12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.regLine12.ForeColor = System.Drawing.SystemColors.Highlight;
      this.regLine12.Location = new System.Drawing.Point(148, 368);
      this.regLine12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine12.Name = "regLine12";
      this.regLine12.Size = new System.Drawing.Size(108, 17);
      this.regLine12.TabIndex = 16;
      this.regLine12.Text = "non-commercial";
      //
      // pictureBoxRingo
      //
      this.pictureBoxRingo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRingo.Image")));
      this.pictureBoxRingo.Location = new System.Drawing.Point(340, 447);
      this.pictureBoxRingo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.pictureBoxRingo.Name = "pictureBoxRingo";
      this.pictureBoxRingo.Size = new System.Drawing.Size(43, 39);
      this.pictureBoxRingo.TabIndex = 17;
      this.pictureBoxRingo.TabStop = false;
      //
      // regLine41
      //
      this.regLine41.AutoSize = true;
      this.regLine41.ForeColor = System.Drawing.SystemColors.Highlight;
      this.regLine41.Location = new System.Drawing.Point(29, 421);
      this.regLine41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine41.Name = "regLine41";
      this.regLine41.Size = new System.Drawing.Size(274, 17);
      this.regLine41.TabIndex = 18;
      this.regLine41.Text = "Consider private donation! Reg code from:";
      //
      // regLine31
      //
      this.regLine31.AutoSize = true;
      this.regLine31.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.regLine31.Location = new System.Drawing.Point(104, 402);
      this.regLine31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine31.Name = "regLine31";
      this.regLine31.Size = new System.Drawing.Size(173, 17);
      this.regLine31.TabIndex = 19;
      this.regLine31.Text = "Commercial pricing varies.";
      //
      // regLine21
      //
      this.regLine21.AutoSize = true;
      this.regLine21.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.regLine21.Location = new System.Drawing.Point(104, 385);
      this.regLine21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.regLine21.Name = "regLine21";
      this.regLine21.Size = new System.Drawing.Size(192, 17);
      this.regLine21.TabIndex = 20;
      this.regLine21.Text = "i.e. outside company-context.";
      //
      // labelA1
      //
      this.labelA1.AutoSize = true;
      this.labelA1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA1.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA1.Location = new System.Drawing.Point(28, 10);
      this.labelA1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA1.Name = "labelA1";
      this.labelA1.Size = new System.Drawing.Size(65, 17);
      this.labelA1.TabIndex = 21;
      this.labelA1.Text = "20 Years";
      //
      // labelA10
      //
      this.labelA10.AutoSize = true;
      this.labelA10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA10.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA10.Location = new System.Drawing.Point(339, 203);
      this.labelA10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA10.Name = "labelA10";
      this.labelA10.Size = new System.Drawing.Size(40, 17);
      this.labelA10.TabIndex = 22;
      this.labelA10.Text = "1993";
      //
      // labelA11
      //
      this.labelA11.AutoSize = true;
      this.labelA11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA11.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA11.Location = new System.Drawing.Point(339, 226);
      this.labelA11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA11.Name = "labelA11";
      this.labelA11.Size = new System.Drawing.Size(40, 17);
      this.labelA11.TabIndex = 23;
      this.labelA11.Text = "2013";
      //
      // labelA12
      //
      this.labelA12.AutoSize = true;
      this.labelA12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA12.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA12.Location = new System.Drawing.Point(323, 9);
      this.labelA12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA12.Name = "labelA12";
      this.labelA12.Size = new System.Drawing.Size(46, 17);
      this.labelA12.TabIndex = 24;
      this.labelA12.Text = "SView";
      //
      // labelA6
      //
      this.labelA6.AutoSize = true;
      this.labelA6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA6.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA6.Location = new System.Drawing.Point(323, 37);
      this.labelA6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA6.Name = "labelA6";
      this.labelA6.Size = new System.Drawing.Size(67, 17);
      this.labelA6.TabIndex = 25;
      this.labelA6.Text = "SViewNG";
      //
      // labelA7
      //
      this.labelA7.AutoSize = true;
      this.labelA7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA7.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA7.Location = new System.Drawing.Point(323, 64);
      this.labelA7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA7.Name = "labelA7";
      this.labelA7.Size = new System.Drawing.Size(52, 17);
      this.labelA7.TabIndex = 26;
      this.labelA7.Text = "SViewII";
      //
      // labelA8
      //
      this.labelA8.AutoSize = true;
      this.labelA8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA8.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA8.Location = new System.Drawing.Point(323, 92);
      this.labelA8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA8.Name = "labelA8";
      this.labelA8.Size = new System.Drawing.Size(58, 17);
      this.labelA8.TabIndex = 27;
      this.labelA8.Text = "SViewIV";
      //
      // labelA9
      //
      this.labelA9.AutoSize = true;
      this.labelA9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA9.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA9.Location = new System.Drawing.Point(323, 121);
      this.labelA9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA9.Name = "labelA9";
      this.labelA9.Size = new System.Drawing.Size(54, 17);
      this.labelA9.TabIndex = 28;
      this.labelA9.Text = "SView5";
      //
      // labelA2
      //
      this.labelA2.AutoSize = true;
      this.labelA2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA2.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA2.Location = new System.Drawing.Point(23, 148);
      this.labelA2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA2.Name = "labelA2";
      this.labelA2.Size = new System.Drawing.Size(67, 17);
      this.labelA2.TabIndex = 29;
      this.labelA2.Text = "AmigaOS";
      //
      // labelA3
      //
      this.labelA3.AutoSize = true;
      this.labelA3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA3.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA3.Location = new System.Drawing.Point(20, 176);
      this.labelA3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA3.Name = "labelA3";
      this.labelA3.Size = new System.Drawing.Size(68, 17);
      this.labelA3.TabIndex = 30;
      this.labelA3.Text = "MorphOS";
      //
      // labelA4
      //
      this.labelA4.AutoSize = true;
      this.labelA4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA4.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA4.Location = new System.Drawing.Point(47, 203);
      this.labelA4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA4.Name = "labelA4";
      this.labelA4.Size = new System.Drawing.Size(41, 17);
      this.labelA4.TabIndex = 31;
      this.labelA4.Text = "Linux";
      //
      // labelA5
      //
      this.labelA5.AutoSize = true;
      this.labelA5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelA5.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.labelA5.Location = new System.Drawing.Point(23, 226);
      this.labelA5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelA5.Name = "labelA5";
      this.labelA5.Size = new System.Drawing.Size(64, 17);
      this.labelA5.TabIndex = 32;
      this.labelA5.Text = "Windows";
      //
      // enterRegCode
      //
      this.enterRegCode.Location = new System.Drawing.Point(53, 496);
      this.enterRegCode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.enterRegCode.Name = "enterRegCode";
      this.enterRegCode.Size = new System.Drawing.Size(308, 26);
      this.enterRegCode.TabIndex = 33;
      this.enterRegCode.Text = "Enter Registration Code...";
      this.enterRegCode.UseVisualStyleBackColor = true;
      this.enterRegCode.Click += new System.EventHandler(this.enterRegCode_Click);
      //
      // pictureBox2
      //
      this.pictureBox2.Location = new System.Drawing.Point(316, 325);
      this.pictureBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(67, 111);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox2.TabIndex = 34;
      this.pictureBox2.TabStop = false;
      this.pictureBox2.Visible = false;
      //
      // labelRegistered
      //
      this.labelRegistered.AutoSize = true;
      this.labelRegistered.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelRegistered.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.labelRegistered.Location = new System.Drawing.Point(32, 497);
      this.labelRegistered.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelRegistered.Name = "labelRegistered";
      this.labelRegistered.Size = new System.Drawing.Size(228, 17);
      this.labelRegistered.TabIndex = 35;
      this.labelRegistered.Text = "                    Registered Copy";
      this.labelRegistered.Visible = false;
      //
      // linkAndOthers
      //
      this.linkAndOthers.AutoSize = true;
      this.linkAndOthers.Location = new System.Drawing.Point(294, 302);
      this.linkAndOthers.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.linkAndOthers.Name = "linkAndOthers";
      this.linkAndOthers.Size = new System.Drawing.Size(76, 17);
      this.linkAndOthers.TabIndex = 36;
      this.linkAndOthers.TabStop = true;
      this.linkAndOthers.Text = "and others";
      this.linkAndOthers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAndOthers_LinkClicked);
      //
      // buttonMB
      //
      this.buttonMB.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonMB.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SlateGray;
      this.buttonMB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonMB.Image = ((System.Drawing.Image)(resources.GetObject("buttonMB.Image")));
      this.buttonMB.Location = new System.Drawing.Point(305, 366);
      this.buttonMB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.buttonMB.Name = "buttonMB";
      this.buttonMB.Size = new System.Drawing.Size(103, 52);
      this.buttonMB.TabIndex = 37;
      this.buttonMB.UseVisualStyleBackColor = true;
      this.buttonMB.Click += new System.EventHandler(this.buttonMB_Click);
      //
      // label5
      //
      this.label5.AutoSize = true;
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label5.ForeColor = System.Drawing.Color.OrangeRed;
      this.label5.Location = new System.Drawing.Point(8, 530);
      this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(343, 13);
      this.label5.TabIndex = 38;
      this.label5.Text = "Beware of \'portable\' FAKE releases in .RAR archive format.";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // About
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(423, 550);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.buttonMB);
      this.Controls.Add(this.linkAndOthers);
      this.Controls.Add(this.labelRegistered);
      this.Controls.Add(this.enterRegCode);
      this.Controls.Add(this.labelA5);
      this.Controls.Add(this.labelA4);
      this.Controls.Add(this.labelA3);
      this.Controls.Add(this.labelA2);
      this.Controls.Add(this.labelA9);
      this.Controls.Add(this.labelA8);
      this.Controls.Add(this.labelA7);
      this.Controls.Add(this.labelA6);
      this.Controls.Add(this.labelA12);
      this.Controls.Add(this.labelA11);
      this.Controls.Add(this.labelA10);
      this.Controls.Add(this.labelA1);
      this.Controls.Add(this.regLine21);
      this.Controls.Add(this.regLine31);
      this.Controls.Add(this.regLine41);
      this.Controls.Add(this.pictureBoxRingo);
      this.Controls.Add(this.regLine12);
      this.Controls.Add(this.regLine11);
      this.Controls.Add(this.regLine42);
      this.Controls.Add(this.labelAmiga);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.labelVersionString);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.regLine13);
      this.Controls.Add(this.linkLabelMail);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonPayPal);
      this.Controls.Add(this.linkLabelWebSite);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.pictureBox2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.Name = "About";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "About: SView5 for Win (.NET)";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRingo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

      }

      private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      { String Tag = linkLabelWebSite.Text;

        if( Tag != null && Tag.StartsWith("http://") == true )
          Process.Start(Tag);
      }

      private void buttonPayPal_Click(object sender, EventArgs e)
      { String Tag = "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=alex_example@mail.example&item_name=Alex_Example&item_number=SView5&amount=7%2e00&currency_code=EUR";

        if( Tag != null && Tag.StartsWith("https://") == true )
          Process.Start(Tag);
      }

      private void buttonMB_Click(object sender, EventArgs e)
      { String Tag = "http://www.author-homepage.example/mb_redirect_e.html";

        if( Tag != null && Tag.StartsWith("http://") == true )
          Process.Start(Tag);
      }

      private void linkLabelMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {  String Tag = linkLabelMail.Text;

         // Only "mailto:" text is handed to the shell; any other text is shown in a message box
         // instead.
         if( Tag != null && Tag.StartsWith("mailto:") == true )
           Process.Start(Tag);
         else
           MessageBox.Show("Item clicked: {0}", Tag);
      }

      private void labelAmiga_Click(object sender, EventArgs e)
      { String Tag = "http://www.amigaforever.com/";

        if( Tag != null && Tag.StartsWith("http://") == true )
          Process.Start(Tag);
      }

      private void pictureBox1_Click(object sender, EventArgs e)
      { String Tag = "http://en.wikipedia.org/wiki/Monalisa";

        if( Tag != null && Tag.StartsWith("http://") == true )
          Process.Start(Tag);
      }

      /// <summary>
      /// The dialog is shown modally with _regfile; if it reports exit code 0, the About window
      /// closes too, and the dialog is disposed in both cases.
      /// </summary>
      private void enterRegCode_Click(object sender, EventArgs e)
      {  DialogRegCode test = new DialogRegCode();

         if( test != null )
         { test.ShowDialogP(_regfile, false);

           if( test._exit == 0 )   // Reg Code entered
             this.Close();

           test.Dispose();
         }
      }

      /// <summary>
      /// Works in place on 380 bytes starting at key, so the caller must pass at least that many.
      /// XOR is its own inverse, so a second call restores the bytes.
      /// </summary>
      internal unsafe void Key_Decrypt(RegCode * key)
      { byte * c = (byte *)key;
        uint i;

        // The mask repeats every four bytes: index 3 mod 4 uses 9, the other odd indexes use 7,
        // and even indexes use 5. So bytes 0 to 3 get 5, 7, 5, 9.
        for(i=0; i < 380; i++)
        { if( (i & 3) == 3 )
            *c++ ^= 9;
          else if( (i & 1) != 0 )
            *c++ ^= 7;
          else
            *c++ ^= 5;
        }
      }
      }
    }
