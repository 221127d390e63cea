using System;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Communication;
using Xunit;

namespace ZWavePCController.Tests
{
	public class FrameLayerTests : IFrameLayerAsyncCallback, IDisposable
	{
		private readonly InTestTransport transport = new InTestTransport();
		private readonly FrameLayer frameLayer = new FrameLayer();
		private readonly List<DataFrame> received = new List<DataFrame>();

		public FrameLayerTests()
		{
			frameLayer.SetCallbackHandler(this);
			frameLayer.Open(transport, "test");
		}

		public void Dispose()
		{
			frameLayer.Close();
		}

		void IFrameLayerAsyncCallback.FrameReceived(Frame frame)
		{
			lock (received)
			{
				received.Add((DataFrame)frame);
				Monitor.PulseAll(received);
			}
		}

		/// <summary>Builds a data frame as the module would send it.</summary>
		internal static DataFrame Frame(DataFrame.FrameType type, DataFrame.CommandType cmd, params byte[] payload)
		{
			DataFrame frame = new DataFrame();
			frame.Type = type;
			frame.Command = cmd;
			frame.AddPayload(payload);
			return frame;
		}

		/// <summary>Waits up to 2 s until count frames were handed on; returns them.</summary>
		private List<DataFrame> Received(int count)
		{
			lock (received)
			{
				for (int i = 0; i < 40 && received.Count < count; i++)
					Monitor.Wait(received, 50);
				return new List<DataFrame>(received);
			}
		}

		[Fact]
		public void FrameFedByteByByteIsHandedOnAndAcked()
		{
			foreach (byte b in Frame(DataFrame.FrameType.Response, DataFrame.CommandType.CmdZWaveGetVersion, 0xAA, 0xBB).GetFrameBuffer())
				transport.Feed(b);
			DataFrame frame = Assert.Single(Received(1));
			Assert.Equal(DataFrame.FrameType.Response, frame.Type);
			Assert.Equal(DataFrame.CommandType.CmdZWaveGetVersion, frame.Command);
			Assert.Equal(new byte[] { 0xAA, 0xBB }, frame.GetPayloadBuffer());
			Assert.Equal(new byte[] { 0x06 }, Assert.Single(transport.Written(1)));
		}

		[Fact]
		public void FrameWithBadChecksumIsNakedAndDropped()
		{
			byte[] bad = Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x01).GetFrameBuffer();
			bad[bad.Length - 1] ^= 0xFF;
			transport.Feed(bad);
			transport.Feed(Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x02).GetFrameBuffer());
			Assert.Equal(new byte[] { 0x02 }, Assert.Single(Received(1)).GetPayloadBuffer());
			Assert.Equal(new[] { new byte[] { 0x15 }, new byte[] { 0x06 } }, transport.Written(2));
		}

		[Fact]
		public void WrittenFrameIsResentOnNakAndDroppedAfterThreeRetries()
		{
			byte[] sent = Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdZWaveGetVersion).GetFrameBuffer();
			Assert.True(frameLayer.Write(Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdZWaveGetVersion)));
			for (int i = 0; i < 4; i++)
				transport.Feed(0x15);
			// A frame received afterwards shows that all NAKs were handled and nothing is resent.
			transport.Feed(Frame(DataFrame.FrameType.Response, DataFrame.CommandType.CmdZWaveGetVersion, 0x01).GetFrameBuffer());
			Received(1);
			Assert.Equal(new[] { sent, sent, sent, sent, new byte[] { 0x06 } }, transport.Written(5));
		}
	}
}
