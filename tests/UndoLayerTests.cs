/*
 * Tests Main's undo steps and layers on one-pixel-high grey buffers. An operation writes an undo
 * file whose name UndoFileName builds from atomstr and a step index, and undo loads that file
 * back. Each layer keeps its own picture under its entry in l_atomstr, and the layer handlers swap
 * which picture is current. Pixel reads the red byte of pixel i in whichever buffer is current.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class UndoLayerTests
	{
		/// <summary>A w x 1 buffer of 24 bits whose pixels are grey v[0], v[1], ...</summary>
		static SV_GfxBuffer* Grey(params byte[] v)
		{
			// Byte i takes v[i / 3], so all three channels of a pixel are equal.
			SV_GfxBuffer* b = Module1.SVSUP_AllocGfxBuffer((uint)v.Length, 1, 24);
			for (int i = 0; i < v.Length * 3; i++)
				((byte*)b->data)[i] = v[i / 3];
			return b;
		}

		static int Pixel(int i)
		{
			return ((byte*)Module1.SV_GetGfxBuffer()->data)[i * 3];
		}

		static string Status(Main main)
		{
			return TestUtil.Get<Label>(main, "labelStatus").Text;
		}

		[Fact]
		public void UndoBringsTheStepBackAndDeletesItsFile()
		{
			using (Main main = TestUtil.NewMain())
			{
				Module1.SV_SetGfxBuffer(Grey(10, 20));
				TestUtil.Call(main, "flipXLeftToRightToolStripMenuItem_Click", null, EventArgs.Empty);
				// Step 0 of the current atomstr names the file the flip wrote.
				string step = (string)TestUtil.Call(main, "UndoFileName", TestUtil.Get<string>(main, "atomstr"), 0);
				Assert.True(File.Exists(step));
				// Flipping 10, 20 puts 20 first and marks the image modified.
				Assert.Equal(20, Pixel(0));
				Assert.Equal(1, TestUtil.Get<int>(main, "modified"));

				TestUtil.Call(main, "undoToolStripMenuItem_Click", null, EventArgs.Empty);

				Assert.Equal(10, Pixel(0));
				Assert.False(File.Exists(step));
				// Undo restores 10, deletes the step's file and brings undocount back to 0.
				Assert.Equal(0, TestUtil.Get<int>(main, "undocount"));
			}
		}

		[Fact]
		public void UndoWithoutStepsAndAFailedStepLeaveTheImage()
		{
			using (Main main = TestUtil.NewMain())
			{
				SV_GfxBuffer* b = Grey(10);
				Module1.SV_SetGfxBuffer(b);
				TestUtil.Call(main, "undoToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_NO_UNDO"), Status(main));

				// A step that cannot be written is reported and not counted.
				TestUtil.Set(main, "atomstr", "no" + Path.DirectorySeparatorChar + "such" + Path.DirectorySeparatorChar);
				TestUtil.Call(main, "AddUndoStep", (IntPtr)b);
				Assert.EndsWith(TestUtil.Get<string>(main, "TXT_UNDO_PREPARE_BUFFER_FAIL"), Status(main));
				Assert.Equal(0, TestUtil.Get<int>(main, "undocount"));
				Assert.Equal(10, Pixel(0));
			}
		}

		[Fact]
		public void EachLayerKeepsItsPictureAndXDeletesIt()
		{
			using (Main main = TestUtil.NewMain())
			{
				Module1.SV_SetGfxBuffer(Grey(10));
				// Switching to the empty layer 1 leaves no current buffer, while layer 0 keeps the
				// grey 10.
				TestUtil.Call(main, "Layer1_Click", null, EventArgs.Empty);
				Assert.True(Module1.SV_GetGfxBuffer() == null);
				Module1.SV_SetGfxBuffer(Grey(200));

				TestUtil.Call(main, "Layer0_Click", null, EventArgs.Empty);
				Assert.Equal(10, Pixel(0));
				TestUtil.Call(main, "Layer1_Click", null, EventArgs.Empty);
				Assert.Equal(200, Pixel(0));

				// Layer 1's name is kept before deletion so the test can then check that its undo
				// file is gone.
				string atom1 = TestUtil.Get<string[]>(main, "l_atomstr")[1];
				// Deleting layer 1 returns to layer 0's picture, clears its l_atomstr entry and
				// enables the undo checkbox again.
				TestUtil.Call(main, "LayerX_Click", null, EventArgs.Empty);
				Assert.Equal(10, Pixel(0));
				Assert.Null(TestUtil.Get<string[]>(main, "l_atomstr")[1]);
				Assert.True(TestUtil.Get<CheckBox>(main, "checkBoxUndo").Enabled);
				Assert.False(File.Exists((string)TestUtil.Call(main, "UndoFileName", atom1, 0)));
			}
		}

		/// <summary>bottom on layer 0, layer on layer 1, then the merge from layer 1 with the answer.</summary>
		static void Merge(SV_GfxBuffer* bottom, SV_GfxBuffer* layer, Action<DialogLayerMerge> answer, Action check)
		{
			// The answer is registered before LayerEdit_Click, so it runs on the modal merge
			// dialog while the click waits.
			using (Main main = TestUtil.NewMain())
			{
				Module1.SV_SetGfxBuffer(bottom);
				TestUtil.Call(main, "Layer1_Click", null, EventArgs.Empty);
				Module1.SV_SetGfxBuffer(layer);
				TestUtil.OnDialog<DialogLayerMerge>(answer);
				TestUtil.Call(main, "LayerEdit_Click", null, EventArgs.Empty);
				check();
			}
		}

		[Fact]
		public void MergeBlendsALayerAtItsOpacity()
		{
			Merge(Grey(100), Grey(200), f =>
			{
				// The expected 120 equals 100 + (200 - 100) * 51 / 255.
				TestUtil.Get<NumericUpDown>(f, "numericTransparency1").Value = 51;
				TestUtil.Get<Button>(f, "buttonOK").PerformClick();
			}, () => Assert.Equal(120, Pixel(0)));
		}

		[Fact]
		public void MergeTakesTheLayersOwnAlpha()
		{
			SV_GfxBuffer* layer = Grey(200, 200);
			Module1.SVSUP_AddAlpha(layer);
			// Pixel 1 of the layer is fully transparent, so the merge keeps the bottom's 100 there
			// while pixel 0 takes the layer's 200; the test also checks that the dialog starts
			// with source alpha already ticked.
			layer->alpha[1] = 0;
			bool fromSource = false;
			Merge(Grey(100, 100), layer, f =>
			{
				fromSource = TestUtil.Get<CheckBox>(f, "checkBoxSourceAlpha1").Checked;
				TestUtil.Get<Button>(f, "buttonOK").PerformClick();
			}, () => Assert.Equal(new[] { 200, 100 }, new[] { Pixel(0), Pixel(1) }));
			Assert.True(fromSource);
		}
	}
}
