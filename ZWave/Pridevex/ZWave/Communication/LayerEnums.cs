using System;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// The outcome of a request: the module's transmit status of a callback, or the session's own.
	/// Names for one value are aliases.
	/// </summary>
	public enum TXStatus : byte
	{
		CompleteOk = 0x00,
		OK = CompleteOk,
		Success = CompleteOk,
		COMPLETE_OK = CompleteOk,
		TRANSMIT_COMPLETE_OK = CompleteOk,
		/// <summary>The node didn't acknowledge (a sleeping node).</summary>
		CompleteNoAck = 0x01,
		FAIL_NO_ACK = CompleteNoAck,
		TRANSMIT_COMPLETE_NO_ACK = CompleteNoAck,
		ApplicationStsNoAck = CompleteNoAck,
		/// <summary>Transmit failed, the module refused the request, or a break value came.</summary>
		CompleteFail = 0x02,
		TRANSMIT_COMPLETE_FAIL = CompleteFail,
		FrameNotSent = CompleteFail,
		RoutingNotIdle = 0x03,
		RouteError = 0x04,
		CompleteVerified = 0x05,
		TRANSMIT_COMPLETE_VERIFIED = CompleteVerified,
		/// <summary>No answer from the module in time.</summary>
		NoAcknowledge = 0xFD,
		ReTransmissionError = NoAcknowledge,
		/// <summary>The answer is missing or carries another sequence number.</summary>
		ResMissing = 0xFE,
		ApplicationStsNoResponse = ResMissing,
		ERROR = 0xFF
	}

	/// <summary>
	/// Transmit options of a send request.
	/// </summary>
	[Flags]
	public enum TXOption : byte
	{
		None = 0x00,
		ACK = 0x01,
		TRANSMIT_OPTION_ACK = ACK,
		AUTO_ROUTE = 0x04,
		TRANSMIT_OPTION_AUTO_ROUTE = AUTO_ROUTE
	}

	/// <summary>
	/// Callback status of add, remove, create new primary and controller change.
	/// </summary>
	public enum NodeStatus : byte
	{
		None = 0x00,
		LEARN_READY = 0x01,
		INCL_STATUS_LEARN_READY = LEARN_READY,
		NODE_FOUND = 0x02,
		ADDING_SLAVE = 0x03,
		ADDING_CONTROLLER = 0x04,
		PROTOCOL_DONE = 0x05,
		DONE = 0x06,
		FAILED = 0x07,
		NoResponse = 0xFF
	}

	/// <summary>
	/// The mode of add and remove node.
	/// </summary>
	public enum Mode : byte
	{
		Any = 0x01,
		AddNodeController = 0x02,
		Stop = 0x05,
		OptionHighPower = 0x80
	}

	/// <summary>
	/// The library type the module runs (last byte of the version answer).
	/// </summary>
	public enum Library : byte
	{
		None = 0x00,
		/// <summary>The static controller library.</summary>
		CONTROLLER_SLAVE = 0x01,
		CONTROLLER = 0x02,
		SLAVE_ENHANCED = 0x03,
		SLAVE = 0x04,
		INSTALLER = 0x05,
		SLAVE_ROUTING = 0x06,
		CONTROLLER_BRIDGE = 0x07
	}

	/// <summary>
	/// Callback status of remove failed node and replace failed node.
	/// </summary>
	public enum NodeFailedStatus : byte
	{
		NodeOk = 0x00,
		Removed = 0x01,
		NotRemoved = 0x02,
		WaitingForReplacement = 0x03,
		NodeReplaceProcessCompleted = 0x04,
		NodeReplaceProcessFailed = 0x05
	}

	/// <summary>
	/// The receive status of an application command (its first byte).
	/// </summary>
	[Flags]
	public enum ReceiveStatus : byte
	{
		Types_SingleCast = 0x00,
		Types_Broadcast = 0x04,
		Types_Multicast = 0x08,
		Types_Mask = 0x0C
	}
}
