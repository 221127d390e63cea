/*
 * Queues work for the sleeping nodes 3 and 4 from many tabs and checks that it is carried out when
 * the node wakes. Wake is the shared step: it tells the module to wake a node, waits for the node
 * to sleep again and for the battery label to show it awake, then asks for the node's state line.
 * The tests search that line for routes, config, interval and association groups.
 * NumberOfNodesQueued shows the queue length between wakes.
 */
using System;
using System.Reflection;
using System.Threading;
using Pridevex.ZWave.Communication;
using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>Work queued for a sleeping node is carried out when it wakes up.</summary>
	public class WakeUpQueueTests
	{
		/// <summary>Wakes the node at the stand-in, waits until it sleeps again and returns its NODE state line.</summary>
		internal static string Wake(ProgramUnderTest p, int id)
		{
			p.Module("wake " + id);
			// Waiting for the node to sleep again means the work queued for this wake is finished
			// before the state is read.
			p.WaitModule("node " + id + " asleep");
			// This confirms that the program, not only the module, handled the wake.
			p.WaitText("labelBatteryStatusField", "Node Id " + id + " Awake ");
			p.Module("state");
			return p.WaitModule("NODE " + id + " ");
		}

		[Fact]
		public void QueuedWorkIsDoneWhenTheSensorWakes()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.SelectNodes(3);
				p.Click("buttonGetReport");
				// While node 3 sleeps, each click only queues its work and reports this in the
				// status.
				Assert.Equal("Sending Get Request when node awakes", p.Status);
				p.Click("buttonGetNodeInfo");
				Assert.Equal("Request NodeInfo when awakes", p.Status);
				p.SetText("textBoxConfigParam", "7");
				p.SetText("textBoxConfigValue", "42");
				p.Click("buttonConfigSet");
				Assert.Equal("Sensor will be set when it wakes up", p.Status);
				p.SetText("comboBoxCls", "0x80");
				p.SetText("comboBoxCmd", "0x02");
				p.Click("buttonSendCmd");
				p.Select("listBoxSrc", "003");
				p.Select("listBoxDst", "002");
				p.Click("buttonAssignRoute");
				Assert.Equal("Assign Route when Node Id 3 awakes", p.Status);
				p.SelectNodes(3, 4);
				p.Click("firmwareInfoButton");
				Assert.Equal("Sending Command when node awakes", p.Status);
				// There are seven entries: five clicks for node 3, plus the firmware request for
				// both nodes 3 and 4.
				Assert.Equal("7", p.Text("NumberOfNodesQueued"));

				string node = Wake(p, 3);
				// routes=2 comes from the route assigned from 003 to 002.
				Assert.Contains("routes=2 ", node);
				Assert.Contains("config=7:42", node);
				p.WaitText("firmwareInfoLabel", "MID: 100,");
				p.WaitText("thermostatBatteryLabel", "90%");
				Assert.Equal("Sensor Multilevel", p.Ui(() => p.Get<ListView>("listViewNodeInfo").Items[1].SubItems[1].Text));
				Assert.Equal("22", p.Ui(() => p.Get<ListView>("listViewNodes").FindItemWithText("003").SubItems[2].Text));
				p.WaitText("labelWakeUpTimeField", "for Node Id 3 is 60 minutes");
				// One entry remains: node 4's firmware request.
				Assert.Equal("1", p.Text("NumberOfNodesQueued"));

				// Node info told that node 3 has association groups: ask how many.
				p.Select("listBoxAssocSup", "003");
				p.Click("buttonGetAssociation");
				Assert.Equal("Sensor will get Association when it wakes up", p.Status);
				Wake(p, 3);
				ListBox groups = p.Get<ListBox>("listBoxAssociationGroups");
				// Until polls, because the group list fills only after the reply arrives.
				p.Until(() => groups.Items.Count == 2, () => groups.Items.Count + " groups listed");

				p.SelectNodes(2);
				p.Select("listBoxAssociationGroups", "001");
				p.Click("buttonAddAssociation");
				p.Select("listBoxAssociationGroups", "002");
				p.Click("buttonAddAssociation");
				Assert.Equal("Sensor will Create Association when it wakes up", p.Status);
				p.Click("buttonRemoveAssociation");
				Assert.Equal("Remove Association when wakes up", p.Status);
				p.Click("buttonDeleteRoute");
				Assert.Equal("Delete Route when Node Id 3 awakes", p.Status);
				p.Ui(() => { p.Get<TabControl>("tabControl1").SelectedTab = p.Get<TabPage>("tabPageWakeUp"); });
				p.SelectNodes(3);
				p.SetText("textBoxWakeupTime", "20");
				p.Click("buttonWakeUpSet");
				Assert.Equal("Time will be set when Sensor wakes up", p.Status);
				// Assign to this Node (SendSUCRoutes) queues this for sleeping routing slaves, but it is
				// locked once the network has other nodes, so it is queued here as SendSUCRoutes does.
				p.Ui(() => typeof(Form1).GetMethod("AddCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p.Form,
					new object[] { (byte)3, new Form1.CommandClass(DataFrame.CommandType.CmdTypeAssignSUCRoute) }));
				// Back to seven: node 4's entry plus six new entries for node 3, namely two adds,
				// the remove, the route delete, the wake-up time and the SUC route.
				Assert.Equal("7", p.Text("NumberOfNodesQueued"));

				node = Wake(p, 3);
				// The queued delete cleared the routes and the SUC route was assigned.
				Assert.Contains("routes= sucroute=1 ", node);
				// The 20 minutes are sent as 1200 seconds.
				Assert.Contains("interval=1200 ", node);
				// group2 ends up empty because the remove ran after the adds, with group 002 still
				// selected.
				Assert.Contains("group1=2 group2= ", node);
				p.WaitText("labelWakeUpTimeField", "for Node Id 3 is 20 minutes");
				Assert.Equal("1", p.Text("NumberOfNodesQueued"));

				// Node 4's queue waited for node 4.
				Wake(p, 4);
				// MID 101 shows that node 4's firmware request was answered only when node 4 woke.
				p.WaitText("firmwareInfoLabel", "MID: 101,");
				p.WaitText("NumberOfNodesQueued", "0");
			}
		}

		[Fact]
		public void QueuedAssociationAssignsItsRoutesAtWakeUp()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.SelectNodes(3);
				p.Click("buttonGetNodeInfo");
				Wake(p, 3);
				ListBox sources = p.Get<ListBox>("listBoxAssocSup");
				p.Until(() => sources.Items.Contains("003"), () => "node 3 is no association source");
				p.Select("listBoxAssocSup", "003");
				p.Click("buttonGetAssociation");
				Wake(p, 3);
				ListBox groups = p.Get<ListBox>("listBoxAssociationGroups");
				p.Until(() => groups.Items.Count == 2, () => groups.Items.Count + " groups listed");
				// With chkAssignRoutes checked, adding the association also assigns routes to each
				// new member, so node 3 reports routes to both 2 and 4.
				p.Click("chkAssignRoutes");
				p.SelectNodes(2, 4);
				p.Select("listBoxAssociationGroups", "001");
				p.Click("buttonAddAssociation");
				Assert.Equal("Sensor will Create Association when it wakes up", p.Status);

				string node = Wake(p, 3);
				Assert.Contains("routes=2,4 ", node);
				Assert.Contains("group1=2,4 ", node);
				Assert.Equal("0", p.Text("NumberOfNodesQueued"));
			}
		}
	}
}
