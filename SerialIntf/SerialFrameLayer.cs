using System;
using System.Text;
using Pridevex.ZWave.Communication;
using Pridevex.ZWave.Logging;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace SerialIntf
{
    /// <summary>
    /// Turns the raw byte stream into SerialFrame lines, one per line ending, and hands each
    /// non-empty line to the registered callback on the receive thread.
    /// </summary>
    class SerialFrameLayer : IFrameLayer
    {
        // Fields
        ManualResetEvent threadStarted = new ManualResetEvent( false );
        private ITransportLayer transportLayer;    // Bidirectional hardware layer that sends and receive data to and from the serial port
        private ZWaveLogging log = ZWaveLogging.GetInstance( "SerialFrameLayer", false );
        private ResourceManager resourceManager = new ResourceManager("SerialIntf.Properties.Resources", Assembly.GetExecutingAssembly() );
        private FrameStatistics stats;                         // Frame layer statistics
        private bool active;                                                // is this port open or closed
        private Thread receiveThread;                      // receiving thread
        private IFrameLayerAsyncCallback callbackHandler; // Registered handler for asynchronous calls
        private bool disposed;                                       // already disposed this
        ThreadPriority receivePriority = ThreadPriority.Highest;  // Priority for receiving thread
        /// <summary>
        /// Holds the bytes of the line still being received and is replaced once the line ends, so
        /// a frame already passed to the callback is never changed afterwards.
        /// </summary>
        private SerialFrame frame = new SerialFrame();             // frame that we build when we receive hex codes over serial port

        #region Implementation of IFrameLayer

        public void Open( ITransportLayer transportLayer, string connectionString )
        {
            if ( transportLayer == null )
            {
                throw new ArgumentNullException( "transportLayer" );
            }

            this.transportLayer = transportLayer;
            // The transport is opened before the receive thread starts, since that thread begins
            // reading as soon as it runs.
            transportLayer.Open( connectionString );
            this.stats = new FrameStatistics();

            // Start receiving thread
            this.active = true;
            this.receiveThread = new Thread( ReceiveThread );
            this.receiveThread.Priority = receivePriority;
            this.receiveThread.Start();
            // Blocks until the receive thread is running, so Open returns with reception already
            // active.
            threadStarted.WaitOne();
        }

        /// <summary>
        /// Closes serial port connections.
        /// </summary>
        public void Close()
        {
            // Clearing the flag first makes the receive loop stop after the aborted read returns
            // instead of reading again.
            this.active = false;

            // Cancel any blocking read operation
            if ( this.transportLayer != null )
            {
                // Aborting unblocks a pending Read on the receive thread, which lets the Join
                // below return.
                this.transportLayer.AbortTransaction();
                this.transportLayer.Close();
            }

            // Stop receiving thread
            if ( this.receiveThread != null )
            {
                this.receiveThread.Join();
            }
            // Drops any partial line, so bytes left over from this session never begin the next
            // line.
            frame = new SerialFrame();
        }

        /// <summary>
        /// Writes a frame outside the transaction block.
        /// </summary>
        /// <param name="frame">frame to write.</param>
        /// <returns>true if the write operation succeeded.</returns>
        public bool Write( Frame _frame )
        {
            // Anything other than a SerialFrame, not only null, raises ArgumentNullException.
            if ( _frame == null || !( _frame is SerialFrame ) )
            {
                throw new ArgumentNullException( "frame" );
            }

            SerialFrame frame = ( SerialFrame ) _frame;

            try
            {
                log.Write( resourceManager.GetString( "Transmitted" ) + frame.ToString() );
                int wroteBytes = 0;
                // Serializes writes so concurrent callers do not interleave bytes on the port.
                lock ( this )
                {
                    byte[] frameBuffer = frame.GetFrameBuffer();
                    wroteBytes = this.transportLayer.Write( frameBuffer );
                    this.stats.transmittedFrames++;
                    // A short write returns false rather than throwing; the frame still counts as
                    // transmitted.
                    return (wroteBytes == frameBuffer.Length);
                }
            }
            catch ( ITransportLayerException ex )
            {
                throw new FrameLayerException( "Error in ITransportLayer: " + ex.Message );
            }
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose( true );
        }

        protected virtual void Dispose( bool disposing )
        {
            if ( !this.disposed )
            {
                // A layer disposed while open is closed first, so the port and the receive thread
                // do not outlive it.
                if ( this.active )
                {
                    this.Close();
                }
                threadStarted.Close();

                this.disposed = true;

                if ( disposing )
                {
                    GC.SuppressFinalize( this );
                }
            }
        }

        /// <summary>
        /// Registers the callback handler object.
        /// </summary>
        /// <param name="handler">callback handler object.</param>
        public void SetCallbackHandler( IFrameLayerAsyncCallback handler )
        {
            this.callbackHandler = handler;
        }

        /// <summary>
        /// Obtains the status of the DLL.
        /// </summary>
        /// <returns>Statistical information.</returns>
        public FrameStatistics GetStatistics()
        {
            FrameStatistics stats;
            // The copy is taken under the lock Write counts under, so callers get a snapshot that
            // later changes do not affect.
            lock ( this )
            {
                stats = new FrameStatistics( this.stats );
            }
            return stats;
        }

        /// <summary>
        /// Enables the log of the DLL.
        /// </summary>
        public void EnableTracing( bool enable )
        {
            log.Enable = enable;
        }

        #endregion

        #region Thread routines

        /// <summary>
        /// This is a permanent thread that is checking the serial port; It is useful when we are
        /// receiving data that is not confirmation of anything we have sent but it can also contain
        /// real requests or answers such as "AT+CMGL" or "OK"
        /// </summary>
        private void ReceiveThread()
        {
            // Get data from serial port until there is nothing to read
            try
            {
                // Signalled before the first read so Open can return; a failure after this point
                // only ends this thread and is logged.
                threadStarted.Set();
                // Reads at most 100 bytes per call; a longer line is simply gathered across
                // several reads.
                byte[] rxBuf = new byte[100];

                while ( this.active )
                {
                    // Reads return only what is available, and zero bytes just loops again while
                    // active.
                    int bytesRead = this.transportLayer.Read( rxBuf );
                    for ( int i = 0; i < bytesRead; i++ )
                    {
                        if ( !ParseRawData( rxBuf[i] ) )
                        {
                            break;
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                log.Write( resourceManager.GetString( "ReceiveThreadException" ) + ex.Message );
            }
            finally
            {
                log.Write( resourceManager.GetString( "ReceiveThreadId" ) + Thread.CurrentThread.GetHashCode() );
            }

        }

        /// <summary>
        /// Parse raw data coming from serial port successively
        /// </summary>
        /// <param name="p">byte character coming from serial port</param>
        /// <returns></returns>
        private bool ParseRawData( byte p )
        {
            // Check if we received a line feed, this marks end of transmit command over serial port
            if ( System.Environment.NewLine.Contains( (( char ) p ).ToString() ) )
            {
                // Skipping empty frames means a two-character line ending such as CR LF, or blank
                // lines, raise no event.
                if ( this.frame.GetPayloadSize() > 0 )
                {
                    // start the handler for the received frame
                    callbackHandler.FrameReceived( frame );
                }
                // change frame, since old one is sent to callback handler
                frame = new SerialFrame();
            }
            else
            {
                // Add Payload if data is not a line ending character
                frame.AddPayload( p );
            }
            // Always true, so every byte read is parsed.
            return true;
        }
        #endregion

    }
}
