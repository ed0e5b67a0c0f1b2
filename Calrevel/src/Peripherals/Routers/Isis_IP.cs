/*
 * Controls a router over UDP with small binary packets. Incoming datagrams reach OnDataReceived,
 * which applies status packets to the base cache and sets receivedQuery. SetOutput and QueryDevice
 * clear that flag and transmit while holding the transport's SyncRoot. They then sleep or poll
 * until the callback sets the flag again. Crosspoints are one-based on the wire and zero-based in
 * the cache.
 */
using FENVAVEL.Logging;
using System;
using System.Net;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    public class Isis_IP : RouterBase
    {
        #region Constants

        private const int STATUS_PACKET = 0;
        private const int MTYPE_XPOINT_CHANGE = 3;
        private const int MTYPE_POST_STATUS = 4;

        #endregion Constants

        #region Properties

        public string Host => routerIP;

        public int Port => routerPort;

        public static string[] GetValidTransports()
        {
            string[] sValid = { "AsyncUdpSocket" };
            return sValid;
        }

        protected AsyncUdpSocket asyncUdpSocket => transport as AsyncUdpSocket;

        #endregion Properties

        #region Fields

        protected readonly string routerIP = "172.16.2.254"; //Default
        protected readonly int routerPort = 9999; //Default

        protected int timeoutInterval = 35;
        protected bool receivedQuery = false;

        #endregion Fields

        #region Constructors

        public Isis_IP()
        {
        }

        /// <summary>
        /// Lets a subclass fix the device address and port; the readonly fields can only be
        /// assigned here or by their initializers.
        /// </summary>
        protected Isis_IP(string ipAddress, int port)
        {
            routerIP = ipAddress;
            routerPort = port;
        }

        #endregion Constructors

        #region Methods

        protected override bool initializeTransport()
        {
            if (isVirtual) return true;

            // The same port number is used both for the local listen port on every local address
            // and for the remote port.
            AsyncUdpSocket udp = new AsyncUdpSocket(IPAddress.Any.ToString(), this.Port, this.Host, Port);
            udp.Startup();
            udp.DataReceived += OnDataReceived;

            transport = udp;
            return true;
        }

        protected void OnDataReceived(object sender, AsyncUdpEventArgs e)
        {
            if (e.Data.Length == 0) return;

            try
            {
                // A status packet starts with type 0. Byte 3 holds the input count and byte 4 the
                // output count, and from byte 8 on each byte is the one-based input for the next
                // output.
                if (int.Parse(e.Data[0].ToString()) == STATUS_PACKET)
                {
                    int inputs = int.Parse(e.Data[3].ToString());
                    int outputs = int.Parse(e.Data[4].ToString());

                    for (int output = 0; output < outputs; output++)
                    {
                        int curOutput = GetOutput(output);
                        // A byte of 5 at offset 8 + 2 puts output 2 on input 4. A packet shorter
                        // than 8 + outputs throws here, and the catch logs it after the earlier
                        // outputs were already applied.
                        int input = e.Data[output + 8] - 1;
                        if (input <= inputs)
                        { //Make sure we got good data
                            base.SetOutput(output, input);
                            if (curOutput != GetOutput(output)) fireOutputChanged(output, GetOutput(output));
                        }
                    }
                    // Set only after the whole status packet was walked without an exception; this
                    // is the signal SetOutput and QueryDevice wait for.
                    receivedQuery = true;
                }
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, exc.Message);
                return;
            }
        }

        public override void SetOutput(int Output, int Input)
        {
            int curOutput = GetOutput(Output);

            base.SetOutput(Output, Input);

            if (isVirtual) return;
            // While stacking, only the cache changes and nothing is sent.
            if (isStacking == false)
            {
                byte LEADER_BYTE = 15;
                // The packet is type 3, a zero byte, the one-based output, the one-based input and
                // a trailing 15, so Output 0 to Input 2 sends 3, 0, 1, 3, 15.
                byte[] CMD = { MTYPE_XPOINT_CHANGE, 0, (byte)(Output + 1), (byte)(Input + 1), LEADER_BYTE };

                // We have seen several issues with the ISIS router not locking
                // to a cross-point.  The idea here is to check this issue by
                // sending the command three times and verifying the state.
                lock (transport.SyncRoot)
                {
                    bool confirmed = false;
                    for (int cnt = 0; cnt < 3; cnt++)
                    {
                        try
                        {
                            // Cleared before each send so that only a status packet arriving
                            // during this try can confirm it; the loop itself sends no status
                            // request.
                            receivedQuery = false;
                            this.transport.Transmit(CMD);
                            System.Threading.Thread.Sleep(this.timeoutInterval);

                            // The cache was already set to Input above, so the try only counts when
                            // a status packet arrived during the sleep and left the cache at Input.
                            if (!receivedQuery || GetOutput(Output) != Input)
                            {
                                string msg = string.Format("ISIS IP Router missed switch on attempt {0}.  Tried Output {1} to input {2}", cnt + 1, (Output + 1), (Input + 1));
                                TraceQueue.Warn(this, msg);
                                System.Threading.Thread.Sleep(this.timeoutInterval);

                                continue;
                            }
                            confirmed = true;
                            break;
                        }
                        catch (Exception exc)
                        {
                            TraceQueue.Warn(this, "Exception switching ISIS IP Router: " + exc.Message);
                        }
                    }

                    // After three unconfirmed or failed tries, the switch is logged as an error
                    // and a communication failure is raised, while the cache still holds Input.
                    if (!confirmed)
                    {
                        string errMsg = string.Format("Failed to set router output {0} to {1} after {2} tries.  Aborting...", Output + 1, Input + 1, 3);
                        TraceQueue.Error(this, errMsg);
                        fireCommunicationFailure();
                    }
                }
            }
        }

        public override bool QueryDevice()
        {
            if (isVirtual) return true;

            try
            {
                lock (transport.SyncRoot)
                {
                    byte[] CMD = { MTYPE_POST_STATUS };
                    this.transport.Transmit(CMD);
                    receivedQuery = false;

                    // With timeoutInterval 35 the flag is checked at cnt 0, 5 and so on up to 35,
                    // with a 5 ms sleep after each check. That is eight checks over about 40 ms,
                    // followed by one last read of the flag.
                    for (int cnt = 0; cnt <= timeoutInterval; System.Threading.Thread.Sleep(5), cnt += 5)
                        if (receivedQuery == true) return true;
                    return receivedQuery;
                }
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception Querying ISIS IP Router: " + exc.Message);
            }
            return false;
        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        #endregion Methods
    }
}
