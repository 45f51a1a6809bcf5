using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private string add1 = "";

		private static unsafe string _chartostring(sbyte* s)
		{
			return Module1._chartostring(s);
		}

		/// <summary>The string as a zero-ended ANSI byte array; null for null.</summary>
		private static byte[] _stringtochar(string s)
		{
			if (s == null)
				return null;
			byte[] b = System.Text.Encoding.Default.GetBytes(s + "\0");
			return b;
		}

		private void Main_Load(object sender, EventArgs e)
		{
			// A form that ran its start-up before it was shown keeps it.
			if (l_init == 0)
			{
				StartUp();
				using (About about = new About())
				{
					about.AboutStart(progdir, sv_ver, sv_dd, sv_mm, sv_yy);
					buttonUnReg.Visible = about._check_ok != 1;
				}
			}
		}

		/// <summary>
		/// Sets the folders, the library's instance data, this instance's atom and the layers,
		/// starts the progress poller and fills the save formats.
		/// </summary>
		private unsafe void StartUp()
		{
			progdir = Path.GetDirectoryName(typeof(Main).Assembly.Location);
			xpappdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SView5");
			envarcdir = Path.Combine(xpappdir, "envarc");
			iccdir = "/usr/share/color/icc";

			svclass = Module1.SV_GetClass();
			svtemproot = Module1._chartostring(svclass->homedir);
			envdir = svtemproot + "env";
			Directory.CreateDirectory(envdir);
			Directory.CreateDirectory(envarcdir);

			loadRememberPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar;
			saveRememberPath = loadRememberPath;
			diaRememberPath = loadRememberPath;

			// The first free name "SView5-<id>", the way NewLayer takes one for a layer.
			for (int id = 0; id < 0x10000; id++)
			{
				sbyte* field_schar = Module1._stringtochar("SView5-" + id);
				if (field_schar == null)
					continue;
				if (GlobalFindAtom(field_schar) == 0)
				{
					atomi = id;
					atomstr = "SView5-" + id;
					atom = GlobalAddAtom(field_schar);
					Module1._freechar(field_schar);
					break;
				}
				Module1._freechar(field_schar);
			}
			svtempfile = svtemproot + "svtemp" + atomstr + ".png";
			undocount = 0;

			InitLayers();

			trdp = new Thread(repeat);
			trdp.IsBackground = true;
			trdp.Start();

			checkVersion = 0;

			for (int i = 0; ; i++)
			{
				SVObject* svo = Module1.SV_GetSaveFormat(i);
				if (svo == null)
					break;
				comboBoxFormat.Items.Add(Module1._chartostring(svo->defaultFFName));
			}
			if (comboBoxFormat.Items.Count > 0)
				comboBoxFormat.SelectedIndex = 0;
			valcombos = 1;

			RegisterNavigationHotKeys();
			RegisterScreenshotHotKey();
		}

		/// <summary>Gives back what StartUp took: the atoms, this instance's files, the library's buffers.</summary>
		private unsafe void ReleaseInstance()
		{
			if (l_init == 0)
				return;
			l_init = 0;

			// The poller is ended before the form's handles go, so it never invokes on them after.
			if (trdp != null)
			{
				trdp.Abort();
				trdp.Join();
			}

			// Mono cannot destroy a window that belongs to no control (its DestroyWindow casts the
			// window to one), so the hot-key window is left to the end of the process instead of
			// to HotKey's finalizer.
			if (HK1 != null)
				GC.SuppressFinalize(HK1);

			// Slot 0 holds this instance's own atom, the others the atoms of the added layers.
			for (int ll = 0; ll < 8; ll++)
			{
				if (l_atomstr[ll] == null)
					continue;
				if (Directory.Exists(svtemproot))
					foreach (string f in Directory.GetFiles(svtemproot, "undo" + l_atomstr[ll] + "_*.tmp"))
						File.Delete(f);
				if (l_atom[ll] != -1)
					GlobalDeleteAtom((short)l_atom[ll]);
			}
			if (File.Exists(svtempfile))
				File.Delete(svtempfile);

			if (area != null)
			{
				Module1.SVSUP_FreeGfxBuffer(area);
				area = null;
			}
			Module1.SV_ResetHandle(1, 1, 1);
		}

		private void Event_ProcessExit(object sender, EventArgs e)
		{
			ReleaseInstance();
		}

		private void abw()
		{
			ReleaseInstance();
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
