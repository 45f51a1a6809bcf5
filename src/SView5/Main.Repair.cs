using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Repairs the two 4-bit halves of every pixel data byte: 0 swap them, 1 high minus low,
		/// 2 low minus high, 3 shift down (high half to low), 4 shift up (low half to high),
		/// 5 low half into both, 6 high half into both.
		/// </summary>
		private unsafe void FlipNibbles(int mode)
		{
			SV_GfxBuffer* gb;

			if ((gb = Module1.SV_GetGfxBuffer()) == null)
			{
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(9u));
				return;
			}

			if (checkBoxUndo.Checked)
				AddUndoStep(gb);

			byte* p = (byte*)gb->data;
			long size = Module1.SVSUP_DataSize(gb);

			for (long i = 0; i < size; i++)
			{
				int lo = p[i] & 15;
				int hi = p[i] >> 4;

				switch (mode)
				{
					case 0: p[i] = (byte)(lo << 4 | hi); break;
					case 1: p[i] = (byte)((hi - lo & 15) << 4 | lo); break;
					case 2: p[i] = (byte)(hi << 4 | (lo - hi & 15)); break;
					case 3: p[i] = (byte)hi; break;
					case 4: p[i] = (byte)(lo << 4); break;
					case 5: p[i] = (byte)(lo << 4 | lo); break;
					case 6: p[i] = (byte)(hi << 4 | hi); break;
				}
			}

			modified = 1;
			labelStatus.Text = TXT_DONE;
			UpdatePreview(0, null);
		}
	}
}
