using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>Turns an image buffer into a bitmap (_img) and shows it.</summary>
	public unsafe partial class View : Form
	{
		public Image _img;

		public View(SV_GfxBuffer* gfxb) : this(gfxb, 0, 0)
		{
		}

		public View(SV_GfxBuffer* gfxb, int alpha) : this(gfxb, alpha, 0)
		{
		}

		public View(SV_GfxBuffer* gfxb, int alpha, int colorManaged)
		{
		}
	}
}
