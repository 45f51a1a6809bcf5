using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Loads a file as the current image on the worker thread, then shows it. On failure the
		/// status line gives the library's error text and the image before stays.
		/// </summary>
		private unsafe void LoadFile(string fileName)
		{
			// The folder and bare name are remembered for the neighbour search, whoever calls.
			loadRememberFile = Path.GetFileName(fileName);
			loadRememberPath = fileName.Substring(0, fileName.Length - loadRememberFile.Length);

			checkBoxArea.Checked = false;
			Thread.VolatileWrite(ref Module1.sv_update_progress, 3);
			Thread.VolatileWrite(ref Module1.sv_value_progress, 0);
			progressBar1.Value = 0;
			buttonStatus.BackColor = Color.Yellow;
			buttonStatus.Refresh();
			labelStatus.Text = TXT_LOADING + fileName;
			labelStatus.Refresh();

			lt_name = Module1._stringtochar(fileName);
			lt_checked = checkBoxMetaLoad.Checked ? 1 : 0;
			trd = new Thread(new ThreadStart(LoadThreadProc));
			trd.Start();
			trd.Join();
			Module1._freechar(lt_name);
			lt_name = null;

			Thread.VolatileWrite(ref Module1.sv_value_progress, 100);
			Thread.VolatileWrite(ref Module1.sv_update_progress, 2);
			buttonStatus.BackColor = Color.Green;
			buttonStatus.Refresh();
			if (lt_retval != 0)
			{
				labelStatus.Text = TXT_ERROR_LOADING + fileName + ": " +
					_chartostring(Module1.SVL_GetErrorString((uint)lt_retval));
				return;
			}

			is_virtual = 0;
			modified = 0;
			labelFileName.Text = fileName;
			labelStatus.Text = TXT_LOADING + fileName + TXT_DONE;
			UpdatePreview(0, null);
			UpdateImageInfo(Module1.SV_GetGfxBuffer(), null);
			GetFwdBackFile(loadRememberFile);
			GetFirstLastFile();
			lastfile = fileName;
		}

		/// <summary>Redraws the preview from the current image; clear 1 empties it.</summary>
		private unsafe void UpdatePreview(int clear, object unused)
		{
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			Image old = pictureBoxPreview.Image;

			if (clear == 1 || gfxb == null)
			{
				pictureBoxPreview.Image = null;
			}
			else
			{
				View view = new View(gfxb, checkBoxAlpha.Checked ? 1 : 0, checkBoxAutoCM.Checked ? 1 : 0);
				Image img = view._img;
				view.Dispose();

				// A picture larger than the box is scaled down to fit it, so the area frame is
				// drawn in preview pixels.
				float scale = Math.Min((float)pictureBoxPreview.ClientSize.Width / img.Width,
					(float)pictureBoxPreview.ClientSize.Height / img.Height);
				if (scale > 0 && scale < 1)
				{
					Image small = new Bitmap(img, Math.Max(1, (int)(img.Width * scale)),
						Math.Max(1, (int)(img.Height * scale)));
					img.Dispose();
					img = small;
				}
				pictureBoxPreview.Image = img;
				// A marked area keeps its frame on the new picture.
				if (area != null)
					AreaToggleRefresh();
			}

			if (old != null)
				old.Dispose();
		}

		/// <summary>Size, depth, flags and metadata of gfxb into the info labels.</summary>
		private unsafe void UpdateImageInfo(SV_GfxBuffer* gfxb, SV_GfxBuffer* unused)
		{
			string flags = "";
			string meta = "";
			SVOSpecialInfo* svo = Module1.SV_GetMetaData();

			labelFileInfo.Text = gfxb->width + " x " + gfxb->height + " x " + gfxb->bits + " bit";
			if (gfxb->bits <= 8)
				labelSubType.Text = "Palette, " + (1 << (int)gfxb->bits) + " colors";
			else if (gfxb->bits == 96)
				labelSubType.Text = "True color, float";
			else
				labelSubType.Text = "True color";

			if (gfxb->alpha != null)
				flags += "Alpha ";
			if ((gfxb->s0 & SVGfxFlags.SGFX_HAMEMODE) != 0)
				flags += "HAM ";
			if ((gfxb->s0 & SVGfxFlags.SGFX_HALFLITEMODE) != 0)
				flags += "EHB ";
			labelFileFlags.Text = flags != "" ? flags : TXT_NO_SPECIAL_FLAGS;

			if (svo != null)
			{
				if (svo->exif_data != 0 || svo->raw_exif != 0)
					meta += "EXIF ";
				if (svo->image_xmp_data != 0 || svo->image_xmp_packet != 0)
					meta += "XMP ";
				if (svo->iptc_data != 0)
					meta += "IPTC ";
				if (svo->cms_data != 0)
					meta += "ICC ";
			}
			labelMetaData.Text = meta != "" ? meta : TXT_NO_METADATA_LOADED;

			UpdateMetaStatus(gfxb);
		}

		/// <summary>Save and Save As: writes the current image in the chosen format and sub-format.</summary>
		private unsafe void toolStripSave_Click(object sender, EventArgs e)
		{
			string fileName;

			if (Module1.SV_GetGfxBuffer() == null)
			{
				labelStatus.Text = TXT_ERROR + " " + TXT_NO_FILE_LOADED;
				return;
			}

			saveFileSave.InitialDirectory = saveRememberPath;
			saveFileSave.FileName = saveRememberFile;
			if (saveFileSave.ShowDialog() != DialogResult.OK)
				return;
			fileName = saveFileSave.FileName;
			saveRememberFile = Path.GetFileName(fileName);
			saveRememberPath = fileName.Substring(0, fileName.Length - saveRememberFile.Length);

			// The writer is the chosen format; the sub-format goes in the low byte of the flags,
			// 0x100 asks for the metadata.
			Module1.SV_GetSaveFormat(comboBoxFormat.SelectedIndex);
			st_name = Module1._stringtochar(fileName);
			st_checked = comboBoxSubFormat.SelectedIndex | (checkBoxMetaSave.Checked ? 0x100 : 0);
			st_info = checkBoxMetaSave.Checked ? Module1.SV_GetMetaData() : null;

			buttonStatus.BackColor = Color.Yellow;
			buttonStatus.Refresh();
			labelStatus.Text = TXT_SAVING + fileName;
			labelStatus.Refresh();
			trd = new Thread(new ThreadStart(SaveThreadProc));
			trd.Start();
			trd.Join();
			Module1._freechar(st_name);
			st_name = null;
			buttonStatus.BackColor = Color.Green;
			buttonStatus.Refresh();

			if (st_retval != 0)
			{
				labelStatus.Text = TXT_ERROR_SAVING + fileName + ": " +
					_chartostring(Module1.SVL_GetErrorString((uint)st_retval));
				return;
			}
			labelStatus.Text = TXT_SAVING + fileName + TXT_DONE;
			modified = 0;
		}

		/// <summary>
		/// The Config button is for formats with a choice of sub-formats; their stored default
		/// sub-format is selected.
		/// </summary>
		private unsafe void buttonConfig_CheckEnabled()
		{
			SVObject* svo = Module1.SV_GetSaveFormat(comboBoxFormat.SelectedIndex);
			string sub = DialogSVPreferences.GetDefault(comboBoxFormat.Text, envarcdir);

			buttonConfig.Enabled = svo != null && svo->num_operators > 1;
			if (sub != null && comboBoxSubFormat.Items.Contains(sub))
				comboBoxSubFormat.SelectedItem = sub;
		}
	}
}
