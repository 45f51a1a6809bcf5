using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
	public partial class About : Form
	{
		/// <summary>
		/// Checks the registration and sets _check_ok: 1 only when the key file holds a valid
		/// RegCode record, else 0. Mode 0 then shows the box (modal), mode 1 only checks.
		/// </summary>
		public unsafe void AboutShow(string progdir, string ver, int dd, int mm, int yy, int mode)
		{
			RegCode key;

			_progdir = progdir;
			_regfile = progdir + "\\Resources\\regcode.txt";
			labelVersionString.Text = "SView5 v" + ver;

			_check_ok = 0;
			if (File.Exists(_regfile))
			{
				byte[] b = File.ReadAllBytes(_regfile);
				if (b.Length == sizeof(RegCode))
				{
					Marshal.Copy(b, 0, (IntPtr)(&key), b.Length);
					Key_Decrypt(&key);
					if (key.Valid())
						_check_ok = 1;
				}
			}

			// labelRegistered and enterRegCode share one place: the start-up box shows the label
			// "Unregistered Copy" (AboutStart), the other boxes the button, until registered.
			if (_check_ok == 1)
			{
				labelRegistered.Text = "                    Registered Copy";
				labelRegistered.Visible = true;
				enterRegCode.Visible = false;
			}

			if (mode == 0)
				ShowDialog();
		}

		private void linkAndOthers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			linkLabelWebSite_LinkClicked(sender, e);
		}
	}
}
