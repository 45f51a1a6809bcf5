using System;
using System.IO;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>The file of undo step n of the layer with atom name atomname.</summary>
		private string UndoFileName(string atomname, int n)
		{
			return svtemproot + "undo" + atomname + "_" + n + ".tmp";
		}

		/// <summary>
		/// Stores gfxb as the next undo step of the active layer. A failure is reported and the
		/// operation that asked for the step goes on without it.
		/// </summary>
		private unsafe void AddUndoStep(SV_GfxBuffer* gfxb)
		{
			labelStatus.Text = TXT_UNDO_PREPARE_BUFFER + undocount;

			if (Module1.SVSUP_SaveRaw(gfxb, UndoFileName(atomstr, undocount)) == 0)
			{
				undocount++;
				labelStatus.Text = TXT_UNDO_PREPARE_BUFFER_DONE;
			}
			else
				labelStatus.Text = TXT_ERROR + TXT_UNDO_PREPARE_BUFFER_FAIL;
		}

		/// <summary>Makes the newest undo step the current image and drops its file.</summary>
		private unsafe void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SV_GfxBuffer* gfxb;

			if (undocount == 0)
			{
				labelStatus.Text = TXT_NO_UNDO;

				return;
			}

			string name = UndoFileName(atomstr, undocount - 1);

			labelStatus.Text = TXT_UNDO_RESTORING + (undocount - 1);

			if ((gfxb = Module1.SVSUP_LoadRaw(name)) == null)
			{
				labelStatus.Text = TXT_ERROR_UNDO_FAILED;

				return;
			}

			// A marked area holds pixels of the picture being replaced.
			checkBoxArea.Checked = false;
			Module1.SV_SetGfxBuffer(gfxb);
			File.Delete(name);
			undocount--;

			UpdatePreview(0, null);
			UpdateImageInfo(gfxb, null);

			labelStatus.Text = TXT_DONE_UNDO + undocount;
		}

		/// <summary>Deletes the undo steps of the active layer.</summary>
		private void ClearUndo()
		{
			ClearLayerUndo(atomstr, undocount);
			undocount = 0;
		}

		/// <summary>Deletes the files of the count undo steps stored under atomname.</summary>
		private void ClearLayerUndo(string atomname, int count)
		{
			for (int n = 0; n < count; n++)
				File.Delete(UndoFileName(atomname, n));
		}
	}
}
