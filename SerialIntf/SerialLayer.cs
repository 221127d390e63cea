using System;
using System.Reflection;
using Pridevex.ZWave.Communication;
using Pridevex.ZWave.Logging;
using System.Resources;
using System.Threading;

namespace SerialIntf
{
    /// <summary>
    /// EventArgs class for the SerialCommandEvent event
    /// </summary>
    public class SerialCommandEventArgs : System.EventArgs
    {   
        private SerialFrame frame;
        public SerialCommandEventArgs( SerialFrame frame )
        {
            this.frame = frame;
        }

        public string Command
        {
            get
            {
                return frame.GetCommand();
            }
        }
    }
    
    /// <summary>
    /// Receives complete lines from SerialFrameLayer and raises them as SerialCommandEvent.
    /// </summary>
    public class SerialLayer : IFrameLayerAsyncCallback
    {
        public event EventHandler<SerialCommandEventArgs> SerialCommandEvent;

        // Fields
        private ITransportLayer transportLayer;
        private IFrameLayer frameLayer;
        private bool disposed;

        // Methods
        #region IDispose members

        protected virtual void Dispose( bool disposing )
        {
            if ( !this.disposed )
            {
                this.disposed = true;
                if ( disposing )
                {
                    GC.SuppressFinalize( this );
                }
            }
        }
        #endregion


    /// <summary>
    /// Opens the transport layer (uart or network) and opens transport layer library, and starts receiving thread
    /// </summary>
    /// <param name="transportLayerLibrary"></param>
        public void Open( string transportLayerLibrary, string connectionString )
        {
            // The library is loaded by assembly name and its first type implementing
            // ITransportLayer becomes the transport.
            Assembly assembly = Assembly.Load( transportLayerLibrary );

            // Extract transport layer and frame layer interface from assemblies
            transportLayer = ( ITransportLayer ) FindInterface( assembly, "ITransportLayer" );
            
            frameLayer = new SerialFrameLayer();
            frameLayer.EnableTracing( false );
            frameLayer.SetCallbackHandler( this );
            frameLayer.Open( transportLayer, connectionString );
        }

        /// <summary>
        /// Closes serial port and terminates receive thread
        /// </summary>
        public void Close()
        {
            if ( this.frameLayer != null )
            {
                frameLayer.Close();
            }
        }

        /// <summary>
        /// Writes messages to serial port
        /// </summary>
        /// <param name="message">message</param>
        public void Write( string message )
        {
            SerialFrame f = new SerialFrame( message );
            // Appends the platform line ending, the same characters the receiver treats as ending
            // a line.
            f.AddPayload( System.Environment.NewLine);
            this.frameLayer.Write( f );
        }

        /// <summary>
        /// Handles received frames over serial port
        /// </summary>
        /// <param name="frame">received frame</param>
        public void FrameReceived( Frame frame )
        {
            // Raises the event on a pool thread, so a slow subscriber does not hold up the receive
            // thread; events may arrive out of order.
            ThreadPool.QueueUserWorkItem( new WaitCallback( this.SerialFrameReceived ), frame );
        }

        /// <summary>
        /// Check for received frame and if event is not null, invoke SerialCommandEvent, where user can get full message sent by remote node
        /// </summary>
        /// <param name="frame">received SerialFrame</param>
        private void SerialFrameReceived( object _frame )
        {											 
            if ( _frame == null || !( _frame is SerialFrame ) )
                return;

            SerialFrame frame = ( SerialFrame ) _frame;
            SerialCommandEventArgs e = new SerialCommandEventArgs( frame );
            // Only an event that has subscribers is raised; lines that arrive with none attached
            // are dropped. The handlers are read once, so a last one leaving meanwhile is no fault.
            EventHandler<SerialCommandEventArgs> handler = this.SerialCommandEvent;
            if ( handler != null )
            {
                handler( this, e );
            }
        }

        /// <summary>
        /// Matches on the interface's short name, not its namespace, and creates the first match
        /// found in type order; returns null when none matches.
        /// </summary>
        private static object FindInterface( Assembly assembly, string interfaceName )
        {
            foreach ( Type type in assembly.GetTypes() )
            {
                for ( int i = 0; i < type.GetInterfaces().Length; i++ )
                {
                    if ( type.GetInterfaces()[i].Name.Equals( interfaceName ) )
                    {
                        return assembly.CreateInstance( type.FullName );
                    }
                }
            }
            return null;
        }
    }
}
