/*
 * Stores a default sub-format for each save format as a one-line text file named after the format,
 * inside envarcdir. GetDefault reads that file back, trimmed, or returns null when it does not
 * exist. ShowDialogP fills a drop-down list with the sub-format keys of the save format whose
 * default name matches, and preselects the stored default or else the first key. It writes the
 * selection back only when OK is pressed. The global writer pointer Module1.svoWrite is saved
 * before the format lookup and restored after it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>Preferences of a save format: its default sub-format, kept in envarcdir.</summary>
	public unsafe class DialogSVPreferences : Form
	{
		private ComboBox comboSubFormat = new ComboBox();

		/// <summary>The stored default sub-format of the format, or null.</summary>
		public static string GetDefault(string formatName, string envarcdir)
		{
			string file = PrefsFile(formatName, envarcdir);
			// Trimming drops a trailing newline, so the text can still equal one of the drop-down
			// items it is matched against.
			return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
		}

		static string PrefsFile(string formatName, string envarcdir)
		{
			// With a null envarcdir the bare file name is used, so the path is taken relative to
			// the working directory; for example, format "PNG" gives "SV_PNG.prefs".
			return Path.Combine(envarcdir ?? "", "SV_" + formatName + ".prefs");
		}

		public void ShowDialogP(string formatName, string progdir, string envdir, string envarcdir,
			int a, int b, int c, int d, int e, int f)
		{
			SVObject* keep = Module1.svoWrite;
			SVObject* svo;
			Label label = new Label();
			Button buttonOK = new Button();
			Button buttonCancel = new Button();

			// Looking the format up moves the writer, which is set back afterwards.
			for (int i = 0; (svo = Module1.SV_GetSaveFormat(i)) != null; i++)
				if (Module1._chartostring(svo->defaultFFName) == formatName)
					for (uint n = 0; n < svo->num_operators; n++)
						comboSubFormat.Items.Add(Module1._chartostring(svo->subformat[n].key));
			Module1.svoWrite = keep;

			label.Text = "Default sub-format:";
			label.SetBounds(12, 15, 120, 20);
			comboSubFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			comboSubFormat.SetBounds(135, 12, 150, 21);
			// A stored value that is null or not in the list leaves SelectedIndex at -1, which the
			// next line replaces with the first item.
			comboSubFormat.SelectedItem = GetDefault(formatName, envarcdir);
			if (comboSubFormat.SelectedIndex < 0 && comboSubFormat.Items.Count > 0)
				comboSubFormat.SelectedIndex = 0;
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(129, 48, 75, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(210, 48, 75, 23);
			Controls.AddRange(new Control[] { label, comboSubFormat, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(297, 83);
			Text = formatName + " Preferences";

			// Cancel, or an empty list, leaves the file as it was; otherwise the file is
			// overwritten with the bare key.
			if (ShowDialog() == DialogResult.OK && comboSubFormat.SelectedItem != null)
				File.WriteAllText(PrefsFile(formatName, envarcdir), (string)comboSubFormat.SelectedItem);
		}
	}
}
