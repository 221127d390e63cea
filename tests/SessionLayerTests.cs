/*
 * Exercises SessionLayer.RequestWithResponse over a FrameLayer and an InTestTransport, which the
 * constructor opens and Dispose closes, so each test gets a fresh session. Request runs the call
 * on a task, waits until one more frame has been written, then feeds an ACK byte (0x06) followed
 * by the given answer frames. It returns the status and the answer packet.
 */
using System;
using System.Threading.Tasks;
using Pridevex.ZWave.Communication;
using Xunit;

namespace ZWavePCController.Tests
{
	public class SessionLayerTests : IDisposable
	{
		private const DataFrame.CommandType Cmd = DataFrame.CommandType.CmdZWaveSendData;
		private readonly InTestTransport transport = new InTestTransport();
		private readonly SessionLayer session = new SessionLayer();

		public SessionLayerTests()
		{
			session.Open(new FrameLayer(), transport, "test");
		}

		public void Dispose()
		{
			session.Close();
		}

		/// <summary>Sends a request with payload 0x05; the module ACKs it, then sends the answers.</summary>
		private TXStatus Request(bool sequenceCheck, out DataPacket response, params DataFrame[] answers)
		{
			// The count of frames written so far, plus one, is the count the new request must
			// reach before the ACK is fed.
			int sent = transport.Written(0).Count + 1;
			DataPacket packet = null;
			Task<TXStatus> call = Task.Run(() => session.RequestWithResponse(Cmd, new DataPacket(new byte[] { 0x05 }), out packet, sequenceCheck, 2000));
			transport.Written(sent);
			transport.Feed(0x06);
			foreach (DataFrame answer in answers)
				transport.Feed(answer.GetFrameBuffer());
			TXStatus status = call.Result;
			response = packet;
			return status;
		}

		[Fact]
		public void RequestWithResponseReturnsPayloadOfResponseToItsCommand()
		{
			DataPacket response;
			// The unrelated ApplicationCommandHandler request is passed over; the Response frame
			// for the command is the answer, with payload 0x01.
			Assert.Equal(TXStatus.CompleteOk, Request(false, out response,
				FrameLayerTests.Frame(DataFrame.FrameType.Request, DataFrame.CommandType.CmdApplicationCommandHandler, 0x00, 0x07),
				FrameLayerTests.Frame(DataFrame.FrameType.Response, Cmd, 0x01)));
			Assert.Equal(new byte[] { 0x01 }, response.GetPayload());
			// The frame sent is a Request with the same command and payload 0x05.
			Assert.Equal(FrameLayerTests.Frame(DataFrame.FrameType.Request, Cmd, 0x05).GetFrameBuffer(), transport.Written(1)[0]);
		}

		[Fact]
		public void RequestWithResponseTimesOutWithNoAcknowledge()
		{
			DataPacket response;
			// No ACK is ever fed, so the call gives up after 200 ms with NoAcknowledge and a null
			// packet.
			Assert.Equal(TXStatus.NoAcknowledge, session.RequestWithResponse(Cmd, new DataPacket(new byte[] { 0x05 }), out response, false, 200));
			Assert.Null(response);
		}

		[Fact]
		public void SequenceCheckTakesOnlyCallbackWithOwnFuncId()
		{
			DataPacket response;
			// The first request carries sequence number 1; a callback for 9 is handed back as ResMissing.
			Assert.Equal(TXStatus.ResMissing, Request(true, out response, FrameLayerTests.Frame(DataFrame.FrameType.Request, Cmd, 0x09, 0x00)));
			Assert.Equal(9, response.SequenceNumber);
			// The second request carries 2, so the callback with 0x02 is accepted; its payload
			// after the sequence number is 0x00.
			Assert.Equal(TXStatus.CompleteOk, Request(true, out response, FrameLayerTests.Frame(DataFrame.FrameType.Request, Cmd, 0x02, 0x00)));
			Assert.Equal(new byte[] { 0x00 }, response.GetPayload());
			// With the sequence check on, the sent frame carries 0x05 followed by the sequence
			// number 0x02.
			Assert.Equal(FrameLayerTests.Frame(DataFrame.FrameType.Request, Cmd, 0x05, 0x02).GetFrameBuffer(), transport.Written(3)[2]);
			// The module's Response frame carries no sequence number and is the answer.
			Assert.Equal(TXStatus.CompleteOk, Request(true, out response, FrameLayerTests.Frame(DataFrame.FrameType.Response, Cmd, 0x01)));
			Assert.Equal(new byte[] { 0x01 }, response.GetPayload());
		}
	}
}
