using System;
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

		private void Event_ProcessExit(object sender, EventArgs e)
		{
		}

		private void abw()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
