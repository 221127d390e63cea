/*
 * Drives the Form1 window end to end through ProgramUnderTest. Each test starts its own program
 * and module process, presses controls by their field names, and then waits on one of three
 * things: the status line, a control's text, or a line the module prints after a typed command.
 * The module prints device state such as "node 2 level=255". It takes typed lines ("fail",
 * "alive", "press", "state") that change or report devices. Going by the messages, node 1 is the
 * controller itself, node 2 a binary switch, node 3 a sleeping sensor, and node 5 a mains-powered
 * sensor that IncludeListeningSensor adds.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>Switching, reading and configuring nodes through the form against the module stand-in.</summary>
	public class NodeControlTests
	{
		/// <summary>
		/// Reads the third column of the node-list row whose text parses to the id, on the form's
		/// thread; First throws when no row has that id.
		/// </summary>
		static string Level(ProgramUnderTest p, int id)
		{
			return p.Ui(() => p.Get<ListView>("listViewNodes").Items.Cast<ListViewItem>().First(i => int.Parse(i.Text) == id).SubItems[2].Text);
		}

		/// <summary>On / Off and Get Report on the switch; the group checks.</summary>
		[Fact]
		public void OnOffSwitchesTheSelectedNodesAndGetReportReadsTheLevel()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				// With nothing selected, On and Get Report fail with different messages, and
				// selecting only node 1 is refused as the controller itself.
				p.SelectNodes();
				p.Click("buttonOn");
				p.WaitStatus("Minimum 1 node in a Group");
				p.Click("buttonGetReport");
				p.WaitStatus("No valid nodes selected");
				p.SelectNodes(1);
				p.Click("buttonOff");
				p.WaitStatus("Can not send command to itself.");

				// The module line confirms level 255 before Get Report runs, so the report and the
				// Level column must both show the module's value.
				p.SelectNodes(2);
				p.Click("buttonOn");
				p.WaitStatus("Group ON");
				p.WaitModule("node 2 level=255");
				p.Click("buttonGetReport");
				p.WaitStatus("Report (singlecast) received from 2 containing 255");
				Assert.Equal("255", Level(p, 2));

				// The same round trip for Off, with level 0 in the module, the report and the
				// list.
				p.Click("buttonOff");
				p.WaitStatus("Group OFF");
				p.WaitModule("node 2 level=0");
				p.Click("buttonGetReport");
				p.WaitStatus("Report (singlecast) received from 2 containing 0");
				Assert.Equal("0", Level(p, 2));
			}
		}

		/// <summary>All On / All Off, and the failing switch named.</summary>
		[Fact]
		public void AllOnAllOffSwitchesEverySwitchOrNamesTheFailedOne()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				// All On needs neither a node selection nor the Advanced menu.
				p.Click("buttonAllOn");
				p.WaitStatus("All ON");
				p.WaitModule("node 2 level=255");
				// Waiting for "dead" makes sure the module has applied the failure before the
				// click; otherwise All Off could still succeed.
				p.Module("fail 2");
				p.WaitModule("dead");
				p.Click("buttonAllOff");
				// The status names the unreachable node rather than giving a general failure.
				p.WaitStatus("node Id 2 failed.");
				// Once node 2 is alive again, the same button succeeds and the switch goes to
				// level 0.
				p.Module("alive 2");
				p.WaitModule("alive");
				p.Click("buttonAllOff");
				p.WaitStatus("All OFF");
				p.WaitModule("node 2 level=0");
			}
		}

		/// <summary>Get Node Info on the switch, and its checks; a sleeping sensor's request waits for its wake-up.</summary>
		[Fact]
		public void GetNodeInfoListsClasses()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				// The three refusals come first: no selection, the controller itself, and node 3,
				// whose request is held until it wakes.
				p.SelectNodes();
				p.Click("buttonGetNodeInfo");
				p.WaitStatus("No node with this Id exist in the Network");
				p.SelectNodes(1);
				p.Click("buttonGetNodeInfo");
				p.WaitStatus("Can not request itself.");
				p.SelectNodes(3);
				p.Click("buttonGetNodeInfo");
				p.WaitStatus("Request NodeInfo when awakes");

				p.SelectNodes(2);
				p.Click("buttonGetNodeInfo");
				p.WaitStatus("Node Request Succeeded");
				// Takes the second column of every info row, in list order.
				string[] info = p.Ui(() => p.Get<ListView>("listViewNodeInfo").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
				// Rows 0 and 1 hold the device types; from index 3 on, the rows list supported
				// classes; row 2 is not checked.
				Assert.Equal("Routing Slave", info[0]);
				Assert.Equal("Switch Binary", info[1]);
				Assert.Contains("Basic", info[3]);
				Assert.Contains("Meter", string.Join(" ", info.Skip(3)));
				Assert.Contains("Serial", string.Join(" ", info.Skip(3)));
				// No message box appeared at any point in the test.
				Assert.Empty(p.Messages);
			}
		}

		/// <summary>Cmd Class: catalogue lists, the frame sent, the reply shown; the invalid frame.</summary>
		[Fact]
		public void CmdClassSendsTheBuiltFrameAndShowsTheReply()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.SelectNodes(2);
				ComboBox cls = p.Get<ComboBox>("comboBoxCls"), cmd = p.Get<ComboBox>("comboBoxCmd");
				// Choosing the class refills the command box with only its three commands; both
				// sides are sorted, so their order does not matter.
				Assert.Contains("COMMAND_CLASS_SWITCH_BINARY", p.Ui(() => cls.Items.Cast<string>().ToArray()));
				p.Ui(() => { cls.SelectedItem = "COMMAND_CLASS_SWITCH_BINARY"; });
				Assert.Equal(new[] { "SWITCH_BINARY_SET", "SWITCH_BINARY_GET", "SWITCH_BINARY_REPORT" }.OrderBy(s => s), p.Ui(() => cmd.Items.Cast<string>().OrderBy(s => s).ToArray()));

				// SET with an empty Value box is refused before anything is sent.
				p.Ui(() => { cmd.SelectedItem = "SWITCH_BINARY_SET"; });
				p.Click("buttonSendCmd");
				p.WaitStatus("You can not send an invalid frame");
				// The 255 typed into textBoxVal goes out as its last byte FF, and the switch level
				// follows it.
				p.SetText("textBoxVal", "255");
				p.Click("buttonSendCmd");
				p.WaitStatus("2 - Command Sent");
				p.WaitModule("node 2 got 25 01 FF");
				p.WaitModule("node 2 level=255");

				// GET carries no value; the reply shows the sender id padded to three digits and
				// the bytes in hex, the last being the 255 just set.
				p.Ui(() => { cmd.SelectedItem = "SWITCH_BINARY_GET"; });
				p.Click("buttonSendCmd");
				p.WaitModule("node 2 got 25 02");
				p.WaitText("labelCmdClassRxed", "From Id:002 - 0x25, 0x03, 0xFF");
			}
		}

		/// <summary>Debug: text out by the serial class, the answer in the Value box; Clear; empty text.</summary>
		[Fact]
		public void DebugSendsSerialTextAndShowsTheAnswer()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.SelectNodes(2);
				// An empty text box is refused as an invalid frame.
				p.Click("buttonSendMeterCmd");
				p.WaitStatus("You can not send an invalid frame");
				// The module reports the frame node 2 received, and the node's reply text appears
				// in richTextBoxSerialRxed.
				p.SetText("textBoxSerialTxed", "VAS?");
				p.Click("buttonSendMeterCmd");
				p.WaitModule("node 2 got 9F 01 56 41 53 3F 0A");
				p.WaitText("richTextBoxSerialRxed", ">AU3=230.0 AI1=0.000 Watt=0.00");
				// Clear empties the reply box at once, so it is checked without waiting.
				p.Click("buttonClear");
				Assert.Equal("", p.Text("richTextBoxSerialRxed"));
			}
		}

		/// <summary>Configuration Set on the switch, and its input checks.</summary>
		[Fact]
		public void ConfigurationSetSendsTheParameter()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				// The checks run in order: parameter, then value, then node. Each case keeps the
				// earlier inputs valid, so exactly one check fails: 300 as parameter, "x" as
				// value, then no node.
				p.SetText("textBoxConfigParam", "300");
				p.SetText("textBoxConfigValue", "7");
				p.Click("buttonConfigSet");
				p.WaitStatus("Please setup a valid Parameter");
				p.SetText("textBoxConfigParam", "5");
				p.SetText("textBoxConfigValue", "x");
				p.Click("buttonConfigSet");
				p.WaitStatus("Please setup a valid Value");
				p.SetText("textBoxConfigValue", "7");
				p.SelectNodes();
				p.Click("buttonConfigSet");
				p.WaitStatus("Please select a Node");

				p.SelectNodes(2);
				p.Click("buttonConfigSet");
				p.WaitStatus("2 - Config SET");
				p.WaitModule("node 2 config 5=7");
				// The values 300 and 70000 are past one byte and two bytes, and the module still
				// receives them unchanged.
				p.SetText("textBoxConfigValue", "300");
				p.Click("buttonConfigSet");
				p.WaitModule("node 2 config 5=300");
				p.SetText("textBoxConfigValue", "70000");
				p.Click("buttonConfigSet");
				p.WaitModule("node 2 config 5=70000");
			}
		}

		/// <summary>Set WakeUp Time with Force on the awake sensor, the interval report shown; without Force it waits; the input checks.</summary>
		[Fact]
		public void WakeUpTimeForcedIsSetAndReported()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				// Click toggles the check box, so Force is on here: an empty time, 0, and 279621
				// are refused before the node check.
				p.Click("wakeupForceCheck");
				p.Click("buttonWakeUpSet");
				p.WaitStatus("Please edit time for Battery Sensor");
				p.SetText("textBoxWakeupTime", "0");
				p.Click("buttonWakeUpSet");
				p.WaitStatus("Incorrect Input");
				p.SetText("textBoxWakeupTime", "279621");
				p.Click("buttonWakeUpSet");
				p.WaitStatus("Wake Up Time must not exceed 279620 min.");
				p.SetText("textBoxWakeupTime", "5");
				p.SelectNodes();
				p.Click("buttonWakeUpSet");
				p.WaitStatus("Please select a Node");

				// Force is toggled off, so the time for sleeping node 3 is held until it wakes.
				p.SelectNodes(3);
				p.Click("wakeupForceCheck");
				p.Click("buttonWakeUpSet");
				p.WaitStatus("Time will be set when Sensor wakes up");
				// "press 3" wakes node 3, and waiting for its "host" line comes before Force is
				// turned back on, so the command goes out at once.
				p.Module("press 3");
				p.WaitModule("host");
				p.Click("wakeupForceCheck");
				p.Click("buttonWakeUpSet");
				p.WaitStatus("3 - Command Sent");
				// The typed 5 minutes reach the module as 5 × 60 = 300 seconds, and the interval
				// report shows the 5 minutes again.
				p.WaitModule("node 3 interval=300");
				p.WaitText("labelWakeUpTimeField", "for Node Id 3 is 5 minutes");
			}
		}

		/// <summary>Includes a mains-powered (listening) multilevel sensor, node 5, and reads its classes.</summary>
		static void IncludeListeningSensor(ProgramUnderTest p)
		{
			// Add Node waits for a button press; "press 5 mains" includes node 5 as mains-powered,
			// and Get Node Info then reads its classes.
			p.ClickMenu("menuAdvanced");
			p.Click("buttonAddNode");
			p.WaitStatus("Press button on Node to include");
			p.Module("press 5 mains");
			p.WaitModule("added node 5 sensor");
			p.WaitStatus("Done");
			p.SelectNodes(5);
			p.Click("buttonGetNodeInfo");
			p.WaitStatus("Node Request Succeeded");
		}

		/// <summary>
		/// Snapshots a list box's strings on the form's thread.
		/// </summary>
		static string[] Items(ProgramUnderTest p, string listBox)
		{
			return p.Ui(() => p.Get<ListBox>(listBox).Items.Cast<string>().ToArray());
		}

		/// <summary>
		/// Polls for up to 15 seconds until the list holds exactly these items in this order; on
		/// failure it shows the list and the status.
		/// </summary>
		static void WaitItems(ProgramUnderTest p, string listBox, params string[] items)
		{
			p.Until(() => Items(p, listBox).SequenceEqual(items), () => listBox + " holds \"" + string.Join(",", Items(p, listBox)) + "\"; status " + p.Status, 15);
		}

		/// <summary>Get Associations, Create (without and with Assign Routes), Remove on a listening sensor; their checks.</summary>
		[Fact]
		public void AssociationsAreReadCreatedAndRemoved()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				IncludeListeningSensor(p);
				// Without a source node Get is refused; with node 005 it lists groups 001 and 002,
				// padded to three digits.
				p.Click("buttonGetAssociation");
				p.WaitStatus("Please select a Source Node");
				p.Select("listBoxAssocSup", "005");
				p.Click("buttonGetAssociation");
				p.WaitStatus("Association Get Done");
				WaitItems(p, "listBoxAssociationGroups", "001", "002");

				// Without a chosen group, Add asks for one, and Remove sets its message at once,
				// so Assert.Equal reads it without waiting.
				p.SelectNodes(2);
				p.Click("buttonAddAssociation");
				p.WaitStatus("Please select destination group");
				p.Click("buttonRemoveAssociation");
				Assert.Equal("Several groups in node. Please select group", p.Status);
				p.Select("listBoxAssociationGroups", "002");
				p.SelectNodes();
				p.Click("buttonAddAssociation");
				p.WaitStatus("Please select Destination Nodes");
				// While node 5 is unreachable, the failure status is set at once and the Add
				// button is enabled again for another try.
				p.SelectNodes(2, 4);
				p.Module("fail 5");
				p.WaitModule("dead");
				p.Click("buttonAddAssociation");
				Assert.Equal("Unable to create Association on: 005", p.Status);
				Assert.True(p.Ui(() => p.Get<Button>("buttonAddAssociation").Enabled));
				p.Module("alive 5");
				p.WaitModule("alive");
				// After node 5 is alive again, group 2 holds nodes 2 and 4 both in the module and
				// in listBoxAssociationInGroup.
				p.Click("buttonAddAssociation");
				p.WaitStatus("Assigned Association to: 005");
				p.WaitModule("node 5 group 2=2,4");
				WaitItems(p, "listBoxAssociationInGroup", "002", "004");

				// With Assign Routes on, creating the group 1 association also gives node 5 a
				// route to node 2; the box is turned off afterwards.
				p.Click("chkAssignRoutes");
				p.Select("listBoxAssociationGroups", "001");
				p.SelectNodes(2);
				p.Click("buttonAddAssociation");
				p.WaitStatus("Assigned Association to: 005");
				p.WaitModule("node 5 routes=2");
				p.WaitModule("node 5 group 1=2");
				p.Click("chkAssignRoutes");

				// Get on group 2 also shows the group's maximum, 5.
				p.Select("listBoxAssociationGroups", "002");
				p.Click("buttonGetAssociation");
				p.WaitStatus("Association Get Initiated");
				p.WaitText("labelAssociationInGroup", "Group 2(Max: 5)");
				WaitItems(p, "listBoxAssociationInGroup", "002", "004");
				// After Remove, the module keeps group 1 as 2 and empties group 2, so the spaces
				// in the Contains text mark both values off.
				p.Click("buttonRemoveAssociation");
				p.WaitStatus("Association Remove Done");
				p.Module("state");
				Assert.Contains(" group1=2 group2= ", p.WaitModule("NODE 5 "));
				Assert.Empty(Items(p, "listBoxAssociationInGroup"));
				// Switching groups refills the in-group list: group 1 shows 002 and group 2 stays
				// empty.
				p.Select("listBoxAssociationGroups", "001");
				Assert.Equal(new[] { "002" }, Items(p, "listBoxAssociationInGroup"));
				p.Select("listBoxAssociationGroups", "002");
				Assert.Empty(Items(p, "listBoxAssociationInGroup"));
			}
		}

		/// <summary>Assign Route and Delete Route from a listening sensor; their checks; from a sleeping one they wait.</summary>
		[Fact]
		public void ReturnRoutesAreAssignedAndDeleted()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				IncludeListeningSensor(p);
				// Source and destination are checked in that order before anything is sent.
				p.Click("buttonAssignRoute");
				p.WaitStatus("Please select a Source Node");
				p.Select("listBoxSrc", "005");
				p.Click("buttonAssignRoute");
				p.WaitStatus("Please select a Destination Node");
				p.Select("listBoxDst", "002");
				p.Click("buttonAssignRoute");
				p.WaitStatus("Assigning Route Completed");
				p.WaitModule("node 5 routes=2");
				// Delete Route leaves node 5 with an empty routes list in the module's state line.
				p.Click("buttonDeleteRoute");
				p.WaitStatus("Delete Route Completed");
				p.Module("state");
				Assert.Contains(" routes= ", p.WaitModule("NODE 5 "));
				// From sleeping node 3, the assignment is held until it wakes, and the message
				// names the node.
				p.Select("listBoxSrc", "003");
				p.Click("buttonAssignRoute");
				p.WaitStatus("Assign Route when Node Id 3 awakes");
			}
		}

	}
}
