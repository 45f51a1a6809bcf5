/*
 * Lists each save format the library reports, one row per format with its default name, its
 * sub-format keys and the features read from its codec flags. ShowDialogS walks SV_GetSaveFormat
 * by index until it returns null, then puts Module1.svoWrite back and shows the list. OK, Enter
 * and Escape all close it, since the OK button is both the accept and the cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>The library's save formats (objects) with their sub-formats and features.</summary>
	public unsafe class DialogSVOList : Form
	{
		private ListView listViewObjects;

		private Button buttonOK;

		public DialogSVOList()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listViewObjects = new ListView();
			this.buttonOK = new Button();
			this.SuspendLayout();
			this.listViewObjects.Location = new Point(12, 12);
			this.listViewObjects.Size = new Size(500, 240);
			this.listViewObjects.View = System.Windows.Forms.View.Details;
			this.listViewObjects.FullRowSelect = true;
			this.listViewObjects.Columns.Add("Format", 70);
			this.listViewObjects.Columns.Add("Sub-formats", 250);
			this.listViewObjects.Columns.Add("Features", 170);
			this.buttonOK.Location = new Point(437, 262);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new Size(524, 297);
			this.Controls.Add(this.listViewObjects);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SView Objects";
			this.ResumeLayout(false);
		}

		public void ShowDialogS(string progdir, string envdir, string envarcdir, string xpappdir)
		{
			// SV_GetSaveFormat makes the object it returns the writer, so the writer is put back.
			SVObject* writer = Module1.svoWrite;
			SVObject* svo;
			for (int i = 0; (svo = Module1.SV_GetSaveFormat(i)) != null; i++)
			{
				string subformats = "";
				// num_operators counts the sub-format keys, and they are joined without a trailing
				// comma: three keys give "k0, k1, k2".
				for (uint cnt = 0; cnt < svo->num_operators; cnt++)
					subformats += (cnt > 0 ? ", " : "") + Module1._chartostring(svo->subformat[cnt].key);
				string features = "";
				// Each flag adds its word and a space, so a codec accepting 24-bit and alpha shows
				// "24bit Alpha ".
				if ((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_96_BIT) != 0) features += "96bit ";
				if ((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_48_BIT) != 0) features += "48bit ";
				if ((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_24_BIT) != 0) features += "24bit ";
				if ((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_ALPHA) != 0) features += "Alpha ";
				if ((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_METADATA) != 0) features += "Meta ";
				this.listViewObjects.Items.Add(new ListViewItem(new string[] {
					Module1._chartostring(svo->defaultFFName), subformats, features }));
			}
			Module1.svoWrite = writer;
			this.ShowDialog();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
