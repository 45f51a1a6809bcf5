using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class DialogLayerMerge : Form
	{
		public unsafe void ShowDialogP(SV_GfxBuffer* fore, string progdir, string envdir, string homedir, string appdir,
			string[] layerNames, int[] undoCounts)
		{
			_exit = 1;
		}

		private unsafe uint LoadFile(sbyte* fileName)
		{
			return SVError.SV_ERROR_NOT_SUPPORTED;
		}

		private void UpdatePreview(int index, string loadname)
		{
		}
	}
}
