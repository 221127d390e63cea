/*
 * Drives the thermostat tab for node 4, which sleeps and takes commands only while awake. p.Module
 * sends commands to the module (press, wake, state, report), and WaitModule waits for the lines it
 * logs, while Click, Text and WaitText work the form. A set goes out either during the awake
 * period that a press starts, or it is queued and sent at the next wake-up, which
 * WakeUpQueueTests.Wake triggers and reports on. The last test checks Schedule's text format and
 * its update counter directly, without the program.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>The thermostat tab against the stand-in's sleeping thermostat (node 4).</summary>
	public class ThermostatTests
	{
		[Fact]
		public void SetIntervalSetsEachEntryOfTheCombo()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.SelectNodes(4);
				// seconds[i] is the interval behind combo entry i, so the combo must list these
				// five in this order; for example, index 3 must make node 4 log interval=1800.
				int[] seconds = { 300, 600, 900, 1800, 3600 };
				for (int i = 0; i < seconds.Length; i++)
				{
					// The thermostat takes the set while it is awake after its button was pressed.
					p.Module("press 4");
					// The status shows that the program has seen the press before the combo is set
					// and the button clicked.
					p.WaitStatus("Node Request Succeeded");
					p.Ui(() => { p.Get<ComboBox>("wakeupIntervalThermostatComboBox").SelectedIndex = i; });
					p.Click("thermostatWakeUp");
					p.WaitModule("node 4 interval=" + seconds[i] + " target=1");
					p.WaitStatus("4 - Command Sent");
					p.WaitModule("node 4 asleep");
				}
			}
		}

		[Fact]
		public void OverrideIsSentWhenTheThermostatWakes()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.SelectNodes(4);
				string[] buttons = { "thermostatOverrideHeating", "thermostatOverrideEnergySaving", "thermostatOverrideNone" };
				string[] states = { "override=01/00", "override=01/7A", "override=00/7F" };
				Label icon = p.Get<Label>("thermostatOverrideLabel");
				for (int i = 0; i < buttons.Length; i++)
				{
					p.Click(buttons[i]);
					Assert.Equal("Sending Override when device awakes", p.Text("thermostatStatus"));
					Assert.Equal("2", p.Text("NumberOfNodesQueued"));
					// The icons are alike placeholders here: the icon is cleared to see the report set it again.
					p.Ui(() => { icon.Image = null; });
					// Each override is checked in the state node 4 reports after waking; for
					// example, the Energy Saving button must give override=01/7A.
					Assert.Contains(states[i], WakeUpQueueTests.Wake(p, 4));
					// Until polls, because the icon may be set at any time after the wake has
					// finished.
					p.Until(() => icon.Image != null, () => "no override icon after " + buttons[i]);
				}
			}
		}

		/// <summary>Presses the thermostat tab's button without waiting, since it opens a modal dialog.</summary>
		static ScheduleEditForm OpenScheduleEditor(ProgramUnderTest p, int day)
		{
			p.Ui(() =>
			{
				p.Get<TabControl>("tabControl1").SelectedTab = p.Get<TabPage>("tabPageThermostat");
				p.Get<ComboBox>("thermostatDayCombo").SelectedIndex = day;
			});
			// BeginInvoke posts the click without waiting, because PerformClick does not return
			// while the modal dialog is open; WaitForm then finds the visible dialog.
			p.Form.BeginInvoke((Action)(() => p.Get<Button>("buttonThermostatSchedule").PerformClick()));
			return (ScheduleEditForm)p.WaitForm(f => f is ScheduleEditForm && f.Visible, "the Edit Schedule dialog");
		}

		static T Find<T>(Form f, string name) where T : Control
		{
			// Searches the dialog's whole control tree and takes the first match; an unknown name
			// throws because the result array is empty.
			return (T)f.Controls.Find(name, true)[0];
		}

		[Fact]
		public void EditedScheduleIsSavedAndFetchedAtTheNextWakeUp()
		{
			// The old value is saved so that finally can restore it even when the test fails; the
			// new folder gives each run its own schedule file.
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string folder = Path.Combine(Path.GetTempPath(), "schedule-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Application data follows XDG_CONFIG_HOME under Mono.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
			try
			{
				string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\zwave_pc_controller.schedule.txt";
				using (ProgramUnderTest p = ProgramUnderTest.Start())
				{
					p.SelectNodes(4);
					WakeUpQueueTests.Wake(p, 4);
					// Combo index 2 is Wednesday, as the group box title confirms.
					ScheduleEditForm editor = OpenScheduleEditor(p, 2);
					Assert.Equal("Schedule for Wednesday", p.Ui(() => Find<GroupBox>(editor, "groupBoxMain").Text));
					p.Ui(() =>
					{
						Find<CheckBox>(editor, "setPoint0Enabled").Checked = true;
						DateTime now = DateTime.Now;
						Find<DateTimePicker>(editor, "setPoint0Start").Value = new DateTime(now.Year, now.Month, now.Day, 6, 30, 0);
						Find<ComboBox>(editor, "setPoint0State").SelectedIndex = 1;
						Find<Button>(editor, "buttonOk").PerformClick();
					});
					p.WaitText("thermostatStatus", "Device will fetch Schedule when it awakes");
					string saved = File.ReadAllText(file);
					// The enabled point at 06:30 is saved as the line e0630.
					Assert.Contains("\n\ne0630\n", saved);
					// At the next wake the node receives it as day3, counting Monday as 1, with
					// the 7A state that combo entry 1 selects.
					Assert.Contains("day3=06:30/7A ", WakeUpQueueTests.Wake(p, 4));

					editor = OpenScheduleEditor(p, 2);
					p.Ui(() =>
					{
						Find<CheckBox>(editor, "setPoint1Enabled").Checked = true;
						Find<Button>(editor, "buttonCancel").PerformClick();
					});
					p.WaitText("thermostatStatus", "Schedule Change aborted");
					// Cancel must leave the saved file exactly as it was.
					Assert.Equal(saved, File.ReadAllText(file));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				// Deletes the folder together with everything the run wrote into it.
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ThermostatRequestsAreAnsweredWhenItWakes()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				// The counter is read before the wake, and the node must then report the same
				// count.
				int count = p.Get<Schedule>("schedule").ScheduleUpdateCount;
				DateTime before = DateTime.Now;
				p.Module("wake 4");
				p.WaitModule("node 4 asleep");
				// The answer to its override request carries the program's stored override.
				p.WaitModule("node 4 override=00/7F");
				DateTime after = DateTime.Now;
				p.Module("state");
				string node = p.WaitModule("NODE 4 ");
				// Clock report: weekday (Monday 1 ... Sunday 7) / hour:minute.
				Func<DateTime, string> clock = t => "clock=" + ((int)t.DayOfWeek == 0 ? 7 : (int)t.DayOfWeek) + "/" + t.ToString("HH:mm") + " ";
				// Either time is accepted, because the minute may change during the wake.
				Assert.True(node.Contains(clock(before)) || node.Contains(clock(after)), node);
				Assert.Contains("counter=" + count + " ", node);
				Assert.DoesNotContain("day7=-", node);
				// The program sent Sunday's schedule, so the node's day7 entry no longer reads
				// "-".
				Assert.Equal("Sending schedule for Sunday", p.Text("thermostatStatus"));
				p.WaitText("thermostatBatteryLabel", "80%");
				Assert.NotEqual("n/a", p.Text("labelLastWakeUpThermostat"));
				p.WaitText("labelWakeUpTimeField", "for Node Id 4 is 60 minutes");
				DateTime next = DateTime.Parse(p.Text("labelNextWakeUpThermostat"));
				// The next wake-up is the last wake plus the 60-minute interval, so it must fall
				// within a minute of before+60 and after+60.
				Assert.InRange(next, before.AddMinutes(59), after.AddMinutes(61));
				Assert.Equal("0", p.Text("NumberOfNodesQueued"));
				// A report the thermostat sends on its own must also set the override icon.
				p.Module("report 4");
				Label icon = p.Get<Label>("thermostatOverrideLabel");
				p.Until(() => icon.Image != null, () => "no override icon after the thermostat's report");
			}
		}

		[Fact]
		public void ScheduleTextRoundTripsAndCountsAChange()
		{
			Schedule schedule = new Schedule();
			SetPoint point = schedule.GetByDay(7).GetSetPoint(8);
			point.Used = true;
			point.State = SetPoint.StateType.ENERGY_SAVING;
			point.Start = new DateTime(2020, 1, 1, 22, 5, 0);
			string text = schedule.Encode();
			// The text begins with ScheduleUpdateCount followed by an empty line.
			Assert.StartsWith(schedule.ScheduleUpdateCount + "\n\nu\n", text);
			// Day 7's point 8 comes last, so the used point at 22:05 ends the text as e2205
			// followed by an empty line.
			Assert.EndsWith("u\ne2205\n\n", text);

			Schedule read = new Schedule();
			// Replaces only the count line with 255 and keeps the rest.
			read.Decode("255" + text.Substring(text.IndexOf('\n')));
			// Reading counts as a change: 255 wraps to 1.
			Assert.Equal(1, read.ScheduleUpdateCount);
			// Encoding again gives the same text except for the count line, which is now 1.
			Assert.Equal("1\n" + text.Substring(text.IndexOf('\n') + 1), read.Encode());
			// A text cut short by four characters must make Decode throw.
			Assert.ThrowsAny<Exception>(() => read.Decode(text.Substring(0, text.Length - 4)));
		}
	}
}
