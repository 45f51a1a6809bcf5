/*
 * Tests the About box's registration check, the registration code dialog and the update check.
 * Each test works in a fresh temporary program folder that has a Resources subfolder. Dialogs and
 * message boxes are answered by handlers queued through TestUtil.OnDialog before the call that
 * opens them. The update test starts a Python server script on a free loopback port. It routes the
 * program's web requests there through the default proxy, and rewrites the pad file in the served
 * folder between checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
	public class AboutUpdateTests
	{
		static string NewProgDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "sv5about" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Resources"));
			return dir;
		}

		[Fact]
		public void AboutShowWithoutOrWithWrongKeyIsUnregistered()
		{
			string dir = NewProgDir();
			string key = Path.Combine(dir, "Resources", "regcode.txt");
			using (About about = new About())
			{
				// The null case comes first, while no key file exists yet, so the first check runs
				// without one; the other cases are 380 zero bytes (the size of a written key) and
				// a short text, and each must leave _check_ok at 0.
				foreach (byte[] content in new[] { null, new byte[380], Encoding.ASCII.GetBytes("made-up code") })
				{
					if (content != null)
						File.WriteAllBytes(key, content);
					about.AboutShow(dir, "5.0.0", 0, 0, 0, 1);
					Assert.Equal(0, about._check_ok);
				}
			}

			// The start-up box says so, and closes itself.
			using (Main main = new Main())
			{
				string text = null, version = null;
				// The handler must be queued before Main_Load, because the load opens the About
				// box; the handler only reads the two labels.
				TestUtil.OnDialog<About>(a =>
				{
					text = TestUtil.Get<Label>(a, "labelRegistered").Text;
					version = TestUtil.Get<Label>(a, "labelVersionString").Text;
				});
				TestUtil.Call(main, "Main_Load", null, EventArgs.Empty);
				Assert.Contains("Unregistered Copy", text);
				Assert.Equal("SView5 v" + TestUtil.Get<string>(main, "sv_ver"), version);
			}
		}

		[Fact]
		public unsafe void RegCodeDialogWritesKeyThatStaysUnregistered()
		{
			string dir = NewProgDir();
			using (About about = new About())
			{
				about.AboutShow(dir, "5.0.0", 0, 0, 0, 1);
				// The handler fills both fields and presses the accept button once
				// enterRegCode_Click opens the dialog.
				TestUtil.OnDialog<DialogRegCode>(d =>
				{
					TestUtil.Get<TextBox>(d, "textName").Text = "A User";
					TestUtil.Get<TextBox>(d, "textCode").Text = "1234-5678";
					((Button)d.AcceptButton).PerformClick();
				});
				TestUtil.Call(about, "enterRegCode_Click", null, EventArgs.Empty);

				byte[] b = File.ReadAllBytes(Path.Combine(dir, "Resources", "regcode.txt"));
				// The length is asserted before the copy because Marshal.Copy writes b.Length
				// bytes straight into the stack RegCode, which Key_Decrypt then decodes in place.
				Assert.Equal(380, b.Length);
				RegCode rc;
				Marshal.Copy(b, 0, (IntPtr)(&rc), b.Length);
				TestUtil.Call(about, "Key_Decrypt", (IntPtr)(&rc));
				Assert.Equal("A User", new string((sbyte*)rc.name));
				Assert.Equal("1234-5678", new string((sbyte*)rc.code));

				// A key written by the dialog with a made-up code still reads back as
				// unregistered.
				about.AboutShow(dir, "5.0.0", 0, 0, 0, 1);
				Assert.Equal(0, about._check_ok);
			}

			// An empty field is refused and nothing is written.
			using (DialogRegCode d = new DialogRegCode())
			{
				string text = null;
				// The file is pointed at other.txt so its absence proves nothing was written; only
				// the code field is filled, leaving the name empty.
				TestUtil.Set(d, "_regfile", Path.Combine(dir, "Resources", "other.txt"));
				TestUtil.Get<TextBox>(d, "textCode").Text = "1234";
				TestUtil.OnDialog<Form>(f => { text = TestUtil.Get<string>(f, "msgbox_text"); f.Close(); });
				TestUtil.Call(d, "buttonOK_Click", null, EventArgs.Empty);
				Assert.Contains("name", text);
				Assert.Equal(1, d._exit);
				Assert.False(File.Exists(Path.Combine(dir, "Resources", "other.txt")));
			}
		}

		/// <summary>The texts of the next count message boxes, each answered by closing it.</summary>
		static List<string> Answer(int count)
		{
			List<string> texts = new List<string>();
			Action<Form> act = null;
			// Each handler queues itself again before closing its box until count texts are
			// gathered; with count 2 the first box adds a text and re-queues (1 < 2), and the
			// second adds one and stops. The list fills only while the caller runs.
			act = f =>
			{
				texts.Add(TestUtil.Get<string>(f, "msgbox_text"));
				if (texts.Count < count)
					TestUtil.OnDialog(act);
				f.Close();
			};
			TestUtil.OnDialog(act);
			return texts;
		}

		static int FreePort()
		{
			// Port 0 lets the system pick an unused port; it is released at once, so it is free
			// only at that moment.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		[Fact]
		public void UpdateCheckAgainstStandIn()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binary folder to the one holding the server script; TrimEnd
			// makes GetDirectoryName drop a whole folder rather than only a trailing slash.
			while (!File.Exists(Path.Combine(root, "stubs", "update-server", "server.py")))
				root = Path.GetDirectoryName(root.TrimEnd('/'));
			string folder = NewProgDir();
			int port = FreePort();
			IWebProxy saved = WebRequest.DefaultWebProxy;
			// Every WebRequest now goes to the local server whatever host it names; the finally
			// block restores the saved proxy.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
			Process server = Process.Start(new ProcessStartInfo("python3",
				Path.Combine(root, "stubs", "update-server", "server.py") + " " + port + " " + folder) { UseShellExecute = false, RedirectStandardError = true });
			try
			{
				using (Main main = new Main())
				{
					string pad = "<XML_DIZ_INFO><Program_Info><Program_Version>{0}</Program_Version></Program_Info></XML_DIZ_INFO>";
					File.WriteAllText(Path.Combine(folder, "sview5_pad_file.xml"), string.Format(pad, "99.0"));
					// Polls up to 100 times at 100 ms, about 10 seconds, until a connection
					// succeeds, since the Python process needs time to start listening.
					for (int i = 0; i < 100 && !Listening(port); i++)
						Thread.Sleep(100);

					// A newer version gives two boxes; the first starts with the new-version text
					// followed by 99.0.
					List<string> texts = Answer(2);
					TestUtil.Call(main, "CheckVersionMode1111");
					Assert.Equal(2, texts.Count);
					Assert.StartsWith(TestUtil.Get<string>(main, "TXT_INFO_UPDATE_NEW_VERSION") + "99.0", texts[0]);

					File.WriteAllText(Path.Combine(folder, "sview5_pad_file.xml"), string.Format(pad, Global.SVIEW_VERSION));
					texts = Answer(1);
					TestUtil.Call(main, "CheckVersionMode1111");
					Assert.Equal(TestUtil.Get<string>(main, "TXT_INFO_UPDATE_NO_NEW_VERSION"), texts[0]);

					// With the server gone the request fails and the check reports failure in a
					// single box.
					server.Kill();
					server.WaitForExit();
					texts = Answer(1);
					TestUtil.Call(main, "CheckVersionMode1111");
					Assert.Equal(TestUtil.Get<string>(main, "TXT_INFO_UPDATE_CHECK_FAIL"), texts[0]);
				}
			}
			finally
			{
				WebRequest.DefaultWebProxy = saved;
				// Covers a test that fails before the server is killed.
				if (!server.HasExited)
					server.Kill();
			}
		}

		/// <summary>
		/// True when a TCP connection to the port succeeds, false on SocketException.
		/// </summary>
		static bool Listening(int port)
		{
			try
			{
				using (TcpClient c = new TcpClient("127.0.0.1", port))
					return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
