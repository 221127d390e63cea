using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>Network membership and the controller's role, against the module stand-in.</summary>
	public class MembershipTests
	{
		static int[] Rows(ProgramUnderTest p)
		{
			ListView nodes = p.Get<ListView>("listViewNodes");
			return p.Ui(() => nodes.Items.Cast<ListViewItem>().Select(i => int.Parse(i.Text)).ToArray());
		}

		/// <summary>Exclude Node then Add Node on both tabs: the sleeping sensor, its queue delivered at wake-up, is excluded, included again and gets a 1-minute wake-up interval.</summary>
		[Fact]
		public void ExcludesAndIncludesNodes()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.SelectNodes(3);
				p.Click("buttonGetReport");
				WakeUpQueueTests.Wake(p, 3);
				p.Click("buttonExcludeNode");
				p.WaitStatus("Press button on Node to reset");
				p.Module("press 3");
				p.WaitStatus("Node 3 removed (Generic 33)");
				Assert.DoesNotContain(3, Rows(p));
				Assert.True(p.Ui(() => p.Get<Button>("buttonAddNode").Enabled));

				p.ClickMenu("menuAdvanced");
				p.Click("buttonAddNode2");
				p.WaitStatus("Press button on Node to include");
				p.Module("press 3");
				p.WaitModule("node 3 interval=60 target=1");
				p.WaitStatus("Done");
				Assert.Contains(3, Rows(p));
				p.Until(() => p.Text("labelWakeUpTimeField") != "", () => "no wake-up interval shown", 5);
				Assert.Equal("for Node Id 3 is 1 minutes", p.Text("labelWakeUpTimeField"));

				p.ClickMenu("menuAdvanced");
				p.Click("buttonAddNode");
				p.WaitStatus("Press button on Node to include");
				p.Module("press 7");
				p.WaitModule("added node 5 switch");
				p.WaitStatus("Done");
				Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Rows(p));
			}
		}

		/// <summary>Abort on add and remove; Controller Shift hands the primary role to a new controller.</summary>
		[Fact]
		public void AbortsAndShiftsTheController()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.Click("buttonAddNode2");
				p.WaitStatus("Press button on Node to include");
				p.Click("buttonAbort");
				p.WaitStatus("Operation Aborted by user");
				p.Click("buttonExcludeNode2");
				p.WaitStatus("Press button on Node to reset");
				p.Click("buttonAbort");
				p.WaitStatus("Operation Aborted by user");
				p.Module("state");
				p.WaitModule("mode=idle");

				p.ClickMenu("menuAdvanced");
				p.Click("buttonControllerShift");
				p.WaitStatus("Making a controller shift");
				p.Module("press 9");
				p.WaitModule("(the new primary)");
				p.WaitStatus("Done");
				Assert.Contains("Secondary", p.Text("labelControllerField"));
				Assert.Contains(5, Rows(p));
			}
		}

		/// <summary>The selection checks, Is Failed, and Remove Failed Node's three outcomes.</summary>
		[Fact]
		public void ChecksAndRemovesFailedNodes()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.SelectNodes();
				p.Click("buttonIsFailed");
				Assert.Equal("Minimum 1 node in a Group", p.Status);

				p.SelectNodes(2);
				p.Click("buttonIsFailed");
				p.WaitStatus("False");
				p.Click("buttonRemFail");
				p.WaitStatus("Aborted, Node is not failing");

				p.Module("fail 2");
				p.WaitModule("dead");
				p.Click("buttonIsFailed");
				p.WaitStatus("True");
				p.Module("alive 2");
				p.WaitModule("alive");
				p.Click("buttonRemFail");
				p.WaitStatus("Node is working properly.");

				p.Module("fail 2");
				p.WaitModule("dead");
				p.Click("buttonIsFailed");
				p.WaitStatus("True");
				p.Click("buttonRemFail");
				p.WaitStatus("Node has been removed from the network");
				Assert.DoesNotContain(2, Rows(p));
				p.SelectNodes();
				p.Click("buttonRemFail");
				Assert.Equal("Minimum 1 node in a Group", p.Status);
			}
		}

		/// <summary>Replace Failed Node: the selection check; a failed node, found by Is Failed, is replaced by a device pressed at the stand-in.</summary>
		[Fact]
		public void ReplacesAFailedNode()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.Click("buttonReplaceFailedNode");
				Assert.Equal("Minimum 1 node in a Group", p.Status);
				p.Module("fail 2");
				p.WaitModule("dead");
				p.SelectNodes(2);
				p.Click("buttonIsFailed");
				p.WaitStatus("True");
				p.Click("buttonReplaceFailedNode");
				p.WaitStatus("Failed node[02] Press button Receive Information.");
				p.Module("press 8");
				p.WaitModule("node 2 replaced");
				p.WaitStatus("Failed node [02] has been replaced.");
				p.Click("buttonIsFailed");
				p.WaitStatus("False");
			}
		}

		/// <summary>Reset to an empty network, join another controller's network, ask its SUC for an update.</summary>
		[Fact]
		public void ResetsAndJoinsAnotherNetwork()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				// The sensor's classes are stored before the reset clears the class table.
				p.ClickMenu("menuAdvanced");
				p.SelectNodes(3);
				p.Click("buttonGetNodeInfo");
				WakeUpQueueTests.Wake(p, 3);
				p.ClickMenu("menuAdvanced");
				string home = p.Text("labelHomeIDField");
				p.Click("buttonResetController2");
				p.WaitStatus("Controller reset");
				Assert.Equal(new[] { 1 }, Rows(p));
				Assert.NotEqual(home, p.Text("labelHomeIDField"));
				home = p.Text("labelHomeIDField");

				// The sensor included again is stored anew and still known after a restart.
				p.Click("buttonAddNode2");
				p.WaitStatus("Press button on Node to include");
				p.Module("press 3");
				p.WaitStatus("Done");
				p.Restart();
				Assert.Contains("002", p.Ui(() => p.Get<ListBox>("listBoxAssocSup").Items.Cast<string>().ToArray()));
				p.Click("buttonExcludeNode2");
				p.WaitStatus("Press button on Node to reset");
				p.Module("press 2");
				p.WaitStatus("Node 2 removed");

				p.Click("buttonReceive2");
				p.WaitStatus("Replication receive started");
				p.WaitModule("mode learn");
				p.Module("press 9");
				p.WaitStatus("Learn mode Done");
				Assert.NotEqual(home, p.Text("labelHomeIDField"));
				Assert.Equal(new[] { 1, 2, 3 }, Rows(p));
				Assert.Contains("NodeId 3", p.Text("labelControllerField"));

				p.ClickMenu("menuAdvanced");
				p.Click("buttonRequestUpdate");
				p.WaitStatus("Operation completed");
			}
		}

		/// <summary>
		/// On a reset network: SUC/SIS assignment on and off, Assign does nothing with None
		/// and makes this controller SIS; SUC of the network it then joins, it creates a new primary.
		/// </summary>
		[Fact]
		public void SetsTheControllerRole()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.ClickMenu("menuAdvanced");
				p.Click("buttonResetController");
				p.WaitStatus("Controller reset");
				p.Click("select_SIS");
				p.WaitStatus("SIS Assignment Enabled");
				p.Click("select_None");
				p.WaitStatus("SUC/SIS Assignment Disabled");
				p.Click("buttonEnableOptionalAssignment");
				Assert.Equal("SUC/SIS Assignment Disabled", p.Status);
				p.Click("select_SIS");
				p.WaitStatus("SIS Assignment Enabled");
				p.Click("buttonEnableOptionalAssignment");
				p.WaitStatus("I am SIS NOW");
				Assert.Contains("SIS", p.Text("labelControllerField"));

				p.Click("buttonResetController");
				p.WaitStatus("Controller reset");
				p.Click("select_SUC");
				p.WaitStatus("SUC Assignment Enabled");
				p.Click("buttonReceive");
				p.WaitModule("mode learn");
				p.Module("press 9");
				p.WaitStatus("Learn mode Done");
				Assert.Contains("SUC", p.Text("labelControllerField"));
				p.Click("buttonNewPrimary");
				p.WaitStatus("Making a new primary");
				p.Module("press 9");
				p.WaitModule("added node 4 controller");
				p.WaitStatus("Done");
			}
		}

		/// <summary>The hand-out of SUC routes (SendSUCRoutes): listening nodes at once, sleeping ones when they wake up.</summary>
		[Fact]
		public void SendsSucRoutesToTheNodes()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				p.Ui(() => typeof(Form1).GetMethod("SendSUCRoutes", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(p.Form, null));
				p.WaitStatus("Assign Route when Node Id 4 awakes");
				p.Module("state");
				Assert.Contains("sucroute=1", p.WaitModule("NODE 2"));
				Assert.Contains("sucroute=0", p.WaitModule("NODE 3"));
				p.Module("wake 3");
				p.WaitModule("node 3 routes= sucroute");
				p.WaitModule("node 3 asleep");
			}
		}
	}
}
