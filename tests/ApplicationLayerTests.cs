/*
 * Opens ApplicationLayer against the module process started by ProgramUnderTest, or against the
 * test transport that reads nothing. The tests check the cached node data, memory reads and
 * writes, send statuses, and what requests do once no module answers.
 */
using System.Diagnostics;
using System.Linq;
using Pridevex.ZWave.Communication;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>The application layer straight against the module stand-in, where the form's buttons don't reach it.</summary>
	public class ApplicationLayerTests
	{
		static ApplicationLayer Open(ProgramUnderTest p)
		{
			ApplicationLayer layer = new ApplicationLayer();
			// "\\.\" followed by the port name is the Windows device path for a serial port.
			layer.Open("ZWaveRS232", "port=\\\\.\\" + p.Port + ";baudrate=115200");
			return layer;
		}

		[Fact]
		public void OpenCachesTheModuleDataAndNodeList()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start(form: false))
			{
				ApplicationLayer layer = Open(p);
				// The module's network starts with nodes 1 to 4: the controller, a switch, a
				// sleeping sensor and a sleeping thermostat.
				Assert.Equal(new[] { 1, 2, 3, 4 }, layer.NodeList.Select(n => (int)n.Id));
				Assert.Equal(4, layer.GetNodeCount);
				Assert.Null(layer.GetNode(9));
				Assert.False(layer.IsNodePresent(9));
				Assert.Equal(0x02, layer.GetNode(1).Generic);
				// The switch's node information begins 0x04, 0x10, and the module returns it as
				// the last three bytes of its protocol info.
				Assert.Equal(0x10, layer.GetNode(2).Generic);
				// Node 3 is not listening, so its first protocol-info byte is 0x53 with 0x80
				// clear, where a listening node gives 0xD3.
				Assert.Equal(0, layer.GetNode(3).Capability & 0x80);
				Assert.True(layer.ControllerIsRealPrimary);
				// At start the module has no SUC and is not secondary, so its capability byte is
				// 0x08 alone.
				Assert.False(layer.ControllerIsSuc || layer.ControllerIsSis || layer.NodeIdServerPresent);
				Assert.Equal(Library.CONTROLLER_SLAVE, layer.LibraryType);
				Assert.Equal("Module 2.78", layer.LibraryVersion);
				Assert.Equal(ChipType.ZW0201, layer.ChipType());
				Assert.Equal(1, layer.ChipRev());
				layer.Close();
				Assert.Empty(layer.NodeList);
				Assert.Equal(Library.None, layer.LibraryType);
			}
		}

		[Fact]
		public void MemoryPutBufferIsReadBackAndKeepsTheClassTable()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start(form: false))
			{
				ApplicationLayer layer = Open(p);
				// The length 3 writes only the first three of the four bytes, so the fourth reads
				// back as 0 from the module's zeroed memory.
				Assert.True(layer.ZWaveMemoryPutBuffer(0x400, new byte[] { 1, 2, 3, 4 }, 3));
				Assert.Equal(new byte[] { 1, 2, 3, 0 }, layer.ZWaveMemoryGetBuffer(0x400, 4));
				Form1.applicationLayer = layer;
				Assert.True(new CmdClassStorage().Store(3, 0x84));
				Assert.Equal(new byte[] { 0x84 }, new CmdClassStorage().CmdClasses(3));
				new CmdClassStorage().ClearEEPROMData();
				Assert.Null(new CmdClassStorage().CmdClasses(3));
				layer.Close();
			}
		}

		[Fact]
		public void SendDataGivesTheCallbackStatus()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start(form: false))
			{
				ApplicationLayer layer = Open(p);
				TXOption opt = TXOption.ACK | TXOption.AUTO_ROUTE;
				Assert.Equal(TXStatus.OK, layer.ZWaveSendData(2, new byte[] { 0x20, 0x01, 0xFF }, opt));
				p.WaitModule("node 2 level=255");
				// The sensor sleeps and is not kept awake, so the module reports status 1 in its
				// callback.
				Assert.Equal(TXStatus.FAIL_NO_ACK, layer.ZWaveSendData(3, new byte[] { 0x80, 0x02 }, opt));
				Assert.Equal(TXStatus.FrameNotSent, layer.ZWaveSendData(2, new byte[0], opt));
				layer.Close();
			}
		}

		[Fact]
		public void OpenWithoutAnswerThrowsAndLeavesTheLayerClosed()
		{
			// The test assembly's only transport, InTestTransport, reads nothing.
			ApplicationLayer layer = new ApplicationLayer();
			Assert.Throws<ApplicationLayerException>(() => layer.Open("ZWavePCController.Tests", ""));
			Assert.Empty(layer.NodeList);
			Assert.Equal(Library.None, layer.LibraryType);
			// Closed: a request fails at once, without waiting for an answer.
			Stopwatch w = Stopwatch.StartNew();
			Assert.Equal(TXStatus.NoAcknowledge, layer.ZWaveSendData(2, new byte[] { 0x20, 0x02 }, TXOption.ACK));
			Assert.True(w.ElapsedMilliseconds < 1000, w.ElapsedMilliseconds + " ms");
			layer.Close();
			Assert.Throws<ApplicationLayerException>(() => layer.ZWaveMemoryGetBuffer(0, 1));
		}

		[Fact]
		public void RequestsAfterTheModuleStoppedAnsweringFail()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start(form: false))
			{
				ApplicationLayer layer = Open(p);
				// Once the module has printed BYE, requests get no answer.
				p.Module("quit");
				p.WaitModule("BYE");
				Assert.Equal(TXStatus.NoAcknowledge, layer.ZWaveSendData(2, new byte[] { 0x20, 0x02 }, TXOption.ACK));
				Assert.False(layer.ZWaveIsFailedNode(2));
				Assert.Throws<ApplicationLayerException>(() => layer.ZWaveGetNodeProtocolInfo(2));
				layer.Close();
				// A second Close must not throw.
				layer.Close();
			}
		}

		[Fact]
		public void RefusedRequestFailsAtOnce()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start(form: false))
			{
				ApplicationLayer layer = Open(p);
				// No other SUC in the network: the module refuses the update (RES 0) and sends no callback.
				Stopwatch w = Stopwatch.StartNew();
				// With sucId 0 there is no other SUC, so the module answers 0 and queues no
				// callback. The layer must therefore return without waiting out a callback
				// timeout.
				Assert.Equal(TXStatus.CompleteFail, layer.ZWaveRequestNetworkUpdate());
				Assert.True(w.ElapsedMilliseconds < 3000, w.ElapsedMilliseconds + " ms");
				layer.Close();
			}
		}
	}
}
