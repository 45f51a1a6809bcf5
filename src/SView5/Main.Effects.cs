using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>Mosaic of size x size blocks.</summary>
		private void Mosaic(int size)
		{
			OperateCurrent(SVOperators.SVP_MOSAIC, 0, 0, size);
		}

		/// <summary>Scatter along X (axis 1) or Y (axis 2) by up to amount pixels.</summary>
		private void Scatter(int axis, int amount)
		{
			OperateCurrent(SVOperators.SVP_SCATTER, 0, axis, amount);
		}
	}
}
