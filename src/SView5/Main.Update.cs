using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace SView5
{
	public partial class Main : Form
	{
		/// <summary>
		/// Starts the online version check on its own thread; checkVersion stays 1 until it is
		/// done. url is the version description (PAD) XML; its Program_Version is compared with
		/// Global.SVIEW_VERSION. The flags: a reports an up-to-date result and a failed check, b a
		/// newer version, c then offers its download page, d its version history.
		/// </summary>
		private void CheckVersionInBackground(string url, int a, int b, int c, int d)
		{
			checkVersion = 1;
			Thread t = new Thread(() =>
			{
				try
				{
					CheckVersion(url, a, b, c, d);
				}
				finally
				{
					checkVersion = 0;
				}
			});
			t.IsBackground = true;
			t.Start();
		}

		private void CheckVersion(string url, int a, int b, int c, int d)
		{
			XmlDocument pad = new XmlDocument();
			string version;
			bool newer;

			try
			{
				using (WebClient client = new WebClient())
					pad.LoadXml(client.DownloadString(url));
				version = pad.SelectSingleNode("//Program_Info/Program_Version").InnerText.Trim();
				newer = new Version(version) > new Version(Global.SVIEW_VERSION);
			}
			catch (Exception)
			{
				if (a == 1)
					MessageBox.Show(TXT_INFO_UPDATE_CHECK_FAIL, TXT_SVIEW5_UPDATEAGENT);
				return;
			}

			if (!newer)
			{
				if (a == 1)
					MessageBox.Show(TXT_INFO_UPDATE_NO_NEW_VERSION, TXT_SVIEW5_UPDATEAGENT);
				return;
			}
			if (b != 1)
				return;
			if (c != 1)
				MessageBox.Show(TXT_INFO_UPDATE_NEW_VERSION + version, TXT_SVIEW5_UPDATEAGENT);
			else if (MessageBox.Show(TXT_INFO_UPDATE_NEW_VERSION + version + TXT_INFO_UPDATE_DOWNLOAD_NOW, TXT_SVIEW5_UPDATEAGENT, MessageBoxButtons.YesNo) == DialogResult.Yes)
				OpenUpdatePage(pad, "//Download_URLs/Primary_Download_URL");
			if (d == 1 && MessageBox.Show(TXT_SVIEW5_UPDATECHECK + version + TXT_INFO_UPDATE_CHECK_HISTORY, TXT_SVIEW5_UPDATEAGENT, MessageBoxButtons.YesNo) == DialogResult.Yes)
				OpenUpdatePage(pad, "//Application_URLs/Application_Info_URL");
		}

		/// <summary>Opens the page the PAD XML names at path; without a browser it shows the address.</summary>
		private void OpenUpdatePage(XmlDocument pad, string path)
		{
			XmlNode page = pad.SelectSingleNode(path);

			if (page == null)
				return;
			try
			{
				Process.Start(page.InnerText.Trim());
			}
			catch (Win32Exception)
			{
				MessageBox.Show(page.InnerText.Trim(), TXT_SVIEW5_UPDATEAGENT);
			}
		}
	}
}
