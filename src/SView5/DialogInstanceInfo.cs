using System;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Program instance information: the remembered paths, the atom, the library's home folder and
	/// the log settings.
	/// </summary>
	public unsafe class DialogInstanceInfo : DialogText
	{
		public void ShowDialogP(SVClass* svclass, string loadPath, string savePath, string diaPath, string progdir,
			string atomstr, string iccdir, int logstart, int loglevel)
		{
			ShowText("Program Instance Information", "Program folder: " + progdir + "\r\n"
				+ "Load path: " + loadPath + "\r\n"
				+ "Save path: " + savePath + "\r\n"
				+ "Slide show path: " + diaPath + "\r\n"
				+ "ICC profile folder: " + iccdir + "\r\n"
				+ "Instance atom: " + atomstr + "\r\n"
				+ "Library home folder: " + (svclass != null ? Module1._chartostring(svclass->homedir) : "") + "\r\n"
				+ "Log at start: " + logstart + "\r\n"
				+ "Log level: " + loglevel + "\r\n", 240);
		}
	}
}
