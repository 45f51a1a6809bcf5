using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// The folder listing in name order, the order the navigation expects (NTFS lists so).
		/// </summary>
		private static FileInfo[] SortedFiles(DirectoryInfo di)
		{
			FileInfo[] files = di.GetFiles("*");
			Array.Sort(files, CompareNames);
			return files;
		}

		private static int CompareNames(FileInfo a, FileInfo b)
		{
			return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Loads _diaval with the view settings the viewer reads: [0] full screen, [1] fixed size,
		/// [2] width, [3] height; [4] is set to 1 by the viewer when the user stops (Escape).
		/// </summary>
		private unsafe void SetDiaValues()
		{
			if (_diaval == null)
				_diaval = (int*)Marshal.AllocHGlobal(5 * sizeof(int));
			_diaval[0] = checkBoxFullScreen.Checked ? 1 : 0;
			_diaval[1] = checkBoxFixedSize.Checked ? 1 : 0;
			_diaval[2] = (int)numericFixWidth.Value;
			_diaval[3] = (int)numericFixHeight.Value;
			_diaval[4] = 0;
		}

		/// <summary>
		/// Shows the image files of the folder in name order, each until the timer runs out or a
		/// key or click, again from the start while Loop is ticked; Escape stops. Files that do not
		/// load are skipped.
		/// </summary>
		private unsafe void DiaShow(FileInfo[] files)
		{
			bool shown;

			Array.Sort(files, CompareNames);
			SetDiaValues();
			labelStatus.Text = TXT_DIASHOW_RUNNING;
			if (checkBoxDiaTimer.Checked)
				labelStatus.Text += " - " + TXT_TIMER + numericDiaTimer.Value;
			labelStatus.Refresh();

			do
			{
				shown = false;
				for (int i = 0; i < files.Length && _diaval[4] == 0; i++)
				{
					FileInfo fi = files[i];
					// The same entries GetFwdBackFile passes over.
					if (fi.Attributes == FileAttributes.Directory || fi.Attributes == FileAttributes.Hidden ||
						fi.Extension == ".ini" || fi.Extension == ".lnk")
						continue;

					SV_GfxBuffer* gfxb;
					sbyte* name = Module1._stringtochar(fi.FullName);
					uint ret = Module1.SVSUP_LoadGfxBuffer(name, &gfxb);
					Module1._freechar(name);
					if (ret != 0)
						continue;

					// Colour management uses the current image's profile, not the slide's.
					_diaview = new View(gfxb, checkBoxAlpha.Checked ? 1 : 0, 0);
					Module1.SVSUP_FreeGfxBuffer(gfxb);
					_dianext = i + 1 < files.Length ? files[i + 1].FullName : null;
					ShowDiaThread();
					_diaview.Dispose();
					_diaview = null;
					shown = true;
				}
			} while (checkBoxLoop.Checked && shown && _diaval[4] == 0);

			labelStatus.Text = TXT_DIASHOW_FINISHED;
		}

		/// <summary>
		/// Folder navigation: right and left load the next and previous file of the folder (by
		/// name: GetFwdBackFile leaves the next one in fileBack, the previous one in fileFwd),
		/// page up and down the first and last; with Ctrl, right and left go to the last and first.
		/// </summary>
		private void SVOSVE_Keypress(int key)
		{
			string file = null;

			switch (key)
			{
				case VK.VK_RIGHT:
					file = fileBack;
					break;
				case VK.VK_LEFT:
					file = fileFwd;
					break;
				case VK.VK_PAGEUP:
				case VK.VK_PAGEUP_CTRL:
				case VK.VK_LEFT_CTRL:
					file = fileFirst;
					break;
				case VK.VK_PAGEDN:
				case VK.VK_PAGEDN_CTRL:
				case VK.VK_RIGHT_CTRL:
					file = fileLast;
					break;
			}

			if (file != null)
				LoadFile(file);
		}

		private void buttonBackward_Click(object sender, EventArgs e)
		{
			SVOSVE_Keypress(VK.VK_LEFT);
		}

		private void buttonForward_Click(object sender, EventArgs e)
		{
			SVOSVE_Keypress(VK.VK_RIGHT);
		}

		private void buttonFullBackward_Click(object sender, EventArgs e)
		{
			SVOSVE_Keypress(VK.VK_PAGEUP);
		}

		private void buttonFullForward_Click(object sender, EventArgs e)
		{
			SVOSVE_Keypress(VK.VK_PAGEDN);
		}

		/// <summary>Shows the current image in the viewer window with the view settings.</summary>
		private unsafe void toolStripView_Click(object sender, EventArgs e)
		{
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			if (gfxb == null)
			{
				labelStatus.Text = TXT_ERROR + " " + TXT_NO_FILE_LOADED;
				return;
			}

			SetDiaValues();
			View view = new View(gfxb, checkBoxAlpha.Checked ? 1 : 0, checkBoxAutoCM.Checked ? 1 : 0);
			view.ShowDialogDia(_diaval, null, 0, 0);
			view.Dispose();
		}

		/// <summary>The global hot key of the NativeWindow hot-key class: Alt+Left goes back.</summary>
		private void RegisterNavigationHotKeys()
		{
			HK1 = new HotKey(Keys.Left);
			HKID1 = 1;
			HK1.HotKeyEvent += new HotKey.HotKeyEventDelegate(Keys1_HotKeyEvent);
		}
	}
}
