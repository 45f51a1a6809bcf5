/*
 * Starts the program: visual styles on, then the Main form's message loop.
 */
using System;
using System.Windows.Forms;

namespace SView5
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Main());
		}
	}
}
