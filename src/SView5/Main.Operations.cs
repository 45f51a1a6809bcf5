using System;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Runs operator op on source. Unless dest is given: with an area selected and area
		/// conversion on, an operation on the current image or on the area runs on the area and
		/// the result is written back at areaL, areaT; else the result becomes the current image;
		/// before either, an undo step stores the current image when undo is on and not skipped,
		/// and after it the status line names the operation. With dest, the result goes to *dest.
		/// Returns the library's error code, 0 = ok.
		/// </summary>
		unsafe private UInt32 DoOperation(SV_GfxBuffer* source, SV_GfxBuffer** dest, Int32 op, SVConfig* config)
		{
			SV_GfxBuffer* result = null;
			SV_GfxBuffer* gfxb = Module1.SV_GetGfxBuffer();
			bool onArea = area != null && checkBoxAutoConv.Checked && (source == gfxb || source == area) && dest == null;

			UInt32 ret = Module1.SV_DoOperator(op, onArea ? area : source, config, &result);
			if (ret != 0)
				return ret;

			if (dest != null)
			{
				*dest = result;
				return 0;
			}

			if (onArea && (result->w != area->w || result->h != area->h || result->bits != gfxb->bits))
			{
				Module1.SVSUP_FreeGfxBuffer(result);
				return SVError.SV_ERROR_NOT_SUPPORTED;
			}

			// The operator leaves its source as it was, so the step still holds the picture before.
			if (gfxb != null && checkBoxUndo.Checked && undoskip == 0)
				AddUndoStep(gfxb);

			if (onArea)
			{
				Module1.SVSUP_PasteGfxBuffer(gfxb, result, areaL, areaT);
				Module1.SVSUP_FreeGfxBuffer(area);
				area = result;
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
				SVConfig* config = GetConfigAnyToX(bits);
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
			// As for the other depth conversions, the marked area is cleared first.
			checkBoxArea.Checked = false;
			OperateCurrent(SVOperators.SVP_DITHER, level, group);
		}

		private void HilbertDither(int blackBackground)
		{
			checkBoxArea.Checked = false;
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
