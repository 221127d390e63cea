/*
 * Drives a FrameLayer over an InTestTransport. The test class is itself the layer's callback, so
 * frames the layer hands on land in the received list, which the test thread reads through
 * Received. xUnit builds a fresh instance for each test, so the constructor opens a new layer and
 * Dispose closes it. Bytes go in through transport.Feed, and transport.Written returns the ACKs
 * (0x06), NAKs (0x15) and frames the layer writes.
 */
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
		/// <summary>
		/// Set by a test to make the next FrameReceived call throw once; it is cleared before
		/// throwing, so later frames are collected again.
		/// </summary>
		private bool throwNext;

		public FrameLayerTests()
		{
			// The handler is registered before Open, so it is in place once the layer starts
			// taking bytes from the transport.
			frameLayer.SetCallbackHandler(this);
			frameLayer.Open(transport, "test");
		}

		public void Dispose()
		{
			frameLayer.Close();
		}

		void IFrameLayerAsyncCallback.FrameReceived(Frame frame)
		{
			if (throwNext)
			{
				throwNext = false;
				throw new InvalidOperationException("handler fault");
			}
			lock (received)
			{
				// Every frame fed in these tests is a data frame, so the cast holds; PulseAll
				// wakes Received, which waits on the same lock.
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
				// Forty waits of 50 ms give the 2 s bound, and Monitor.Wait releases the lock so
				// FrameReceived can add frames meanwhile. A short list is returned rather than a
				// failure, which the dispose test relies on.
				for (int i = 0; i < 40 && received.Count < count; i++)
					Monitor.Wait(received, 50);
				return new List<DataFrame>(received);
			}
		}

		[Fact]
		public void FrameFedByteByByteIsHandedOnAndAcked()
		{
			// Feeding one byte per Read checks that the layer rebuilds a frame split across many
			// reads.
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
			// Flipping every bit of the last byte, the checksum, makes it mismatch the frame's
			// content.
			bad[bad.Length - 1] ^= 0xFF;
			transport.Feed(bad);
			transport.Feed(Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x02).GetFrameBuffer());
			Assert.Equal(new byte[] { 0x02 }, Assert.Single(Received(1)).GetPayloadBuffer());
			// The bad frame gets a NAK and never reaches received; the good frame after it gets
			// the ACK.
			Assert.Equal(new[] { new byte[] { 0x15 }, new byte[] { 0x06 } }, transport.Written(2));
		}

		[Fact]
		public void FrameAfterAFaultOfTheHandlerIsStillHandedOn()
		{
			throwNext = true;
			transport.Feed(Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x01).GetFrameBuffer());
			transport.Feed(Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x02).GetFrameBuffer());
			// The first frame's handler throws, and the second must still arrive.
			Assert.Equal(new byte[] { 0x02 }, Assert.Single(Received(1)).GetPayloadBuffer());
		}

		[Fact]
		public void LayerDisposedWhileOpenStopsReceiving()
		{
			frameLayer.Dispose();
			transport.Feed(Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x01).GetFrameBuffer());
			// Received waits the full 2 s here and returns an empty list.
			Assert.Empty(Received(1));
		}

		[Fact]
		public void FramesAndPacketsCompareAndHashByContentAndNullEqualsOnlyNull()
		{
			DataFrame a = Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdZWaveSendData, 0x01, 0x02);
			DataFrame b = Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdZWaveSendData, 0x01, 0x02);
			// Two separately built frames with the same type, command and payload are equal by
			// content, not by reference.
			Assert.True(a == b);
			Assert.Equal(a.GetHashCode(), b.GetHashCode());
			Assert.Equal(new DataPacket(new byte[] { 0x01, 0x02 }).GetHashCode(), new DataPacket(new byte[] { 0x01, 0x02 }).GetHashCode());
			DataFrame noFrame = null;
			Frame noBase = null;
			DataPacket noPacket = null;
			Assert.True(noFrame == null && noBase == null && noPacket == null);
			Assert.True(a != null && (Frame)a != null && new DataPacket() != null);
			// A payload that fills the frame exactly is taken whole.
			DataFrame full = new DataFrame(2);
			Assert.True(full.AddPayload(new byte[] { 0x01, 0x02 }));
			Assert.True(full.IsPayloadFull());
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
			// The initial write plus three resends gives four copies of the frame; the fourth NAK
			// causes no resend. The response fed afterwards is ACKed as the fifth write, and
			// Received(1) has already waited until it was handled.
			Assert.Equal(new[] { sent, sent, sent, sent, new byte[] { 0x06 } }, transport.Written(5));
		}
	}
}
