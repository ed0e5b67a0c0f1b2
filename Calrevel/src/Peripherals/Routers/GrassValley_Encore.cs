/*
 * Controls a router over raw TCP using packets built by EncorePacket, inside a numbered session.
 * initializeTransport connects the socket and calls startSession, which sends "RC" and stores the
 * hex session id from the reply in the packet. Each request locks lockObject, sends one packet,
 * and reads a single Receive into the same packet. SetOutput and QueryOutput call ensureSession
 * first, so a session ended by an unexpected reply or an error is reopened on the next call.
 * Output and input numbers travel as four-digit hex, zero-based as held in the cache.
 */
using FENVAVEL.Logging;
using System;
using System.Net;
using System.Net.Sockets;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    public class GrassValley_Encore : RouterBase, IPRouter
    {
        #region "Variables"

        private const byte SOH = 0x01;
        private const byte EOT = 0x04;

        /// <summary>
        /// Created and connected in initializeTransport, then closed and cleared in Shutdown. Every
        /// exchange uses this one socket.
        /// </summary>
        Socket socket;
        /// <summary>
        /// Carries the session id between requests. A null value means no session is open.
        /// </summary>
        EncorePacket packet;

        /// <summary>
        /// Returns -1 when there is no packet, which is what SessionActive tests.
        /// </summary>
        public int SessionID => packet == null ? -1 : packet.SessionID;
        public bool SessionActive => SessionID != -1;

        /// <summary>
        /// Serialises each send-and-receive pair so that replies match their requests. Monitor
        /// locks are reentrant, so ensureSession taking the lock and then calling startSession,
        /// which locks again, does not deadlock.
        /// </summary>
        private object lockObject = new object();
        readonly char delimiter = EncorePacket.Delimiter;
        #endregion
        #region "Public Properties"
        public int RemotePort { get; set; } = 12345;

        public GrassValley_Encore() : base()
        {

        }

        /// <summary>
        /// Closes the socket without sending the "RD" disconnect. A later initializeTransport opens
        /// a new connection and session.
        /// </summary>
        public override void Shutdown()
        {
            base.Shutdown();
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }

        #endregion

        #region "Initialization"

        protected override bool initializeTransport()
        {
            try
            {
                // The IP is checked before isVirtual, so an empty RemoteIP fails startup even in
                // virtual mode.
                if (this.RemoteIP == null || this.RemoteIP.Length == 0)
                    return false;

                if (isVirtual)
                    return true;

                try
                {
                    // Establish the remote endpoint for the socket.
                    this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Each Receive waits at most 2000 ms. On timeout it throws SocketException,
                    // which the surrounding catch blocks turn into a false result.
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                    // IPAddress.Parse throws FormatException on malformed text, which is logged
                    // and turned into false below.
                    socket.Connect(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(RemoteIP), RemotePort));

                    // A connected socket is not enough on its own, because requests need the
                    // session id that this call negotiates.
                    return startSession();
                }
                catch (Exception ex)
                {
                    TraceQueue.Error(this, ex, "Exception starting GrassValley Encore router: " + ex.Message);
                }
                return false;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception starting GVEncore transport: " + ex.Message);
                return false;
            }
        }




        #endregion

        #region "Session Management"

        protected bool startSession()
        {
            try
            {
                // Ends any session already open before a new id is requested.
                endSession();

                if (socket == null || !socket.Connected)
                {
                    TraceQueue.Warn(this, "Attempting to restart socket connection.");

                    // Startup is called to rebuild the connection. Success is judged only by the
                    // socket state afterwards.
                    Startup(isVirtual);

                    if (socket == null || !socket.Connected)
                    {
                        TraceQueue.Warn(this, "Failed to restart socket; exiting...");
                        return false;
                    }
                }

                lock (lockObject)
                {
                    // A fresh packet is used for the new session. Its SessionID is filled from the
                    // reply below.
                    this.packet = new EncorePacket();
                    clearSocketBuffer();
                    packet.Message = "RC";

                    byte[] send = packet.ToArray();
                    socket.Send(send, 0, send.Length, SocketFlags.None);

                    byte[] rcvBuffer = new byte[MaxRouterOutputs];
                    int size = socket.Receive(rcvBuffer, 0, rcvBuffer.Length, SocketFlags.None);

                    packet.FromArray(rcvBuffer);

                    // The second delimited field is the session id in hex: "1F" gives 31.
                    // Convert.ToInt16 throws on non-hex text, and the catch returns false.
                    string[] values = packet.Message.Split(new char[] { EncorePacket.Delimiter });

                    if (values.Length < 2)
                    {
                        TraceQueue.Warn(this, "Failed to get session ID for Encore router.");
                        return false;
                    }
                    else
                    {
                        this.packet.SessionID = Convert.ToInt16(values[1], 16);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception encountered starting session: " + ex.Message);
                return false;
            }
        }

        protected void endSession()
        {
            // There is nothing to end without a connected socket and an open session.
            if (socket == null || !socket.Connected || packet == null)
                return;

            try
            {
                lock (lockObject)
                {
                    clearSocketBuffer();
                    packet.Message = "RD";

                    byte[] send = packet.ToArray();
                    socket.Send(send, 0, send.Length, SocketFlags.None);

                    byte[] rcvBuffer = new byte[MaxRouterOutputs];
                    int size = socket.Receive(rcvBuffer, 0, rcvBuffer.Length, SocketFlags.None);
                    packet.FromArray(rcvBuffer);

                    // The router's success reply is "ER", the delimiter, then "00". Any other
                    // reply is logged, but the session is still dropped.
                    string expectedResponse = $"ER{delimiter}00";
                    if (packet.Message != expectedResponse)
                        TraceQueue.Warn(this, "Disconnect request returned unexpected response: " + packet.Message);
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception thrown while ending session: " + ex.Message);
            }
            finally
            {
                // Clearing the packet in finally makes SessionActive false even after an
                // exception, so ensureSession starts a new session next time.
                packet = null;
            }
        }

        /// <summary>
        /// Reuses the session while the socket is connected and an id is held. Otherwise it
        /// negotiates a new one under the same lock.
        /// </summary>
        protected bool ensureSession()
        {
            lock (lockObject)
            {
                if (socket != null && socket.Connected && SessionActive)
                    return true;
                else
                    return startSession();
            }
        }
        #endregion

        #region "Router Implementation"

        public override void SetOutput(int Output, int Input)
        {
            try
            {
                int prevIndex = GetOutput(Output);
                // The cache is updated before anything is sent. In virtual mode the method returns
                // without raising a change event.
                base.SetOutput(Output, Input);

                if (isVirtual)
                    return;

                // When no session can be opened, the method returns without raising a change event
                // or a communication failure, although the cache already holds the new input.
                if (!ensureSession())
                {
                    TraceQueue.Warn(this, "SetOutput failed becuase connection to router could not be established.");
                    return;
                }

                bool success = false;
                // The double delimiter leaves the second field empty. Output 10 with Input 3
                // builds "TI", delimiter, delimiter, "000a", delimiter, "0003".
                string request = $"TI{delimiter}{delimiter}{getGVFormat(Output)}{delimiter}{getGVFormat(Input)}";

                lock (lockObject)
                {
                    clearSocketBuffer();
                    packet.Message = request;

                    byte[] send = packet.ToArray();
                    socket.Send(send, 0, send.Length, SocketFlags.None);

                    byte[] rcvBuffer = new byte[MaxRouterOutputs];
                    int size = socket.Receive(rcvBuffer, 0, rcvBuffer.Length, SocketFlags.None);

                    // A zero-byte receive leaves success false, which is reported as a
                    // communication failure below.
                    if (size > 0)
                    {
                        packet.FromArray(rcvBuffer);

                        string expected = $"ER{delimiter}00";
                        // ER <DEL> 00

                        if (!packet.Message.StartsWith(expected))
                        {
                            string unexpectedResponseMessage = $"Unexpected response from Encore.  Expected: {expected} Received: {packet.Message}";
                            TraceQueue.Warn(this, unexpectedResponseMessage);
                            // Ending the session on an unexpected reply forces ensureSession to
                            // negotiate a fresh id on the next request.
                            endSession();
                        }
                        else success = true;
                    }
                }

                if (prevIndex != GetOutput(Output))
                    fireOutputChanged(Output, Input);

                if (!success)
                    fireCommunicationFailure();
            }
            catch (Exception ex) { TraceQueue.Warn(this, "Exception encountered in setOutput: " + ex.Message); }
        }

        public override bool QueryOutput(int Output)
        {
            // Accepts 0 through MaxRouterOutputs inclusive.
            if (Output < 0 || Output > MaxRouterOutputs)
                return false;

            if (this.isVirtual)
                return true;

            try
            {
                if (!ensureSession())
                {
                    TraceQueue.Warn(this, "QueryOutput failed becuase connection to router could not be established.");
                    return false;
                }

                string request = $"QI{delimiter}{getGVFormat(Output)}{delimiter}00"; //Last '00' is actually chrom. Doubt it is used.

                lock (lockObject)
                {
                    packet.Message = request;

                    byte[] send = packet.ToArray();
                    socket.Send(send, 0, send.Length, SocketFlags.None);

                    byte[] rcvBuffer = new byte[MaxRouterOutputs];
                    int size = socket.Receive(rcvBuffer, 0, rcvBuffer.Length, SocketFlags.None);
                    if (size > 0)
                    {
                        packet.FromArray(rcvBuffer);

                        string[] values = packet.Message.Split(new char[] { delimiter });
                        // The sixth delimited field holds "<level>:<input>".
                        if (values.Length < 6)
                        {
                            TraceQueue.Warn(this, "Failed to parse output query response.");
                            return false;
                        }

                        values = values[5].Split(new char[] { ':' });   // <level>:<input>
                        if (values.Length != 2)
                        {
                            TraceQueue.Warn(this, "Failed to parse input data from query response.");
                            return false;
                        }

                        // The input is parsed as hex and used zero-based as it stands: "01:0A"
                        // gives input 10.
                        int input = Convert.ToInt16(values[1], 16);
                        int prevIndex = GetOutput(Output);
                        base.SetOutput(Output, input);

                        if (prevIndex != GetOutput(Output))
                            fireOutputChanged(Output, input);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception encountered querying output: " + ex.Message);
                return false;
            }
            // Reached when Receive returns zero bytes.
            return false;
        }
        #endregion
        #region "Support Methods"

        /// <summary>
        /// Formats as lowercase hex of at least two digits, then left-pads to four. 10 gives "0a"
        /// then "000a", and 300 gives "12c" then "012c".
        /// </summary>
        private string getGVFormat(int input)
        {
            //GV Expects the input value in hex and to be four digits.
            string value = $"{input:x2}";
            return $"{value.PadLeft(4, '0')}";
        }

        /// <summary>
        /// Drains bytes already waiting so that a stale reply is not read as the answer to the next
        /// request. The loop stops once Available is 0, so it does not block when nothing is
        /// pending.
        /// </summary>
        private void clearSocketBuffer()
        {
            byte[] discard = new byte[100];
            while (socket != null && socket.Available > 0)
            {
                int size = socket.Receive(discard, 0, discard.Length, SocketFlags.None);
                Array.Clear(discard, 0, size);
            }
        }
        #endregion

        #region "IPDVRouter implementation"
        /// <summary>
        /// Must be set before startup, because initializeTransport fails when it is empty.
        /// </summary>
        public string RemoteIP { get; set; }

        public bool RemoteIPUserDefinable => true;

        public bool RemotePortUserDefinable => true;

        #endregion
    }
}
