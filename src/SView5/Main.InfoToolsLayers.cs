/*
 * Menu and button handlers of the main form for image info dialogs, raw import, byte-order
 * changes, drawing tools, layer switching, and a global hot-key filter. Most image handlers fetch
 * the current graphics buffer from Module1, stop with a status message if there is none,
 * optionally record an undo step, then refresh the preview. Layers are eight slots held in the
 * parallel arrays l_atomi, l_atom, l_atomstr and l_undocount; slot 0 is the base, and a slot with
 * a null name is free. Switching saves the working fields into the active slot, loads the target
 * slot, and restores its picture by replaying undo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	public partial class Main : Form
	{
		// -------------------- Soft Image And Movie Color Space Info ------------------- //

		private unsafe void colorSpaceInfoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogSVColorSpace s1;
			SV_GfxBuffer* gb;
			SVOSpecialInfo* siptr;

			// Error code 9 is the library message used when no image buffer exists; the dialog is
			// then not opened.
			if ((gb = Module1.SV_GetGfxBuffer()) == null)
			{
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(9u));
				return;
			}

			if ((s1 = new DialogSVColorSpace()) == null)
				return;

			siptr = Module1.SV_GetMetaData();

			// The auto colour-management checkbox is passed as 1 or 0; once the dialog closes, the
			// image info labels are rebuilt from the same buffer pointer.
			s1.ShowDialogP(siptr,gb, labelFileName.Text, labelFileInfo.Text,
						   labelSubType.Text, (checkBoxAutoCM.Checked ? 1 : 0),
						   progdir);
			s1.Dispose();
			UpdateImageInfo(gb, null);
		}

		// -------------------- Soft Image And Movie Color Space Info ------------------- //

		// -------------------- Soft Program Instance Info ------------------------------ //

		private unsafe void programInstanceInfoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogInstanceInfo s1;

			if ((s1 = new DialogInstanceInfo()) == null)
				return;

			// Hands the dialog the program's instance state (remembered paths, directories, atom
			// name, log settings) for display; nothing is read back from it.
			s1.ShowDialogP(svclass,
							loadRememberPath, saveRememberPath, diaRememberPath, progdir,
							atomstr, iccdir,
							logstart, loglevel);
			s1.Dispose();
		}

		// -------------------- Soft Program Instance Info ------------------------------ //

		// -------------------- Data Import, Export And Endian SrtingChange ------------- //

		//
		// namespace: Import/Export
		//

		private void metaDataToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Both raw-save items only show an information message.
			MessageBox.Show(TXT_INFO_SAVE_RAWMETA, TXT_SVIEW5_INFO);
		}

		private void imageDataToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			MessageBox.Show(TXT_INFO_SAVE_RAW, TXT_SVIEW5_INFO);
		}

		private void rAWToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RawImportDialog(null);
		}

		private unsafe void iCCPCMSDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadICCProfile(0);
		}

		//
		// namespace: Endian Conversion
		//

		private void swapToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each of the seven nibble-flip items passes its own mode number, 0 to 6, to
			// FlipNibbles.
			FlipNibbles(0);
		}

		private void minusLowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FlipNibbles(1);
		}

		private void minusHighToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FlipNibbles(2);
		}

		private void shiftLowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FlipNibbles(3);
		}

		private void shiftHighToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FlipNibbles(4);
		}

		private void doubleLowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FlipNibbles(5);
		}

		private void doubleHighToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FlipNibbles(6);
		}

		//
		// namespace: Endian Conversion
		//

		private unsafe void endianSwapToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SV_GfxBuffer* gb;

			if ((gb = Module1.SV_GetGfxBuffer()) == null)
			{
				labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(9u));
			}
			else
			{
				// Only subtype 48 (three 16-bit values per pixel) and subtype 96 (three 32-bit
				// floats per pixel) are converted. For example, a 4 by 2 image of subtype 48 gets
				// 24 calls. The pointer walks the buffer straight through, with no row stride.
				switch (gb->subtype)
				{
					case 48:
					{
						ushort* sptr;
						uint x;
						uint y;

						sptr = (ushort*)gb->image;

						for (y = 0; y < gb->height; y++)
						{
							for (x = 0; x < gb->width; x++)
							{
								Module1.EndianWORD(sptr, 1, 2);
								sptr++;
								Module1.EndianWORD(sptr, 1, 2);
								sptr++;
								Module1.EndianWORD(sptr, 1, 2);
								sptr++;
							}
						}

						break;
					}
					case 96:
					{
						float* fptr;
						uint x;
						uint y;

						fptr = (float*)gb->image;

						for (y = 0; y < gb->height; y++)
						{
							for (x = 0; x < gb->width; x++)
							{
								Module1.EndianFLOAT(fptr, 1, 2);
								fptr++;
								Module1.EndianFLOAT(fptr, 1, 2);
								fptr++;
								Module1.EndianFLOAT(fptr, 1, 2);
								fptr++;
							}
						}

						break;
					}
					default:
					{
						// Any other subtype stops here, so the alpha plane, the status text and
						// the preview are left unchanged.
						MessageBox.Show(TXT_ERROR_NOT_HDR, TXT_SVIEW5_ERROR);
						return;
					}
				}

				// The separate alpha plane is converted as well, one 16-bit value per pixel, when
				// there are more than two channels and bit 8 of format is set.
				if (gb->channels > 2 && ((gb->format & 8) != 0))
				{
					ushort* sptr;
					uint x;
					uint y;

					sptr = gb->alpha;

					for (y = 0; y < gb->height; y++)
					{
						for (x = 0; x < gb->width; x++)
						{
							Module1.EndianWORD(sptr, 1, 2);
							sptr++;
						}
					}
				}

				labelStatus.Text = TXT_DONE;
				UpdatePreview(0, null);
			}
		}

		// -------------------- Data Import, Export And Endian SrtingChange ------------- //

		// -------------------- Convert In 3 RGB ---------------------------------------- //

		private void rGBBGRToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ColorCycle(3);
		}

		// -------------------- Convert In 3 RGB ---------------------------------------- //

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On explicit disposal abw runs first, and base disposal sits in finally so it still
			// happens if abw throws; disposal from a finalizer skips abw.
			if (disposing)
			{
				try
				{
					abw();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void checkBoxAutoCM_CheckedChanged(object sender, EventArgs e)
		{
			UpdatePreview(0, null);
		}

		private void buttonUnReg_Click(object sender, EventArgs e)
		{
			About a = null;
			DialogRegCode s1;

			if ((s1 = new DialogRegCode()) != null)
			{
				// The registration dialog reads regcode.txt from the program's Resources folder.
				// An _exit of 0 closes the main form, but the code below still runs.
				string string1 = progdir + "\\Resources\\regcode.txt";

				s1.ShowDialogP(string1, true);

				if (s1._exit == 0)
					Close();

				s1.Dispose();

				About s2 = new About();
				bool disposed = false;

				try
				{
					a = s2;

					// The About box gets the version and build date; a _check_ok of 1 hides the
					// unregistered button.
					a.AboutShow(progdir, sv_ver, sv_dd, sv_mm, sv_yy, 1);
					if (a._check_ok != 1)
					{
						disposed = true;
					} else
					{
						buttonUnReg.Visible = false;
						disposed = true;
					}
				}
				finally
				{
					if (!disposed)
					{
						a.Dispose();
					}
				}

				a.Dispose();
			}
		}



		// -------------------- Text And Figure ADD/DEL -------------------------------- //

		//
		// namespace: ADD
		//

		private unsafe void addTextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogAddText s1;
			SV_GfxBuffer* gb;

			if ((gb = Module1.SV_GetGfxBuffer()) == null)
				return;

			// Drawing needs a buffer type of at least 24. With auto-convert on, the buffer is
			// converted and the pointer fetched again; error 20 is shown if it is still below 24.
			if (gb->type < 24)
			{
				if (checkBoxAutoConv.Checked)
				{
					convertTo24BitToolStripMenuItem_Click2(sender, e);
					gb = Module1.SV_GetGfxBuffer();
				}

				if (gb == null || gb->type < 24)
				{
					labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(20u));

					return;
				}
			}

			if ((s1 = new DialogAddText()) == null)
				return;

			// The undo step is taken before the dialog draws into the buffer, so the drawing can
			// be reverted.
			if (checkBoxUndo.Checked)
				AddUndoStep(gb);

			s1.ShowDialogP(gb);

			UpdatePreview(0, null);

			s1.Dispose();
		}

		private unsafe void addFigureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogAddFigure s1;
			SV_GfxBuffer* gb;

			if ((gb = Module1.SV_GetGfxBuffer()) == null)
				return;

			// Same type check and optional conversion as for adding text.
			if (gb->type < 24)
			{
				if (checkBoxAutoConv.Checked)
				{
					convertTo24BitToolStripMenuItem_Click2(sender, e);
					gb = Module1.SV_GetGfxBuffer();
				}

				if (gb == null || gb->type < 24)
				{
					labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(20u));

					return;
				}
			}

			if ((s1 = new DialogAddFigure()) == null)
				return;

			if (checkBoxUndo.Checked)
				AddUndoStep(gb);

			s1.ShowDialogP(gb);

			UpdatePreview(0, null);

			s1.Dispose();
		}

		//
		// namespace: ADD
		//

		//
		// namespace: DEL
		//

		private unsafe void paintToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogPaint s1;
			SV_GfxBuffer* gb;

			if ((gb = Module1.SV_GetGfxBuffer()) == null)
				return;

			// Same type check and optional conversion as for adding text.
			if (gb->type < 24)
			{
				if (checkBoxAutoConv.Checked)
				{
					convertTo24BitToolStripMenuItem_Click2(sender, e);
					gb = Module1.SV_GetGfxBuffer();
				}

				if (gb == null || gb->type < 24)
				{
					labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(20u));

					return;
				}
			}

			if ((s1 = new DialogPaint()) == null)
				return;

			if (checkBoxUndo.Checked)
				AddUndoStep(gb);

			s1.ShowDialogP(gb);

			// A nonzero _undo from the dialog reverts the step recorded above at once.
			if (s1._undo != 0)
				undoToolStripMenuItem_Click(sender, e);

			UpdatePreview(0, null);

			s1.Dispose();
		}

		//
		// namespace: DEL
		//

		// -------------------- Text And Figure ADD/DEL -------------------------------- //

		// -------------------- Layer Support ------------------------------------------ //

		private void InitLayers()
		{
			// All eight slots start free: ids and atoms at -1, names null, undo counts 0; slot 0
			// then takes the current working state.
			l_atomi = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };
			l_atom = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };
			l_atomstr = new string[8] { null, null, null, null, null, null, null, null };
			l_undocount = new int[8] { 0, 0, 0, 0, 0, 0, 0, 0 };

			l_atomi[0] = atomi;
			l_atom[0] = atom;
			l_atomstr[0] = atomstr;
			l_undocount[0] = undocount;

			for (int i = 1; i < 8; ++i)
			{
				l_atomi[i] = -1;
				l_atom[i] = -1;
				l_atomstr[i] = null;
			}

			l_active = 0;
			// l_init marks the layer arrays as ready.
			l_init = 1;
		}

		//
		// namespace: Layer Switcher GUI
		//

		private void LayerButtonStyleReset(int ll)
		{
			// Returns every layer button except ll to the standard style; the caller then flattens
			// ll, and a flat button marks the active layer.
			if (ll != 0)
				Layer0.FlatStyle = FlatStyle.Standard;

			if (ll != 1)
				Layer1.FlatStyle = FlatStyle.Standard;

			if (ll != 2)
				Layer2.FlatStyle = FlatStyle.Standard;

			if (ll != 3)
				Layer3.FlatStyle = FlatStyle.Standard;

			if (ll != 4)
				Layer4.FlatStyle = FlatStyle.Standard;

			if (ll != 5)
				Layer5.FlatStyle = FlatStyle.Standard;

			if (ll != 6)
				Layer6.FlatStyle = FlatStyle.Standard;

			if (ll != 7)
				Layer7.FlatStyle = FlatStyle.Standard;
		}

		private int FindFreeLayer()
		{
			int ll;
			int l_tmp = -1;

			// Only slots 1 to 7 are searched; returns the first with a null name, or -1 when all
			// are taken.
			for (ll = 1; ll < 8; ++ll)
			{
				if (l_atomstr[ll] != null)
					continue;

				l_tmp = ll; break;
			}

			return l_tmp;
		}

		private void ClearEmptyLayers()
		{
			int ll;
			int lc_tmp = 0;

			for (ll = 1; ll < 8; ++ll)
			{
				// Each inactive layer with no undo steps is deleted. The count then covers slots
				// that still have a name, and undo is unlocked only when none remain.
				if (ll != l_active && l_undocount[ll] == 0)
					DeleteLayer(ll);

				if (l_atomstr[ll] != null)
					lc_tmp++;
			}

			if (lc_tmp == 0)
				checkBoxUndo.Enabled = true;
		}

		private unsafe void NewLayer(int ll)
		{
			// Slot 0 and slots already in use are left alone. A new layer forces undo on and locks
			// the checkbox, because switching back rebuilds a layer by replaying its undo steps.
			if (ll < 1 || l_atomstr[ll] != null)
				return;

			if (ll > 0)
			{
				checkBoxUndo.Checked = true;
				checkBoxUndo.Enabled = false;
			}

			// Picks the first name SView5-<id> not yet in the global atom table: if SView5-0 and
			// SView5-1 exist, id 2 is added. If every id up to 0xFFFF is taken, the name becomes
			// an empty string and no atom is added. The char buffer is freed on both paths.
			for (int id = 0; id < 0x10000; id++)
			{
				sbyte* field_schar;
				l_atomi[ll] = id;
				l_atomstr[ll] = "SView5-" + id;

				field_schar = Module1._stringtochar(l_atomstr[ll]);
				if (field_schar != null)
				{
					if (GlobalFindAtom(field_schar) == 0)
					{
						l_atom[ll] = GlobalAddAtom(field_schar);
						Module1._freechar(field_schar);
						break;
					}
					else
					{
						if (id == 0xFFFF)
							l_atomstr[ll] = "";

						Module1._freechar(field_schar);
					}
				}
			}
		}

		private void DeleteLayer(int ll)
		{
			// Slot 0 and free slots are ignored. Otherwise the layer's undo steps are cleared
			// under its name before its atom is deleted, and the slot returns to the free values
			// used by InitLayers.
			if (ll < 1 || l_atomstr[ll] == null)
				return;

			ClearLayerUndo(l_atomstr[ll], l_undocount[ll]);

			GlobalDeleteAtom((short)l_atom[ll]);

			l_atomi[ll] = -1;
			l_atom[ll] = -1;
			l_atomstr[ll] = null;
			l_undocount[ll] = 0;

			// The freed layer's button text is set to the highlight colour.
			switch (ll)
			{
				case 1:
				{
					this.Layer1.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
				case 2:
				{
					this.Layer2.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
				case 3:
				{
					this.Layer3.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
				case 4:
				{
					this.Layer4.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
				case 5:
				{
					this.Layer5.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
				case 6:
				{
					this.Layer6.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
				case 7:
				{
					this.Layer7.ForeColor = System.Drawing.SystemColors.Highlight;

					break;
				}
			}
		}

		private void SwitchLayerClick(object sender, System.EventArgs e, int ll)
		{
			// Runs the matching Layer button handler; indexes outside 0 to 7 do nothing.
			switch (ll)
			{
				case 0:
				{
					this.Layer0_Click(sender, e);
					break;
				}
				case 1:
				{
					this.Layer1_Click(sender, e);
					break;
				}
				case 2:
				{
					this.Layer2_Click(sender, e);
					break;
				}
				case 3:
				{
					this.Layer3_Click(sender, e);
					break;
				}
				case 4:
				{
					this.Layer4_Click(sender, e);
					break;
				}
				case 5:
				{
					this.Layer5_Click(sender, e);
					break;
				}
				case 6:
				{
					this.Layer6_Click(sender, e);
					break;
				}
				case 7:
				{
					this.Layer7_Click(sender, e);
					break;
				}
			}
		}

		//
		// namespace: Layer Switcher GUI
		//

		private void UpdateLayerInfo()
		{
			// Copies the working fields into the active slot. This must run before l_active
			// changes, or the state lands in the wrong slot.
			l_atomi[l_active] = atomi;
			l_atom[l_active] = atom;
			l_atomstr[l_active] = atomstr;
			l_undocount[l_active] = undocount;
		}

		private unsafe void SwitchLayer(int ll)
		{
			// Area selection is cleared, and the current image is pushed as an undo step so the
			// layer being left can be rebuilt later.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.UseWaitCursor = true;
			checkBoxArea.Checked = false;

			// Undo
			SV_GfxBuffer* gb;
			if ((gb = Module1.SV_GetGfxBuffer()) != null)
				AddUndoStep(gb);

			UpdateLayerInfo();

			// An empty target slot gets a new atom name and a blank view.
			if (l_atomstr[ll] == null)
			{
				NewLayer(ll);

				labelFileName.Text = TXT_NO_FILE_LOADED;
				UpdatePreview(1, null);
				Module1.SV_ResetHandle(1u, 1u, 1u);
			}

			// The target slot's fields become the working fields, and that slot becomes active.
			atomi = l_atomi[ll];
			atom = l_atom[ll];
			atomstr = l_atomstr[ll];
			undocount = l_undocount[ll];

			l_active = ll;

			// With saved undo steps, one undo brings back the layer's last image; otherwise the
			// view is reset to no file.
			if (undocount > 0)
			{
				undoToolStripMenuItem_Click(null, null);
			}
			else
			{
				labelFileName.Text = TXT_NO_FILE_LOADED;
				UpdatePreview(1, null);
				Module1.SV_ResetHandle(1u, 1u, 1u);
			}

			labelStatus.Text = TXT_DONE;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			this.UseWaitCursor = false;
		}

		private void Layer0_Click(object sender, EventArgs e)
		{
			// A flat button means the layer is already active, so a second click does nothing.
			// After the switch, other layers left without undo steps are removed.
			if (Layer0.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(0);

			Layer0.FlatStyle = FlatStyle.Flat;
			Layer0.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(0);
			ClearEmptyLayers();
	    }

		private void Layer1_Click(object sender, EventArgs e)
		{
			// Same steps as Layer0_Click, for slot 1.
			if (Layer1.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(1);

			Layer1.FlatStyle = FlatStyle.Flat;
			Layer1.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(1);
			ClearEmptyLayers();
		}

		private void Layer2_Click(object sender, EventArgs e)
		{
			if (Layer2.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(2);

			Layer2.FlatStyle = FlatStyle.Flat;
			Layer2.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(2);
			ClearEmptyLayers();
		}

		private void Layer3_Click(object sender, EventArgs e)
		{
			if (Layer3.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(3);

			Layer3.FlatStyle = FlatStyle.Flat;
			Layer3.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(3);
			ClearEmptyLayers();
		}

		private void Layer4_Click(object sender, EventArgs e)
		{
			if (Layer4.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(4);

			Layer4.FlatStyle = FlatStyle.Flat;
			Layer4.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(4);
			ClearEmptyLayers();
		}

		private void Layer5_Click(object sender, EventArgs e)
		{
			if (Layer5.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(5);

			Layer5.FlatStyle = FlatStyle.Flat;
			Layer5.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(5);
			ClearEmptyLayers();
		}

		private void Layer6_Click(object sender, EventArgs e)
		{
			if (Layer6.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(6);

			Layer6.FlatStyle = FlatStyle.Flat;
			Layer6.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(6);
			ClearEmptyLayers();
		}

		private void Layer7_Click(object sender, EventArgs e)
		{
			// Same steps as Layer0_Click, for slot 7.
			if (Layer7.FlatStyle == FlatStyle.Flat)
				return;

			LayerButtonStyleReset(7);

			Layer7.FlatStyle = FlatStyle.Flat;
			Layer7.ForeColor = SystemColors.ControlDarkDark;

			SwitchLayer(7);
			ClearEmptyLayers();
		}

		//
		// namespace: Layer Button Event
		//

		private void LayerX_Click(object sender, EventArgs e)
		{
			int ll = l_active;

			// The base layer and a layer with no undo steps are not removed here.
			if (ll == 0 || l_undocount[ll] ==0)
				return;

			int new_layer = ll;

			// Switching to layer 0 first makes the removed layer inactive before its slot and undo
			// steps are deleted.
			Layer0_Click(sender, e);

			DeleteLayer(new_layer);
			// Counted again now that the layer is gone, so undo can be turned off with the last one.
			ClearEmptyLayers();
		}

		private unsafe void LayerEdit_Click(object sender, EventArgs e)
		{
			DialogLayerMerge s1;
			SV_GfxBuffer* gb;

			if ((gb = Module1.SV_GetGfxBuffer()) == null)
				return;

			checkBoxArea.Checked = false;

			// The undo step and UpdateLayerInfo run first, so the merge dialog sees current names
			// and undo counts for every slot.
			AddUndoStep(gb);

			UpdateLayerInfo();

			if ((s1 = new DialogLayerMerge()) != null)
			{
				// A null svclass gives an empty home directory. The selected area, when set, is
				// the foreground instead of the whole buffer.
				string homeDir = (svclass != null) ? Module1._chartostring(svclass->homedir) : "";
				s1._active = l_active;
				SV_GfxBuffer* foreLayer = (area != null) ? area : gb;
				s1.ShowDialogP(foreLayer, progdir, envdir, homeDir, xpappdir,
							l_atomstr, l_undocount);

				// On an _exit of 0, the merged result is applied with the strip-alpha operation,
				// and the result buffer is then freed whatever DoOperation returned.
				if (s1._exit == 0)
				{
					if (DoOperation(s1._result, SVOperators.SVP_STRIP_ALPHA, null) == 0)
						Module1.SV_GetGfxBuffer();

					Module1.SVSUP_FreeGfxBuffer(s1._result);
				}

				s1.Dispose();
			}
		}

		//
		// namespace: Layer Button Event
		//

		// -------------------- Layer Support ------------------------------------------ //

		// -------------------- About PayPal Button --------------------------------------- //

		private void buttonPayPal_Click(object sender, EventArgs e)
		{
			var link = "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=John_Sample@mail.example&item_name=John_Sample&item_number=SView5&amount=7%2e00&currency_code=EUR";

			if ( null!=link && link.StartsWith("https://") )
				System.Diagnostics.Process.Start(link);
		}

		// -------------------- About PayPal Button --------------------------------------- //

		public class HotKeyFilter : IMessageFilter
		{
			private HotKeyPressedEventHandler hotKeyPressed;
			public System.Windows.Forms.Form Main;
			/// <summary>
			/// Modifier flags for RegisterHotKey; they can be combined with a bitwise OR.
			/// </summary>
			public enum MODKEY
			{
				MOD_ALT = 0x1,
				MOD_CONTROL = 0x2,
				MOD_SHIFT = 0x4,
				MOD_WIN = 0x8
			}

			/// <summary>
			/// Window message the system posts when a registered hot key is pressed.
			/// </summary>
			private static int WM_HOTKEY = 0x312;

			[DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
			static extern unsafe int RegisterHotKey(void* Hwnd,
											 int ID,
											 int Modifiers, int Key);
			[DllImport("user32", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
			static extern unsafe int UnregisterHotKey(void* Hwnd, int ID);

			public delegate void HotKeyPressedEventHandler(int HotKeyID);

			public event HotKeyPressedEventHandler HotKeyPressed
			{
				// Add and remove are synchronized on the instance, so handlers can be attached
				// from more than one thread.
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					hotKeyPressed = (HotKeyPressedEventHandler)Delegate.Combine(hotKeyPressed, value);
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					hotKeyPressed = (HotKeyPressedEventHandler)Delegate.Remove(hotKeyPressed, value);
				}
			}

			public HotKeyFilter()
			{
				// Each instance adds itself to the application's message filters when it is
				// created.
				System.Windows.Forms.Application.AddMessageFilter(this);
			}

			public unsafe void AddHotKey(System.Windows.Forms.Keys KeyCode,	MODKEY Modifiers, int ID)
			{
				// Main must be set before this call, since its window handle owns the hot key; use
				// the same ID with RemoveHotKey.
				RegisterHotKey((void*)this.Main.Handle, ID, (int)Modifiers,	(int)KeyCode);
				return;
			}
		
			public unsafe void RemoveHotKey(int ID)
			{
				UnregisterHotKey((void*)this.Main.Handle, ID);
				return;
			}
		
			public virtual bool PreFilterMessage(ref Message m)
			{
				if (m.Msg == WM_HOTKEY)
				{
					HotKeyPressedEventHandler hotKeyPressedEvent;
					// WParam carries the ID given to AddHotKey. The handler is copied to a local
					// first, so a concurrent removal cannot null it between the check and the
					// call.
					int HotKeyID = (int)m.WParam;
					hotKeyPressedEvent = this.hotKeyPressed;
					if (null != hotKeyPressedEvent)
					{
						hotKeyPressedEvent(HotKeyID);
					}
				}
			
				// Returning false lets the message continue through normal dispatch.
				return false;
			}
		}
	}
}
