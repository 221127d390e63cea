using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>
	/// The program as a user runs it: the module stand-in (stubs/ZWaveModule) on its pseudo-terminal,
	/// and Form1 on a thread of its own, started as Main starts it. Controls are pressed and read by
	/// their field names. Message boxes are answered with OK and their texts kept in Messages.
	/// </summary>
	public sealed class ProgramUnderTest : IDisposable
	{
		public static readonly string Root = FindRoot();
		private Process module;
		private readonly List<string> moduleLines = new List<string>();
		private int mark;
		private Thread uiThread;
		private Thread boxCloser;
		private volatile bool closing;
		public Form1 Form;
		public string ServicePort;
		/// <summary>The program's end of the stand-in's serial line, as the program lists it.</summary>
		public string Port;
		public readonly List<string> Messages = new List<string>();

		/// <summary>Starts a stand-in and, unless form is false (a second module, or the layers tested alone), the program.</summary>
		public static ProgramUnderTest Start(string arguments = "", bool form = true)
		{
			ProgramUnderTest p = new ProgramUnderTest();
			p.StartModule(arguments);
			if (form)
				p.StartForm();
			return p;
		}

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "ZWavePCController.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		void StartModule(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(Root, "stubs/ZWaveModule/bin/Debug/net48/ZWaveModule.exe") + " " + arguments);
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			info.EnvironmentVariables.Remove("LD_PRELOAD");
			module = Process.Start(info);
			module.OutputDataReceived += (s, e) => { if (e.Data != null) lock (moduleLines) { moduleLines.Add(e.Data); Monitor.PulseAll(moduleLines); } };
			module.BeginOutputReadLine();
			string ready = WaitModule("READY", 20000);
			ServicePort = ready.Substring(ready.IndexOf("service=") + 8).Trim();
			Port = ready.Substring(ready.IndexOf("port=") + 5).Split(' ')[0];
		}

		void StartForm()
		{
			// Started from another folder than its own: it finds its files and versions all the same.
			Environment.CurrentDirectory = Path.GetTempPath();
			// A new process: no port chosen yet.
			typeof(Form1).GetField("portName", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			ManualResetEvent created = new ManualResetEvent(false);
			uiThread = new Thread(() =>
			{
				Form = new Form1();
				Form.Shown += (s, e) => created.Set();
				Application.Run(Form);
			});
			uiThread.SetApartmentState(ApartmentState.STA);
			uiThread.IsBackground = true;
			uiThread.Start();
			if (boxCloser == null)
			{
				boxCloser = new Thread(CloseMessageBoxes) { IsBackground = true };
				boxCloser.Start();
			}
			Assert.True(created.WaitOne(60000), "the main window did not open");
			WaitStatus("ZWave successfully loaded");
		}

		/// <summary>Answers each message box with its default button and keeps its text.</summary>
		void CloseMessageBoxes()
		{
			while (!closing)
			{
				Thread.Sleep(200);
				foreach (Form f in OpenForms())
				{
					if (!f.GetType().FullName.Contains("MessageBox"))
						continue;
					string text = "";
					foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
						if (fi.FieldType == typeof(string))
							text += fi.GetValue(f) + " ";
					lock (Messages)
						Messages.Add(text);
					try { f.BeginInvoke((Action)(() => f.Close())); }
					catch (Exception) { }
				}
			}
		}

		List<Form> OpenForms()
		{
			List<Form> forms = new List<Form>();
			try
			{
				if (Form != null && Form.IsHandleCreated)
					Form.Invoke((Action)(() => { foreach (Form f in Application.OpenForms) forms.Add(f); }));
			}
			catch (Exception) { }
			return forms;
		}

		/// <summary>Types a line at the module stand-in (acting at the devices).</summary>
		public void Module(string line)
		{
			lock (moduleLines)
				mark = moduleLines.Count;
			module.StandardInput.WriteLine(line);
			module.StandardInput.Flush();
		}

		/// <summary>Waits for a line of the stand-in, after the last line typed, that holds the text.</summary>
		public string WaitModule(string text, int timeout = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			lock (moduleLines)
			{
				while (true)
				{
					for (int i = mark; i < moduleLines.Count; i++)
						if (moduleLines[i].Contains(text))
							return moduleLines[i];
					int left = (int)(end - DateTime.Now).TotalMilliseconds;
					Assert.True(left > 0, "the module stand-in did not say: " + text + "\n" + string.Join("\n", moduleLines.GetRange(mark, moduleLines.Count - mark)));
					Monitor.Wait(moduleLines, left);
				}
			}
		}

		/// <summary>Runs on the form's thread and returns the result.</summary>
		public T Ui<T>(Func<T> f)
		{
			return (T)Form.Invoke(f);
		}

		public void Ui(Action a)
		{
			Form.Invoke(a);
		}

		public T Get<T>(string field)
		{
			FieldInfo fi = typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			return (T)fi.GetValue(fi.IsStatic ? null : Form);
		}

		public string Text(string control)
		{
			return Ui(() => Get<Control>(control).Text);
		}

		public void SetText(string control, string text)
		{
			Ui(() => { Get<Control>(control).Text = text; });
		}

		/// <summary>Waits until the test, run on the form's thread, holds.</summary>
		public void Until(Func<bool> done, Func<string> failure, int seconds = 20)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!Ui(done))
			{
				Assert.True(DateTime.Now < end, Ui(failure));
				Thread.Sleep(100);
			}
		}

		/// <summary>Waits until the control's text holds the text.</summary>
		public void WaitText(string control, string text)
		{
			Until(() => Get<Control>(control).Text.Contains(text), () => control + " is \"" + Get<Control>(control).Text + "\", not \"" + text + "\"; status " + Status);
		}

		/// <summary>Waits for an open window that fits, such as a modal dialog, and returns it.</summary>
		public Form WaitForm(Func<Form, bool> fits, string what)
		{
			Form found = null;
			Until(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(fits)) != null, () => what + " did not open", 10);
			return found;
		}

		public void Select(string listBox, string item)
		{
			Ui(() => { Get<ListBox>(listBox).SelectedItem = item; });
		}

		/// <summary>Shows the tab that holds the control, as a user does, and presses it.</summary>
		public void Click(string control)
		{
			Ui(() =>
			{
				Control c = Get<Control>(control);
				for (Control p = c.Parent; p != null; p = p.Parent)
					if (p is TabPage && p.Parent is TabControl)
						((TabControl)p.Parent).SelectedTab = (TabPage)p;
				if (c is CheckBox)
					((CheckBox)c).Checked = !((CheckBox)c).Checked;
				else if (c is RadioButton)
					((RadioButton)c).PerformClick();
				else
					((Button)c).PerformClick();
			});
		}

		/// <summary>Picks a menu entry.</summary>
		public void ClickMenu(string menuItem)
		{
			Ui(() => Get<MenuItem>(menuItem).PerformClick());
		}

		/// <summary>Selects the nodes in the node list by id.</summary>
		public void SelectNodes(params int[] ids)
		{
			Ui(() =>
			{
				ListView list = Get<ListView>("listViewNodes");
				foreach (ListViewItem item in list.Items)
					item.Selected = Array.IndexOf(ids, int.Parse(item.Text)) >= 0;
			});
		}

		public string Status
		{
			get { return Text("labelStatusField"); }
		}

		/// <summary>Waits until the status line shows the text.</summary>
		public void WaitStatus(string text, int timeout = 20000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			while (!Status.Contains(text))
			{
				Assert.True(DateTime.Now < end, "status is \"" + Status + "\", not \"" + text + "\"; messages: " + string.Join(" | ", Messages));
				Thread.Sleep(100);
			}
		}

		/// <summary>Waits for the program's window thread to end.</summary>
		public bool WaitClosed()
		{
			return uiThread.Join(10000);
		}

		/// <summary>Ends the program and starts it again against the same stand-in.</summary>
		public void Restart()
		{
			Form.Invoke((Action)(() => Form.Close()));
			WaitClosed();
			StartForm();
		}

		public void Dispose()
		{
			closing = true;
			try
			{
				if (Form != null && Form.IsHandleCreated)
					Form.Invoke((Action)(() => Form.Close()));
				uiThread.Join(10000);
			}
			catch (Exception) { }
			try
			{
				module.StandardInput.WriteLine("quit");
				if (!module.WaitForExit(8000))
					module.Kill();
			}
			catch (Exception) { }
		}
	}
}
