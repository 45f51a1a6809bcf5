using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Runs operator op on source. An undo step comes first when undo is on and not skipped.
		/// With an area selected and area conversion on, an operation on the current image or on
		/// the area runs on the area and the result is written back at areaL, areaT. Otherwise the result goes
		/// to *dest when dest is given, else it becomes the current image. Returns the library's
		/// error code, 0 = ok.
		/// </summary>
		unsafe private UInt32 DoOperation(SV_GfxBuffer* source, SV_GfxBuffer** dest, Int32 op, SVConfig* config)
		{
			SV_GfxBuffer* result = null;
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			bool onArea = area != null && checkBoxAutoConv.Checked && (source == gfxb || source == area) && dest == null;

			if (dest == null && gfxb != null && checkBoxUndo.Checked && undoskip == 0)
				AddUndoStep(gfxb);

			UInt32 ret = Module1.SV_DoOperator(op, onArea ? area : source, config, &result);
			if (ret != 0)
				return ret;

			if (onArea)
			{
				if (result->w != area->w || result->h != area->h || result->bits != gfxb->bits)
				{
					Module1.SVSUP_FreeGfxBuffer(result);
					return SVError.SV_ERROR_NOT_SUPPORTED;
				}
				Module1.SVSUP_PasteGfxBuffer(gfxb, result, areaL, areaT);
				Module1.SVSUP_FreeGfxBuffer(area);
				area = result;
			}
			else if (dest != null)
			{
				*dest = result;
				return 0;
			}
			else
			{
				Module1.SV_SetGfxBuffer(result);
			}

			modified = 1;
			UpdatePreview(0, null);
			UpdateImageInfo(Module1.SV_GetGfxBuffer(), null);
			return 0;
		}

		/// <summary>The config of the convert-to-bits operators; released with Module1.xc.</summary>
		unsafe private SVConfig* GetConfigAnyToX(int bits)
		{
			return null;
		}

		private void Dither24Bit(int level, int group)
		{
		}

		private void HilbertDither(int blackBackground)
		{
		}

		private void ColorCycle(int mode)
		{
		}

		private void Ghost(int channel)
		{
		}

		private void rotDeg90ToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void rotDeg180ToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void halfSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void doubleSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
	}
}
