using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Image information: the fields of an image buffer with the file texts of the main window.
	/// </summary>
	public unsafe class DialogSVGfxInfo : Form
	{
		private TextBox textBoxInfo;

		private Button buttonOK;

		public DialogSVGfxInfo()
		{
			this.InitializeComponent();
		}

		public void ShowDialogP(SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType)
		{
			this.textBoxInfo.Text = "File: " + fileName + "\r\n"
				+ "File info: " + fileInfo + "\r\n"
				+ "Subtype: " + subType + "\r\n\r\n"
				+ "Size: " + gfxb->width + " x " + gfxb->height + " pixels\r\n"
				+ "Bits per pixel: " + gfxb->bits + "\r\n"
				+ "Channels: " + gfxb->channels + "\r\n"
				+ "Palette size: " + (gfxb->bits <= 8 ? 1 << (int)gfxb->bits : 0) + "\r\n"
				+ "Alpha: " + (gfxb->alpha != null ? "yes" : "no") + "\r\n"
				+ "Data size: " + Module1.SVSUP_DataSize(gfxb) + " bytes\r\n"
				+ "Flags: special 0x" + gfxb->special.ToString("X") + ", format 0x" + gfxb->format.ToString("X")
				+ ", s0 0x" + gfxb->s0.ToString("X") + ", s1 0x" + gfxb->s1.ToString("X") + "\r\n";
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
			base.Name = "DialogSVGfxInfo";
			this.Text = "Image Information";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
