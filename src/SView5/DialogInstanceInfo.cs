using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Program instance information: the remembered paths, the atom, the library's home folder and
	/// the log settings.
	/// </summary>
	public unsafe class DialogInstanceInfo : Form
	{
		private TextBox textBoxInfo;

		private Button buttonOK;

		public DialogInstanceInfo()
		{
			this.InitializeComponent();
		}

		public void ShowDialogP(SVClass* svclass, string loadPath, string savePath, string diaPath, string progdir,
			string atomstr, string iccdir, int logstart, int loglevel)
		{
			this.textBoxInfo.Text = "Program folder: " + progdir + "\r\n"
				+ "Load path: " + loadPath + "\r\n"
				+ "Save path: " + savePath + "\r\n"
				+ "Slide show path: " + diaPath + "\r\n"
				+ "ICC profile folder: " + iccdir + "\r\n"
				+ "Instance atom: " + atomstr + "\r\n"
				+ "Library home folder: " + (svclass != null ? Module1._chartostring(svclass->homedir) : "") + "\r\n"
				+ "Log at start: " + logstart + "\r\n"
				+ "Log level: " + loglevel + "\r\n";
			base.ShowDialog();
		}

		private void InitializeComponent()
		{
			this.textBoxInfo = new TextBox();
			this.buttonOK = new Button();
			base.SuspendLayout();
			this.textBoxInfo.Location = new Point(12, 12);
			this.textBoxInfo.Multiline = true;
			this.textBoxInfo.Name = "textBoxInfo";
			this.textBoxInfo.ReadOnly = true;
			this.textBoxInfo.ScrollBars = ScrollBars.Both;
			this.textBoxInfo.Size = new Size(460, 220);
			this.textBoxInfo.TabIndex = 1;
			this.textBoxInfo.WordWrap = false;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(398, 242);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(74, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(484, 277);
			base.Controls.Add(this.textBoxInfo);
			base.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.Name = "DialogInstanceInfo";
			this.Text = "Program Instance Information";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
