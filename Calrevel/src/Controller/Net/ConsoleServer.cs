/*
 * Runs a UDP exchange with remote consoles: datagrams arriving on RX_PORT are read asynchronously,
 * status packets are validated, and each new sender address gets its own Console entry in
 * Consoles. Joystick motion, rotary and button commands in a status packet are dispatched to that
 * Console, and the per-address uiCmdSkips count keeps commands already handled from being
 * replayed. Replies go out from txClient to the console's TX_PORT, either directly or from a
 * background thread woken through refreshEvent. Startup must run before anything is sent, and
 * Shutdown stops the receive loop, the thread and every Console in turn.
 */
using System;
using System.Collections;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;

using Calrevel.Common;
using Calrevel.Controller;
using Calrevel.Controller.Modules;
using Calrevel.SystemManager;
using Calrevel.Controller.Net;

namespace Calrevel.Controller.Net
{
    public class ConsoleServer
    {
        /// <summary>
        /// Stays null until Startup supplies it; while null, new consoles are not started or
        /// subscribed and button commands are not dispatched.
        /// </summary>
        SystemMgr sys = null;
        public const int RX_PORT = 9990;
        public const int TX_PORT = 9991;

        protected bool running;
        public bool Verbose = false;

        Thread txThread = null;

        /// <summary>
        /// Auto-reset, so several Set calls made before the transmit thread waits collapse into a
        /// single refresh pass.
        /// </summary>
        AutoResetEvent refreshEvent = new AutoResetEvent(false);

        protected UdpClient rxClient = null;
        protected UdpClient txClient = null;
        public UdpClient TxClient { get { return txClient; } set { txClient = value; } }

        /// <summary>
        /// Keyed by the sender's IP address string, so each address has at most one Console;
        /// entries are added only through addConsoleListing.
        /// </summary>
        public SortedList Consoles = new SortedList();

        public event RxStatus RxStatusEvent;

        public event DataObjectChangeHandler DataChanged;

        public bool TxOnRx = false;

        /// <summary>
        /// Read only by fakeStatusPacket as the target of its looped-back datagram.
        /// </summary>
        private string localIP = String.Empty;

        /// <summary>
        /// Per IP address, the number of UI commands in the last processed packet whose revision
        /// changed, used to skip commands already handled when the next revision arrives.
        /// </summary>
        private Hashtable uiCmdSkips = new Hashtable();

        public ConsoleServer()
        {
            TraceQueue.Info(this, "Constructing ");

            // Prefers the first local address whose text starts with 172 and otherwise takes the
            // first local address, which can leave localIP null if none exists.
            string[] ips = FENVAVEL.Sys.Network.NetworkStatusMgr.GetLocalIPAddressList();
            foreach (string ip in ips)
            {
                if (ip.StartsWith("172"))
                {
                    localIP = ip;
                    break;
                }
            }
            if (this.localIP.IsNullOrEmpty()) this.localIP = FENVAVEL.Sys.Network.NetworkStatusMgr.GetFirstLocalIPAddress()?.ToString();
        }

        protected void OnDataChanged(DataTypes changeTypes)
        {
            // Wraps the change flags in event args so both overloads raise DataChanged the same
            // way.
            OnDataChanged(new DataObjectChangedEventArgs(changeTypes));
        }

        protected void OnDataChanged(DataObjectChangedEventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, e);
        }
        
        public virtual bool Startup(SystemMgr sys)
        {
            // Shutdown runs first so a repeated Startup releases the previous sockets, thread and
            // consoles. It also clears RxStatusEvent, so subscribers must attach after Startup
            // returns.
            this.sys = sys;
            Shutdown();
            try
            {
                running = true;

                IPAddress ip = FENVAVEL.Sys.Network.NetworkStatusMgr.GetFirstLocalIPAddress() ?? IPAddress.Any;

                this.rxClient = new UdpClient();
                // Set before Bind, because this option cannot be changed once the socket is bound.
                this.rxClient.ExclusiveAddressUse = false;
                this.rxClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
                this.rxClient.Client.Bind(new IPEndPoint(ip, RX_PORT));
                // The receive loop is armed before txClient exists, so a status packet handled
                // this early that asks for a refresh only signals refreshEvent and sends nothing
                // itself.
                beginReceive();

                // Port 0 lets the system pick a free local port on the same address, keeping
                // outgoing datagrams off RX_PORT.
                this.txClient = new UdpClient(new IPEndPoint(ip, 0));
                txThread = new Thread(new ThreadStart(txEntry));
                txThread.Name = "Console UDP Server Transmit Thread";
                txThread.IsBackground = true;
                txThread.Start();

                // With a SystemMgr present, every status packet wakes the transmit thread, not
                // only packets that carry commands or look inconsistent.
                if (sys != null) TxOnRx = true;

                TraceQueue.Info(this, "Started Console UDP RX Thread and Socket");
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception starting console server: " + ex.Message);
                // Undoes whatever part of startup succeeded before the exception, so a false
                // return leaves no open sockets or running thread.
                Shutdown();
                return false;
            }
        }

        public void Shutdown()
        {
            // Cleared before the sockets close so the pending receive callback and the transmit
            // loop both see the stop flag and do not rearm or loop again.
            running = false;

            if (this.rxClient != null)
            {
                TraceQueue.Info(this, "Shutting down Console RX Socket");
                this.rxClient.Close();
                this.rxClient = null;
            }

            RxStatusEvent = null;

            if (this.txThread != null)
            {
                TraceQueue.Info(this, "Shutting down Console TX Thread");
                // Wakes the transmit thread from WaitOne so it can observe running as false and
                // exit before the join times out.
                if (refreshEvent!=null) refreshEvent.Set();
                this.txThread.Join(10000);
                this.txThread = null;
            }

            if (this.txClient != null)
            {
                TraceQueue.Info(this, "Shutting down Console TX Socket");
                this.txClient.Close();
                this.txClient = null;
            }

            if (this.Consoles != null)
            {
                // Always removes index 0 until the list is empty; each Console is unsubscribed
                // before its Shutdown so it cannot raise changes back into this server.
                while (this.Consoles.Count > 0)
                {
                    Console myCon = this.Consoles.GetByIndex(0) as Console;
                    if (myCon != null)
                    {
                        myCon.DataChanged -= con_DataChanged;
                        myCon.Shutdown();
                    }

                    this.Consoles.RemoveAt(0);
                }
            }
        }

        protected void beginReceive()
        {
            // Stops the chain of receives once Shutdown has run; otherwise each completed receive
            // starts the next one.
            if (!this.running || this.rxClient == null) return;
            this.rxClient.BeginReceive(new AsyncCallback(onReceive), null);
        }

        protected void onReceive(IAsyncResult ar)
        {
            if (!this.running || this.rxClient == null) return;
            try
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                byte[] data = this.rxClient.EndReceive(ar, ref remote);

                if (data != null && data.Length > 0)
                {
                    // Only the first byte selects the handler; datagrams of any other type are
                    // dropped without a log entry.
                    if (data[0] == (byte)IPPacketType.Status)
                        processStatusPacket(remote, data);
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception processing RX Thread " + ex.Message);
            }
            finally
            {
                // begin a new receive, even if there was an exception...
                beginReceive();
            }
        }

        public void Refresh()
        {
            this.refreshEvent.Set();
        }

        public void RefreshOne(Console con)
        {
            // Sends immediately on the caller's thread, unlike Refresh, which defers the work to
            // the transmit thread.
            this.sendRefreshPacket(con, con.LastUDPRevision);
        }

        public void Diag_FakeStatus()
        {
            this.fakeStatusPacket();
        }

        /// <summary>
        /// Transmit loop: each wake sends a full refresh to every console heard from in the last 3
        /// seconds; a console whose last status is 4 seconds old is skipped until it reports again.
        /// </summary>
        private void txEntry()
        {
            while (running)
            {
                refreshEvent.WaitOne();

                try
                {
                    for (int i = 0; i < this.Consoles.Count; i++)
                    {
                        Console con = this.Consoles.GetByIndex(i) as Console;
                        // LastStatus is set when a status packet is processed, so this age
                        // measures how long the console has been silent.
                        TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - con.LastStatus.Ticks);
                        if (ts.TotalSeconds < 3)
                            this.sendRefreshPacket(
                                        con, 
                                        con.LastUDPRevision);
                    }
                }
                catch (System.Exception ex)
                {
                    TraceQueue.Error(this, ex, "Exception in Console Server Refresh: " + ex.Message);
                }
            }
        }

        private void processStatusPacket(IPEndPoint remote, byte[] data)
        {           
            try
            {
                string ipAddress = remote.Address.ToString();

                // Packets must match IPStatusPacket.SIZE exactly; shorter or longer ones are
                // logged and discarded before any console is created.
                if (data.Length != IPStatusPacket.SIZE)
                {
                    TraceQueue.Error(
                        this,
                        string.Format(
                            "Status Packet Error: WRONG SIZE (expected {0}) (received {1}", 
                            IPStatusPacket.SIZE, 
                            data.Length));
                    return;
                }

                Console con = null;
                if (!this.Consoles.ContainsKey(ipAddress))
                {
                    // The first valid packet from an unknown address creates its listing, so
                    // consoles register themselves by sending status.
                    if (!this.addConsoleListing(ipAddress))
                        return;
                }
                con = this.Consoles[ipAddress] as Console;


                // data[0] is packet type and we know its a status by now...
                IPStatusPacket statusPacket = new IPStatusPacket(data);

                bool txIt = false;
                TraceQueue.Info(
                    this,
                    string.Format("STATUS - Revision: {0} UICmdCount {1} from {2} {3} bytes",
                        statusPacket.Revision,
                        statusPacket.UICmdCount,
                        ipAddress,
                        data.Length));
                // A nonzero revision with no commands, or revision zero with commands, is treated
                // as out of step; it is logged and forces a refresh reply.
                if ((statusPacket.Revision != 0 && statusPacket.UICmdCount == 0)
                 || (statusPacket.Revision == 0 && statusPacket.UICmdCount > 0))
                {
                    TraceQueue.Warn(
                        this,
                        string.Format("Revision {0}, UICmdCount {1} from {2}",
                            statusPacket.Revision,
                            statusPacket.UICmdCount,
                            ipAddress));
                    txIt = true;
                }

                // Revisions 0 and 1 reset the skip count, so every command in such a packet is
                // dispatched.
                if (statusPacket.Revision == 0 || statusPacket.Revision == 1)
                    uiCmdSkips[ipAddress] = 0;

                // Port status is read from byte offset 20 of the same datagram.
                IPPortStatus encStat = new IPPortStatus(data, 20);
                if (encStat.Status == PortStatus.Mod_EncAnalogD)
                {
                    bool dirty = false;
                    // Axis values from 123 to 133 snap to a center of 128. For example, 131
                    // becomes 128, while 134 or 122 marks the packet dirty, and only then is
                    // JoyAction called with all three axes.
                    if (encStat.JoyX > (128 + 5) 
                        || encStat.JoyX < (128 - 5))
                        dirty = true;
                    else encStat.JoyX = 128;
                    if (encStat.JoyY > (128 + 5) 
                        || encStat.JoyY < (128 - 5))
                        dirty = true;
                    else encStat.JoyY = 128;
                    if (encStat.JoyZ > (128 + 5) 
                        || encStat.JoyZ < (128 - 5))
                        dirty = true;
                    else encStat.JoyZ = 128;
                    if (dirty)
                        con.JoyAction(encStat.JoyX, encStat.JoyY, encStat.JoyZ);
                }

                // Commands are processed only when the revision differs from the last one seen, so
                // a repeated packet just updates the status time.
                if (statusPacket.Revision != con.LastUDPRevision)
                {
                    // process UI commands sent with packet...
                    if (statusPacket.UICmdCount > 0)
                    {
                        // Commands before startCmd were in the previous revision's packet. For
                        // example, if the last packet held 2 commands and this one holds 5,
                        // indices 0 and 1 are logged as skipped and 2 to 4 are dispatched.
                        int startCmd = uiCmdSkips.ContainsKey(ipAddress) ? (int)uiCmdSkips[ipAddress] : 0;
                        int stopCmd = statusPacket.UICmdCount;

                        for (int i = 0; i < startCmd; i++)
                        {
                            UICueCmd skippedCmd = statusPacket.GetUICmd(i);
                            string skip = string.Format(
                                 "Skipping {0} Port: {1} Control: {2} Action: {3}",
                                 ipAddress,
                                 skippedCmd.PortID,
                                 skippedCmd.ControlID,
                                 skippedCmd.ControlValue);
                            TraceQueue.Info(this, skip);
                        }

                        for (int i = startCmd; i < stopCmd; i++)
                        {
                            UICueCmd uiCmd = statusPacket.GetUICmd(i);
                            string dbgStr = string.Format(
                                "UICmd from {0} Port: {1} Control: {2} Action: {3}", 
                                ipAddress,
                                uiCmd.PortID,
                                uiCmd.ControlID,
                                uiCmd.ControlValue);
                            TraceQueue.Info(this, dbgStr);

                            try
                            {
                                // On port 20 only controls 224 to 227 go to RotaryAction; any
                                // other control on that port is logged but not acted on.
                                if (uiCmd.PortID == 20)
                                {
                                    // handle rotary'ish stuff from T-Bar a bit differently since its still incomplete
                                    if (uiCmd.ControlID >= 224 && uiCmd.ControlID <= 227)
                                        con.RotaryAction(uiCmd.PortID, uiCmd.ControlID, uiCmd.ControlValue);
                                } 
                                else if (this.sys != null)
                                {
                                    // A value of exactly 1 is a press, and every other value is a
                                    // release.
                                    bool down = (uiCmd.ControlValue == 1);
                                    con.ButtonAction(uiCmd.PortID, uiCmd.ControlID, down);
                                }
                            } 
                            catch
                            {
                                TraceQueue.Error(this, "Exception : " + dbgStr);
                            }
                        }

                        txIt = true;
                    }
                    // Recorded even when the count is 0, so the next packet's skip starts from
                    // this packet's count.
                    this.uiCmdSkips[ipAddress] = statusPacket.UICmdCount;

                    con.LastUDPRevision = statusPacket.Revision;
                }

                con.LastStatus = DateTime.Now;
                con.StatusPacketCount++;


                // Non-short-circuit OR; both operands are plain bools, so the result matches ||.
                if (this.TxOnRx | txIt)
                {
                    this.refreshEvent.Set();
                }

                if (this.RxStatusEvent != null)
                    this.RxStatusEvent(ipAddress);
            }
            catch
            {
                TraceQueue.Error(this, "Exception Processing Status Packet");
            }

        }

        protected virtual void sendRefreshPacket(Console con, int revision)
        {
            if (con == null) return;
            // A console with no address is given a fixed default address, which is then kept on
            // the Console.
            if (con.IPAddress == null || con.IPAddress == String.Empty)
                con.IPAddress = "172.16.1.19";

            IPEndPoint toip = new IPEndPoint(
                           IPAddress.Parse(con.IPAddress),
                           TX_PORT);

            // Stores the revision sent, so a later status carrying the same revision is treated as
            // already processed.
            con.LastUDPRevision = revision;

            IPRefreshPacket refreshPacket = new IPRefreshPacket();
            refreshPacket.Revision = (byte)revision;
            refreshPacket.Type = IPPacketType.Refresh;

            int c = 0;
            // Segments are packed PORTS_PER_PACKET to a datagram. For example, with 8 per packet
            // and 20 segments, three datagrams go out carrying 8, 8 and 4 segments, reusing the
            // same refreshPacket object.
            while (c < con.Segments.Count)
            {
                // at MAX 8 segments passed per packet
                for (int i = 0; i < IPRefreshPacket.PORTS_PER_PACKET; i++)
                {
                    if (c < con.Segments.Count)
                    {
                        Segment seg = con.Segments.GetByIndex(c++) as Segment;
                        refreshPacket.AddPortRefresh(seg, i);
                    } 
                }

                int cnt = this.txClient.Send(refreshPacket.Data, refreshPacket.Data.Length, toip);
                // Short pause between datagrams so a multi-packet refresh is not sent in one
                // burst.
                Thread.Sleep(5);
            }

            TraceQueue.Info(this, string.Format("REFRESH - Revision: {0} to {1}", revision, con.IPAddress));
        }

        private void sendRefreshPacket(string ipAddress, int revision)
        {
            Console con = null;
            if (this.Consoles.ContainsKey(ipAddress))
            {
                con = (Console)this.Consoles[ipAddress];
            } 
            else
            {
                // An unknown address gets a listing first so the refresh has a Console to read
                // segments from.
                this.addConsoleListing(ipAddress);
                con = (Console)this.Consoles[ipAddress];
            }

            if (ipAddress == null || ipAddress == String.Empty)
                ipAddress = "172.16.1.19";

            this.sendRefreshPacket(con, revision);
        }

        private void fakeStatusPacket()
        {
            IPStatusPacket statusPacket = new IPStatusPacket();
            statusPacket.PktType = (byte)IPPacketType.Status;
            statusPacket.UICmdCount = 1; // fake it out as if we received a port event...
            // The fake packet carries one command with value 1, so when received it reads as a
            // press on port 0, control 0.
            statusPacket.SetUICmd(0, 0, 0, 1);

            IPEndPoint toip = new IPEndPoint(
                           IPAddress.Parse(this.localIP),
                           RX_PORT);

            // Sent from rxClient to this host's RX_PORT so the packet goes through the normal
            // receive path, including console creation and command dispatch.
            rxClient.Send(statusPacket.Data, statusPacket.Data.Length, toip);
        }

        protected virtual bool addConsoleListing(string ipAddress)
        {
            TraceQueue.Info(this, "Creating Console Listing for IPAddress " + ipAddress);

            Console myControl = new Console();
            if (this.sys != null)
            {
                // The console is started and subscribed only when a SystemMgr exists; otherwise it
                // holds just its address.
                myControl.Startup(this.sys);
                myControl.DataChanged += new DataObjectChangeHandler(
                    con_DataChanged);

                // load control layout from sys settings...
                myControl.LoadPanelLayout(0);
            }

            myControl.IPAddress = ipAddress;
            // SortedList.Add throws on a duplicate key, so callers check ContainsKey before
            // calling this method.
            this.Consoles.Add(ipAddress, myControl);

            // Always true in this method; the bool result lets callers abandon a packet when a
            // derived listing reports failure.
            return true;
        }

        private void con_DataChanged(object sender, DataObjectChangedEventArgs changeTypes)
        {
            // Re-raises a console's change through this server's DataChanged, with the server as
            // sender in place of the console.
            this.OnDataChanged(changeTypes);
        }

        public void SendConfigPacket(string ipAddress)
        {
            Console myControl = null;
            // Does nothing for an address with no listing; it needs Startup to have created
            // txClient.
            if (this.Consoles.ContainsKey(ipAddress))
            {
                myControl = (Console)this.Consoles[ipAddress];
                if (myControl != null)
                {
                    IPConfigPacket configPacket = new IPConfigPacket();

                    configPacket.Type = IPPacketType.Config;

                    configPacket.BlinkRate = 5;
                    configPacket.DimLevel = 40;
                    configPacket.HWVersion = 0;
                    configPacket.ModuleType = (int)PanelModuleType.MN3000Core;
                    configPacket.SerialNum = 1;
                    configPacket.LCDBackLight = 24;
                    configPacket.LCDContrast = 64;
                    configPacket.JoyXZeroWindow = 4;
                    configPacket.JoyYZeroWindow = 4;
                    configPacket.JoyZZeroWindow = 4;
                    configPacket.TBarRailWindow = 4;

                    // Ports 0 to 7 are 2x8 modules, ports 8 and 9 are disabled, and every
                    // remaining port up to PORT_COUNT is disabled as well.
                    for (int i = 0; i < 8; i++) // configure first 8 as 2x8 modules
                    {
                        configPacket.SetBoardType(i, PortStatus.Mod_2x8D);
                    }

                    // two missing joysticks...
                    configPacket.SetBoardType(8, PortStatus.Disabled);
                    configPacket.SetBoardType(9, PortStatus.Disabled);

                    // and the rest is disabled
                    for (int i = 10; i < IPConfigPacket.PORT_COUNT; i++)
                    {
                        configPacket.SetBoardType(i, PortStatus.Disabled);
                    }

                    // configure the default palette
                    ColorPalette palette = new ColorPalette(true); // controller palette...

                    // Copies palette entries by index, so the packet's color slot i holds palette
                    // color i.
                    for (int i = 0; i < palette.Colors.Count; i++)
                    {
                        configPacket.SetPaletteColor(i, palette.Colors[i]);
                    }

                    IPEndPoint toip = new IPEndPoint(
                                   IPAddress.Parse(ipAddress),
                                   TX_PORT);
                    // Goes to the console's TX_PORT, the same destination as refresh packets.
                    this.txClient.Send(configPacket.Data, configPacket.Data.Length, toip);
                }
            }
        }
    }
}
