using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		private void Mosaic(int size)
		{
		}

		private void Scatter(int axis, int amount)
		{
		}
	}
}
