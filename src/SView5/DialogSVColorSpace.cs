/*
 * Builds a text about the image's ICC profile and shows it in the shared text window. The text
 * gives the file lines, then a no-profile line, the profile's description, colour space and size,
 * or an invalid note, and ends with the auto colour-management state.
 */
using System;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>Names the image's ICC profile: description, colour space and size.</summary>
	public unsafe class DialogSVColorSpace : DialogText
	{
		private string TXT_NO_ICC_PROFILE = "No color profile attached";

		public void ShowDialogP(SVOSpecialInfo* meta, SV_GfxBuffer* gfxb, string fileName, string fileInfo,
			string subType, int autoCM, string progdir)
		{
			string text = fileName + "\r\n" + fileInfo + " " + subType + "\r\n\r\n";
			// A null meta counts the same as a missing profile.
			byte[] profile = meta == null ? null : Module1.SVSUP_GetVec(meta->cms_data);
			string description, space;
			// A profile is reported invalid only when LCMS.Describe returns false.
			if (profile == null)
				text += TXT_NO_ICC_PROFILE;
			else if (LCMS.Describe(profile, out description, out space))
				text += "Profile: " + description + "\r\nColour space: " + space + "\r\nSize: " + profile.Length + " bytes";
			else
				text += "Invalid profile (" + profile.Length + " bytes)";
			text += "\r\nAuto colour management: " + (autoCM != 0 ? "on" : "off");

			ShowText("Color space info", text, 180);
		}
	}
}
