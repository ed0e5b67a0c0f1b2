/*
 * Controls a router over UDP through ClientUdpInterface instead of the inherited transport.
 * initializeTransport opens the client to RemoteIP, and Port is passed with every crosspoint call.
 * SetOutput records the route locally, then recalls the crosspoint if the client is connected. The
 * queries copy the returned crosspoints into local state and raise change events. In virtual mode
 * no client is opened, and both queries return true at once.
 */
using System;
using System.Net;
using Calrevel.Net;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
    
    public class SyrovioRouter : RouterBase, IPRouter
    {
        /// <summary>
        /// null until initializeTransport succeeds and again after Shutdown. SetOutput checks for
        /// null; in the queries a null client throws and the catch turns it into false.
        /// </summary>
        private ClientUdpInterface udp;

        /// <summary>
        /// Also returned as RemotePort; -1 until configured.
        /// </summary>
        public int Port { get; set; } = -1;

        public SyrovioRouter()
        {
        }
        
        protected override Boolean initializeTransport()
        {
            if (isVirtual)
                return true;
            
            try
            {
                IPAddress address;
                
                if (IPAddress.TryParse(RemoteIP, out address))
                {
                    udp = new ClientUdpInterface();
                    udp.Startup(address);
                    return true;
                }
                
                TraceQueue.Warn(this, "Supplied Syrovio router IP address is not valid: " + RemoteIP);
                return false;
            }
            catch (Exception e)
            {
                // If Startup throws after the client was created, it is shut down and cleared so
                // no half-started client is kept.
                if (udp != null)
                {
                    udp.Shutdown();
                    udp = null;
                }
                TraceQueue.Error(this, e, "Exception starting SyrovioRouter: " + e.Message);
                return false;
            }
        }

        public override void Shutdown()
        {
            // Base shutdown runs first, then the UDP client is closed and dropped.
            base.Shutdown();
            if (udp != null)
            {
                udp.Shutdown();
                udp = null;
            }
        }

        public override void SetOutput(int output, int input)
        {
            int prevInput = GetOutput(output);
            base.SetOutput(output, input);
            
            if (isVirtual)
                return;
            
            bool retVal = false;

            // With no client or no connection, retVal stays false, so a communication failure
            // fires after the local route has already changed.
            if (udp != null && udp.Connected == true)
                retVal = udp.RouterCrosspointRecall(Port, output, input);
            
            if (prevInput != GetOutput(output))
                fireOutputChanged(output, input);    
            
            if (retVal == false)
                fireCommunicationFailure();

        }

        public override bool QueryDevice()
        {
            if (isVirtual)
                return true;
            
            try
            {
                var crosspoints = new System.Collections.Generic.SortedList<int, int>();
                UdpCommandResponse result = udp.RouterCrosspointQuery(Port, crosspoints);
                if (result == UdpCommandResponse.Success)
                {
                    // Walks the SortedList by index in ascending output order; each key is an
                    // output and each value its input.
                    for (int a = crosspoints.Count, i = 0; i < a; i++)
                    {
                        int crosspointKey = crosspoints.Keys[i];
                        int crosspointValue = crosspoints[crosspointKey];
                        int prevInput = GetOutput(crosspointKey);
                        base.SetOutput(crosspointKey, crosspointValue);
                        // Compares against the returned value directly, while QueryOutput re-reads
                        // the stored value.
                        if (prevInput != crosspointValue)
                            fireOutputChanged (crosspointKey, crosspointValue);
                    }

                    return true;
                }

                TraceQueue.Warn(this, string.Format("Received execution result of {0} while querying SyrovioRouter for output status.", result));
                return false;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, string.Format("{0} processing QueryDevice: {1}", e.GetType().Name, e.Message));                
                return false;
            }
        }

        public override bool QueryOutput(int Output)
        {
            if (isVirtual)
                return true;
            
            try
            {
                UdpCommandResponse result;
                int input;
                result = udp.RouterCrosspointQuery(Port, Output, out input);
                // Only Success is accepted here, as in QueryDevice.
                if (result == UdpCommandResponse.Success)
                {
                    int prevInput = GetOutput(Output);
                    base.SetOutput(Output, input);
                    if (prevInput != GetOutput(Output))
                        fireOutputChanged (Output, input);
                    return true;
                }

                // The log shows the output as 1-based.
                TraceQueue.Warn(this, string.Format("Received execution result of {0} while querying output {1}", result, Output+1));
                return false;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, "Exception in QueryOutput: " + e.Message);
                return false;
            }
        }



        #region IPRouter Members
        public string RemoteIP
        {
            get;
            set;
        }

        public int RemotePort
        {
            get { return Port; }
            // Writes are discarded; RemotePort always mirrors Port.
            set {  }
        }

        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => false;
        #endregion
    
    }
}
