/*
 * Provides the UDP event socket shared by hardware interfaces: a broadcast socket and an optional
 * multicast socket for sending, a listener for incoming text commands, and threads for sending and
 * for periodic discovery pings. Startup must run first. It creates the sockets, the transmit
 * thread and its event, then arms the listener and optionally starts pinging. Shutdown clears
 * running and wakes both threads, and every loop and callback checks running to stop. Outgoing
 * data goes through bcast into a synchronized queue, and only the transmit thread empties it.
 * Received datagrams are checked for the header, decoded as zero-terminated text and passed to the
 * subclass's CommandProcessor, and any reply goes back to the sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;
using Calrevel.CommandProcessor;
using Calrevel.Common;

namespace Calrevel.Net
{
	/// <summary>
	/// Base class for all event-push socket functionality used by Calrevel hardware.
	/// </summary>
	public abstract class UDPInterfaceBase
	{
		/// <summary>
		/// Group used both for the multicast membership and as the multicast send destination in
		/// transmitEntry.
		/// </summary>
		public const string MultiCastIP	= "239.192.25.25";

		#region Data Members

		/// <summary>
		/// Address the broadcast socket and the listener bind to. IsSameIPAddress replaces it, and
		/// Startup resets it.
		/// </summary>
		private IPAddress localIP = NetworkStatusMgr.GetFirstLocalIPAddress();
		private Socket udpBroadcast;
		private Socket udpMulticast;
		private Socket listener;
		private Thread pingThread;
		private AutoResetEvent pingEvent;
		/// <summary>
		/// Synchronized because bcast enqueues from any thread while the transmit thread dequeues.
		/// </summary>
		private Queue queue = Queue.Synchronized(new Queue());
		private Thread txThread;
		private AutoResetEvent txEvent;
		/// <summary>
		/// Defaults only. Startup overwrites both ports before any socket uses them.
		/// </summary>
		private int TxPort = 0x2b6e;
        private int RxPort = 0x2b6c;
        /// <summary>
        /// Bit 15 is the ready flag, which SetReady sets and SetNotReady clears. The low 15 bits
        /// carry the word sent in every ping.
        /// </summary>
        private ushort secWord = 0x8FFF;
		/// <summary>
		/// Counts consecutive listener start failures. Any successful start resets it to zero.
		/// </summary>
		private Int32 nListenerBindException = 0;

	    /// <summary>
	    /// UDPStateObject.IsValid compares a received packet's leading bytes against this array.
	    /// </summary>
	    public readonly static byte[] SyrovioUdpHeader = new byte[] {101, 99, 104, 111, 112, 115, 0};

		protected int FrameID;
		protected HardwareType HardwareType;
		protected Version Version;
		/// <summary>
		/// Read by the transmit and ping loops and by receiveCallback to decide whether to keep
		/// working.
		/// </summary>
		protected bool running;  // denotes whether to run threads
		protected string FrameName;
		protected byte[] Guid;

		/// <summary>
		/// Prefix written at the start of every outgoing datagram, followed by frame id, major
		/// version and minor version.
		/// </summary>
		public abstract byte[] DataHeader { get; }
	    protected abstract StringCommandProcessorBase CommandProcessor { get; }
        protected bool udpSendComplete = false;

        /// <summary>
        /// Gets or sets the SecurityWord.  If this value drops to 0 in
        /// devices, those devices will flag themselves as "Not Ready",
        /// but they're still alive.  This mechanism is simply to make
        /// sure they can all stay in communication, and so we know
        /// they're alive.
        /// </summary>
        public ushort SecurityWord
        {
            get { return secWord; }
            set
            {

                // The ready bit decides how a new value is stored. While it is set, the value is
                // stored unchanged. While it is clear, bit 15 of the value is dropped, so setting
                // the word cannot mark the device ready; only SetReady can.
                if ((secWord & 0x8000) > 0)
                {
                    secWord = value;
                }
                else 
                    secWord = (ushort) (value & 0x7fff);
            }
        }

        /// <summary>
        /// Filled lazily by GetTransmitHeader and never rebuilt. FrameID or Version changes after
        /// the first call do not show up in it.
        /// </summary>
        protected byte[] transmitHeaderCache = null;
        #endregion

        #region Constructor

        public UDPInterfaceBase()
		{
			Version = VersionPathUtility.GetLocalVersion();
		}

		/// <summary>
		/// Returns true when the address matches. Otherwise it stores the new address and returns
		/// false, so a second call with the same address returns true. The stored address reaches
		/// the listener only on its next full reset.
		/// </summary>
		public bool IsSameIPAddress(IPAddress newIpAddress)
		{
			if(localIP.Equals(newIpAddress))
				return true;

			localIP = newIpAddress;
			return false;
		}

        #endregion

        #region Startup

        /// <summary>
        /// Start up this UDP Interface
        /// </summary>
        public virtual void Startup(int frameID, string frameName, Guid guid, HardwareType hardwareType, int txPort, int rxPort, bool allowMulticast, bool broadcastUdpDiscovery = true)
		{
			// Calling Shutdown first lets Startup be called again to restart with new settings
			// without leaving old threads or sockets open.
			Shutdown();  // Just in case we have a thread lingering, shut it down

			// make sure doesn't block so Shutdown works
			running = true;

			this.HardwareType = hardwareType;
			this.FrameID = frameID;
            this.FrameName = frameName;

			//Short attempt for transmit socket
			TxPort = txPort;
			RxPort = rxPort; 
			Guid = guid.ToByteArray();

			try
			{
                // A bind failure here is logged and rethrown, so Startup fails before any thread
                // starts.
                udpBroadcast = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                udpBroadcast.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                udpBroadcast.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, 1);  // lowest possible value, one hop, real data isn't sent (only udp notifications)
                localIP = NetworkStatusMgr.GetFirstLocalIPAddress();
                udpBroadcast.Bind(new IPEndPoint(localIP, 0));
            }
			catch(Exception e)
			{
				TraceQueue.Warn(this, "Binding udp socket with IP: '" + localIP + "', but throw exception: " + e.Message);
				throw;
			}

            // Multicast failure is not fatal. The socket is closed and left null, and
            // transmitEntry then sends everything by broadcast.
            if (allowMulticast)
            {
                try
                {
                    // Setup multicast socket
                    IPAddress thisAddress = NetworkStatusMgr.GetFirstLocalIPAddress();
                    var multicastIp = IPAddress.Parse(MultiCastIP);
                    udpMulticast = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                    udpMulticast.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, 1);
                    udpMulticast.Bind(new IPEndPoint(thisAddress, 0));
                    udpMulticast.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 1);
                    udpMulticast.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse(MultiCastIP)));
                }
                catch (Exception e)
                {
                    TraceQueue.Warn(this, "Exception starting multicast socket: " + e.Message);
                    if (udpMulticast != null)
                        udpMulticast.Close();

                    udpMulticast = null;
                }
            }

		
			TraceQueue.Info(this, "Starting Server-Side UDP Interface on Port " + txPort);
			// The transmit event must exist before anything calls bcast, because bcast signals it.
			txEvent = new AutoResetEvent(false);
			txThread = new Thread(transmitEntry);
            txThread.IsBackground = true;
			txThread.Name = "Udp Transmit Thread";
			txThread.Priority = ThreadPriority.Normal;
			txThread.Start();


            if (CommandProcessor != null)
                CommandProcessor.MaxResponseLength = 1350;  // maximum data length minus the packet size overhead

			// A full reset binds a fresh listener on RxPort and arms the first asynchronous
			// receive.
			StartListeningOnUdp(true);

            if (broadcastUdpDiscovery)
            {
                TraceQueue.Info(this, "Starting up UDP Pinging");
                // The event starts signalled, so the ping thread sends its first ping at once
                // instead of after the 5-second wait.
                pingEvent = new AutoResetEvent(true);
                pingThread = new Thread(dscPingEntry);
                pingThread.IsBackground = true;
                pingThread.Priority = ThreadPriority.BelowNormal;
                pingThread.Start();
            }
		}

        /// <summary>
        /// Shutdown this UDP Interface
        /// </summary>
		public virtual void Shutdown()
		{
			// Clearing running first makes the threads leave their loops once woken and makes
			// pending receive callbacks return early.
			running = false;
			TraceQueue.Info(this, "Shutting down UDP Interface on Port " + TxPort);

			if(CommandProcessor != null)
				CommandProcessor.Shutdown();

			if (txThread != null)
			{
				if (txEvent != null)
					txEvent.Set();

				// Waits up to 10 seconds. If the thread has not finished by then, the reference is
				// dropped anyway.
				txThread.Join(10000);
				txThread = null;
			}

			if (pingThread != null)
			{
				TraceQueue.Info(this, "Stutting down UDP Pinging");
				if (pingEvent != null)
					pingEvent.Set();
 
				pingThread.Join(10000);
				pingThread = null;
                pingEvent = null;
			}

			if (udpBroadcast != null)
				udpBroadcast.Close();

			if (udpMulticast != null)
			{
                // The multicast membership is dropped before the socket is closed. The socket is
                // then nulled so a later Startup builds a fresh one.
                udpMulticast.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DropMembership, new MulticastOption(IPAddress.Parse(MultiCastIP)));
				udpMulticast.Close();
				udpMulticast = null;
			}

			if (listener != null)
				listener.Close();
		}
		#endregion

		#region Receive

		/// <summary>
		/// Start up the UDP listener for external commands.
		/// </summary>
		/// <param name="fullReset">True if you want to complete stop (stopping the listen socket)
		/// and restart the listen socket.</param>
		private void StartListeningOnUdp(bool fullReset)
		{
			// Socket shutdown during SensorsAreOnline can cause problem when we try to restart
			if (!running)
				return;

			try
			{
				//Start the listening NIC.
				if(fullReset)
				{
					if (listener != null)
					{
						listener.Close();
						listener = null;
					}
				}

				// With fullReset false, the existing socket is reused and only a new receive is
				// armed.
				if(listener == null)
				{
					listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
					listener.Bind(new IPEndPoint(localIP, RxPort));
				}

				// A new state object and 2048-byte buffer are used for each receive, so the buffer
				// handed to receiveCallback is never overwritten by the next receive.
				UDPStateObject so = new UDPStateObject();
				so.socket = listener;
				EndPoint senderRemote= new IPEndPoint(IPAddress.Any, 0);
				// We're purposely keeping the buffer very large
				listener.BeginReceiveFrom(so.buffer, 0, UDPStateObject.BufferSize, SocketFlags.None, ref senderRemote, receiveCallback, so);
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Failed to start UDP socket for external commands: " + e.Message);
				// A failure is retried after 20 ms through a recursive full reset. Once more than
				// 100 failures have happened in a row, the exception is rethrown to the caller.
				if(nListenerBindException++ > 100)
				{
					throw;  // after 100 attempts, something is seriously wrong and exceptions can no longer be ignored
				}
				Thread.Sleep(20);

				// Try again...
				StartListeningOnUdp(true);
			}

			// We successfully established our listener, reset the exception counter
			nListenerBindException = 0;
		}
		#endregion

		#region Transmit

		/// <summary>
		/// Transmits a ScxServerEvent with a 16-bit argument.
		/// 
		/// Server events can be used by point products to update their UI based on actions taken by the server.
		/// </summary>
		public void Transmit(ServerEventTypes e, ushort val)
		{
            byte[] data;
			bool multicastOk = true;

            // Ping payload, 38 bytes. Bytes 0-3 hold the event code and value (set below for every
            // event). Bytes 4-5 hold Version.Build little endian, byte 6 the hardware type, bytes
            // 7-21 up to 15 frame-name characters, and bytes 22-37 the 16-byte Guid. Other events
            // use only the 4-byte part.
            if (e == ServerEventTypes.DSCPing)  // build bigger payload for "heartbeat" broadcast - this takes place of multicast heartbeat
            {
                data = new byte[38];

                // numeric minor code
                data[4] = (byte)(0x00FF & this.Version.Build);
                data[5] = (byte)((0xFF00 & this.Version.Build) >> 8);

                // device type
                data[6] = (byte)HardwareType;

                // frame name
                if (FrameName != null)
                {
                    int index = 7;
                    // Each character keeps only its low byte. Names shorter than 15 characters
                    // leave the remaining bytes zero.
                    int len = Math.Min(FrameName.Length, 15);
                    for (int i = 0; i < len; i++) data[index++] = (byte)FrameName[i];
                }

                // guid
                this.Guid.CopyTo(data, 22);
            }
            else
            {
                data = new byte[4];
            }

			// The event code is written little endian in bytes 0-1, in the same way as the value
			// in bytes 2-3.
			var eventCode = (ushort)e;

			data[0] = (byte)(eventCode & 0x00FF);
			data[1] = (byte)(eventCode >> 8);

			// 16-bit little endian value
			data[2] = (byte)(val & 0x00FF);
			data[3] = (byte)(val >> 8);

			// multicastOk is always true here, so pings and events go by multicast whenever the
			// multicast socket exists.
			bcast(data, multicastOk);
		}

		#endregion

        public void SetReady()
        {
            // Setting bit 15 marks the device ready. Subsequent SecurityWord assignments are then
            // stored unchanged.
            secWord = (ushort) (secWord | 0x8000);
        }

        public void SetNotReady()
        {
            secWord = (ushort)(secWord & 0x7fff);
        }

		public override string ToString()
        {
            return "UDP Event Socket ";
        }

		/// <summary>
		/// Shorthand that allows multicast.
		/// </summary>
		protected void bcast(byte[] data)
		{
			bcast(data, true);
		}

		protected void bcast(byte[] data, bool allowMulticast)
		{
			// Null or empty data is dropped silently and never queued.
			if (data == null || data.Length == 0)
				return;

			bcast(new TransmitWrapper(data) {AllowMulticast = allowMulticast});
		}

		protected void bcast(UDPInterfaceBase.TransmitWrapper wrapper)
		{
			// Wrappers with null data, or whose StartIndex plus Length runs past the array, are
			// dropped silently.
			if (wrapper == null || wrapper.Data == null || wrapper.StartIndex + wrapper.Length > wrapper.Data.Length)
				return;

			// The event is set after enqueueing, so the transmit thread wakes and finds the item
			// in the queue.
			queue.Enqueue(wrapper);
			txEvent.Set();
		}

		public byte[] GetTransmitHeader()
		{
			// The layout is DataHeader, then FrameID, Version.Major and Version.Minor, one byte
			// each. It matches the prefix transmitEntry builds in its own buffer.
			if (transmitHeaderCache == null)
			{
				var defaultHeaderLen = DataHeader.Length;
				transmitHeaderCache = new byte[defaultHeaderLen + 3];
				Buffer.BlockCopy(DataHeader, 0, transmitHeaderCache, 0, defaultHeaderLen);
				transmitHeaderCache[defaultHeaderLen++] = (byte) FrameID;
				transmitHeaderCache[defaultHeaderLen++] = (byte) Version.Major;
				transmitHeaderCache[defaultHeaderLen] = (byte) Version.Minor;
			}

			return transmitHeaderCache;
		}

		private void transmitEntry()
        {
			// Endpoints are fixed when the thread starts, so a later TxPort change takes effect
			// only after Startup runs again.
			IPEndPoint multicastEndpoint = new IPEndPoint(IPAddress.Parse(MultiCastIP), TxPort);
			EndPoint broadcastEndpoint = new IPEndPoint(IPAddress.Broadcast, TxPort);

			// The header is written once into this reusable buffer. Each non-prepended payload is
			// copied in after it, so only the payload part changes per send.
			var dataBuf = new byte[2048];
			var defaultHeaderLen = DataHeader.Length;
			Array.Copy(DataHeader, dataBuf, defaultHeaderLen);
			dataBuf[defaultHeaderLen++] = (byte) FrameID;
			dataBuf[defaultHeaderLen++] = (byte)Version.Major;
			dataBuf[defaultHeaderLen] = (byte)Version.Minor;

			while (running)
			{
				try
				{
					// The loop blocks until bcast or Shutdown signals. It then empties the whole
					// queue, because one signal may cover several enqueued items.
					txEvent.WaitOne();
					while (queue.Count > 0)
					{
						TransmitWrapper data = queue.Dequeue() as TransmitWrapper;
						if (data == null)
							continue;

						try
						{
							// Send backlog of commands
							if (data.UDPTransmitHeaderAlreadyPrepended)
							{
								// Data that already carries the header is sent as given. Multicast
								// is used only when the socket exists and the wrapper allows it,
								// otherwise broadcast.
								if (udpMulticast != null && data.AllowMulticast)
									udpMulticast.SendTo(data.Data, data.StartIndex, data.Length, SocketFlags.None, multicastEndpoint);
								else
									udpBroadcast.SendTo(data.Data, data.StartIndex, data.Length, SocketFlags.None, broadcastEndpoint);
							}
							else
							{
								// The payload goes at offset 10. The prefix written above survives
								// whole only when DataHeader is 7 bytes long. A payload longer
								// than 2038 bytes throws here and is handled by the general catch
								// below.
								Buffer.BlockCopy(data.Data, data.StartIndex, dataBuf, 10, data.Length);
							

								if (udpMulticast != null && data.AllowMulticast)
									udpMulticast.SendTo(dataBuf, data.Length + 10, SocketFlags.None, multicastEndpoint);
								else
									udpBroadcast.SendTo(dataBuf, data.Length + 10, SocketFlags.None, broadcastEndpoint);
							}
						}
						catch(SocketException sockE)
						{
							// AddressNotAvailable is ignored and the loop moves to the next item.
							// Any other socket error escapes to the outer catch, where it is
							// logged, and the items left in the queue wait for the next signal.
							if(sockE.SocketErrorCode != SocketError.AddressNotAvailable)
								throw;
						}
						catch (Exception ex)
						{
							// A non-socket failure discards every queued item, not only the one
							// that failed.
							queue.Clear();
							TraceQueue.Error(this, ex, "Exception in UDP Transmit Thread: " + ex.Message);
						}
					}
				}
				catch (Exception e)
				{
					TraceQueue.Error(this, e, "Exception in UDP Transmit Thread: " + e.Message);
				}
			}

			if (!running)
				TraceQueue.Info(this, "ServerUPP transmit thread shutting down normally.");
		}


		#region DSC Ping Discovery (send)

		public void SetPingEvent()
		{
			// Wakes the ping thread for an immediate ping. Before Startup has enabled pinging,
			// pingEvent is null.
			pingEvent.Set();
		}

		//
		// Pinging Thread
		//

		/// <summary>
		/// Added to support DSC discovery of devices.
		/// </summary>
		private void dscPingEntry()
		{
			while (running)
			{
				try
				{
					// Sends a ping every 5 seconds, or sooner when signalled. A signal from
					// Shutdown also sends one last ping before the loop sees running is false.
					pingEvent.WaitOne(5000, false);
					Transmit(ServerEventTypes.DSCPing, SecurityWord);
				}
				catch
				{
					TraceQueue.Error(this, "Exception in Ping Thread");
				}
			}

			if (!running)
				TraceQueue.Info(this, "ServerUPP ping thread shutting down normally.");
		}
		#endregion

		#region External Command Processing (receive)
		protected void receiveCallback(IAsyncResult ar)
		{
			// Returns without re-arming, so once shutdown begins no more receives are posted.
			if (!running) // program shutting down, don't continue to execute this method.
				return;

			Socket sock = null;
			EndPoint remote = new IPEndPoint(0, 0);
			UDPStateObject state = ar.AsyncState as UDPStateObject;
			int ret = 0;

			try
			{
				if (state != null && state.socket != null)
				{
					sock = state.socket;
					ret = sock.EndReceiveFrom(ar, ref remote);
				}
			}
			catch (Exception ex)
			{
				//System.ObjectDisposedException if the socket was closed before this method could be executed!
				TraceQueue.Warn(this, String.Format("{0} occurred while receiving data from remote client: {1}", ex.GetType().Name, ex.Message));
			}

			// The listener is re-armed before this packet is processed, so the next datagram can
			// arrive while the command runs. This happens even when the receive failed. Packets of
			// 10 bytes or fewer, or with a bad header, are then ignored.
			StartListeningOnUdp(false);

			// With or without data, start listening again (the above call to StartListeningOnUdp will restart it).
			if (ret <= 10 || sock == null || CommandProcessor == null ||
				!CheckHeader(state.buffer)) // Packet must have the correct header.
				return;

			// The full buffer length is scanned, not the received count. Decoding stops at the
			// first zero byte, and each byte becomes one character.
			int packetDataStartIndex = UDPInterfaceBase.SyrovioUdpHeader.Length + 3;// header + frameID + major version + minor version
			int len = state.buffer.Length - packetDataStartIndex;
			var sb = new StringBuilder(len);

			var endpoint = (IPEndPoint) remote;
			for (int i = 0; i < len; i++)
			{
				var b = state.buffer[i + packetDataStartIndex];
				if (b == 0)
					break;
				sb.Append((char) b);
			}

			string cmd = sb.ToString();
			if (String.IsNullOrEmpty(cmd))
				return;


			string response;
			StringCommandError status;
			try
			{
				// A throwing command is logged and reported as an Execution error with an empty
				// response, so nothing is sent back.
				status = CommandProcessor.ProcessCommand(cmd, out response);
			}
			catch (Exception exc)
			{
				status = StringCommandError.Execution;
				response = String.Empty;

                TraceQueue.Error(this, exc, "Exception processing command: " + exc.Message);
			}

			// If we have a response, send it
			if (!String.IsNullOrEmpty(response))
			{
				// Each character keeps only its low byte, mirroring how the command was decoded.
				byte[] bytes = new byte[response.Length];
				for (int i = 0; i < response.Length; i++)
					bytes[i] = (byte) response[i];
				try
				{
					// The reply goes asynchronously to the sender's endpoint on the listener
					// socket, and the socket is passed along so the completion callback can end
					// the send.
					sock.BeginSendTo(bytes, 0, bytes.Length, SocketFlags.None, remote, response_SendComplete, sock);
				}
				catch (Exception ex)
				{
                    TraceQueue.Error(this, ex, "Exception sending external command response: " + ex.Message);
				}
			}
		}

		private void response_SendComplete(IAsyncResult ar)
		{
			// This method is used to correct for the unreliability of Udp.
			try
			{
				// Failures to complete the send are only logged at info level. No retry is made.
				Socket sock = ar.AsyncState as Socket;
				if (sock != null)
					sock.EndSend(ar);
			}
			catch (Exception e)
			{
				TraceQueue.Info(this, "Failed to send response to host: " + e.Message);
			}
		}

		/// <returns>Returns true if there are at least 10 bytes and the first 7 equal the expected header.</returns>
		private bool CheckHeader(byte[] data)
		{
			// At least 10 bytes are required, enough for a 7-byte header plus frame id and version
			// bytes.
			if (data == null || data.Length < 10)
				return false;
            // 115 112 121 100 101 114 0 are the string letter bytes & a zero at the end
			if (data[0] == 115 && data[1] == 112 && data[2] == 121 && data[3] == 100 && data[4] == 101 && data[5] == 114 && data[6] == 0)
			{
				return true;
			}
			else
			{
				string pack = String.Empty;
				// On mismatch, the first 8 bytes are logged as characters for diagnosis.
				for (int i = 0; i < 8; i++)
				{
                    pack += ((char)data[i]).ToString();
                }
                TraceQueue.Warn(this, "Bad Header " + pack);
				return false;
			}
		}
		#endregion

        #region Class Definition

        /// <summary>
        /// Represents anything we're trying to send via broadcast UDP in one way or another
        /// </summary>
        public class TransmitWrapper
        {
			/// <summary>
			/// StartIndex and Length select the slice to send. bcast drops wrappers whose slice
			/// runs past Data.
			/// </summary>
			public byte[] Data;
			public bool AllowMulticast;
			public int StartIndex;
			public int Length;
			/// <summary>
			/// When true, Data already starts with the transmit header and is sent as given. When
			/// false, transmitEntry adds its own header in front.
			/// </summary>
			public bool UDPTransmitHeaderAlreadyPrepended;

			/// <summary>
			/// The whole array is sent, from index 0 for its full length. A null array throws here,
			/// before bcast's null check is reached.
			/// </summary>
			public TransmitWrapper(byte[] data) : this(data, 0, data.Length) {}

			public TransmitWrapper(byte[] data, int startIndex, int length)
			{
				Data = data;
				StartIndex = startIndex;
				Length = length;
			}

        }

        #endregion
	}

	#region Event Args

	public class UDPEventArgs : System.EventArgs 
	{
		public ServerEventTypes Type;
		public UInt16 Data;


		public UDPEventArgs(ServerEventTypes type, UInt16 data)
		{
			this.Type = type;
			this.Data = data;
		}
	}

	public class UDPCommandEventArgs
	{
		public IPEndPoint Client;
		public string Command = string.Empty;
		
		public UDPCommandEventArgs(IPEndPoint client, string command)
		{
			this.Client = client;
			this.Command = command;
		}
	}

	public class UDPScriptEventArgs : System.EventArgs
	{
		public UInt16 ScriptID;
		public UInt16 Cue;
		public bool Completed;


		/// <summary>
		/// Both numbers are cast to 16 bits, so values above 65535 keep only their low 16 bits.
		/// </summary>
		public UDPScriptEventArgs(Int32 scriptID, Int32 cue, bool completed)
		{
			this.ScriptID = (UInt16)scriptID;
			this.Cue = (UInt16)cue;
			this.Completed = completed;
		}
	}

	public class UDPAlertEventArgs : EventArgs
	{
		public FENVAVEL.Logging.LogLevel Type;
		public string Message;
		public string Sender;


		public UDPAlertEventArgs(LogLevel type, string msg, string sender)
		{
			this.Type = type;
			this.Message = msg;
            this.Sender = sender;
		}
	}
	#endregion

	#region Buffer State Object Definition

	/// <summary>
	/// State Object
	/// </summary>
	public class UDPStateObject
	{
		// Buffer size.
		public const int BufferSize = 2048;
		// Client  socket.
		public EndPoint RemoteEP = new IPEndPoint(0,0);
		public Socket socket = null;

		/// <summary>
		/// Sized to BufferSize. StartListeningOnUdp receives up to that many bytes into it.
		/// </summary>
		public byte[] buffer = new byte[BufferSize];

		public UDPStateObject()
		{
		}

		public UDPStateObject(Socket socket)
		{
			this.socket = socket;
		}

		/// <summary>
		/// True when the buffer starts with SyrovioUdpHeader. A buffer shorter than the header
		/// yields fewer bytes, so the comparison fails.
		/// </summary>
		public bool IsValid()
		{
			byte[] header = UDPInterfaceBase.SyrovioUdpHeader;
			var packetHeader = buffer.Take(header.Length).ToArray();
			if (packetHeader.SequenceEqual(header))
                return true;
			
			return false;
		}
	}
	#endregion
}
