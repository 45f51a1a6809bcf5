/*
 * A base form that shows text in a read-only, scrollable box 480 pixels wide, with an OK button
 * docked below it, as a modal dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>A read-only text with an OK button, the form of the information dialogs.</summary>
	public class DialogText : Form
	{
		public TextBox textBoxInfo = new TextBox();

		protected void ShowText(string title, string text, int height)
		{
			this.Text = title;
			this.ClientSize = new Size(480, height);
			this.textBoxInfo.Multiline = true;
			this.textBoxInfo.ReadOnly = true;
			this.textBoxInfo.ScrollBars = ScrollBars.Both;
			this.textBoxInfo.WordWrap = false;
			this.textBoxInfo.Dock = DockStyle.Fill;
			this.textBoxInfo.Text = text;
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Bottom;
			ok.DialogResult = DialogResult.OK;
			// Docking is laid out from the last-added control back, so the button claims the
			// bottom first and the Fill box takes the space that remains.
			this.Controls.Add(this.textBoxInfo);
			this.Controls.Add(ok);
			this.AcceptButton = ok;
			this.ActiveControl = ok;
			this.ShowDialog();
		}
	}
}
