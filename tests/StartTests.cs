/*
 * Starts the program through ProgramUnderTest and checks what it shows once it has connected: the
 * title, the controller role, the home ID, the node list and the Information tab, then the
 * advanced-mode tab switch and the exit path. Form state is read on the UI thread through p.Ui and
 * p.Text. Each test starts its own program, and the using block disposes it.
 */
using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>The program starts against the module stand-in and shows the network.</summary>
	public class StartTests
	{
		[Fact]
		public void ConnectsAtStartAndShowsTheNetworkAndTheModule()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				Assert.StartsWith("Z-Wave PC Controller, Version 1.0.5 - /tmp/zwave-host-", p.Ui(() => p.Form.Text));
				Assert.Equal("Primary - NodeId 1", p.Text("labelControllerField"));
				Assert.Equal("C0DE0001", p.Text("labelHomeIDField"));
				ListView nodes = p.Get<ListView>("listViewNodes");
				// The item texts are collected inside p.Ui so the ListView is read on its own
				// thread; the array must match in both count and order.
				Assert.Equal(new[] { "001", "002", "003", "004" }, p.Ui(() => { string[] ids = new string[nodes.Items.Count]; for (int i = 0; i < ids.Length; i++) ids[i] = nodes.Items[i].Text; return ids; }));
				// Items[1] is the row for node 002, and its second column holds the device type.
				Assert.Equal("Switch Binary", p.Ui(() => nodes.Items[1].SubItems[1].Text));

				// The Information tab: what the module and the libraries told.
				Assert.Equal("CONTROLLER_SLAVE", p.Text("about_LibraryField"));
				Assert.Contains("2.78", p.Text("about_VersionField"));
				// The connection field shows the port path in upper case, unlike the form title.
				Assert.StartsWith("/TMP/ZWAVE-HOST-", p.Text("about_ConnectionField"));
				Assert.Equal("115200", p.Text("about_BaudRateField"));
				Assert.Equal("ZW0201", p.Text("about_ChipTypeField"));
				Assert.Equal("1.00", p.Text("about_dll_version"));
			}
		}

		[Fact]
		public void AdvancedModeShowsAllTabsAndExitEndsTheProgram()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				TabControl tabs = p.Get<TabControl>("tabControl1");
				Assert.Equal(4, p.Ui(() => tabs.TabPages.Count));
				// Each click on menuAdvanced toggles the mode: 4 tab pages in basic mode and 14 in
				// advanced mode.
				p.ClickMenu("menuAdvanced");
				Assert.Equal(14, p.Ui(() => tabs.TabPages.Count));
				Assert.True(p.Ui(() => p.Get<CheckBox>("checkBoxDebug").Visible && p.Get<MenuItem>("menuServicePort").Visible));
				p.ClickMenu("menuAdvanced");
				Assert.Equal(4, p.Ui(() => tabs.TabPages.Count));

				// The mode switched with the focus on a button inside the shown page, both ways.
				p.Ui(() => p.Get<Button>("buttonAddNode2").Select());
				p.ClickMenu("menuAdvanced");
				Assert.Equal(14, p.Ui(() => tabs.TabPages.Count));
				// tabPageMeter is selected and its button focused before the switch back that
				// leaves four pages.
				p.Ui(() => { tabs.SelectedTab = p.Get<TabPage>("tabPageMeter"); p.Get<Button>("updateMeterButton").Select(); });
				p.ClickMenu("menuAdvanced");
				Assert.Equal(4, p.Ui(() => tabs.TabPages.Count));

				p.Click("buttonExit");
				Assert.True(p.WaitClosed(), "the program did not end");
				// Form1.applicationLayer is static, so it can still be read after exit, and its
				// NodeList must then be empty.
				Assert.Empty(Form1.applicationLayer.NodeList);
			}
		}
	}
}
