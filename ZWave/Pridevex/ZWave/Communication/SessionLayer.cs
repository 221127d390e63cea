using System;
using System.Collections;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// Represents a session to a slave chip. The session layer will use requests to send
	/// commands and wait for response commands. This implements the Request/ACK/NACK/RESPONSE
	/// session in the host protocol.
	/// 
	/// Example:
	/// The SessionLayer.Open method configures the underlying hardware, i.e the serial communication 
	/// port.
	/// <code>
	/// 
	/// ISessionLayer session = new SessionLayer();
	/// session.Open(frameLayer, transportLayer, connectionString);
	/// 
	/// </code>
	/// 
	/// </summary>
	public class SessionLayer : ISessionLayer, IFrameLayerAsyncCallback
	{
		#region Private members
		/// <summary> The timeout (in milliseconds) to wait for a response packet from the chip.</summary>
		private const int DEFAULT_TIMEOUT = 10000;
		/// <summary> The sequence number has to be between 1 - 127 (7 bits)</summary>
		private const byte MIN_SEQUENCE_NUMBER = 0x01;
		/// <summary>
		/// With wrap-around from here back to MIN_SEQUENCE_NUMBER, zero is never handed out, so a
		/// SequenceNumber of 0 on a packet means "no sequence number".
		/// </summary>
		private const byte MAX_SEQUENCE_NUMBER = 0x7F;
		private IFrameLayer frameLayer;
		private DataPacket request;
		private DataFrame.CommandType command;
		private ISessionLayerAsyncCallback asyncCallback;
		private SessionStatistics stats;
		private DataPacketQueue queue;
		private DataFrame lastDataFrame = null;
		/// <summary>
		/// Starts at 1 so the first checked request carries a non-zero number; Open resets it to
		/// the same value.
		/// </summary>
		private byte sequenceNumber = MIN_SEQUENCE_NUMBER;
		private ZWaveLogging log = ZWaveLogging.GetInstance("SessionLayer", false);
		#endregion

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SessionLayer()
		{

		}

		/// <summary>
		/// Open the underlying communication layer.
		/// </summary>
		/// <param name="frameLayer">The chip session used for communication. This layer implements a request/response mechanism.</param>
		/// <param name="transportLayer">The underlying transport layer.</param>
		/// <param name="connectionString">The connection string for the underlying media.</param>
		public void Open(IFrameLayer frameLayer, ITransportLayer transportLayer, string connectionString)
		{
			if(frameLayer == null)
			{
				throw new ArgumentNullException("frameLayer");
			}

			//Reset sequence number to 1 at start.
			sequenceNumber = MIN_SEQUENCE_NUMBER;

			// The frame layer, queue and statistics must exist before the callback is registered,
			// and the callback before the frame layer starts receiving, because FrameReceived may
			// run at once. Calling any request method or GetStatistics before Open fails on a null
			// reference.
			this.frameLayer = frameLayer;
			queue = new DataPacketQueue();
			stats = new SessionStatistics();
			frameLayer.SetCallbackHandler(this);
			frameLayer.Open(transportLayer, connectionString);
		}

		/// <summary>
		/// Closes resources used when the SessionLayer was opened.
		/// </summary>
		public void Close()
		{
			this.frameLayer.Close();
		}

		/// <summary>
		/// Returns statistics for the communication session.
		/// </summary>
		/// <returns> A SessionStatistics object</returns>
		public SessionStatistics GetStatistics()
		{
			// Returns a copy taken under the lock so the caller sees one consistent snapshot while
			// the receive path keeps counting.
			lock(stats)
			{
				return new SessionStatistics(this.stats);
			}
		}
		
		/// <summary>
		/// Set a callback handler for asynchronous events on the session layer.
		/// </summary>
		/// <param name="handler">The callback handler</param>
		public void SetCallbackHandler(ISessionLayerAsyncCallback handler)
		{
			this.asyncCallback = handler;
		}

		/// <summary>
		/// Use this method to send a no response request command to the slave chip.
		/// </summary>
		/// <param name="cmd">The session layer command to send</param>
		/// <param name="request">The request payload</param>
		/// <returns>true if the command was sent.</returns>
		/// <exception cref="ArgumentNullException">If the request parameter is null.</exception>
		public bool RequestWithNoResponse(DataFrame.CommandType cmd, DataPacket request)
		{
			bool retVal = false;
			
			
			try
			{			
				if(request == null)
				{
					throw new ArgumentNullException("request");
				}
				// Locks the session itself; the RequestWith* methods already hold this lock and
				// re-enter it here, which is allowed because .NET monitors are reentrant.
				lock(this)
				{
					DataFrame frame = new DataFrame();
				
					frame.Type	= DataFrame.FrameType.Request;
					frame.Command = cmd;

					frame.AddPayload(request.GetPayload());
					// A sequence number of 0 means none was assigned, so the byte is appended only
					// for checked requests, as the last payload byte.
					if(request.SequenceNumber > 0)
					{
						frame.AddPayload(request.SequenceNumber);
					}

					//  sendFrame..
					stats.transmittedPackets++;
					retVal = this.frameLayer.Write(frame);
				}
			}
			catch (FrameLayerException fle)
			{
				// Only the message of the inner exception is kept; its stack trace and type
				// details are lost in the rethrow.
				throw new FrameLayerException("Error in RequestWithNoRepsonse :"+ fle.Message);
			}
			return retVal;
		}

		/// <summary>
		/// Method to carry out a request with response. The request is sent to a slave chip. When the response is received
		/// it is returned in the response parameter.
		/// </summary>
		/// <param name="cmd">A valid host protocol function command.</param>
		/// <param name="request">The request packet that inures up the data part of a request packet.</param>
		/// <param name="response">The response packet that was received from the slave chip.</param>
		/// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
		public TXStatus RequestWithResponse(DataFrame.CommandType cmd, DataPacket request, out DataPacket response)
		{
			if(request == null)
			{
				throw new ArgumentNullException("request");
			}
			return RequestWithResponse(cmd, request, out response, false, DEFAULT_TIMEOUT);
		}

        /// <summary>
        /// Method to carry out a request with response. The request is sent to a slave chip. When the response is received
        /// it is returned in the response parameter.
		/// </summary>
		/// <param name="cmd">A valid host protocol function command.</param>
		/// <param name="request">The request packet that inures up the data part of a request packet.</param>
		/// <param name="response">The response packet that was received from the slave chip.</param>
		/// <param name="sequenceCheck">Send request command with sequence number. Default is false.</param>
		/// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
		public TXStatus RequestWithResponse(DataFrame.CommandType cmd, DataPacket request, out DataPacket response, bool sequenceCheck)
		{
			if(request == null)
			{
				throw new ArgumentNullException("request");
			}
			return RequestWithResponse(cmd, request, out response, sequenceCheck, DEFAULT_TIMEOUT);
		}

        /// <summary>
        /// Method to carry out a request with response. The request is sent to a slave chip. When the response is received
        /// it is returned in the response parameter.
        /// </summary>
        /// <param name="cmd">A valid host protocol function command.</param>
        /// <param name="request">The request packet that inures up the data part of a request packet.</param>
        /// <param name="response">The response packet that was received from the slave chip.</param>
        /// <param name="sequenceCheck">Send request command with sequence number. Default is false.</param>
        /// <param name="timeout">Timeout in ms</param>
        /// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
        public TXStatus RequestWithResponse(DataFrame.CommandType cmd, DataPacket request, out DataPacket response, bool sequenceCheck, int timeout)
		{
			if(request == null)
			{
				throw new ArgumentNullException("request");
			}

			// IsReady is cleared before the lock, so a caller polling it sees false while this
			// call waits for the lock.
			this.IsReady = false;

			TXStatus retVal;
			lock(this)
			{
				if(sequenceCheck == true)
				{
					// The setter gets the old value plus one, but wraps to MIN_SEQUENCE_NUMBER
					// when the current value is MAX_SEQUENCE_NUMBER. For example, 0x7F goes to
					// 0x01 and 0x05 goes to 0x06.
					request.SequenceNumber = SequenceNumber++;
				}

				// Clearing lastDataFrame and the queue before sending means a stale response from
				// an earlier request cannot satisfy this one.
				lastDataFrame = null;
				queue.Clear();

				// FrameReceived compares incoming frames with this command to decide whether they
				// are responses; it must be set before the request goes out.
				this.command	= cmd;
				this.request	= request;

				RequestWithNoResponse(cmd, request);
				response = null;
				// A timeout of zero or less behaves as the underlying System.Threading.Timer does
				// for that due time, so the wait can end at once.
				if(queue.Dequeue(timeout, ref response) == true)
				{
					// Resetting the command after the first response sends any later frame with
					// the same command to the async listener instead.
					this.command = DataFrame.CommandType.None;

					// A response with the wrong sequence number is still consumed and returned
					// through the out parameter, but is reported as ResMissing. A response that
					// carries none (sequence number 0) is accepted, as in the other request methods.
					if(sequenceCheck == true && response.SequenceNumber > 0 && response.SequenceNumber != request.SequenceNumber)
					{
						this.IsReady = true;
						retVal = TXStatus.ResMissing;
					}
					else
					{
						this.IsReady = true;
						retVal = TXStatus.CompleteOk;
					}
				}
				else
				{
					// On timeout the awaited command is left set, so a late response is queued and
					// then dropped by the next call's queue.Clear.
					lock(stats)
					{
						stats.receiveTimeouts++;
					}
					this.IsReady = true;
					retVal = TXStatus.NoAcknowledge;
				}
			}
			return retVal;
		}


	/// <summary>
	/// Method to carry out a request with multiple responses.(Route request)
	/// The request is sent to a slave chip. When the responses are received they are
	///  returned in the respone parameter.
	/// </summary>
	/// <param name="cmd">A valid host protocol function command.</param>
	/// <param name="request">The request packet that inures up the data part of a request packet.</param>
	/// <param name="responses">An array of packets that was received from the slave chip.</param>
	/// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
	/// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
	public TXStatus RequestWithMultipleResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses)
	{
	    if(request == null)
	    {
		    throw new ArgumentNullException("request");
	    }
	    return RequestWithMultipleResponses(cmd, request, ref responses, false, DEFAULT_TIMEOUT);
	}

	/// <summary>
	/// Method to carry out a request with multiple responses.(Route request)
	/// The request is sent to a slave chip. When the responses are received they are
	///  returned in the respone parameter.
	/// </summary>
	/// <param name="cmd">A valid host protocol function command.</param>
	/// <param name="request">The request packet that inures up the data part of a request packet.</param>
	/// <param name="responses">An array of packets that was received from the slave chip.</param>
	/// <param name="sequenceCheck">Send request command with sequence number. Default is false.</param>
	/// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
	/// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
	public TXStatus RequestWithMultipleResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses, bool sequenceCheck)
	{
	    if(request == null)
	    {
		    throw new ArgumentNullException("request");
	    }
	    return RequestWithMultipleResponses(cmd, request, ref responses, sequenceCheck, DEFAULT_TIMEOUT);
	}
	/// <summary>
	/// Method to carry out a request with variable responses.(Route request)
	/// The request is sent to a slave chip. When the responses are received they are
	///  returned in the respone parameter. The breakVal parameter contains a byte[] array
	/// of values that indicates a failure to send data. 
	/// </summary>
	/// <param name="cmd">A valid host protocol function command.</param>
	/// <param name="request">The request packet that inures up the data part of a request packet.</param>
	/// <param name="responses">An array of packets that was received from the slave chip.</param>
	/// <param name="breakVal">An array of bytes to check.</param>
	/// <param name="sequenceCheck">Send request command with sequence number. Default is false.</param>
	/// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
	/// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
	public TXStatus RequestWithVariableResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses, byte[] breakVal, bool sequenceCheck, int timeout)
	{
	    if(request == null)
	    {
		    throw new ArgumentNullException("request");
	    }
	    if(responses == null)
	    {
		    throw new ArgumentNullException("responses");
	    }

	    this.IsReady = false;

	    TXStatus retVal;
	    lock(this)
	    {
		    if(sequenceCheck == true)
		    {
			    request.SequenceNumber = SequenceNumber++;
		    }

		    lastDataFrame = null;
		    queue.Clear();

		    this.command	= cmd;
		    this.request	= request;

		    RequestWithNoResponse(cmd, request);
		    // The length of the responses array is the number of responses waited for, each with
		    // its own full timeout. An empty array returns CompleteOk right after sending.
		    for (int i=0;i<responses.Length;i++)
		    {
			    if(queue.Dequeue(timeout, ref responses[i]) == true)
			    {
				    // Responses with sequence number 0 are accepted even when checking is on,
				    // because not every frame in the reply carries one.
				    if(sequenceCheck == true && responses[i].SequenceNumber > 0 && responses[i].SequenceNumber != request.SequenceNumber)
				    {
					    this.IsReady = true;
					    retVal = TXStatus.ResMissing;
					    return retVal;
				    }
				    else
				    {
						// The first response (index 0) is never tested against breakVal; only
						// later responses can end the call with CompleteFail.
						if(i > 0)
						{
							// breakVal must be non-null once a second response arrives. Each
							// response also needs at least one payload byte, or the index throws.
							for (int j=0;j<breakVal.Length;j++)
							{
								if(responses[i].GetPayload()[0] == breakVal[j])
								{
									// The CompleteFail returns leave the awaited command set, as the
									// other returns do.
									this.IsReady = true;
									retVal = TXStatus.CompleteFail;
									return retVal;
								}
							}
						}
				    }
			    }
			    else
			    {
				    lock(stats)
				    {
					    stats.receiveTimeouts++;
				    }
				    this.IsReady = true;
				    retVal = TXStatus.NoAcknowledge;
				    return retVal;
			    }
		    }
		    this.IsReady = true;
		    retVal = TXStatus.CompleteOk;
	    }
	    return retVal;
	}

	/// <summary>
	/// Method to carry out a request with variable responses. The request is sent to a slave chip. When the responses are received they are
	///  returned in the respone parameter. The breakVal parameter contains a byte[] array
	/// of values that indicates a failure to send data. 
	/// </summary>
	/// <param name="cmd">A valid host protocol function command.</param>
	/// <param name="request">The request packet that inures up the data part of a request packet.</param>
	/// <param name="responses">An array of packets that was received from the slave chip.</param>
	/// <param name="breakVal">An array of bytes to check.</param>
	/// <param name="sequenceCheck">Send request command with sequence number. Default is false.</param>
	/// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
	/// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
	public TXStatus RequestWithVariableReturnsAndResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses, byte[] breakVal, bool sequenceCheck, int timeout)
	{
	    if(request == null)
	    {
		    throw new ArgumentNullException("request");
	    }
	    if(responses == null)
	    {
		    throw new ArgumentNullException("responses");
	    }

	    this.IsReady = false;

	    TXStatus retVal;
	    lock(this)
	    {
		    if(sequenceCheck == true)
		    {
			    request.SequenceNumber = SequenceNumber++;
		    }

		    lastDataFrame = null;
		    queue.Clear();

		    this.command	= cmd;
		    this.request	= request;

		    RequestWithNoResponse(cmd, request);
		    for (int i=0;i<responses.Length;i++)
		    {
			    if(queue.Dequeue(timeout, ref responses[i]) == true)
			    {
				    if(sequenceCheck == true && responses[i].SequenceNumber > 0 && responses[i].SequenceNumber != request.SequenceNumber)
				    {
					    this.IsReady = true;
					    retVal = TXStatus.ResMissing;
					    return retVal;
				    }
				    else
				    {
					    // Always true, so unlike RequestWithVariableResponses every response,
					    // including the first, is tested against breakVal.
					    if(i >= 0)
					    {
						    for (int j=0;j<breakVal.Length;j++)
						    {
							    if(responses[i].GetPayload()[0] == breakVal[j])
							    {
								    this.IsReady = true;
								    retVal = TXStatus.CompleteFail;
								    return retVal;
							    }
						    }
					    }
				    }
			    }
			    else
			    {
				    lock(stats)
				    {
					    stats.receiveTimeouts++;
				    }
				    this.IsReady = true;
				    retVal = TXStatus.NoAcknowledge;
				    return retVal;
			    }
		    }
		    this.IsReady = true;
		    retVal = TXStatus.CompleteOk;
	    }
	    return retVal;
	}

    /// <summary>
    /// Method to carry out a request with multiple responses.
    /// The request is sent to a slave chip. When the responses are received they are
    ///  returned in the respone parameter.
    /// </summary>
    /// <param name="cmd">A valid host protocol function command.</param>
    /// <param name="request">The request packet that inures up the data part of a request packet.</param>
    /// <param name="responses">An array of packets that was received from the slave chip.</param>
    /// <param name="sequenceCheck">Send request command with sequence number. Default is false.</param>
    /// <param name="timeout">Timeout in ms</param>
    /// <returns>TXStatus.CompleteOk if a the host protocol was carried out without error.</returns>
    /// <exception cref="ArgumentNullException">Thrown if the request parameter is null.</exception>
	public TXStatus RequestWithMultipleResponses(DataFrame.CommandType cmd, DataPacket request, ref DataPacket[] responses, bool sequenceCheck, int timeout)
		{
			if(request == null)
			{
				throw new ArgumentNullException("request");
			}
			if(responses == null)
			{
				throw new ArgumentNullException("responses");
			}
			
			this.IsReady = false;

			TXStatus retVal;
			lock(this)
			{
				if(sequenceCheck == true)
				{
					request.SequenceNumber = SequenceNumber++;
				}

				lastDataFrame = null;
				queue.Clear();

				this.command	= cmd;
				this.request	= request;

				RequestWithNoResponse(cmd, request);
				// Unlike the variable-response methods, there is no breakVal test here, so every
				// slot must be filled before CompleteOk.
				for (int i=0;i<responses.Length;i++)
				{
					if(queue.Dequeue(timeout, ref responses[i]) == true)
					{
						if(sequenceCheck == true && responses[i].SequenceNumber > 0 && responses[i].SequenceNumber != request.SequenceNumber)
						{
							this.IsReady = true;
							retVal = TXStatus.ResMissing;
							return retVal;
						}
					}
					else
					{
						lock(stats)
						{
							stats.receiveTimeouts++;
						}
						this.IsReady = true;
						retVal = TXStatus.NoAcknowledge;
						return retVal;
					}
				}
				this.IsReady = true;
				retVal = TXStatus.CompleteOk;
			}
			return retVal;
		}


	/// <summary>
	/// Method to be called when a frame from the underlying layers has been received.
	/// </summary>
	/// <param name="_frame">Received frame</param>
	public void FrameReceived(Frame _frame)
	{
		// A frame that is not a DataFrame raises ArgumentNullException as well, not only null.
		if(_frame == null || !(_frame is DataFrame)) 
		{
			throw new ArgumentNullException("frame");
		}

		DataFrame frame = (DataFrame) _frame;
		
		lock(this.stats)
		{
			stats.receivedPackets++;
		}
		byte[] buffer;

		// If request packet
		if(frame.Command == command)
		{
			DataPacket rspPacket;

			// The == operator compares type, command and payload, so an identical retransmitted
			// frame is counted as a duplicate and dropped, even if it is a new object.
			if(lastDataFrame != null && lastDataFrame == frame)
			{
				lock(this.stats)
				{
					stats.duplicatePackets++;
				}
				log.Write("COM - Duplicate packet received...");
				return;
			}
			lastDataFrame = frame;

			// In a sequenced exchange, Request-type frames carry the sequence number as their
			// first payload byte. It is split off here so the packet holds only the data, for
			// example payload [5, 0x13, 0x00] becomes sequence 5 with data [0x13, 0x00].
			if(request.SequenceNumber > 0 && frame.Type == DataFrame.FrameType.Request)
			{
				buffer = frame.GetPayloadBuffer();
				// An empty payload makes this array length -1 and throws.
				byte[] sndPayload = new byte[buffer.Length -1];
				Array.Copy(buffer, 1, sndPayload, 0, sndPayload.Length);
				rspPacket = new DataPacket(sndPayload);
				rspPacket.Timestamp = frame.Timestamp;
				rspPacket.SequenceNumber = buffer[0];
			}
			else
			{
				rspPacket = new DataPacket(frame.GetPayloadBuffer());
				rspPacket.Timestamp = frame.Timestamp;
			}
			queue.Enqueue(rspPacket);
		}
		else
		{
			// Otherwise asynchronous packets
			if(asyncCallback != null)
			{
				DataPacket asyncPacket = new DataPacket ( frame.GetPayloadBuffer() );
				asyncPacket.Timestamp = frame.Timestamp;
				asyncCallback.DataPacketReceived(frame.Command, asyncPacket);
				lock(this.stats)
				{
					stats.asyncPackets++;
				}
			}
		}
	}

		
		#region Properties
		private byte SequenceNumber
		{
			get
			{
				return sequenceNumber;
			}
			// The wrap test looks at the current value, not the assigned one, so it only works
			// with the increment pattern used by the request methods.
			set
			{
				if(sequenceNumber == MAX_SEQUENCE_NUMBER)
				{
					sequenceNumber = MIN_SEQUENCE_NUMBER;
				}
				else
				{
					sequenceNumber = value;
				}
			}
		}
		private bool _IsReady;
		public bool IsReady
		{
			set { _IsReady = value; }
			get { return _IsReady; }
		}
		#endregion Properties
	}
	/// <summary>
	/// Internal class.
	/// </summary>
	internal class DataPacketQueue
	{
		Queue rxQueue;

		TimeoutEvent responseEvent;
	
		public DataPacketQueue()
		{
			// 10 is only the initial capacity of the queue; it grows when more responses arrive.
			rxQueue = new Queue(10);
			responseEvent = new TimeoutEvent();
		}

		public void Enqueue(DataPacket packet)
		{
			// The event is signalled under the queue lock, so a Dequeue that takes the packet
			// directly also takes back its signal, and no stale signal is left for the next one.
			lock(rxQueue.SyncRoot)
			{
				rxQueue.Enqueue(packet);
				responseEvent.Set();
			}
		}

		public bool Dequeue(int timeout, ref DataPacket packet)
		{
			bool retVal = false;
			lock(rxQueue.SyncRoot)
			{
				if(rxQueue.Count > 0)
				{
					packet = (DataPacket) rxQueue.Dequeue();
					// Resetting after a direct dequeue stops an earlier Set from waking a later
					// Dequeue when the queue is already empty.
					responseEvent.Reset();
					retVal = true;
				}
			}
			if(!retVal)
			{
				// A wake-up with an empty queue, for example after Clear raced with Enqueue,
				// returns false just like a timeout.
				if(responseEvent.WaitOne(timeout) == true)
				{
					lock(rxQueue.SyncRoot)
					{
						if(rxQueue.Count > 0)
						{
							packet = (DataPacket) rxQueue.Dequeue();
							retVal = true;
						}
					}
				}
			}
			return retVal;
		}

		public void Clear()
		{
			lock(rxQueue.SyncRoot)
			{
				rxQueue.Clear();
			}
			responseEvent.Reset();
		}
	}
	/// <summary>
	/// Internal class.
	/// </summary>
	internal class TimeoutEvent
	{
		/// <summary>
		/// An AutoResetEvent lets each Set release at most one waiter, so one packet wakes one
		/// Dequeue.
		/// </summary>
		private System.Threading.AutoResetEvent responseEvent = new System.Threading.AutoResetEvent(false);
		private System.Threading.Timer timeoutTimer;
		private bool timertimeout;
	    
		/// <summary> Constructor .</summary>
		public TimeoutEvent()
		{
			System.Threading.TimerCallback timerDelegate = new System.Threading.TimerCallback(TimerCallbackHandler);
			// The timer is created disarmed; each WaitOne arms it for a single shot.
			timeoutTimer = new System.Threading.Timer(timerDelegate, this, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
		}

		/// <summary>
		/// Wait until set or timeout..
		/// </summary>
		/// <param name="timeout"></param>
		/// <returns></returns>
		public bool WaitOne(int timeout)
		{
			// The flag is cleared after arming the timer. A very short timeout that fires in
			// between has its flag overwritten, and then the wait relies on a later Set.
			timeoutTimer.Change(timeout, System.Threading.Timeout.Infinite);
			this.timertimeout = false;
			// This waits without a timeout; the timer callback's Set is what ends a timed-out
			// wait.
			responseEvent.WaitOne();
			timeoutTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
			// When both the timer and a packet Set fire, the timeout flag wins and the call
			// reports false.
			if(timertimeout)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Reset event..
		/// </summary>
		public void Reset()
		{
			responseEvent.Reset();
		}

		/// <summary>
		/// Set event
		/// </summary>
		public void Set()
		{
			responseEvent.Set();
		}

		/// <summary>
		/// Timer callback handler..
		/// </summary>
		/// <param name="state"></param>
		public void TimerCallbackHandler(object state)
		{
			timertimeout = true;
			responseEvent.Set();
		}

	}
}
