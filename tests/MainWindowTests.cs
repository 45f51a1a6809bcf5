using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void StartUpBuildsTheMenuAndWiresItsItems()
		{
			Module1.SV_ResetHandle(1, 1, 1);
			string undoFile;
			using (Main main = TestUtil.NewMain())
			{
				MenuStrip menu = TestUtil.Get<MenuStrip>(main, "menuStripMain");
				Assert.Equal(new[] { "File", "Edit", "View", "Image", "Processing", "Options", "Help" },
					menu.Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")));
				Assert.True(main.KeyPreview);

				ToolStripMenuItem processing = (ToolStripMenuItem)menu.Items[4];
				ToolStripItem mark = processing.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Mark Area");
				mark.PerformClick();
				Assert.Equal("No file loaded", TestUtil.Get<Label>(main, "labelStatus").Text);
				Assert.False(TestUtil.Get<CheckBox>(main, "checkBoxArea").Checked);

				// Rotate 270 and Image information report the missing image in the status line.
				foreach (string item in new[] { "degToolStripMenuItem2", "imageInformationToolStripMenuItem" })
				{
					Label status = TestUtil.Get<Label>(main, "labelStatus");
					status.Text = "";
					TestUtil.Get<ToolStripMenuItem>(main, item).PerformClick();
					Assert.Equal(" Error No image loaded", status.Text);
				}

				// Start-up state: the instance atom is layer 0's, the folders are set, the combos validate.
				string atomstr = TestUtil.Get<string>(main, "atomstr");
				Assert.StartsWith("SView5-", atomstr);
				Assert.Equal(atomstr, TestUtil.Get<string[]>(main, "l_atomstr")[0]);
				Assert.Null(TestUtil.Get<string[]>(main, "l_atomstr")[1]);
				Assert.True(Directory.Exists(TestUtil.Get<string>(main, "progdir")));
				Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), TestUtil.Get<string>(main, "loadRememberPath"));
				Assert.Equal(1, TestUtil.Get<int>(main, "valcombos"));

				// Unknown view-mode text falls back to "Normal" once start-up is done.
				ComboBox viewMode = TestUtil.Get<ComboBox>(main, "comboBoxViewMode");
				viewMode.Text = "Sideways";
				Assert.Equal("Normal", viewMode.Text);

				undoFile = TestUtil.Get<string>(main, "svtemproot") + "undo" + atomstr + "_0.tmp";
				File.WriteAllText(undoFile, "");
			}
			// Closing the window deletes this instance's undo files.
			Assert.False(File.Exists(undoFile));
		}
	}
}
