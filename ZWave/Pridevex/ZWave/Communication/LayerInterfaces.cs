using System;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// A byte stream to the controller module (the serial port). The implementation is loaded
	/// by assembly name and found by this interface's name.
	/// </summary>
	public interface ITransportLayer
	{
		void Open(string connectionString);
		void Close();
		/// <summary>Makes a blocked Read return.</summary>
		void AbortTransaction();
		int Write(byte[] data);
		/// <summary>Blocks until bytes arrive or the read times out; returns the count read (0 on time-out).</summary>
		int Read(byte[] buffer);
	}

	/// <summary>
	/// Thrown by a transport layer when the port can't be used.
	/// </summary>
	public class ITransportLayerException : Exception
	{
		public ITransportLayerException() : base()
		{
		}

		public ITransportLayerException(string describe) : base(describe)
		{
		}

		public ITransportLayerException(string describe, Exception innerException)
			: base(describe, innerException)
		{
		}
	}

	/// <summary>
	/// Receives each complete frame from a frame layer, on its receive thread.
	/// </summary>
	public interface IFrameLayerAsyncCallback
	{
		void FrameReceived(Frame frame);
	}

	/// <summary>
	/// Frames bytes to and from a transport layer.
	/// </summary>
	public interface IFrameLayer : IDisposable
	{
		void Open(ITransportLayer transportLayer, string connectionString);
		void Close();
		bool Write(Frame frame);
		void SetCallbackHandler(IFrameLayerAsyncCallback handler);
		FrameStatistics GetStatistics();
		void EnableTracing(bool enable);
	}

	/// <summary>
	/// Receives the frames from the module that answer no request of the session layer.
	/// </summary>
	public interface ISessionLayerAsyncCallback
	{
		void DataPacketReceived(DataFrame.CommandType cmd, DataPacket packet);
	}

	/// <summary>
	/// Requests to the module and the answers that belong to them.
	/// </summary>
	public interface ISessionLayer
	{
		void Open(IFrameLayer frameLayer, ITransportLayer transportLayer, string connectionString);
		void Close();
		SessionStatistics GetStatistics();
		void SetCallbackHandler(ISessionLayerAsyncCallback handler);
		bool RequestWithNoResponse(DataFrame.CommandType cmd, DataPacket request);
		TXStatus RequestWithResponse(DataFrame.CommandType cmd, DataPacket request, out DataPacket response, bool sequenceCheck, int timeout);
		TXStatus RequestWithMultipleResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses, bool sequenceCheck, int timeout);
		TXStatus RequestWithVariableReturnsAndResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses, byte[] breakVal, bool sequenceCheck, int timeout);
	}
}
