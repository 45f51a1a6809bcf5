/*
 * Tests Main's folder browsing and slide show on throwaway folders of tiny PNGs. The pictures
 * differ only in width (1, 2, 3...), so the width of the shared graphics buffer after each step
 * tells which file is loaded. Main's private fields are set and its handlers are called through
 * TestUtil's reflection helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public unsafe class NavigationTests
	{
		/// <summary>A folder with count pictures a.png, b.png, c.png... of widths 1, 2, 3...</summary>
		static string Folder(int count)
		{
			// The count is part of the folder name so folders of different sizes stay apart, and
			// deleting first clears leftovers from an earlier run so only these pictures are
			// listed.
			string dir = Path.Combine(Path.GetTempPath(), "navigation_test" + count);
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
			Directory.CreateDirectory(dir);
			// File i is named 'a' + i and is i + 1 pixels wide, so for example i = 2 gives c.png,
			// 3 pixels wide.
			for (int i = 0; i < count; i++)
				using (Bitmap bm = new Bitmap(i + 1, 1))
					bm.Save(Path.Combine(dir, (char)('a' + i) + ".png"), System.Drawing.Imaging.ImageFormat.Png);
			return dir;
		}

		[Fact]
		public void ButtonsWalkTheFolderInNameOrder()
		{
			string dir = Folder(3);
			using (Main main = TestUtil.NewMain())
			{
				// The remembered path is the folder with a trailing separator, and loading starts
				// at b.png in the middle of the three files.
				TestUtil.Set(main, "loadRememberPath", dir + Path.DirectorySeparatorChar);
				TestUtil.Call(main, "LoadFile", Path.Combine(dir, "b.png"));
				int[] widths = new[] { "buttonForward", "buttonForward", "buttonFullBackward", "buttonForward", "buttonFullForward", "buttonBackward" }
					.Select(b =>
					{
						TestUtil.Call(main, b + "_Click", null, EventArgs.Empty);
						return Module1.SV_GetGfxBuffer()->w;
					}).ToArray();
				// Trace: from b (2), forward goes to c (3), forward again stays on the last file c
				// (3), full backward goes to a (1), forward to b (2), full forward to c (3) and
				// backward to b (2).
				Assert.Equal(new[] { 3, 3, 1, 2, 3, 2 }, widths);
			}
		}

		[Fact]
		public void AFileAloneInItsFolderIsBothEnds()
		{
			string dir = Folder(1);
			using (Main main = TestUtil.NewMain())
			{
				TestUtil.Set(main, "loadRememberPath", dir + Path.DirectorySeparatorChar);
				TestUtil.Set(main, "loadRememberFile", "a.png");
				TestUtil.Call(main, "LoadFile", Path.Combine(dir, "a.png"));
				// With one file in the folder, neither fileFirst nor fileLast is set.
				Assert.Null(TestUtil.Get<string>(main, "fileFirst"));
				Assert.Null(TestUtil.Get<string>(main, "fileLast"));
			}
		}

		[Fact]
		public void SlideShowShowsEachPictureOnceAndFinishes()
		{
			string dir = Folder(3);
			// The text file sits among the pictures but must not be shown, so the expected count
			// stays 3.
			File.WriteAllText(Path.Combine(dir, "d.txt"), "no picture");
			using (Main main = TestUtil.NewMain())
			{
				TestUtil.Get<CheckBox>(main, "checkBoxDiaTimer").Checked = true;
				TestUtil.Get<NumericUpDown>(main, "numericDiaTimer").Value = 1;
				var shown = new List<string>();
				// Each View form seen while the message loop is idle is recorded once, keyed by
				// its title plus its hash code.
				EventHandler idle = (s, e) =>
				{
					foreach (View v in Application.OpenForms.OfType<View>())
						if (!shown.Contains(v.Text + v.GetHashCode()))
							shown.Add(v.Text + v.GetHashCode());
				};
				Application.Idle += idle;
				// The cast to object passes the whole FileInfo array as one argument, instead of
				// letting params spread its elements.
				TestUtil.Call(main, "DiaShow", (object)new DirectoryInfo(dir).GetFiles());
				Application.Idle -= idle;
				Assert.Equal(3, shown.Count);
				Assert.Equal(TestUtil.Get<string>(main, "TXT_DIASHOW_FINISHED"), TestUtil.Get<Label>(main, "labelStatus").Text);
			}
		}
	}
}
