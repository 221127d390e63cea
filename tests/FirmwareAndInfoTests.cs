using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>
	/// The Firmware tab, Debug Info, Capabilities, the port choice and the About links: node 2 of the
	/// stand-in is a metering switch of manufacturer 0x8E, product type 1.1, product id 1.1, with
	/// firmware 1.0.
	/// </summary>
	public class FirmwareAndInfoTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		/// <summary>A firmware file of the given size with the header (mid, product type, firmware id) at 0x40E.</summary>
		static string FirmwareFile(int size, params int[] header)
		{
			byte[] b = new byte[size];
			for (int i = 0; i < size; i++)
				b[i] = (byte)(i * 7);
			for (int i = 0; i < header.Length && 0x40E + i < size; i++)
				b[0x40E + i] = (byte)header[i];
			string path = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N") + ".bin");
			File.WriteAllBytes(path, b);
			return path;
		}

		static ProgramUnderTest StartAdvanced()
		{
			ProgramUnderTest p = ProgramUnderTest.Start();
			p.ClickMenu("menuAdvanced");
			p.SelectNodes(2);
			return p;
		}

		/// <summary>The labels are tall enough to show all their lines.</summary>
		static void AssertShown(ProgramUnderTest p, params string[] labels)
		{
			foreach (string n in labels)
				p.Ui(() => { Label l = p.Get<Label>(n); Assert.True(l.Height >= TextRenderer.MeasureText(l.Text, l.Font, new Size(l.Width, 0), TextFormatFlags.WordBreak).Height, n + " cuts its text"); });
		}

		static string WaitMessage(ProgramUnderTest p, string text)
		{
			for (int i = 0; i < 100; i++)
			{
				lock (p.Messages)
				{
					string m = p.Messages.FirstOrDefault(s => s.Contains(text));
					if (m != null)
						return m;
				}
				Thread.Sleep(100);
			}
			throw new Exception("no message box \"" + text + "\"; seen: " + string.Join(" | ", p.Messages));
		}

		[Fact]
		public void FirmwareInfoAndDeviceInfoRefresh()
		{
			using (ProgramUnderTest p = StartAdvanced())
			{
				p.Click("firmwareInfoButton");
				p.WaitText("firmwareInfoLabel", "MID: 8E, FWID: 1.0, ChkSum: 0");
				p.Click("deviceInfoButton");
				p.WaitText("deviceInfoLabel", "MID: 8E, Prod: 1.1, PID: 1.1");
				Assert.Equal("Jalsarix - Binary Power Switch - European Plug Schuko V1", p.Text("deviceInfoAddLabel"));
				AssertShown(p, "firmwareInfoLabel", "deviceInfoLabel", "deviceInfoAddLabel");
			}
		}

		[Fact]
		public void BrowseAndUpdateFirmware()
		{
			string file = FirmwareFile(0x400 + 100, 0x00, 0x8E, 1, 1, 2, 0);
			byte[] image = File.ReadAllBytes(file).Skip(0x400).ToArray();
			// The file is open for reading elsewhere meanwhile.
			using (File.OpenRead(file))
			using (ProgramUnderTest p = StartAdvanced())
			{
				// Browse opens a modal file dialog: pick the file in it as a user does.
				p.Form.BeginInvoke((Action)(() => p.Click("firmwareBrowseButton")));
				Form dialog = p.WaitForm(f => f.GetType().Name == "DialogForm", "the file dialog");
				p.Ui(() =>
				{
					object fd = dialog.GetType().GetField("owner", Any).GetValue(dialog);
					((Control)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(fd)).Text = file;
					((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(fd)).PerformClick();
				});
				p.WaitText("firmwareUpdateStatusLabel", "Firmware file: MID: 8E, PID: 1.1, FWID: 2.0");
				Assert.Equal(file, p.Text("firmwareFileBox"));
				AssertShown(p, "firmwareUpdateStatusLabel");
				p.Click("firmwareUpdateButton");
				p.WaitText("firmwareUpdateStatusLabel", "Firmware successfully transmitted");
				p.WaitModule("node 2 firmware 2.0 stored: 100 bytes, sum " + (image.Sum(b => (int)b) & 0xFFFF));
				Assert.Equal(100, p.Ui(() => p.Get<ProgressBar>("firmwareUpgradeProgressBar").Value));
				p.Click("firmwareInfoButton");
				p.WaitText("firmwareInfoLabel", "FWID: 2.0, ChkSum: " + (image.Sum(b => (int)b) & 0xFFFF));
			}
		}

		/// <summary>
		/// The header at 0x40E of the file is compared with the device's ids (manufacturer, product
		/// type, no downgrade); a file no longer than the skipped 0x400 bytes is refused. Unticking
		/// the skip sends the whole file, its header read at the same offset, in numbered chunks.
		/// </summary>
		[Fact]
		public void FirmwareFileChecks()
		{
			using (ProgramUnderTest p = StartAdvanced())
			{
				// What Browse sets.
				p.Ui(() => { p.Get<Button>("firmwareUpdateButton").Enabled = true; });
				string[][] refused =
				{
					new[] { FirmwareFile(0x400, 0x00, 0x8E, 1, 1, 2, 0), "Firmware File too small" },
					new[] { FirmwareFile(0x500, 0x01, 0x8E, 1, 1, 2, 0), "does not match the device's manufacturer" },
					new[] { FirmwareFile(0x500, 0x00, 0x8E, 1, 2, 2, 0), "does not match the device's product type" },
					new[] { FirmwareFile(0x500, 0x00, 0x8E, 1, 1, 0, 9), "It cannot be downgraded to 0.9" },
				};
				foreach (string[] r in refused)
				{
					p.SetText("firmwareFileBox", r[0]);
					p.Click("firmwareUpdateButton");
					WaitMessage(p, r[1]);
				}
				string file = FirmwareFile(0x400 + 0x40, 0x00, 0x8E, 1, 1, 1, 5);
				byte[] image = File.ReadAllBytes(file);
				p.SetText("firmwareFileBox", file);
				p.Click("firmwareUpdateOffset");
				p.Click("firmwareUpdateButton");
				p.WaitText("firmwareUpdateStatusLabel", "Firmware successfully transmitted");
				p.WaitModule("node 2 firmware 1.5 stored: " + image.Length + " bytes, sum " + (image.Sum(b => (int)b) & 0xFFFF));
			}
		}

		class TraceLines : TraceListener
		{
			public readonly List<string> Lines = new List<string>();
			public override void Write(string message) { lock (Lines) Lines.Add(message); }
			public override void WriteLine(string message) { Write(message); }
			public int Count { get { lock (Lines) return Lines.Count; } }
		}

		/// <summary>
		/// The library logs its frames to the trace with Debug Info ticked, and stops when it is
		/// unticked. Capabilities lists the module's supported serial commands by their protocol
		/// names.
		/// </summary>
		[Fact]
		public void DebugInfoAndCapabilities()
		{
			TraceLines trace = new TraceLines();
			Trace.Listeners.Add(trace);
			try
			{
				using (ProgramUnderTest p = StartAdvanced())
				{
					p.Click("checkBoxDebug");
					p.Click("btnShowSerialAPICapabilities");
					string caps = WaitMessage(p, "CmdZWaveGetVersion");
					foreach (string name in new[] { "CmdSerialApiGetInitData", "CmdZWaveSendData", "CmdZWaveGetVersion", "CmdZWaveRequestNodeInfo", "CmdZWaveAssignSucReturnRoute" })
						Assert.Contains(name + Environment.NewLine, caps);
					Assert.DoesNotContain("CmdType", caps);
					Assert.DoesNotContain("SEND_DATA", caps);
					Assert.True(trace.Count > 0);
					Assert.Contains(trace.Lines.ToArray(), l => l.Contains("FrameLayer: "));
					p.Click("checkBoxDebug");
					Thread.Sleep(500);
					int before = trace.Count;
					p.Click("firmwareInfoButton");
					p.WaitText("firmwareInfoLabel", "FWID: 1.0");
					Assert.Equal(before, trace.Count);
				}
			}
			finally
			{
				Trace.Listeners.Remove(trace);
			}
		}

		/// <summary>
		/// With two modules, Settings > ZWave Port > the other one reconnects to it and saves it;
		/// the next start opens the saved port.
		/// </summary>
		[Fact]
		public void ChosenPortIsUsedAndSaved()
		{
			using (ProgramUnderTest second = ProgramUnderTest.Start("", false))
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				ProgramUnderTest other = p.Ui(() => p.Form.Text).EndsWith(p.Port) ? second : p;
				other.Module("state");	// marks where its log lines start
				p.Ui(() => p.Get<MenuItem>("menuPort").MenuItems.Cast<MenuItem>().First(m => m.Text == other.Port).PerformClick());
				other.WaitModule("host ");
				Assert.Equal("ZWave successfully loaded", p.Status);
				Assert.EndsWith(" - " + other.Port, p.Ui(() => p.Form.Text));
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\Pridevex\Z-Wave PCController"))
					Assert.Equal(other.Port, k.GetValue("COMPORT"));
				p.Restart();
				Assert.EndsWith(" - " + other.Port, p.Ui(() => p.Form.Text));
				Assert.True(p.Ui(() => p.Get<MenuItem>("menuPort").MenuItems.Cast<MenuItem>().First(m => m.Text == other.Port).Checked));
			}
		}

		/// <summary>
		/// Each About link hands its link (the label's text) to Process.Start. The links are
		/// pointed at a script instead of a web page so nothing is opened.
		/// </summary>
		[Fact]
		public void AboutLinksStartTheirLink()
		{
			string script = Path.Combine(Path.GetTempPath(), "link-" + Guid.NewGuid().ToString("N"));
			File.WriteAllText(script, "#!/bin/sh\necho x >> \"$0.ran\"\n");
			Process.Start("chmod", "+x " + script).WaitForExit();
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				foreach (string name in new[] { "aboutLinkZwave", "aboutLinkPridevex", "aboutLinkJalsarix" })
				{
					p.Ui(() =>
					{
						LinkLabel l = p.Get<LinkLabel>(name);
						Assert.Single(l.Links);
						Assert.Equal(l.Text, l.Links[0].LinkData);
						l.Links[0].LinkData = script;
						typeof(LinkLabel).GetMethod("OnLinkClicked", Any).Invoke(l, new object[] { new LinkLabelLinkClickedEventArgs(l.Links[0]) });
					});
				}
				for (int i = 0; i < 50 && !(File.Exists(script + ".ran") && File.ReadAllLines(script + ".ran").Length == 3); i++)
					Thread.Sleep(100);
				Assert.Equal(3, File.ReadAllLines(script + ".ran").Length);
			}
		}
	}
}
