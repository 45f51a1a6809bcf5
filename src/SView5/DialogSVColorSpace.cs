using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>Names the image's ICC profile: description, colour space and size.</summary>
	public unsafe class DialogSVColorSpace : Form
	{
		private string TXT_NO_ICC_PROFILE = "No color profile attached";

		public Label labelInfo = new Label();

		public void ShowDialogP(SVOSpecialInfo* meta, SV_GfxBuffer* gfxb, string fileName, string fileInfo,
			string subType, int autoCM, string progdir)
		{
			string text = fileName + "\n" + fileInfo + " " + subType + "\n\n";
			byte[] profile = meta == null ? null : Module1.SVSUP_GetVec(meta->cms_data);
			string description, space;
			if (profile == null)
				text += TXT_NO_ICC_PROFILE;
			else if (LCMS.Describe(profile, out description, out space))
				text += "Profile: " + description + "\nColour space: " + space + "\nSize: " + profile.Length + " bytes";
			else
				text += "Invalid profile (" + profile.Length + " bytes)";
			text += "\nAuto colour management: " + (autoCM != 0 ? "on" : "off");

			Text = "Color space info";
			ClientSize = new Size(400, 180);
			labelInfo.Text = text;
			labelInfo.Dock = DockStyle.Fill;
			labelInfo.Padding = new Padding(8);
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Bottom;
			ok.DialogResult = DialogResult.OK;
			Controls.Add(labelInfo);
			Controls.Add(ok);
			AcceptButton = ok;
			ShowDialog();
		}
	}
}
