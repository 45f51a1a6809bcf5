using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Imports a camera RAW file (asked for when fileName is null) through the external
		/// converter dcraw, which writes a 16-bit image that becomes the current image.
		/// </summary>
		private unsafe void RawImportDialog(string fileName)
		{
			string dcraw = null;
			foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
				if (dcraw == null && dir.Length > 0 && File.Exists(Path.Combine(dir, "dcraw")))
					dcraw = Path.Combine(dir, "dcraw");

			if (dcraw == null)
			{
				labelStatus.Text = TXT_ERROR + " " + TXT_ERROR_NO_CONFIG_DCRAW;
				return;
			}

			if (fileName == null)
			{
				openFileLoad.InitialDirectory = loadRememberPath;
				if (openFileLoad.ShowDialog() != DialogResult.OK)
					return;
				fileName = openFileLoad.FileName;
			}

			labelStatus.Text = TXT_IMPORT_RAW_DCRAW + fileName;
			labelStatus.Refresh();

			// dcraw -4 writes a linear 16-bit PPM to its standard output.
			string ppm = svtemproot + "raw" + atomstr + ".ppm";
			ProcessStartInfo psi = new ProcessStartInfo(dcraw, "-4 -c \"" + fileName + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			using (Process p = Process.Start(psi))
			using (FileStream fs = File.Create(ppm))
			{
				p.StandardOutput.BaseStream.CopyTo(fs);
				p.WaitForExit();
			}

			checkBoxArea.Checked = false;
			sbyte* name = Module1._stringtochar(ppm);
			uint ret = Module1.SV_Load(name, 0);
			Module1._freechar(name);
			File.Delete(ppm);

			if (ret != 0)
			{
				labelStatus.Text = TXT_ERROR_LOADING + fileName + ": " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
				return;
			}

			is_virtual = 1;
			modified = 0;
			lastfile = fileName;
			labelFileName.Text = fileName;
			UpdatePreview(0, null);
			UpdateImageInfo(Module1.SV_GetGfxBuffer(), null);
			labelStatus.Text = TXT_IMPORT_RAW + fileName;
		}

		/// <summary>Loads the image the scanner (0) or camera (1) hands over as a new image.</summary>
		private unsafe void imageAcquisition(int device)
		{
			string file = AcquisitionDevice.Acquire(device);

			if (file == null)
			{
				labelStatus.Text = TXT_ERROR + " " + (device == 0 ? TXT_ERROR_NO_WIA_SCANNER : TXT_ERROR_NO_WIA_CAMERA);
				return;
			}

			if (device == 0)
			{
				labelStatus.Text = TXT_IMPORT_SCANNER;
				labelStatus.Refresh();
			}

			checkBoxArea.Checked = false;
			sbyte* name = Module1._stringtochar(file);
			uint ret = Module1.SV_Load(name, 0);
			Module1._freechar(name);

			if (ret != 0)
			{
				labelStatus.Text = TXT_ERROR_LOADING + ": " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
				return;
			}

			// Like an image from the clipboard, the acquired image has no file behind it.
			is_virtual = 1;
			lastfile = TXT_NO_FILE_LOADED;
			labelFileName.Text = TXT_NO_FILE_LOADED;
			UpdatePreview(0, null);
			UpdateImageInfo(Module1.SV_GetGfxBuffer(), null);
			labelStatus.Text = TXT_DONE;
		}
	}
}
