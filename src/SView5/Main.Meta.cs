/*
 * Reads an ICC profile file that the user picks and sets it on the current image's metadata, then
 * refreshes the info labels and the preview.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>Import > ICC data: attaches a profile file from iccdir to the image (mode 0).</summary>
		private unsafe void LoadICCProfile(int mode)
		{
			SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();

			if (gfx == null)
			{
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(SVError.SV_ERROR_NO_IMAGE_LOADED));
				return;
			}

			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.InitialDirectory = iccdir;
				dlg.Filter = "ICC profiles (*.icc;*.icm)|*.icc;*.icm|All files (*.*)|*.*";
				if (dlg.ShowDialog() != DialogResult.OK)
					return;

				labelStatus.Text = TXT_LOADING_ICC_PROFILE + dlg.FileName;
				// Metadata that is still linked is unlinked before the profile is written into it.
				if (Module1.SV_IsUnlinkedMetaData() == 0)
					Module1.SV_UnLinkMetaData();
				// On a nonzero result the method returns straight after the message box, so the
				// labels and preview are not refreshed.
				if (Module1.SVSUP_SetCMSProfile(File.ReadAllBytes(dlg.FileName)) != 0)
				{
					MessageBox.Show(TXT_ERROR_ICCP_RESOLVE + dlg.FileName, TXT_SVIEW5_ERROR);
					return;
				}
				labelStatus.Text = TXT_ADDING_ICC_PROFILE + labelFileName.Text;
			}
			// After success UpdateImageInfo sees nonzero cms_data, so "ICC" appears in the
			// metadata label.
			UpdateImageInfo(gfx, null);
			UpdatePreview(0, null);
		}
	}
}
