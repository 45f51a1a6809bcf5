using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SView5.Tests
{
	/// <summary>Reaches the program's private members the way its own handlers use them.</summary>
	static class TestUtil
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Call(object target, string name, params object[] args)
		{
			Type t = target as Type ?? target.GetType();
			MethodInfo m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
			try
			{
				return m.Invoke(target is Type ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static T Get<T>(object target, string name)
		{
			Type t = target as Type ?? target.GetType();
			return (T)t.GetField(name, All).GetValue(target is Type ? null : target);
		}

		/// <summary>
		/// Once a form of type T opens (a dialog, or a message box when T is Form), act runs on
		/// it on the UI thread; act closes it, for example with a button's PerformClick.
		/// </summary>
		public static void OnDialog<T>(Action<T> act) where T : Form
		{
			EventHandler idle = null;
			idle = (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
				if (form == null)
					return;
				Application.Idle -= idle;
				act(form);
			};
			Application.Idle += idle;
		}

		/// <summary>The main form after its start-up, as the program runs it.</summary>
		public static Main NewMain()
		{
			Main main = new Main();
			MethodInfo startUp = typeof(Main).GetMethod("StartUp", All);
			if (startUp != null)
				startUp.Invoke(main, null);
			return main;
		}

		/// <summary>
		/// Save As through the handler into a folder of the file's own, opened in the file dialog
		/// with the file's name and accepted. Mono's file dialog makes thumbnails of the images in
		/// its folder on a thread that can deadlock with a quick close, and lists the folder on
		/// another that must finish first, so the folder is empty and the close waits a little.
		/// </summary>
		public static string SaveAs(Main main, string format, int subFormat, string file)
		{
			string dir = Path.Combine(Path.GetTempPath(), "sv5_save_" + file);
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
			Directory.CreateDirectory(dir);
			Get<ComboBox>(main, "comboBoxFormat").Text = format;
			Get<ComboBox>(main, "comboBoxSubFormat").SelectedIndex = subFormat;
			Set(main, "saveRememberPath", dir);
			Set(main, "saveRememberFile", file);
			OnDialog<Form>(f =>
			{
				Thread.Sleep(500);
				((Button)f.AcceptButton).PerformClick();
			});
			Call(main, "toolStripSave_Click", null, EventArgs.Empty);
			return Path.Combine(dir, file);
		}

		public static void Set(object target, string name, object value)
		{
			Type t = target as Type ?? target.GetType();
			t.GetField(name, All).SetValue(target is Type ? null : target, value);
		}
	}
}
