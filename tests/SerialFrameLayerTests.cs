/*
 * Feeds bytes through InTestTransport into the SerialIntf line layer, which is created by
 * reflection with this class as its callback. FrameReceived adds each line's command under the
 * lock and pulses the waiters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Pridevex.ZWave.Communication;
using SerialIntf;
using Xunit;

namespace ZWavePCController.Tests
{
	public class SerialFrameLayerTests : IFrameLayerAsyncCallback
	{
		private readonly List<string> lines = new List<string>();

		void IFrameLayerAsyncCallback.FrameReceived(Frame frame)
		{
			lock (lines)
			{
				lines.Add(((SerialFrame)frame).GetCommand());
				Monitor.PulseAll(lines);
			}
		}

		private IFrameLayer Open(InTestTransport transport)
		{
			// SerialFrameLayer is internal to SerialIntf.
			IFrameLayer frameLayer = (IFrameLayer)Activator.CreateInstance(typeof(SerialFrame).Assembly.GetType("SerialIntf.SerialFrameLayer"), true);
			frameLayer.SetCallbackHandler(this);
			frameLayer.Open(transport, "test");
			return frameLayer;
		}

		[Fact]
		public void LineFedInPiecesIsHandedOnWholeAtLineEnding()
		{
			InTestTransport transport = new InTestTransport();
			IFrameLayer frameLayer = Open(transport);
			transport.Feed(Encoding.ASCII.GetBytes("AT+"));
			// Pieces are joined until a line ending: "AT+" and "CMGL" become one line, and "O" and
			// "K" join across two feeds.
			transport.Feed(Encoding.ASCII.GetBytes("CMGL" + Environment.NewLine + "O"));
			transport.Feed(Encoding.ASCII.GetBytes("K" + Environment.NewLine));
			lock (lines)
			{
				// Waits up to 40 × 50 ms = 2 seconds for both lines.
				for (int i = 0; i < 40 && lines.Count < 2; i++)
					Monitor.Wait(lines, 50);
				Assert.Equal(new[] { "AT+CMGL", "OK" }, lines);
			}
			frameLayer.Close();
		}

		[Fact]
		public void LayerDisposedWhileOpenStopsReceiving()
		{
			InTestTransport transport = new InTestTransport();
			Open(transport).Dispose();
			transport.Feed(Encoding.ASCII.GetBytes("OK" + Environment.NewLine));
			lock (lines)
			{
				// Waits the full 500 ms; a disposed layer must hand on nothing.
				Monitor.Wait(lines, 500);
				Assert.Empty(lines);
			}
		}
	}
}
