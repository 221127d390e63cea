using System;
using System.Threading;
using System.Collections;
using System.Resources;
using System.Reflection;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// Frame layer implementation offering only data frames.
    /// </summary>
    public class FrameLayer : IFrameLayer, IDisposable
    {
        /// <summary>
        /// The priority of the thread receiving data from the transport layer.
        /// </summary>
        private ThreadPriority receivePriority = ThreadPriority.Highest;
        /// <summary>
        /// Reset event for the receive thread.
        /// </summary>
        private ManualResetEvent threadStarted = new ManualResetEvent(false);
        /// <summary>
        /// Waiting for an ACK frame. In this period the node is waiting for an ACK.
        /// </summary>
        private const int ACK_WAIT_TIME = 2000;
        /// <summary>
        /// How many times the frame should be retransmitted.
        /// </summary>
        private const int MAX_RETRANSMISSION = 3;
        /// <summary>
        /// The max size of the frame. Should be order out of the protocol.
        /// </summary>
        private const byte MAX_FRAME_SIZE = 88;
        /// <summary>
        /// The min size of the frame. Should be order out of the protocol.
        /// </summary>
        private const byte MIN_FRAME_SIZE = 3;
        /// <summary>
        /// The transport layer implementation. Null indicates that the frame layer is closed.
        /// </summary>
        private ITransportLayer transportLayer;
        /// <summary>
        /// The thread receiving data from the transport layer.
        /// </summary>
        private Thread receiveThread;
        /// <summary>
        /// The stack used for retranmission. In this a frame will be inserted until ACK is received. The state of this stack is private to the object
        /// so remember to synchronize acces in this class
        /// </summary>
        private Stack retransmissionStack = new Stack();
        /// <summary>
        /// Internal record used on the retransmission stack.
        /// </summary>
        private class TransmittedDataFrame
        {
            /// <summary>
            /// How many times this frame has been retried.
            /// </summary>
            public int retries;
            /// <summary>
            /// The frame to retry.
            /// </summary>
            public DataFrame frame;
            /// <summary>
            /// Constructor for the TransmittedDataFrame class.
            /// </summary>
            /// <param name="frame">The frame to retry.</param>
            public TransmittedDataFrame(DataFrame frame)
            {
                this.frame = frame;
            }
        }

        /// <summary>
        /// The callback handler used for indicating asyncrounous actions.
        /// </summary>
        private IFrameLayerAsyncCallback callbackHandler;
        /// <summary>
        /// Indicates run state of the receive thread. It is false when it should terminate.
        /// </summary>
        private bool active;
        /// <summary>
        /// Timer used to handle the time from transmission to an ACK is received.
        /// </summary>
        private Timer retransmissionTimeoutTimer;
      /// <summary>
      /// Logging functionality.
      /// </summary>
      private ZWaveLogging log = ZWaveLogging.GetInstance("FrameLayer", false);

      /// <summary>
        /// State for parsing a raw frame.
        /// </summary>
        private enum FrameReceiveState : byte
        {
            FRS_SOF_HUNT,
            FRS_LENGTH,
            FRS_TYPE,
            FRS_COMMAND,
            FRS_DATA,
            FRS_CHECKSUM,
            FRS_RX_TIMEOUT
        }

        /// <summary>
        /// The state of the receive thread parser.
        /// </summary>
        private FrameReceiveState parserState;
        /// <summary>
        /// The current data frame being constructed.
        /// </summary>
        private DataFrame currentDataFrame;
        /// <summary>
        /// The current statistics.
        /// </summary>
        private FrameStatistics stats;
        // Resource manager
        private ResourceManager resourceManager = new ResourceManager("ZWave.Properties.Resources", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Opens the frame layer.
        /// </summary>
        /// <remarks>
        /// This method takes a transport layer as a parameter and uses it for sending data.
        /// </remarks>
        /// <param name="transportLayer">The transport layer to use.</param>
        /// <param name="connectionString">The COM port to use.</param>
        public void Open(ITransportLayer transportLayer, string connectionString)
        {
            if (transportLayer == null)
                throw (new ArgumentNullException("transportLayer"));

            // Wrapping the stack makes single Push/Pop/Peek calls thread-safe, but the receive
            // thread and the timer thread still take lock(this) around compound steps such as
            // Count then Pop.
            retransmissionStack = Stack.Synchronized(retransmissionStack);
            this.transportLayer = transportLayer;

            // The transport is opened before the timer and receive thread exist, so a failing Open
            // throws before any thread is started.
            transportLayer.Open(connectionString);

            // Parsing always starts by hunting for a start-of-frame byte, and every error path
            // returns to this state.
            parserState = FrameReceiveState.FRS_SOF_HUNT;
            stats = new FrameStatistics();

            TimerCallback callbackStart = new TimerCallback(ReTransmissionTimeOutCallbackHandler);
            // The timer is created disarmed (Infinite due time and period) and is only armed by
            // Write or CheckRetransmission.
            retransmissionTimeoutTimer = new Timer(callbackStart, this, Timeout.Infinite, Timeout.Infinite);

            // Start receive thread
            active = true;
            receiveThread = new Thread(new ThreadStart(ReceiveThread));
            receiveThread.Priority = receivePriority;
            receiveThread.Start();
            // Blocks until the receive thread has signalled, so Open never returns before reading
            // has begun.
            threadStarted.WaitOne();
        }

        /// <summary>
        /// Closes the frame layer.
        /// </summary>
        public void Close()
        {
            // Stop receive thread
            active = false;
            // Under the lock, so a retransmission timer callback either has finished or sees
            // active false and leaves the disposed timer and closed transport alone.
            lock (this)
            {
                if (retransmissionTimeoutTimer != null)
                    retransmissionTimeoutTimer.Dispose();
            }
            // Aborting the pending transaction before Close lets a blocked Read return, so the
            // Join below can finish once active is false.
            transportLayer.AbortTransaction();
            transportLayer.Close();
            // Join waits for the receive thread to leave its loop; it relies on the transport Read
            // returning after Close.
            receiveThread.Join();
        }


        /// <summary>
        /// Writes a frame to the frame layer.
        /// </summary>
        /// <param name="_frame">The frame to write.</param>
        /// <returns>true: if the whole frame was written to the transport layer. Note that this does not imply that the frame was delivered; false if not.</returns>
        public bool Write(Frame _frame)
        {
            // A non-null frame of another type also raises ArgumentNullException here, not an
            // ArgumentException.
            if (_frame == null || !(_frame is DataFrame))
                throw (new ArgumentNullException("frame"));

            DataFrame frame = (DataFrame)_frame;

            try
            {
                log.Write(resourceManager.GetString("Transmitted") + frame.ToString());

                TransmittedDataFrame transmit = new TransmittedDataFrame(frame);
                int written = 0;
                // Transmit
                lock (this)
                {
                    // The frame is pushed before it is written, so an ACK that arrives quickly
                    // always finds an entry to pop.
                    retransmissionStack.Push(transmit);
                    byte[] frameBuffer = frame.GetFrameBuffer();
                    written = transportLayer.Write(frameBuffer);
                    stats.transmittedFrames++;
                    // One-shot timer: it fires once after ACK_WAIT_TIME ms and CheckRetransmission
                    // decides whether to re-arm it.
                    retransmissionTimeoutTimer.Change(ACK_WAIT_TIME, Timeout.Infinite); // Wait for acknowledge possibly with retransmission

                    // Returns true when every byte reached the transport; delivery is only
                    // confirmed later by an ACK popping the stack.
                    return (written == frameBuffer.Length);
                } // lock (this)
            }
            catch (ITransportLayerException e)
            {
                throw (new FrameLayerException("Error in ITransportLayer: " + e.Message));
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Indicates whether this instance has been disposed.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// This method releases the unmanaged resources used by
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// This method releases the unmanaged resources (and optionally
        /// the managed resources) used by
        /// this instance.
        /// </summary>
        /// <param name="disposing">true to release managed resources, otherwise false.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // A layer disposed while open is closed first, so the transport and the receive
                // thread do not outlive it.
                if (active)
                    Close();
                //release unmanaged resources
                threadStarted.Close();
                if (retransmissionTimeoutTimer != null)
                    retransmissionTimeoutTimer.Dispose();

                disposed = true;

                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }
            }
        }
        #endregion


        /// <summary>
        /// Set the handler used for indicating asyncrounous actions
        /// </summary>
        public void SetCallbackHandler(IFrameLayerAsyncCallback handler)
        {
            callbackHandler = handler;
        }


        /// <summary>
        /// Returns a copy of the latest frame statistics
        /// </summary>
        public FrameStatistics GetStatistics()
        {
            // The copy is made under the stats lock so the caller gets consistent counters while
            // other threads keep counting.
            lock (stats)
            {
                return new FrameStatistics(stats);
            }
        }

        /// <summary>
        /// Enables/Disables tracing on the FrameLayer module
        /// </summary>
        /// <param name="enable">true to enable, otherwise false.</param>
        public void EnableTracing(bool enable)
        {
            log.Enable = enable;
        }

        #region Private methods

        private void ReTransmissionTimeOutCallbackHandler(Object handler)
        {
            log.Write(resourceManager.GetString("Retransmission"));
            // Passing true counts this as a retry, so a frame that times out repeatedly is dropped
            // after MAX_RETRANSMISSION tries.
            lock (this)
            {
                if (active)
                    CheckRetransmission(true);
            }
        }

        private void TransmitACK()
        {
            log.Write(resourceManager.GetString("TransmitAckowledge"));
            byte[] data = { (byte)DataFrame.HeaderType.Acknowledge };
            transportLayer.Write(data);
            lock (stats)
            {
                stats.transmittedAcks++;
            } // lock (stats)
        }

        private void TransmitNAK()
        {
            log.Write(resourceManager.GetString("TransmitNoAcknowledge"));
            byte[] data = { (byte)DataFrame.HeaderType.NotAcknowledged };
            transportLayer.Write(data);
            lock (stats)
            {
                stats.transmittedNaks++;
            } // lock (stats)
        }

        /// <summary>
        /// Resends the top stack entry; with isretry it counts the resend and pops the entry once
        /// retries reaches MAX_RETRANSMISSION (3). It then re-arms the timer while entries remain,
        /// otherwise stops it.
        /// </summary>
        private bool CheckRetransmission(bool isretry)
        {
            try
            {
                // Check for frame to retransmit
                lock (this)
                {
                    if (retransmissionStack.Count > 0)
                    {
                        // Retransmit the top frame
                        TransmittedDataFrame transmit = (TransmittedDataFrame)retransmissionStack.Peek();
                        log.Write(resourceManager.GetString("CheckRetransmission") + transmit.frame);
                        // The top frame is written again even on the third retry, just before it
                        // is popped and counted as dropped.
                        transportLayer.Write(transmit.frame.GetFrameBuffer());

                        if (isretry)
                        {
                            lock (stats)
                            {
                                stats.transmittedFrames++;
                                stats.retransmittedFrames++;
                            } // lock (stats)
                            if (++transmit.retries >= MAX_RETRANSMISSION)
                            {
                                retransmissionStack.Pop();
                                lock (stats)
                                {
                                    stats.droppedFrames++;
                                } // lock (stats)
                            }
                        }
                    }
                    if (retransmissionStack.Count > 0)
                    {
                        // Enable timeout timer again
                        retransmissionTimeoutTimer.Change(ACK_WAIT_TIME, Timeout.Infinite);
                    }
                    else
                    {
                        // Disable timer
                        retransmissionTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                } // lock (this)
            }
            catch
            {
                log.Write(resourceManager.GetString("CheckRetransmissionException"));
                throw;
            }
            return true;
        }

        /// <summary>
        /// Feeds one received byte into the frame state machine. Always returns true, so the
        /// caller's loop never stops early.
        /// </summary>
        private bool ParseRawData(byte receivedByte)
        {
            switch (parserState)
            {
                case FrameReceiveState.FRS_SOF_HUNT:
                    // 0x01 marks start of frame; any other byte outside a frame is handled as a
                    // one-byte control byte or ignored.
                    if (receivedByte == (byte)DataFrame.HeaderType.StartOfFrame)
                    {
                        parserState = FrameReceiveState.FRS_LENGTH;
                    }
                    else
                    {
                        if (receivedByte == (byte)DataFrame.HeaderType.Acknowledge)	// ACK
                        {
                            lock (stats)
                            {
                                stats.receivedAcks++;
                            } // lock (stats)
                            lock (this)
                            {
                                // An ACK with an empty stack is counted but otherwise ignored.
                                if (retransmissionStack.Count > 0)
                                    retransmissionStack.Pop();
                            } // lock (this)
                            log.Write(resourceManager.GetString("ReceivedAcknowledge"));
                        }
                        else if (receivedByte == (byte)DataFrame.HeaderType.NotAcknowledged)	// NAK
                        {
                            lock (stats)
                            {
                                stats.receivedNaks++;
                            } // lock (stats)
                            CheckRetransmission(true);
                            log.Write(resourceManager.GetString("ReceivedNoAcknowledge"));
                        }
                        else if (receivedByte == (byte)DataFrame.HeaderType.Can) // CAN
                        {
                            log.Write(resourceManager.GetString("ReceivedCancel"));
                            lock (stats)
                            {
                                stats.droppedFrames++;
                            } // lock (stats)
                        }
                    }

                    break;

                case FrameReceiveState.FRS_LENGTH:
                    // The length byte counts type, command and checksum as well, so it must lie
                    // between MIN_FRAME_SIZE (3) and MAX_FRAME_SIZE (88).
                    if (receivedByte < MIN_FRAME_SIZE || receivedByte > MAX_FRAME_SIZE)
                    {
                        parserState = FrameReceiveState.FRS_SOF_HUNT;
                    }
                    else
                    {
                        // Payload size is length minus 3; for example a length byte of 5 gives a
                        // 2-byte payload.
                        currentDataFrame = new DataFrame((byte)(receivedByte - MIN_FRAME_SIZE));
                        parserState = FrameReceiveState.FRS_TYPE;
                    }

                    break;


                case FrameReceiveState.FRS_TYPE:
                    currentDataFrame.Type = (DataFrame.FrameType)receivedByte;
                    if (currentDataFrame.Type == DataFrame.FrameType.Request ||
                        currentDataFrame.Type == DataFrame.FrameType.Response)
                    {
                        parserState = FrameReceiveState.FRS_COMMAND;
                    }
                    else
                    {
                        parserState = FrameReceiveState.FRS_SOF_HUNT;
                    }

                    break;

                case FrameReceiveState.FRS_COMMAND:
                    currentDataFrame.Command = (DataFrame.CommandType)receivedByte;
                    // With a zero-length payload the frame is already full, so the data state is
                    // skipped and the next byte is the checksum.
                    if (currentDataFrame.IsPayloadFull())
                    {
                        parserState = FrameReceiveState.FRS_CHECKSUM;
                    }
                    else
                    {
                        parserState = FrameReceiveState.FRS_DATA;
                    }
                    break;

                case FrameReceiveState.FRS_DATA:
                    if (!currentDataFrame.AddPayload(receivedByte))
                    {
                        /* Payload overflowed */
                        parserState = FrameReceiveState.FRS_SOF_HUNT;
                    }
                    else
                    {
                        if (currentDataFrame.IsPayloadFull())
                        {
                            parserState = FrameReceiveState.FRS_CHECKSUM;
                        }
                    }

                    break;
                case FrameReceiveState.FRS_CHECKSUM:
                    if (currentDataFrame.IsChecksumValid(receivedByte))
                    {
                        // Transmit ACK
                        log.Write(resourceManager.GetString("Received") + currentDataFrame.ToString());

                        // The ACK is sent before the callback runs, so a slow handler does not
                        // hold back the acknowledgement.
                        TransmitACK();

                        // The callback runs on the receive thread; callbackHandler must be set
                        // before frames arrive. A fault of the handler drops this frame only, so
                        // reception goes on.
                        try
                        {
                            callbackHandler.FrameReceived(currentDataFrame);
                        }
                        catch (Exception e)
                        {
                            log.Write(resourceManager.GetString("ReceiveThreadException") + e.Message);
                        }

                        lock (stats)
                        {
                            stats.receivedFrames++;
                        } // lock (stats)
                    }
                    else
                    {
                        TransmitNAK();
                    }
                    // Good or bad, the checksum byte ends the frame and the parser returns to
                    // hunting for a start of frame.
                    parserState = FrameReceiveState.FRS_SOF_HUNT;
                    break;

                default:
                    parserState = FrameReceiveState.FRS_SOF_HUNT;
                    break;
            }

            return true;
        }

        private void ReceiveThread()
        {
          try
          {
            try
            {
              threadStarted.Set();

              // Buffer of 100 bytes is larger than MAX_FRAME_SIZE, although frames may also span
              // reads since parser state survives across them.
              byte[] rawBuffer = new byte[100];
              while (active)
              {
                // Read as much data as possible
                int cnt = transportLayer.Read(rawBuffer);

                // Only the first cnt bytes are parsed; the rest of the buffer may still hold stale
                // data from earlier reads.
                for (int i = 0; i < cnt; i++)
                {
                  if (ParseRawData(rawBuffer[i]) == false)
                    break;
                }
              }
            }
            catch (Exception e)
            {
              // A transport fault ends the receive thread after it is logged; it is not restarted.
              log.Write(resourceManager.GetString("ReceiveThreadException") + e.Message);
            }
          }
          finally
          {
            log.Write(resourceManager.GetString("ReceiveThreadId") + Thread.CurrentThread.GetHashCode());
          }
        }
        #endregion
    }
}
