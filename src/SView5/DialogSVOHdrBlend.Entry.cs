using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class DialogSVOHdrBlend : Form
	{
		private unsafe uint LoadFile(sbyte* fileName)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		private void UpdatePreview()
		{
		}
	}
}
