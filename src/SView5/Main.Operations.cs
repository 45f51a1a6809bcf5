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
		/// to *dest when dest is given, else it becomes the current image, and the status line
		/// names the operation. Returns the library's error code, 0 = ok.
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
			labelStatus.Text = Module1.SV_GetOperators().Find(o => o.number == op).name + TXT_OPERATION_SUCCESS;
			return 0;
		}

		/// <summary>The config of the convert-to-bits operators; released with Module1.xc.</summary>
		unsafe private SVConfig* GetConfigAnyToX(int bits)
		{
			SVConfig* config = Module1.SVSUP_NewConfig();
			config->bits = bits;
			return config;
		}

		/// <summary>
		/// Runs op on the current image with a config of bits, mode and amount, released afterwards;
		/// an error, or no image, goes to the status line. Returns the error code.
		/// </summary>
		unsafe private uint OperateCurrent(int op, int bits, int mode, int amount = 0)
		{
			uint ret;
			SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
			if (gfx != null)
			{
				SVConfig* config = Module1.SVSUP_NewConfig();
				config->bits = bits;
				config->mode = mode;
				config->amount = amount;
				ret = DoOperation(gfx, op, config);
				Module1.xc(config);
			}
			else
				ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
			if (ret != 0)
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
			return ret;
		}

		private void Dither24Bit(int level, int group)
		{
			OperateCurrent(SVOperators.SVP_DITHER, level, group);
		}

		private void HilbertDither(int blackBackground)
		{
			OperateCurrent(SVOperators.SVP_HILBERT_DITHER, 0, blackBackground);
		}

		private void ColorCycle(int mode)
		{
			OperateCurrent(SVOperators.SVP_COLOR_CYCLE, 0, mode);
		}

		private void Ghost(int channel)
		{
			OperateCurrent(SVOperators.SVP_GHOST, 0, channel);
		}

		private void rotDeg90ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (OperateCurrent(SVOperators.SVP_ROT_ANGLE90, 0, 0) == 0)
				ResetOrientation();
		}

		private void rotDeg180ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (OperateCurrent(SVOperators.SVP_ROT_ANGLE180, 0, 0) == 0)
				ResetOrientation();
		}

		private void halfSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OperateCurrent(SVOperators.SVP_HALF_SIZE, 0, 0);
		}

		private void doubleSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OperateCurrent(SVOperators.SVP_DOUBLE_SIZE, 0, 0);
		}
	}
}
