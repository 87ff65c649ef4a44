using System.Net;
using System.Net.Sockets;
using System.Text;
using Utilities.Device;
using TcpMonitorProtocol;

namespace TcpServer
{
    /// <summary>
    /// Serves one connection at a time: the accept loop waits until each accept completes before
    /// posting the next.
    /// </summary>
    public class AsynchronousServer : IDisposable
    {
        #region Members

        // Size of the queue of pending connections
        private const int PendingConnectionsQueueSize = 10;

        // Log client
        private static readonly Log4netExt Log;

        /// <summary>
        /// Never set to false in the shown code, so the loop only ends when an exception leaves it.
        /// </summary>
        private bool isActive = true;

        /// <summary>
        /// Built once per process, so identifier changes on disk are not seen until restart.
        /// </summary>
        private static readonly byte[] DefinedResponse;

        /// <summary>
        /// Zero lets the OS pick a port; Main always passes the fixed protocol port.
        /// </summary>
        private int port = 0;

        private Socket listener = null;

        /// <summary>
        /// Static, so all instances share one signal; more than one server per process would
        /// interfere.
        /// </summary>
        private static ManualResetEvent allDone;

        #endregion

        #region Construction
        /// <summary>
        /// Create the static response
        /// </summary>
        static AsynchronousServer()
        {
            Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(AsynchronousServer)));
            allDone = new ManualResetEvent(false);

            // Create response and populate with things we don't want to wait to read for each outgoing message
            DevicePersistentInfo diskInfo = new DevicePersistentInfo();
            // Each line ends in CRLF and a blank line closes the block, which fits the client's
            // split on CR and LF.
            string NewLine = "\r\n";
            
            // The fields are sent without "urn:" or "uuid:" prefixes, so the lines must already
            // carry them for ParseResponse to succeed.
            string strResponse = String.Concat(diskInfo.Urn, NewLine, diskInfo.Udn, NewLine, NewLine);
            // Length-prefixed, unlike the request and ack the client sends.
            DefinedResponse = TcpMonitorDefinitions.PrefixMessageWithLength(System.Text.Encoding.UTF8.GetBytes(strResponse));
        }

        public AsynchronousServer(int port)
        {
            this.port = port;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Waits for an incoming TCP connection, sends a custom response, waits for a custom response, then closes the connection
        /// </summary>
        public void StartListening()
        {
            // Establish the local endpoint for the socket.

            // Create a TCP/IP socket.
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // Bind the socket to the local endpoint and listen for incoming connections
            try
            {
                // IPv4 only, on all local interfaces.
                listener.Bind(new IPEndPoint(IPAddress.Any, port));
                listener.Listen(PendingConnectionsQueueSize);

                // Set the event to non-signaled state.
                while (isActive)
                {
                    // Wait for one of multiple connections
                    // This listener only handles one connection at a time
                    allDone.Reset();

                    // AcceptCallback sets allDone as its first step, so the next accept is posted
                    // as soon as this one completes, while the previous exchange may still be
                    // running.
                    listener.BeginAccept(AcceptCallback, listener);

                    // Wait until a connection is dealt with before we continue
                    allDone.WaitOne();
                }
            }
            catch (Exception ex)
            {
                Log.Error(@"Exception thrown while starting TCP server", ex);
            }

            // Reached after any exception in the loop. Disconnect on a listening socket that was
            // never connected may itself throw, so it is caught and the socket is still closed.
            Socket socket = listener;
            try
            {
                socket?.Disconnect(true);
            }
            catch (Exception ex)
            {
                Log.Error(@"Exception thrown disconnecting TCP server", ex);
            }
            socket?.Close();
        }

        /// <summary>
        /// Closing the listener makes the pending accept finish; EndAccept then throws in its
        /// callback, which logs it and ends.
        /// </summary>
        public void Close()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        #region IDisposable Pattern

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            // Dispose of the object
            Dispose(true);
        }

        /// <summary>
        /// Overloaded Dispose method.
        /// </summary>
        /// <param name="disposing">
        /// When true, it will dispose the object resources.
        /// When false, it will only be clear the unmanaged resource.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // No unmanaged state is held directly, so the false path does nothing.
            if (disposing)
            {
                // Close the listener in case it is not closed
                this.Close();
            }
        }

        #endregion

        private static void AcceptCallback(IAsyncResult asyncResult)
        {
            // Released before EndAccept so the accept loop keeps running even if EndAccept throws.
            allDone.Set();

            // This is a new connection, so we create a new state:
            //  - Establish socket, buffer, buffersize
            //  Since this is a new connection, we know only one thing is expected from the client
            Socket listener = (Socket)asyncResult.AsyncState;
            // Throws if the listener has been closed; the exception is logged and the callback ends.
            Socket handler;
            try
            {
                handler = listener.EndAccept(asyncResult);
            }
            catch (Exception ex)
            {
                Log.Error(@"Exception thrown accepting connection", ex);
                return;
            }
            AsynchronousServerState state = new AsynchronousServerState();
            state.WorkSocket = handler;
            // Each connection starts by expecting the discovery request; the Undefined value set
            // in the constructor would be rejected.
            state.ExpectedClientMessage = ExpectedClientMessage.DeviceInfo;

            // Request an asynchronous read of the client's message
            handler.BeginReceive(state.Buffer, 0, AsynchronousServerState.BufferSize, 0, ReadCallback, state);
        }

        /// <summary>
        /// Reads are accumulated until the expected byte count is reached, because TCP may split a
        /// message across several receives.
        /// </summary>
        private static void ReadCallback(IAsyncResult asyncResult)
        {
            // Retrieve the state object and the handler socket
            // from the asynchronous state object.
            AsynchronousServerState state = (AsynchronousServerState)asyncResult.AsyncState;

            try
            {
                // Read data from the client socket
                int bytesRead = state.WorkSocket.EndReceive(asyncResult);
                // A running total since the last reset, so each chunk is compared against the full
                // length of the expected message.
                state.BytesReceived += bytesRead;
                bool bContinueRead = false;

                // we read some data
                if (bytesRead > 0)
                {
                    switch (state.ExpectedClientMessage)
                    {
                        case ExpectedClientMessage.DeviceInfo:
                            // Have we read a complete message (received the expected to read length of data)?
                            if (state.BytesReceived == TcpMonitorDefinitions.ExpectedReq.Length)
                            {
                                // Only the request content is checked; the ack is accepted on its
                                // length alone.
                                if (TcpMonitorDefinitions.ExpectedReq.SequenceEqual(state.Buffer.Take(state.BytesReceived)))
                                {
                                    // Received the expected message, send the response
                                    state.WorkSocket.BeginSend(DefinedResponse, 0, DefinedResponse.Length, 0, SendCallback, state);
                                }
                                else
                                {
                                    // Received an unexpected message
                                    Close(state);
                                }
                            }
                            else if (state.BytesReceived < TcpMonitorDefinitions.ExpectedReq.Length)
                            {
                                // Buffer position is BytesReceived, so the next read appends after
                                // the data already received.
                                bContinueRead = true;
                            }
                            else
                            {
                                // Extra bytes in a single read are rejected rather than split into
                                // a second message.
                                Log.Warn($"Received more data than expected: expecting {TcpMonitorDefinitions.ExpectedReq.Length}, received {state.BytesReceived}.");
                                Close(state);
                            }
                            break;
                        // BytesReceived was reset to zero in SendCallback before this read was
                        // posted.
                        case ExpectedClientMessage.Ack:
                            // Have we read a complete message (received the expected to read length of data)?
                            if (state.BytesReceived == TcpMonitorDefinitions.ExpectedAck.Length)
                            {
                                // Received the expected message, close the connection
                                Close(state);
                            }
                            else if (state.BytesReceived < TcpMonitorDefinitions.ExpectedAck.Length)
                            {
                                bContinueRead = true;
                            }
                            else
                            {
                                Log.Warn($"Received more data than expected: expecting {TcpMonitorDefinitions.ExpectedAck.Length}, received {state.BytesReceived}.");
                                Close(state);
                            }
                            break;
                        default:    // Undefined
                            // We don't know what the client wants to do, close the connection
                            Log.Warn("Client message content is unexpected!");
                            Close(state);
                            break;
                    }
                }
                else
                {
                    // Zero bytes means the client closed its side.
                    Close(state);
                }

                // Keep reading data from the client socket
                if (bContinueRead)
                {
                    // The remaining room is the buffer size minus what has been read; this only
                    // happens while below the expected length, so the room is always positive.
                    state.WorkSocket.BeginReceive(state.Buffer, state.BytesReceived, state.Buffer.Length - state.BytesReceived, 0, new AsyncCallback(ReadCallback), state);
                }
            }
            catch (Exception ex)
            {
                Log.Error(@"Exception thrown reading message", ex);
                Close(state);
            }
        }

        private static void SendCallback(IAsyncResult asyncresult)
        {
            AsynchronousServerState state = (AsynchronousServerState)asyncresult.AsyncState;

            try
            {
                // We've sent the device info, we're expecting the ACK
                state.ExpectedClientMessage = ExpectedClientMessage.Ack;
                // Reset before EndSend so a new read always starts counting at zero.
                state.BytesReceived = 0;

                // Retrieve the socket from the state object.
                Socket handler = state.WorkSocket;

                // Complete sending the data to the remote device.
                handler.EndSend(asyncresult);

                // Read Ack from the client
                handler.BeginReceive(state.Buffer, 0, AsynchronousServerState.BufferSize, 0, ReadCallback, state);
            }
            catch (Exception ex)
            {
                Log.Error(@"Exception thrown sending message", ex);
                Close(state);
            }
        }

        /// <summary>
        /// Clears the state so late callbacks fail fast instead of reusing the socket; setting the
        /// local parameter to null has no effect on the caller.
        /// </summary>
        private static void Close(AsynchronousServerState state)
        {
            try
            {
                state.WorkSocket.Close();
            }
            catch (Exception ex)
            {
                Log.Error(@"Exception thrown closing socket", ex);

            }
            finally
            {
                state.Buffer = null;
                state.WorkSocket = null;
                state = null;
            }
        }

        #endregion

    }

    #region Types
    /// <summary>
    /// State object for reading client data asynchronously
    /// </summary>
    internal class AsynchronousServerState
    {
        #region Members
        // Message size restriction
        public const int BufferSize = 256;
        #endregion

        #region Construction
        /// <summary>
        /// Buffer holds 256 bytes, which fits both fixed client messages.
        /// </summary>
        public AsynchronousServerState()
        {
            WorkSocket = null;
            ExpectedClientMessage = ExpectedClientMessage.Undefined;
            Buffer = new byte[BufferSize];
            BytesReceived = 0;
        }
        #endregion

        #region Properties
        public Socket WorkSocket
        {
            get;
            set;
        }

        public ExpectedClientMessage ExpectedClientMessage
        {
            get;
            set;
        }

        public byte[] Buffer
        {
            get;
            set;
        }

        public int BytesReceived
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
