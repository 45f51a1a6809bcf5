/*
 * Builds one block of text from the image's metadata and shows it through DialogText.ShowText. The
 * text has the EXIF tag lines, or a placeholder, then the comment decoded as UTF-8, a blank line,
 * and the byte size of four metadata blocks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>Lists the image's EXIF tags, its comment and the sizes of the other metadata blocks.</summary>
	public unsafe class DialogShowEXIF : DialogText
	{
		public void ShowDialogP(SVOSpecialInfo* meta, SVClass* svclass, string atomstr, int autoCM, string progdir)
		{
			List<string> lines = Module1.SVSUP_ExifLines(meta->exif_data);
			if (lines.Count == 0)
				lines.Add("No EXIF tags");
			byte[] comment = Module1.SVSUP_GetVec(meta->jpeg_comment_text);
			// Trailing zero bytes are cut from the decoded comment; when there is no comment, no
			// line is added.
			if (comment != null)
				lines.Add("Comment: " + Encoding.UTF8.GetString(comment).TrimEnd('\0'));
			lines.Add("");
			AddSize(lines, "EXIF", meta->exif_data);
			AddSize(lines, "XMP", meta->image_xmp_data);
			AddSize(lines, "IPTC", meta->iptc_data);
			AddSize(lines, "ICC profile", meta->cms_data);

			ShowText("EXIF/IPTC", string.Join("\r\n", lines), 360);
		}

		static void AddSize(List<string> lines, string name, uint handle)
		{
			byte[] data = Module1.SVSUP_GetVec(handle);
			// When SVSUP_GetVec gives null the line reads, for example, "XMP: none"; otherwise it
			// gives the length, such as "XMP: 4096 bytes".
			lines.Add(name + ": " + (data == null ? "none" : data.Length + " bytes"));
		}
	}
}
