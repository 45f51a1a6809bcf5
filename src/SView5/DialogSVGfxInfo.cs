/*
 * Lists an image buffer's size, depth, channels, palette size, alpha, data size and flag fields
 * under the main window's file texts, in the shared text window.
 */
using System;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Image information: the fields of an image buffer with the file texts of the main window.
	/// </summary>
	public unsafe class DialogSVGfxInfo : DialogText
	{
		public void ShowDialogP(SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType)
		{
			// Palette size is 2^bits for 8 bits or fewer, so 4 bits gives 16 and 24 bits gives 0.
			// Flags print as hex, so 255 shows as 0xFF.
			ShowText("Image Information", "File: " + fileName + "\r\n"
				+ "File info: " + fileInfo + "\r\n"
				+ "Subtype: " + subType + "\r\n\r\n"
				+ "Size: " + gfxb->width + " x " + gfxb->height + " pixels\r\n"
				+ "Bits per pixel: " + gfxb->bits + "\r\n"
				+ "Channels: " + gfxb->channels + "\r\n"
				+ "Palette size: " + (gfxb->bits <= 8 ? 1 << (int)gfxb->bits : 0) + "\r\n"
				+ "Alpha: " + (gfxb->alpha != null ? "yes" : "no") + "\r\n"
				+ "Data size: " + Module1.SVSUP_DataSize(gfxb) + " bytes\r\n"
				+ "Flags: special 0x" + gfxb->special.ToString("X") + ", format 0x" + gfxb->format.ToString("X")
				+ ", s0 0x" + gfxb->s0.ToString("X") + ", s1 0x" + gfxb->s1.ToString("X") + "\r\n", 240);
		}
	}
}
