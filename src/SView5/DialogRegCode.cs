/*
 * Collects a name and a registration code and stores them as the key file that About.AboutShow
 * reads. The two texts go into one RegCode record. That record passes through About.Key_Decrypt,
 * the same call AboutShow applies after reading, before its raw bytes are written. The caller
 * passes the file path to ShowDialogP and reads _exit afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// Asks for the name and the registration code and writes them as the key file: one RegCode
	/// record, scrambled by About.Key_Decrypt. _exit is 0 after OK, 1 after Cancel.
	/// </summary>
	public class DialogRegCode : Form
	{
		/// <summary>
		/// Only buttonOK_Click sets 0, after the file is written; Cancel, Escape or closing the
		/// window leave it at 1.
		/// </summary>
		public int _exit = 1;

		private TextBox textName;
		private TextBox textCode;
		private string _regfile;

		public DialogRegCode()
		{
			Label labelName = new Label();
			Label labelCode = new Label();
			Button buttonOK = new Button();
			Button buttonCancel = new Button();

			textName = new TextBox();
			textCode = new TextBox();

			labelName.Text = "Name:";
			labelName.SetBounds(12, 15, 110, 20);
			textName.SetBounds(125, 12, 250, 20);
			labelCode.Text = "Registration Code:";
			labelCode.SetBounds(12, 45, 110, 20);
			textCode.SetBounds(125, 42, 250, 20);
			buttonOK.Text = "OK";
			buttonOK.SetBounds(219, 78, 75, 25);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "Cancel";
			buttonCancel.SetBounds(300, 78, 75, 25);
			buttonCancel.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { labelName, textName, labelCode, textCode, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(387, 115);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Enter Registration Code";
		}

		/// <summary>
		/// regFile should include a folder part, since buttonOK_Click creates that folder before
		/// writing.
		/// </summary>
		public void ShowDialogP(string regFile, bool fromMain)
		{
			_regfile = regFile;
			ShowDialog();
		}

		private unsafe void buttonOK_Click(object sender, EventArgs e)
		{
			// A new RegCode starts with every byte zero, so text shorter than a field is followed
			// by zeros.
			RegCode key = new RegCode();
			byte[] name = Encoding.Default.GetBytes(textName.Text);
			byte[] code = Encoding.Default.GetBytes(textCode.Text);
			byte[] b = new byte[sizeof(RegCode)];

			if (name.Length == 0 || code.Length == 0)
			{
				MessageBox.Show("Please enter both the name and the registration code.", Text);
				return;
			}

			// Each field keeps its closing zero.
			Marshal.Copy(name, 0, (IntPtr)key.name, Math.Min(name.Length, 189));
			// Copying at most 189 bytes is what leaves that zero; a 200-byte code, for example, is
			// cut to its first 189 bytes.
			Marshal.Copy(code, 0, (IntPtr)key.code, Math.Min(code.Length, 189));
			using (About about = new About())
				about.Key_Decrypt(&key);
			// The whole record is copied out, so the file is exactly sizeof(RegCode) bytes long,
			// the length AboutShow requires before it reads the record.
			Marshal.Copy((IntPtr)(&key), b, 0, b.Length);

			Directory.CreateDirectory(Path.GetDirectoryName(_regfile));
			// Any earlier key file is replaced; CreateDirectory does nothing when the folder
			// already exists.
			File.WriteAllBytes(_regfile, b);
			_exit = 0;
			Close();
		}
	}
}
