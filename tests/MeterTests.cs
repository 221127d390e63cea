using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Pridevex.ZCmdClass;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>The Meter tab and the service port with the metering switch (node 2).</summary>
	public class MeterTests
	{
		const string WattsGet = "host 13 02 02 31 04";

		static void WaitText(ProgramUnderTest p, string control, string text)
		{
			// The failure message carries the control's actual text.
			p.Until(() => p.Text(control) == text, () => control + " is \"" + p.Text(control) + "\", not \"" + text + "\"", 10);
		}

		static void Invoke(ProgramUnderTest p, string method, params object[] args)
		{
			// Reflection needs the argument types to match the private method's parameters
			// exactly, hence the byte casts at the callers.
			p.Ui(() => typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p.Form, args));
		}

		/// <summary>Angle of the gauge's red needle in degrees, counter-clockwise from the right, as drawn.</summary>
		static double NeedleAngle(ProgramUnderTest p)
		{
			Instruments.AnalogMeter g = p.Get<Instruments.AnalogMeter>("wattMeterAnalog");
			return p.Ui(() =>
			{
				Bitmap b = new Bitmap(g.Width, g.Height);
				g.DrawToBitmap(b, new Rectangle(0, 0, g.Width, g.Height));
				// Every strongly red pixel counts toward the needle, so x / n and y / n are its
				// centroid. Image y grows downward, so the rise is the pivot's y minus the
				// centroid's. A needle pointing straight up gives 90°, and a scale running from
				// 180° at zero puts 60 of 100 at 72°. With no red pixels n is zero and the angle
				// is NaN.
				double x = 0, y = 0, n = 0;
				for (int i = 0; i < b.Width; i++)
					for (int j = 0; j < b.Height; j++)
					{
						Color c = b.GetPixel(i, j);
						if (c.R > 200 && c.G < 80 && c.B < 80) { x += i; y += j; n++; }
					}
				// The pivot sits at the bottom centre, inside the frame and the inner padding.
				return Math.Atan2(g.Height - g.FramePadding.Bottom - g.InternalPadding.Bottom - y / n, x / n - g.Width / 2.0) * 180 / Math.PI;
			});
		}

		/// <summary>Switches the metering plug (node 2) on and reads it once with Update.</summary>
		static void SwitchOnAndUpdate(ProgramUnderTest p)
		{
			p.SelectNodes(2);
			p.Click("meterOnButton");
			p.WaitModule("node 2 level=255 power=60.00W");
			// Clearing the unit first makes the wait for "Wh" prove a fresh reading, not a
			// leftover.
			p.SetText("wattHoursMeterUnitLabel", "");
			p.Click("updateMeterButton");
			WaitText(p, "wattMeterLabel", "60");
			WaitText(p, "wattHoursMeterUnitLabel", "Wh");
		}

		[Fact]
		public void UpdateShowsPowerAndEnergyOnGaugeAndLabels()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				SwitchOnAndUpdate(p);
				Assert.Equal("Watt", p.Text("wattMeterUnitLabel"));
				Instruments.AnalogMeter g = p.Get<Instruments.AnalogMeter>("wattMeterAnalog");
				Assert.Equal(60f, p.Ui(() => g.Value));
				Assert.Equal(100f, p.Ui(() => g.MaxValue));
				// 60 / 100 of the half-circle taken from 180° is 72°; the ±4° allows for the
				// centroid of a drawn line.
				Assert.InRange(NeedleAngle(p), 180 - 0.6 * 180 - 4, 180 - 0.6 * 180 + 4);

				// Dynamic range: the next 1-2-5 full scale with headroom, 5 large ticks of 5 small.
				double[] watts = { 0.5, 1.4, 1.5, 7, 34, 149, 150, 1499, 3499, 3500 };
				// Paired with watts: 7 W gets 20, skipping 10; 149 W keeps 200 while 150 W jumps
				// to 500. A full scale of 200 gives large ticks of 40 and small ticks of 8.
				float[] max = { 1, 2, 5, 20, 50, 200, 500, 2000, 5000, 10000 };
				for (int i = 0; i < watts.Length; i++)
				{
					Invoke(p, "setWattMeter", (byte)2, watts[i], "Watt", watts[i]);
					Assert.Equal(max[i], p.Ui(() => g.MaxValue));
					Assert.Equal(max[i] / 5, p.Ui(() => g.TickLargeFrequency));
					Assert.Equal(max[i] / 25, p.Ui(() => g.TickSmallFrequency));
				}

				// Meter reports: precision 0-2 is kWh, 3 and more is Wh with 3 decimals fewer.
				Invoke(p, "HandlePacket", cmdClass.COMMAND_CLASS_METER, false, (byte)2, (byte)0, (byte)2, new byte[] { 0x32, 0x02, 0x01, 0x44, 0, 0, 0x01, 0x2C }, false);
				Assert.Equal("3", p.Text("wattHoursMeterLabel"));
				Assert.Equal("kWh", p.Text("wattHoursMeterUnitLabel"));
				// 0x84 carries precision 4: 300 becomes 0.0300 kWh, which the Wh rule shows as 30
				// Wh.
				Invoke(p, "HandlePacket", cmdClass.COMMAND_CLASS_METER, false, (byte)2, (byte)0, (byte)2, new byte[] { 0x32, 0x02, 0x01, 0x84, 0, 0, 0x01, 0x2C }, false);
				Assert.Equal("30", p.Text("wattHoursMeterLabel"));
				Assert.Equal("Wh", p.Text("wattHoursMeterUnitLabel"));
			}
		}

		/// <summary>Sets what the Save As dialog would set, in the dialog, and presses Save.</summary>
		static void SaveAs(ProgramUnderTest p, string path)
		{
			// The dialog is modal, so the caller opens it through BeginInvoke. The editable combo
			// box is its file name field.
			Form dialog = p.WaitForm(f => f.Text == "Save As", "the Save As dialog");
			p.Ui(() =>
			{
				foreach (Control c in dialog.Controls)
					if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
						c.Text = path;
				foreach (Control c in dialog.Controls)
					if (c is Button && c.Text == "Save")
						((Button)c).PerformClick();
			});
		}

		[Fact]
		public void StartPollsLogsAndSkipsAFailingNodeStopEnds()
		{
			string log = Path.Combine(Path.GetTempPath(), "meter-log-" + Guid.NewGuid().ToString("N") + ".csv");
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.SelectNodes(2);
				p.Click("meterOnButton");
				p.WaitModule("node 2 level=255");
				p.Click("meterLogFileCheck");
				// BeginInvoke lets the modal dialog's loop run on the UI thread without blocking
				// the test thread.
				p.Form.BeginInvoke((Action)(() => p.Click("meterLogFileBrowse")));
				SaveAs(p, log);
				WaitText(p, "meterLogFileEdit", log);
				p.Ui(() => p.Get<ComboBox>("meterUpdateIntervalCombo").SelectedItem = "1s");
				p.Click("startMeterTimerButton");
				WaitText(p, "wattMeterLabel", "60");
				p.Module("press 2");
				p.WaitModule("node 2 level=0");
				WaitText(p, "wattMeterLabel", "0");
				p.Click("stopMeterTimerButton");
				// After Stop, the log is marked and no poll may appear for 2.5 s, more than twice
				// the 1 s interval.
				Thread.Sleep(300);
				p.Module("state");
				Assert.ThrowsAny<Exception>(() => p.WaitModule(WattsGet, 2500));
				string[] lines = File.ReadAllLines(log);
				// Each log line is time;node;energy Wh;power Watt, the first from the 60 W reading
				// and the last from 0 W.
				Assert.Matches(@"^\d\d:\d\d:\d\d;2;[0-9.]+ Wh;60 Watt$", lines[0]);
				Assert.Matches(@"^\d\d:\d\d:\d\d;2;[0-9.]+ Wh;0 Watt$", lines[lines.Length - 1]);

				// A node whose polls fail three times in a row is skipped until Start again.
				p.Module("fail 2");
				p.WaitModule("dead");
				p.Click("startMeterTimerButton");
				// Marking the log before each wait makes every pass see a new poll: three in all.
				for (int i = 0; i < 3; i++)
				{
					p.Module("state");
					p.WaitModule(WattsGet);
				}
				Thread.Sleep(300);
				p.Module("state");
				// A fourth poll must not come once three have failed.
				Assert.ThrowsAny<Exception>(() => p.WaitModule(WattsGet, 2500));
				p.Click("stopMeterTimerButton");
				// Start again clears the skip, so polls resume.
				p.Click("startMeterTimerButton");
				p.Module("state");
				p.WaitModule(WattsGet);
				p.Click("stopMeterTimerButton");
				// The stand-in ends only after its answer to the last poll is acknowledged.
				Thread.Sleep(500);
			}
			File.Delete(log);
		}

		[Fact]
		public void OnOffResetAndCalibrateReachTheSwitch()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.SelectNodes(2);
				p.Click("meterCalibrateButton");
				Assert.Equal("Please edit a calibration value", p.Status);
				// The checks run in order: missing value, missing time, a non-numeric time, then
				// 70000, which is refused while 10 is accepted.
				p.SetText("meterCalibValueText", "3600");
				p.Click("meterCalibrateButton");
				Assert.Equal("Please edit a calibration time", p.Status);
				p.SetText("meterCalibTimeText", "1x");
				p.Click("meterCalibrateButton");
				Assert.Equal("Incorrect Input", p.Status);
				p.SetText("meterCalibTimeText", "70000");
				p.Click("meterCalibrateButton");
				Assert.Equal("Incorrect Input", p.Status);
				p.SetText("meterCalibTimeText", "10");
				p.Click("meterCalibrateButton");
				// With a 3600 W load calibrated, the switch reports 3600 W once on.
				p.WaitModule("node 2 calibrated: load=3600W time=10s");
				p.WaitStatus("2 - Command Sent");

				p.Click("meterOnButton");
				p.WaitModule("node 2 level=255 power=3600.00W");
				Thread.Sleep(500);
				// On and Off both report "2 - Command Sent", so clearing the status makes the next
				// wait see the Off's status.
				p.SetText("labelStatusField", "");
				p.Click("meterOffButton");
				p.WaitModule("node 2 level=0");
				p.WaitStatus("2 - Command Sent");
				p.Click("updateMeterButton");
				p.Until(() => p.Text("wattHoursMeterLabel") != "0", () => "no energy read", 5);
				// Half a second at 3600 W is 3600 × 0.5 / 3600 = 0.5 Wh.
				Assert.True(double.Parse(p.Text("wattHoursMeterLabel")) >= 0.5);

				p.Click("resetMeterButton");
				p.WaitModule("node 2 meter reset: energy=0");
				p.Click("updateMeterButton");
				WaitText(p, "wattHoursMeterLabel", "0");
			}
		}

		[Fact]
		public void ServicePortAnswersQueries()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				SwitchOnAndUpdate(p);

				p.ClickMenu("menuAdvanced");
				// The program holds the service side of the port pair, and the test talks on the
				// terminal side, p.ServicePort.
				string port = p.ServicePort.Replace("zwave-terminal-", "zwave-service-");
				MenuItem service = p.Ui(() => { foreach (MenuItem m in p.Get<MenuItem>("menuServicePort").MenuItems) if (m.Text == port) return m; return null; });
				p.Ui(() => service.PerformClick());
				Assert.True(p.Ui(() => service.Checked));
				// Only the port chosen for service is greyed in the Z-Wave port menu.
				Assert.Equal(port + ";", p.Ui(() => { string greyed = ""; foreach (MenuItem m in p.Get<MenuItem>("menuPort").MenuItems) if (!m.Enabled) greyed += m.Text + ";"; return greyed; }));

				// Both streams share the one device, hence FileShare.ReadWrite and the small
				// buffers.
				using (FileStream w = new FileStream(p.ServicePort, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 8))
				using (FileStream r = new FileStream(p.ServicePort, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 8))
				{
					// The port scan at start may have left probe frames on the line: they are dropped.
					StringBuilder got = new StringBuilder();
					// The background reader appends every byte and pulses waiters. It ends quietly
					// when the port is closed.
					new Thread(() =>
					{
						try { for (int c; (c = r.ReadByte()) >= 0; ) lock (got) { got.Append((char)c); Monitor.PulseAll(got); } }
						catch (Exception) { }
					}) { IsBackground = true }.Start();
					Thread.Sleep(300);
					Func<string, string> ask = q =>
					{
						lock (got)
						{
							// Clearing on each question drops anything left over, such as the
							// start-up probe frames.
							got.Clear();
							byte[] b = Encoding.ASCII.GetBytes(q + "\n");
							w.Write(b, 0, b.Length);
							w.Flush();
							// Each wait gives up to 5 s, until a newline ends the answer.
							while (got.ToString().IndexOf('\n') < 0)
								Assert.True(Monitor.Wait(got, 5000), "no answer to " + q);
							return got.ToString().TrimEnd('\n');
						}
					};
					// With no device selected yet, value queries answer ERR.
					Assert.Equal("ERR", ask("VAS?"));
					Assert.Equal("D001SC D002SB D003SM D004T", ask("LIST?"));
					// D005 is refused because LIST? names no such device, while D002 is accepted.
					Assert.Equal("ERR", ask("SET:D005"));
					Assert.Equal("OK", ask("SET:D002"));
					// Watt=6E+1 is 60, the reading shown after the set-up; AU3 and AI1 have no
					// value.
					Assert.Equal("AU3=? AI1=? Watt=6E+1", ask("VAS?"));
					Assert.Matches(@"^Wh=\d(\.\d+)?E[+-]\d+$", ask("VAH?"));
					Assert.Equal("ERR", ask("HELLO"));
				}
			}
		}
	}
}
