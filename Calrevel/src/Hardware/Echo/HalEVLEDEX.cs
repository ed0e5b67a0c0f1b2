/*
 * Drives an EVLEDEX video controller. It finds the attached nodes, sends per-frame configuration
 * over UDP on each vertical interrupt, and keeps a cache of node status. Discovery asks each node
 * for its status header, learns model and revision from the replies, and builds the discovery list
 * that frames, inputs, outputs and tests are created from. Status replies arrive through an async
 * UDP receive and are queued; a processing thread copies them into one 16 KiB buffer per 1-based
 * node and raises a partial-update event. A send thread, woken by a 100 ms timer, batches one-time
 * and periodic status requests. On an Arm64 Linux target, interrupts and status come from local
 * device access and the controller is reached on loopback.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.IO;
using FENVAVEL;
using FENVAVEL.Concurrency;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Logging;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Tracy;
using FENVAVEL.Echo.DataModels;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.SystemManager;
using Calrevel.Extensions;
using Calrevel.Testing;
using Calrevel.Edids;
using Calrevel.Hardware.Echo.Tests;
using SkiaSharp;

namespace Calrevel.Hardware.Echo
{
    class HalEVLEDEX : HALBase
    {
        #region Data
        private static readonly TraceQueue _log = new TraceQueue(typeof(HalEVLEDEX));
        protected override TraceQueue Log => _log;

        /// <summary>
        /// True only on 64-bit Arm Linux; the constructor also requires the vertical interrupt
        /// device file before it treats the process as running on target.
        /// </summary>
        static readonly bool IsEmbeddedPlatform = RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && RuntimeInformation.OSArchitecture == Architecture.Arm64;

        /// <summary>
        /// Caps the number of EDID slots. It also sets how many nodes the discovery request and the
        /// on-target status accessors cover, numbered 1 to 16.
        /// </summary>
        public const int MaxSupportedEdids = 16;

        #region Discovery

        /// <summary>
        /// Set from the status processing thread when a reply changes a node's model or revision;
        /// discovery waits on it to learn that replies have arrived.
        /// </summary>
        AutoResetEvent _hardwareModelsChanged = new AutoResetEvent(false);
        /// <summary>
        /// Discovered nodes in list order. It holds only nodes whose model was known, so a position
        /// here need not equal the node number used on the wire.
        /// </summary>
        IReadOnlyList<Discovery> _nodeDiscovery = Array.Empty<Discovery>();
        /// <summary>
        /// Takes a 1-based node number and reads list position nodeIndex - 1. Zero or a number past
        /// the list count gives Unknown with version 0. Example: with three discovered nodes, 3
        /// reads position 2 and 4 returns Unknown.
        /// </summary>
        public (HardwareModel Model, ushort Version) HardwareModelFromDiscovery(int nodeIndex)
        {
            if (nodeIndex <= 0 || nodeIndex > _nodeDiscovery.Count) return (HardwareModel.Unknown, 0);
            var d = _nodeDiscovery[nodeIndex - 1];
            return (d.Model, d.Version);
        }

        /// <summary>
        /// Reads the model learned from status headers, indexed directly by 1-based node number.
        /// Valid numbers are 1 to 16, because the table has 17 entries and entry 0 is not used.
        /// </summary>
        public HardwareModel HardwareModelFromStatus(int nodeIndex)
        {
            if (nodeIndex <= 0 || nodeIndex >= _nodeHardwareModelsFromStatus.Length) return HardwareModel.Unknown;
            return _nodeHardwareModelsFromStatus[nodeIndex].Model;
        }
        #endregion

        BackgroundStillLoader _backgroundLoader;
        internal ConfigFactory ConfigFactory => _cfgFactory;
        internal BackgroundStillLoader BackgroundStillLoader => _backgroundLoader;

        /// <summary>
        /// Typed view of the base stream control; the getter yields null if the base holds a
        /// different type.
        /// </summary>
        internal StreamControlEVLEDEX StreamControl { get => base.StreamControl as StreamControlEVLEDEX; set => base.StreamControl = value; }
        /// <summary>
        /// Raised on the status processing thread with the node number, the spans written during
        /// that pass and the node's whole cached buffer, not just the changed bytes.
        /// </summary>
        event Action<int, IReadOnlyList<BufferSpan>, byte[]> HardwareStatusPartialDataUpdated;
        public LedDriverEVLEDEX LedDriver { get; private set; }

        #region Vertical Interrupt Monitoring
        readonly ConfigFactory _cfgFactory = new ConfigFactory();

        readonly bool _onTarget;
        IVerticalInterruptSource _interruptSource;

        /// <summary>
        /// Watchdog for accepted interrupts; when it expires, the controller address is forgotten
        /// and SimulatingInterrupt is set.
        /// </summary>
        Timer _hwVIMonitorTimer;

        /// <summary>
        /// Last config dump received from the controller (Frame source) and last one assembled
        /// locally from outgoing packets (HAL source). Both start empty and are replaced whole on
        /// each update.
        /// </summary>
        protected byte[] _latestFrameHardwareConfigData = Array.Empty<byte>();
        protected byte[] _latestHalHardwareConfigData = Array.Empty<byte>();
        #endregion

        #region HAL -> Controller HW Management Messages

        UdpBroadcastRxVerticalInterrupt _udpInterruptSource;
        UdpClient _msgClient;
        /// <summary>
        /// Controller endpoint for config and status traffic. Its Address becomes Any when
        /// interrupts stop, and the per-frame and status send paths skip sending while it holds
        /// Any.
        /// </summary>
        IPEndPoint _masterIP;

        UdpClient _cfgDumpRxClient;
        IPEndPoint _cfgDumpRxRemoteEP = new IPEndPoint(IPAddress.Any, 0);
        AsyncCallback _cfgDumpRxCallback;

        UdpClient _statusRxClient;
        IPEndPoint _statusRxRemoteEP = new IPEndPoint(IPAddress.Any, 0);
        AsyncCallback _statusRxCallback;

        /// <summary>
        /// One 16 KiB buffer per node number 0 to 16, written by the status processing thread and
        /// read through status blocks. Node numbers start at 1, so slot 0 is used only if a reply
        /// names node 0.
        /// </summary>
        protected List<byte[]> _cachedStatusDataBuffers;
        protected List<PrimitiveToStatusAdapter> _cachedSatusDataAccessors;
        /// <summary>
        /// Per node, the spans copied in during the current processing pass; every pass clears them
        /// first.
        /// </summary>
        protected List<List<BufferSpan>> _statusDataUpdatedSpans;

        #region Updating Discovery
        /// <summary>
        /// Requests the header and logical-version area of nodes 1 to 16. The constructor builds it
        /// once; it is sent during discovery and then about once a second by the send thread.
        /// </summary>
        readonly MsgHolder<StatusRequestMessage> _discoveryRequest = StatusRequestMessage.CreateHolder(MaxSupportedEdids);
        /// <summary>
        /// MaxValue keeps the periodic resend off, because now minus MaxValue is negative.
        /// StartupVerticalInterruptThread sets MinValue so that the next send tick fires it at
        /// once.
        /// </summary>
        DateTime _discoveryRequestMsgLastSent = DateTime.MaxValue;
        TimeSpan _discoveryRequestPeriod = TimeSpan.FromSeconds(1);
        #endregion

        #region Request Config and Status Data Buffer Contents
        /// <summary>
        /// Set by RequestHardwareConfigData and cleared by the next vertical interrupt, whatever
        /// sources it named.
        /// </summary>
        protected bool _pendingRequestConfigBufferContents = false;
        protected HardwareConfigDataSource _requestConfigBufferSources = default;

        /// <summary>
        /// One-shot whole-node status request taken up by the next send tick; the node number is
        /// 1-based.
        /// </summary>
        protected bool _pendingRequestStatusBufferContents = false;
        protected int _requestStatusBufferNodeId = 0;

        readonly MsgHolder<StatusRequestMessage> _wholeNodeStatusRequest = StatusRequestMessage.CreateHolder(1);
        #endregion

        #region Poll and Update Node Status Buffers
        Timer _hwStatusReqTimer;
        UdpClient _stsReqSendClient;
        IPEndPoint _stsReqDestEP;

        /// <summary>
        /// Reused for every batched status request; each send tick clears it and refills it from
        /// the pending list.
        /// </summary>
        readonly MsgHolder<StatusRequestMessage> _hwStatusRequest = StatusRequestMessage.CreateHolder(1024);
        /// <summary>
        /// One-time and due periodic requests waiting for the next send tick. The list is guarded
        /// by locking the list itself, not by the status lock.
        /// </summary>
        protected List<(int NodeId, BufferSpan Pending)> _statusPendingRequests;
        /// <summary>
        /// Maps a node, status type and index to its block. Off target, TryGetStatus can read only
        /// keys registered here by PollStatus or RequestStatus.
        /// </summary>
        readonly Dictionary<(byte Node, StatusType Type, ushort Index), StatusBlock> _statusRetrieveLookup = new Dictionary<(byte Node, StatusType Type, ushort Index), StatusBlock>();
        /// <summary>
        /// Polling subscribers per node and byte span. Several requestees asking for the same span
        /// share one request per tick.
        /// </summary>
        readonly Dictionary<(byte Node, BufferSpan Span), List<StatusPoll>> _statusPolling = new Dictionary<(byte Node, BufferSpan Span), List<StatusPoll>>();
        /// <summary>
        /// Finds a block from the exact node and span of a reply chunk, so a block's timestamp
        /// moves only when a chunk matches its span byte for byte.
        /// </summary>
        readonly Dictionary<(byte Node, BufferSpan Span), StatusBlock> _statusUpdateLookup = new Dictionary<(byte Node, BufferSpan Span), StatusBlock>();
        /// <summary>
        /// Guards the three lookups and the polling entries. Status readers use
        /// TryEnterReadLock(0), so a reader gives up instead of waiting behind a writer.
        /// </summary>
        readonly ReaderWriterLockSlim _statusLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Filled once by the static constructor. For each model, revision, status type and scope
        /// it holds the byte span where those words live in a node's status buffer.
        /// </summary>
        static readonly Dictionary<(HardwareModel Model, ushort ModelRevision, StatusType Type, ushort Index), BufferSpan> StatusBlockLookup = new Dictionary<(HardwareModel, ushort, StatusType, ushort), BufferSpan>();
        /// <summary>
        /// Records which direct on-target reads have already failed, so each combination is logged
        /// once; Shutdown clears it.
        /// </summary>
        HashSet<(byte Node, StatusType Type, ushort Index)> _statusWarnings = new HashSet<(byte Node, StatusType Type, ushort Index)>();

        /// <summary>
        /// Read only when PerformDiscovery creates the request timer, so changing it afterwards
        /// does not alter the running timer.
        /// </summary>
        public int StatusRequestTickPeriodMs = 100;
        protected Thread _statusRequestSendThread = null;
        bool _sendingStatusRequests = true;
        readonly AutoResetEvent _sendStatusRequestsEvent = new AutoResetEvent(false);
        /// <summary>
        /// A view of one status type and index inside a node's cached buffer. Data is a slice over
        /// that buffer's memory, so it shows the bytes last written by the processing thread.
        /// Timestamp starts at MinValue and records when a reply chunk last matched Slice exactly.
        /// </summary>
        class StatusBlock
        {
            public readonly byte Node;
            public readonly StatusType Type;
            public readonly ushort Index;
            public readonly BufferSpan Slice;
            public readonly Memory<byte> Data;
            public DateTime Timestamp;
            public StatusBlock(byte node, StatusType type, ushort index, BufferSpan slice, Memory<byte> buffer) { Node = node; Type = type; Index = index; Slice = slice; Data = buffer.Slice(slice.Offset, slice.Length); Timestamp = DateTime.MinValue; }
            /// <summary>Copies the block's 32-bit words, as many as both hold.</summary>
            public void CopyTo(Span<uint> results)
            {
                // The cast drops trailing bytes that do not fill a whole word. Example: a 12-byte
                // block copied into a 2-word span fills words 0 and 1 only.
                var words = MemoryMarshal.Cast<byte, uint>(Data.Span);
                words.Slice(0, Math.Min(words.Length, results.Length)).CopyTo(results);
            }
        }
        /// <summary>
        /// The weak reference lets a polling entry lapse once its requestee is collected; the send
        /// thread then removes the entry.
        /// </summary>
        class StatusPoll { public WeakReference Requestee; public TimeSpan Period; public DateTime NextRead; }

        protected Thread _monitorChangesFromStatusThread = null;
        bool _monitorChangesFromStatus = true;
        /// <summary>
        /// Wakes the thread that asks inputs to check their config against status. That thread also
        /// wakes every 500 ms without a signal.
        /// </summary>
        public AutoResetEvent ChangeFromStatus = new AutoResetEvent(false);

        protected Thread _processStatusUpdatesThread = null;
        bool _processingStatusUpdates = true;
        readonly AutoResetEvent _statusUpdateEvent = new AutoResetEvent(false);
        /// <summary>
        /// Raw reply datagrams handed from the receive callback to the processing thread.
        /// </summary>
        readonly ConcurrentQueue<byte[]> _statusResponseMsgQueue = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// Filled only on target. The list index matches the 1-based node number, and index 0 holds
        /// null.
        /// </summary>
        protected List<BusStatus> _onTargetStatusBuffers = new List<BusStatus>();
        ConfigPacket _globalConfig;



        #region Definitions of different status sizes, contained in each node. Definition and implementation of polling and updating status

        /// <summary>
        /// Model and revision per node number, learned from status headers. There are 17 entries so
        /// that nodes 1 to 16 index directly, and entry 0 is left unused.
        /// </summary>
        readonly (HardwareModel Model, ushort Version)[] _nodeHardwareModelsFromStatus = Enumerable.Range(0, 17).Select(_ => (HardwareModel.Unknown, (ushort)0)).ToArray();
        #endregion


        #endregion

        #endregion

        #region Tests
        /// <summary>
        /// Guarded by _testsLock. The per-frame path takes the read lock with a zero timeout and
        /// skips the tests for that frame if a writer holds it.
        /// </summary>
        readonly List<TestEVLEDEX> _tests = new List<TestEVLEDEX>();
        readonly ReaderWriterLockSlim _testsLock = new ReaderWriterLockSlim();
        #endregion

        readonly IReadOnlyList<OsdTheme> _osdThemes = Array.Empty<OsdTheme>();

        #region Sending HW Config Updates
        /// <summary>
        /// Rebuilt on each vertical interrupt with the messages to send in that frame.
        /// </summary>
        readonly List<MsgHolder<ConfigUpdateMessage>> _cfgUpdatesToSend = new List<MsgHolder<ConfigUpdateMessage>>(8);
        /// <summary>
        /// Unchanged messages waiting their turn to be resent. When a frame has no changes, the
        /// first entry is sent and removed, which gives a round-robin refresh.
        /// </summary>
        readonly LinkedList<MsgHolder<ConfigUpdateMessage>> _staleCfgUpdates = new LinkedList<MsgHolder<ConfigUpdateMessage>>();
        /// <summary>
        /// Callbacks returned by tests. They run after that frame's messages are sent and are then
        /// cleared.
        /// </summary>
        readonly List<Action> m_onTestMessagesSent = new List<Action>();
        #endregion

        #endregion
        #region Construction

        public HalEVLEDEX(SystemMgr sys)
            : base(sys, HardwareType.Echo_EVLEDEX)
        {
            // Running on target requires both the Arm64 Linux check and the presence of the
            // vertical interrupt device file.
            _onTarget = IsEmbeddedPlatform && File.Exists(TargetVerticalInterrupt.DeviceFile);

            // Frame does not support preserving any canvas in rendering
            FENVAVEL.Data.Constants.PixelSpaceLeftDivisibleBy = 1;
            FENVAVEL.Data.Constants.PixelSpaceHorizontalSpacing = 0;
            FENVAVEL.Data.Constants.CanvasWidthDivisibleBy = 1;
            FENVAVEL.Data.Constants.CanvasLeftPreservedSize = 0;
            FENVAVEL.Data.Constants.CanvasRightPreservedSize = 0;
            FENVAVEL.Data.Constants.CanvasTopPreservedSize = 0;
            FENVAVEL.Data.Constants.CanvasBottomPreservedSize = 0;

            // Canvas dimensions
            FENVAVEL.Data.Constants.CanvasMaxPixels = 49766400;
            FENVAVEL.Data.Constants.CanvasMinWidth = 1280;
            FENVAVEL.Data.Constants.CanvasMinHeight = 720;
            FENVAVEL.Data.Constants.CanvasMaxHeight = 2160;
            // The widest canvas is the pixel budget divided by the minimum height: 49766400 / 720
            // = 69120 pixels.
            FENVAVEL.Data.Constants.CanvasMaxWidth = FENVAVEL.Data.Constants.CanvasMaxPixels / FENVAVEL.Data.Constants.CanvasMinHeight;
            FENVAVEL.Data.Constants.CanvasTotalMaxWidth = FENVAVEL.Data.Constants.CanvasMaxWidth;
            FENVAVEL.Data.Constants.CanvasTotalMaxHeight = FENVAVEL.Data.Constants.CanvasMaxHeight;
            FENVAVEL.Data.Constants.CanvasDefaultHeight = 2160;

            // Safe size when swapping layer frames to prevent resources from referencing something too large
            FENVAVEL.Data.Constants.CanvasSafeHeight = FENVAVEL.Data.Constants.CanvasMaxHeight;
            // Seventeen 16 KiB buffers, so that node numbers 1 to 16 index directly. Each buffer
            // also gets an adapter built from it, plus an empty list of updated spans.
            _cachedStatusDataBuffers = Enumerable.Repeat(0, 17).Select(_ => new byte[16 * 1024]).ToList();
            _cachedSatusDataAccessors = _cachedStatusDataBuffers.Select(x => new PrimitiveToStatusAdapter(new MemoryBuffer(x))).ToList();
            _statusDataUpdatedSpans = Enumerable.Repeat(0, 17).Select(_ => new List<BufferSpan>()).ToList();
            _statusPendingRequests = new List<(int, BufferSpan)>();

            // Create default RDD Messages
            var maxSingleStatusVersion = StatusDeclarations.LogicalVersionLookups.Values.Select(x => x.Last().Offset).Max();
            // Each node asks for the bytes from 0 to two past the largest last logical-version
            // offset of any model. The reply then holds the header read by
            // MonitorHardwareModelChanges and every version word read when the discovery list is
            // built. Example: if the largest last offset is 40, each chunk requests 42 bytes from
            // offset 0.
            for (var i = 1; i <= MaxSupportedEdids; i++)
            {
                _discoveryRequest.Message.AddChunk((byte)i, 0, (ushort)(maxSingleStatusVersion + 2));
            }

            // Create target-based status buffer accessors
            if (_onTarget)
            {
                // Maps device memory for direct status reads; this happens only on target.
                DevMem.Initialize("/dev/mem", "/etc/echo/platform.xsa");
                _onTargetStatusBuffers.Add(null); // 1-Based Accessor
                // List position k holds an accessor built with k - 1, so nodes 1 to 16 use
                // accessors 0 to 15.
                _onTargetStatusBuffers.AddRange(Enumerable.Range(0, MaxSupportedEdids).Select(i => new BusStatus((byte)i)));
            }

            LedDriver = new LedDriverEVLEDEX(sys);
        }
        /// <summary>
        /// Builds StatusBlockLookup once per process from the declarations. A status type missing
        /// from StatusTypeLookup gets no entry, and each entry's length is four bytes per index
        /// word. Example: a type with 3 indices yields a 12-byte span at its declared offset. A
        /// duplicate key makes Add throw during type initialization.
        /// </summary>
        static HalEVLEDEX()
        {
            foreach (var (modelAndRevision, statusBlocks) in StatusDeclarations.Blocks)
            {
                var model = modelAndRevision.Model;
                var revision = modelAndRevision.Version;
                foreach (var (type, scope, offset) in statusBlocks)
                {
                    if (StatusTypeLookup.TryGetValue(type, out var indices))
                    {
                        StatusBlockLookup.Add((model, revision, type, scope), new BufferSpan { Offset = offset, Length = (ushort)(indices.Count * 4) });
                    }
                }
            }
        }
        #endregion

        #region Discovery
        /// <summary>
        /// Resets known models, then chooses the interrupt source and controller address and opens
        /// the status sockets. Next it starts processing and the request timer, and fills models
        /// and the discovery list from an override file or from live status replies. FrameConfigs,
        /// the config factory and stream control are built from that list last, so everything
        /// created later depends on this order.
        /// </summary>
        protected override void PerformDiscovery()
        {
            for (var i = 0; i < _nodeHardwareModelsFromStatus.Length; i++)
            {
                _nodeHardwareModelsFromStatus[i] = (HardwareModel.Unknown, 0);
            }
            if (_onTarget)
            {
                // On target, the interrupt comes from the local device and the controller answers
                // on loopback port 55565.
                _interruptSource = new TargetVerticalInterrupt(-5);
                _interruptSource.Startup();
                _masterIP = new IPEndPoint(IPAddress.Loopback, 55565);
            }
            else
            {
                // get vi to force creation of message stream and socket
                var gotVI = new AutoResetEvent(false);
                // Waits for an interrupt whose sender address is known, then unsubscribes itself
                // so only the first such interrupt signals.
                void onVI(ulong value)
                {
                    if (_udpInterruptSource.VISourceAddress != IPAddress.Any)
                    {
                        gotVI.Set();
                        _interruptSource.VerticalInterrupt -= onVI;
                    }
                }
                // Listens for broadcast interrupts on port 55555; the source address it learns
                // becomes the controller address.
                _udpInterruptSource = new UdpBroadcastRxVerticalInterrupt(new IPEndPoint(IPAddress.Any, 55555), 55565);
                _interruptSource = _udpInterruptSource;
                _interruptSource.Startup();
                _interruptSource.VerticalInterrupt += onVI;
                // After 5 s without a usable interrupt the handler is removed. The address stays
                // Any until OnVerticalInterrupt accepts an interrupt and adopts its source.
                if (!gotVI.WaitOne(5000))
                {
                    Log.Warn("Failed to detect VI msgs"); // NOTE: _IP will be kept at it's power on value of 0.0.0.0
                    _interruptSource.VerticalInterrupt -= onVI;
                }
                gotVI.Dispose();
                _masterIP = new IPEndPoint(_udpInterruptSource.VISourceAddress, 55565);
            }

            // Status Response and Request Setup
            _statusRxClient = new UdpClient();
            _statusRxClient.ExclusiveAddressUse = false;
            _statusRxClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
            _statusRxClient.Client.Bind(new IPEndPoint(IPAddress.Any, 55554));
            _stsReqSendClient = new UdpClient();
            // Only the port is fixed here; each send tick replaces the Address with the current
            // controller address.
            _stsReqDestEP = new IPEndPoint(IPAddress.Any, 55565);

            // Startup threads that lookup and process status and VI, respectively
            StartupProcessStatusUpdatesThread();
            // Fires at once and then every StatusRequestTickPeriodMs. The send thread starts only
            // in StartupVerticalInterruptThread, and until then the auto-reset event holds a
            // single pending wake.
            _hwStatusReqTimer = new Timer(StatusReqExpiredCallback, this, 0, StatusRequestTickPeriodMs);
            _statusRxCallback = new AsyncCallback(ReceiveStsResponseMsg);
            // Starts the receive chain; each callback arms the next receive.
            _statusRxClient.BeginReceive(_statusRxCallback, null); // get processing started

            // Discover from Controller's DiscoveryOverride.xml if exists (Only used for debug purposes)
            IReadOnlyList<Discovery> discovery = null;
            var path = Path.Combine(Constants.DataRoot, "DiscoveryOverride.xml");
            // If the file loads, its models fill node numbers 1 upward, at most 16, and no live
            // model request is made. A load failure leaves discovery null, so the live path runs
            // instead.
            if (File.Exists(path))
            {
                try
                {
                    discovery = DiscoveryFile.Load(path);
                    Log.Warn("Using contents of DiscoveryOverride.xml");

                    // Create node hw models from override
                    for (var discoveryIndex = 0; discoveryIndex < Math.Min(discovery.Count, MaxSupportedEdids); discoveryIndex++)
                    {
                        _nodeHardwareModelsFromStatus[discoveryIndex + 1] = (discovery[discoveryIndex].Model, discovery[discoveryIndex].Version);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "failed to load discovery from " + path);
                }
            }

            // Send pending requests for model information instead of retrieving from controller discovery record
            if (discovery is null) // If overridden discovery not found
            {
                // Models are learned on the processing thread through the partial-update event.
                // The subscription stays until Shutdown, so later header changes are still logged.
                HardwareStatusPartialDataUpdated += MonitorHardwareModelChanges;
                var gotModels = false;
                var retries = 10;
                // Sends at most 10 times, with a 100 ms wait after each. The loop stops when a
                // change is signalled or when the tenth send brings the counter to zero, about 1 s
                // in all.
                do
                {
                    _stsReqSendClient.Send(_discoveryRequest.Buffer, _discoveryRequest.Message.TotalSize, _masterIP);
                    gotModels = _hardwareModelsChanged.WaitOne(100);
                } while (!gotModels && --retries != 0);
                if (!gotModels)
                {
                    Log.Error("Failed to receive hardware model information");
                }
                else
                {
                    // Drain any additional updates
                    do { gotModels = _hardwareModelsChanged.WaitOne(100); } while (gotModels);

                    // Create discovery to match all retrieved Model and Version data
                    discovery = _nodeHardwareModelsFromStatus.Select((x, i) => (x, i)).Where(n => n.x.Model != HardwareModel.Unknown).Select(n =>
                    {
                        // Each node with a known model becomes one discovery entry, in node order.
                        // Node numbers with an Unknown model are left out, so later list positions
                        // close up. For each logical version in the model's lookup, the entry
                        // value is the 16-bit little-endian word at its offset in that node's
                        // cached buffer; a model without a lookup gets no entries.
                        var (x, i) = n;
                        if (StatusDeclarations.LogicalVersionLookups.TryGetValue(x, out var lookup))
                        {
                            var statusBuf = _cachedStatusDataBuffers[i];
                            return new Discovery(x.Model, x.Version, lookup.Select(l => new DiscoveryEntry(l.Type, BinaryPrimitives.ReadUInt16LittleEndian(statusBuf.AsSpan(l.Offset)))).ToArray());
                        }
                        else
                        {
                            return new Discovery(x.Model, x.Version, Array.Empty<DiscoveryEntry>());
                        }
                    }).ToList();
                }
            }
            // A failed live discovery leaves an empty list, and then no frames, inputs or outputs
            // can be created.
            _nodeDiscovery = discovery ?? Array.Empty<Discovery>();
            // Frame ids are list positions starting at 0, which is the index CreateFrame,
            // CreateInput and CreateOutput use.
            for (var i = 0; i < _nodeDiscovery.Count; i++)
            {
                FrameConfigs.Add(new FrameConfig { Id = i, Model = _nodeDiscovery[i].Model, ModelRevision = _nodeDiscovery[i].Version });
            }
            _cfgFactory.GenerateConfig(_nodeDiscovery, Array.Empty<(ConfigType, byte)>());
            StreamControl = new StreamControlEVLEDEX(_sys, _nodeDiscovery);
        }

        /// <summary>
        /// After discovering the basic characteristics of the video system, start processing
        /// vertical interrupt messages.  A thread running the <see 
        /// cref="VerticalInterruptProcessing"/> function is used for this.
        /// </summary>
        public override void StartupVerticalInterruptThread()
        {
            // UdpClient for messages from VI sources, rebinds to specific address once VI received
            _msgClient = new UdpClient();

            // Message handling
            _cfgDumpRxClient = new UdpClient();
            _cfgDumpRxClient.ExclusiveAddressUse = false;
            _cfgDumpRxClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
            // Frame config dumps from the controller arrive on port 55553.
            _cfgDumpRxClient.Client.Bind(new IPEndPoint(IPAddress.Any, 55553));

            // One-shot watchdog first set to 1 s. Each accepted interrupt resets it to 500 ms, and
            // when it expires, simulation takes over.
            _hwVIMonitorTimer = new Timer(hwVIMonitorExpiredCallback, this, 1000, Timeout.Infinite);
            _interruptSource.VerticalInterrupt += OnVerticalInterrupt;
            _cfgDumpRxCallback = new AsyncCallback(receiveCfgDumpMsg);
            _cfgDumpRxClient.BeginReceive(_cfgDumpRxCallback, null);

            // From here on, every processing pass checks whether a whole-node status request has
            // completed.
            HardwareStatusPartialDataUpdated += HandleStatusDataRequestResponse;

            // Finish processing message setup
            _discoveryRequestMsgLastSent = DateTime.MinValue;   // Trigger Discovery Message on VI
            StartupStatusRequestSendThread();
            // Shuts down the processing thread started during discovery and starts a fresh one,
            // which throws away replies still queued. The send thread starts just before this, so
            // requests batched earlier go out on its first tick.
            StartupProcessStatusUpdatesThread();
            StartupMonitorChangesFromStatusThread();

            base.StartupVerticalInterruptThread();
        }
        #endregion

        #region Factory functions
        protected override bool CreateFrame(FrameConfig cfg, out FrameBase frame)
        {
            // cfg.Id is a 0-based position in the discovery list; an id past its end fails and
            // yields a null frame.
            if (cfg.Id < _nodeDiscovery.Count)
            {
                frame = new FrameEVLEDEX(_sys, cfg.Id, _nodeDiscovery[cfg.Id]);
                return true;
            }
            else
            {
                frame = null;
                return false;
            }
        }

        protected override bool CreateInput(int id, int frameId, int portId, out InputBase input)
        {
            if (frameId < _nodeDiscovery.Count)
            {
                var discovery = _nodeDiscovery[frameId];
                // The port selects the portId-th input entry of that node's discovery; past the
                // last entry, the default value is passed.
                input = new InputEVLEDEX(_sys, id, frameId, portId, discovery.Where(e => e.Type.IsInput()).ElementAtOrDefault(portId));
                return true;
            }
            else
            {
                input = null;
                return false;
            }
        }

        protected override bool CreateLayer(int id, FrameConfig frameCfg, int portId, bool createPreview, out LayerBase layer)
        {
            layer = new LayerEVLEDEX(_sys, id, frameCfg, portId, createPreview);
            return true;
        }

        protected override bool CreateOutput(int id, FrameConfig frameCfg, int portId, out OutputBase output)
        {
            if (frameCfg.Id < _nodeDiscovery.Count)
            {
                var discovery = _nodeDiscovery[frameCfg.Id];
                output = new OutputEVLEDEX(_sys, id, frameCfg, portId, discovery.Where(e => e.Type.IsOutput()).ElementAtOrDefault(portId));
                return true;
            }
            else
            {
                output = null;
                return false;
            }
        }

        protected override bool CreateInputTpg(int id, int frameId, int portId, out TestPatternGenBase tpg)
        {
            // Input pattern generators need no discovery entry, so this always succeeds.
            tpg = new InputTPGBBC(_sys, id, frameId, portId);
            return true;
        }

        protected override bool CreateOutputTpg(int id, int frameId, int portId, out TestPatternGenBase tpg)
        {
            if (frameId < _nodeDiscovery.Count)
            {
                var discovery = _nodeDiscovery[frameId];
                tpg = new OutputTPGBBC(_sys, id, frameId, portId, discovery.Where(e => e.Type.IsOutput()).ElementAtOrDefault(portId));
                return true;
            }
            else
            {
                tpg = null;
                return false;
            }
        }

        protected override bool CreateMixEffect(MixEffectConfig cfg, out MixEffectBase mixEffect)
        {
            // A null config fails, a background config gets the background mix effect, and any
            // other config gets the general one.
            if (cfg is null)
            {
                mixEffect = default;
                return false;
            }
            else if (cfg is BackgroundMixEffectConfig bgMixCfg)
            {
                mixEffect = new BackgroundMixEffectEVLEDEX(_sys, bgMixCfg);
                return true;
            }
            else
            {
                mixEffect = new MixEffectEVLEDEX(_sys, cfg);
                return true;
            }
        }

        #endregion

        #region Monitor HW Model Changes
        /// <summary>
        /// Runs on the processing thread for each node touched in a pass. Only a span starting at 0
        /// and at least 8 bytes long carries the header. Model is at bytes 0-1, revision at 2-3 and
        /// spec version major and minor at 4-5 and 6-7, all little-endian. A changed model or
        /// revision is stored and logged, and its spec version is checked. Example: a 42-byte span
        /// at offset 0 qualifies; a span at offset 8 does not.
        /// </summary>
        void MonitorHardwareModelChanges(int index, IReadOnlyList<BufferSpan> updated, byte[] data)
        {
            var changed = false;
            foreach (var span in updated)
            {
                if (span.Offset == 0 && span.Length >= 8)
                {
                    var model = (HardwareModel)BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(0));
                    var modelRevision = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(2));
                    var specVersion = new Version(BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(4)), BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(6)));
                    var (previousModel, previousModelRevision) = _nodeHardwareModelsFromStatus[index];
                    if (model != previousModel || modelRevision != previousModelRevision)
                    {
                        changed = true;
                        Log.Info($"Hardware Status for Node Index {index}: HardwareModel:Version changed from {previousModel}:{previousModelRevision} to {model}:{modelRevision}");
                        _nodeHardwareModelsFromStatus[index] = (model, modelRevision);
                        if (specVersion != StatusDeclarations.SpreadsheetVersion)
                        {
                            Log.Error($"{model}v{modelRevision} at index {index} spreadsheet version {specVersion} differs from expected {StatusDeclarations.SpreadsheetVersion}");
                        }
                        else
                        {
                            Log.Info($"{model}v{modelRevision} at index {index} spreadsheet version matches expected {StatusDeclarations.SpreadsheetVersion}");
                        }
                    }
                }
            }
            // Any change wakes discovery; the all-Unknown error is logged only when nothing
            // changed in this call.
            if (changed)
            {
                _hardwareModelsChanged.Set();
            }
            else if (_nodeHardwareModelsFromStatus.All(n => n.Model == HardwareModel.Unknown))
            {
                Log.Error("No node model information was detected in status response");
            }
        }

        #endregion

        #region App Level Methods
        /// <summary>
        /// Called to allow the HAL that it is now running in a live system.
        /// </summary>
        public override void Startup()
        {
            base.Startup();

            // Uses the controller address found during discovery, so this must run after
            // PerformDiscovery.
            _backgroundLoader = new BackgroundStillLoader(_sys, _masterIP.Address);
            _backgroundLoader.Startup();
        }

        /// <summary>
        /// preset the object to an initialized state.
        /// </summary>
        public override void AppInit()
        {
            try
            {
                // Clears every status subscription and block. Callers must register again with
                // PollStatus or RequestStatus after init, and off-target TryGetStatus returns
                // false until they do.
                _statusLock.EnterWriteLock();
                _statusPolling.Clear();
                _statusRetrieveLookup.Clear();
                _statusUpdateLookup.Clear();
            }
            finally
            {
                _statusLock.ExitWriteLock();
            }
            base.AppInit();

            // Update Global Config on the HAL
            _globalConfig = _cfgFactory.GetGlobalConfig(ConfigType.Global, 0);
            // Global words: 0 is the sync source, 1 the field rate cast to int and raised by one
            // when fractional, 2 a fractional flag of 1 or 0, and 3 and 4 the stream tile width
            // and height.
            _globalConfig[0] = (ushort)_sys.FrameConfiguration.SyncSource;
            var viRate = (int)_sys.VIFieldRate;
            var fractional = _sys.VIFieldRate.IsFractional();
            if (fractional) viRate++;
            _globalConfig[1] = (ushort)viRate;
            _globalConfig[2] = (ushort)(fractional ? 1 : 0);
            _globalConfig[3] = StreamControl.TileWidth;
            _globalConfig[4] = StreamControl.TileHeight;

            foreach (var input in _inputs)
            {
                // Input frame ids are 0-based list positions, and the packet's node byte is
                // FrameID + 1. Words 5 and 6 take the input's first half-size and quarter-size
                // tile groups, or the default when there are none.
                if (input.FrameID < _nodeDiscovery.Count)
                {
                    var cfg = _cfgFactory.GetRtdPacket((byte)(input.FrameID + 1), _nodeDiscovery[input.FrameID].Where(e => e.Type.IsInput()).ElementAtOrDefault(input.PortID).Type, ConfigType.RtdInput, input.PortID);
                    if (cfg != null)
                    {
                        cfg[5] = StreamControl[TileGroupType.Half, input.Id].FirstOrDefault();
                        cfg[6] = StreamControl[TileGroupType.Quarter, input.Id].FirstOrDefault();
                    }
                }
            }

            // A Genlock source sets receive mode; any other source sets transmit mode.
            if (_sys.FrameConfiguration.SyncSource == SyncSource.Genlock)
                Utils.SetGenlockRxMode();
            else
                Utils.SetGenlockTxMode();

            _backgroundLoader.AppInit();
        }

        /// <summary>
        /// Shutdowns up the HAL component.
        /// </summary>
        public override void Shutdown()
        {
            // Stops the interrupt source before closing sockets. The receive callbacks return when
            // EndReceive or BeginReceive throws ObjectDisposedException. The worker threads are
            // stopped next, each joined for up to 10 s before Abort.
            base.Shutdown();
            _statusWarnings.Clear();
            _backgroundLoader?.Shutdown();

            if (_interruptSource != null)
            {
                _interruptSource.VerticalInterrupt -= OnVerticalInterrupt;
                _interruptSource.Shutdown();
                _interruptSource = null;
            }
            try { _msgClient?.Dispose(); } catch { }
            _msgClient = null;
            try { _statusRxClient?.Close(); } catch { }
            try { _cfgDumpRxClient?.Close(); } catch { }
            try { _stsReqSendClient?.Close(); } catch { }


            ShutdownStatusRequestSendThread();
            ShutdownProcessStatusUpdatesThread();
            ShutdownMonitorChangesFromStatusThread();

            HardwareStatusPartialDataUpdated -= MonitorHardwareModelChanges;
            HardwareStatusPartialDataUpdated -= HandleStatusDataRequestResponse;

            _hwVIMonitorTimer?.Dispose();
            _hwVIMonitorTimer = null;
            _hwStatusReqTimer?.Dispose();
            _hwStatusReqTimer = null;
        }
        #endregion

        #region Vertical Interrupt Monitoring
        /// <summary>
        /// Accepts an interrupt only while the controller address is Any or equals this interrupt's
        /// source, so only one controller is followed at a time. On target the source is always
        /// loopback.
        /// </summary>
        void OnVerticalInterrupt(ulong viCount)
        {
            var hostIP = IPAddress.Loopback;
            if (!_onTarget)
            {
                hostIP = _udpInterruptSource.VISourceAddress;
            }

            if (Equals(_masterIP.Address, IPAddress.Any) ||
                Equals(_masterIP.Address, hostIP))
            {
                // Restart timeout for controller messages
                _hwVIMonitorTimer.Change(500, Timeout.Infinite);

                // Signal that an interrupt occured - but skip once if simulation
                // interrupts have already been happening.
                if (SimulatingInterrupt)
                {
                    // The first accepted interrupt after the watchdog fired only clears simulation
                    // mode; counting and signalling resume with the next one.
                    SimulatingInterrupt = false;
                }
                else
                {
                    // Are we missing interrupts?
                    var lastInterruptCount = _interruptsSinceBoot;
                    // Gap detection skips the case where the stored count is still 0. Example: a
                    // stored count of 100 and a viCount of 104 report 3 missed.
                    if (viCount > lastInterruptCount + 1 && lastInterruptCount != 0)
                    {
                        var missedInterrupts = viCount - lastInterruptCount - 1;
                        Profiler.Message($"Missed {missedInterrupts} VI interrupts");
                    }
                    _interruptsSinceBoot = viCount;
                    // Accepting an interrupt while the address is Any adopts its source as the
                    // controller.
                    _masterIP.Address = hostIP;
                    SignalInterruptOccurred();
                }
            }
        }

        static void hwVIMonitorExpiredCallback(object state)
        {
            if (state is HalEVLEDEX hal)
            {
                hal.hwVIMonitorExpired();
            }
        }

        /// <summary>
        /// Stops the watchdog and forgets the controller, so sends are skipped. It also sets
        /// SimulatingInterrupt, which the next accepted real interrupt clears.
        /// </summary>
        void hwVIMonitorExpired()
        {
            _hwVIMonitorTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _masterIP.Address = IPAddress.Any;
            SimulatingInterrupt = true;
        }

        /// <summary>
        /// Perform actions on a vertical interrupt.
        /// </summary>
        /// <param name="viCount">vertical interrupt count</param>
        public override void VerticalInterruptProcessing(ulong viCount)
        {
            _backgroundLoader?.VerticalInterruptProcessing(viCount);
            base.VerticalInterruptProcessing(viCount);

            using (Profiler.BeginZone("Process EDID Changes"))
            {
                IDictionary<int, EdidData> edidsToWrite = null;
                // The queued dictionary is swapped for a new one under the lock. Packet writes
                // then run outside the lock while WriteEdid can keep queuing.
                lock (_edidLock)
                {
                    if (_activeEdidsToWriteToHardware?.Count > 0)
                    {
                        edidsToWrite = _activeEdidsToWriteToHardware;
                        _activeEdidsToWriteToHardware = new Dictionary<int, EdidData>();
                    }
                }
                if (edidsToWrite != null)
                {
                    WriteEdidsToHardware(edidsToWrite);
                }
            }

            // EVLEDEX HAL requires a OSD theme to create and fill to 
            // pass to controller
            // Note: Default null OsdTheme specified from Controller must be resolved before sending
            for (var i = 0; i < (_osdThemes?.Count ?? 0) && i < _sys.OsdThemes.Count; i++) _sys.OsdThemes[i].CopyTo(_osdThemes[i]);

            // The config map message goes out on every 30th interrupt: it is sent when SkipCount
            // is 0, and SkipCount then cycles 1, 2 ... 29, 0.
            _cfgUpdatesToSend.Clear();
            if (_cfgFactory.ConfigMapUpdateMessage != null)
            {
                if (_cfgFactory.ConfigMapUpdateMessage.SkipCount == 0)
                {
                    var cfgDataBuf = _cfgFactory.ConfigMapUpdateMessage.Buffer;
                    if (_masterIP.Address != IPAddress.Any)
                    {
                        _msgClient.Send(cfgDataBuf, _cfgFactory.ConfigMapUpdateMessage.Message.TotalSize, _masterIP);
                    }
                }
                _cfgFactory.ConfigMapUpdateMessage.SkipCount = (_cfgFactory.ConfigMapUpdateMessage.SkipCount + 1) % 30;
            }

            // Generate RTD Update Messages 'RTD0' - 'RTD9'
            for (var i = 0; i < _cfgFactory.RtdMessages.Count; i++)
            {
                // A changed message is sent this frame and leaves the stale list; an unchanged one
                // joins the stale list once, at its end.
                var msg = _cfgFactory.RtdMessages[i];
                if (msg != null)
                {
                    if (msg.Message.DataChanged)
                    {
                        _cfgUpdatesToSend.Add(msg);
                        _staleCfgUpdates.Remove(msg);
                    }
                    else if (!_staleCfgUpdates.Contains(msg))
                    {
                        _staleCfgUpdates.AddLast(msg);
                    }
                }
            }

            // Generate Config Update Messages 'CFG0' - 'CFG9'
            for (var i = 0; i < _cfgFactory.ConfigMessages.Count; i++)
            {
                // Config messages follow the same rule and share the stale list with the RTD
                // messages.
                var msg = _cfgFactory.ConfigMessages[i];
                if (msg != null)
                {
                    if (msg.Message.DataChanged)
                    {
                        _cfgUpdatesToSend.Add(msg);
                        _staleCfgUpdates.Remove(msg);
                    }
                    else if (!_staleCfgUpdates.Contains(msg))
                    {
                        _staleCfgUpdates.AddLast(msg);
                    }
                }
            }

            // Append any updated test config messages
            if (_testsLock.TryEnterReadLock(0))
            {
                try
                {
                    // Every test may append its own messages to this frame's list and returns a
                    // callback that runs once they are sent.
                    for (var i = 0; i < _tests.Count; i++)
                    {
                        m_onTestMessagesSent.Add(_tests[i].AppendMessage(_cfgUpdatesToSend));
                    }
                }
                finally
                {
                    _testsLock.ExitReadLock();
                }
            }

            Profiler.PlotData("Changed Messages", _cfgUpdatesToSend.Count);
            // With no changes, one stale message is resent and removed. Being unchanged, it
            // rejoins at the end next frame, giving a round-robin. Example: stale A, B, C sends A;
            // next frame the list is B, C, A and B is sent.
            if (_cfgUpdatesToSend.Count == 0 && _staleCfgUpdates.Count > 0)
            {
                _cfgUpdatesToSend.Add(_staleCfgUpdates.First());
                _staleCfgUpdates.RemoveFirst();
            }

            // Send VI message as config message
            var lastUpdateIndex = _cfgUpdatesToSend.Count - 1;
            // The first and last flags bracket this frame's burst. Only the last message carries
            // the config-dump request, and only when the Frame source was asked for. Each message
            // is stamped with the interrupt count.
            for (var i = 0; i < _cfgUpdatesToSend.Count; i++)
            {
                var cfgMsgHolder = _cfgUpdatesToSend[i];
                cfgMsgHolder.Message.FirstUpdateForFrame = i == 0;
                cfgMsgHolder.Message.LastUpdateForFrame = i == lastUpdateIndex;
                if (i == lastUpdateIndex)
                cfgMsgHolder.Message.ReturnConfigBufferContents = _pendingRequestConfigBufferContents && _requestConfigBufferSources.HasFlag(HardwareConfigDataSource.Frame);
                cfgMsgHolder.Message.ViCount = viCount;
                if (_masterIP.Address != IPAddress.Any)
                {
                    _msgClient.Send(cfgMsgHolder.Buffer, cfgMsgHolder.Message.TotalSize, _masterIP);
                }
                // Cleared even when no controller is known and nothing was sent, so those changes
                // fall back to the stale round-robin.
                cfgMsgHolder.Message.DataChanged = false;
            }

            for (var i = 0; i < m_onTestMessagesSent.Count; i++)
            {
                m_onTestMessagesSent[i]();
            }
            m_onTestMessagesSent.Clear();

            // Update Pending Hardware Config RDD record
            if (_pendingRequestConfigBufferContents && _requestConfigBufferSources.HasFlag(HardwareConfigDataSource.HAL))
            {
                // Builds the HAL copy. First the map bytes are copied from the map message buffer
                // starting at offset 3. Then, for each packet, the payload after its first 8 bytes
                // goes to the offset of the map entry with the same type, node and port. Packets
                // with no matching entry are not copied. After an exception the buffer is still
                // published as far as it was filled.
                var updates = new List<MsgHolder<ConfigUpdateMessage>>(_cfgFactory.RtdMessages.Concat(_cfgFactory.ConfigMessages));
                var map = _cfgFactory.ConfigMapUpdateMessage.Message.Map;
                var size = (int)map.TotalSize;
                var configDataBuf = new byte[size];
                try
                {
                    Buffer.BlockCopy(_cfgFactory.ConfigMapUpdateMessage.Buffer, 3, configDataBuf, 0, map.MapSize);
                    for (var i = 0; i < updates.Count; i++)
                    {
                        var update = updates[i]?.Message;
                        if (update != null)
                        {
                            foreach (var packet in update.Packets)
                            {
                                for (var mi = 0; mi < map.Count; mi++)
                                {
                                    var entry = map[mi];
                                    if ((int)entry.Type == packet.ConfigType &&
                                        entry.NodeId == packet.FrameID &&
                                        entry.Index == packet.PortID)
                                    {
                                        packet.Raw.Slice(8).CopyTo(configDataBuf.AsSpan((int)entry.Offset));
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Log.Warn(ex, "Error writing HAL Hardware Config Data to byte array");
                }
                _latestHalHardwareConfigData = configDataBuf;
                Invoke_HardwareConfigDataRequestCompleted(HardwareConfigDataSource.HAL, _latestHalHardwareConfigData);
            }

            // A request lasts one frame and is cleared here, whatever sources it named.
            _pendingRequestConfigBufferContents = false;

            // Tests, conditional on status being obtained 
            if (_testsLock.TryEnterReadLock(0))
            {
                try
                {
                    for (var i = 0; i < _tests.Count; i++)
                    {
                        // Only active tests get per-frame processing.
                        if (_tests[i].Active && _tests[i] is TestEVLEDEX t) { t.VerticalInterruptProcessing(); }
                    }
                }
                finally
                {
                    _testsLock.ExitReadLock();
                }
            }
        }
        #endregion

        #region Request On-Demand Status Data

        #region Release HW Request Messages
        public override void RequestHardwareConfigData(HardwareConfigDataSource sources)
        {
            // Takes effect on the next interrupt; a second call before then replaces the sources.
            _requestConfigBufferSources = sources;
            _pendingRequestConfigBufferContents = true;
        }

        public virtual byte[] GetLatestHardwareConfigData(HardwareConfigDataSource source)
        {
            // Frame takes precedence when both flags are set.
            if (source.HasFlag(HardwareConfigDataSource.Frame)) return _latestFrameHardwareConfigData;
            else if (source.HasFlag(HardwareConfigDataSource.HAL)) return _latestHalHardwareConfigData;
            else return Array.Empty<byte>();
        }

        /// <summary>
        /// Trigger the HW to send back its latest status data.
        /// </summary>
        public override void RequestHardwareStatusData(int nodeId)
        {
            // Ignores node numbers with no discovered model. The send thread issues the request on
            // its next tick and clears the flag.
            if (HardwareModelFromDiscovery(nodeId).Model == HardwareModel.Unknown) return;
            _requestStatusBufferNodeId = nodeId;
            _pendingRequestStatusBufferContents = true;
        }

        /// <summary>
        /// Blocks up to 5 s for a completion whose source equals the requested value exactly, then
        /// writes the map as comma-separated text. The handler unsubscribes itself when it matches,
        /// and the stream stays open because the writer is created with leaveOpen set.
        /// </summary>
        public override bool RequestHardwareConfigCSV(HardwareConfigDataSource sources, Stream stream)
        {
            var lastSources = sources;
            var hal = this;
            var gotResult = new ManualResetEventSlim(false);
            var configData = Array.Empty<byte>();
            void onConfig(HardwareConfigDataSource source, byte[] data)
            {
                if (source != lastSources) return;
                hal.HardwareConfigDataRequestCompleted -= onConfig;
                configData = data;
                gotResult.Set();
            }

            HardwareConfigDataRequestCompleted += onConfig;
            RequestHardwareConfigData(lastSources);
            if (!gotResult.Wait(5000))
            {
                Log.Error($"{nameof(RequestHardwareConfigCSV)} Failed to retrieve data");
                return false;
            }

            var map = new ConfigMap(new MemoryBuffer(configData));
            if (map.Count == 0)
            {
                Log.Error($"{nameof(RequestHardwareConfigCSV)} Config map is empty");
                HardwareConfigDataRequestCompleted -= onConfig;
                return false;
            }
            using (var writer = new StreamWriter(stream, System.Text.Encoding.UTF8, 1024, true) { AutoFlush = true })
            {
                map.ExportToCSV(writer, ",");
            }
            return true;
        }
        /// <summary>
        /// Waits up to 5 s for the completion that HandleStatusDataRequestResponse raises for this
        /// node, then exports the declarations over the returned bytes. It returns false for an
        /// unknown node or a timeout.
        /// </summary>
        public override bool RequestHardwareStatusCSV(int nodeId, Stream stream)
        {
            var initialFrameId = nodeId;
            var hal = this;
            if (HardwareModelFromDiscovery(initialFrameId).Model == HardwareModel.Unknown) return false;
            var gotResult = new ManualResetEventSlim(false);
            var statusData = Array.Empty<byte>();
            void onStatus(int index, byte[] data)
            {
                if (index != initialFrameId) return;
                hal.HardwareStatusDataRequestCompleted -= onStatus;
                statusData = data;
                gotResult.Set();
            }

            HardwareStatusDataRequestCompleted += onStatus;
            RequestHardwareStatusData(initialFrameId);
            if (!gotResult.Wait(5000))
            {
                Log.Error($"{nameof(RequestHardwareStatusCSV)} Failed to retrieve data");
                HardwareStatusDataRequestCompleted -= onStatus;
                return false;
            }

            using (var writer = new StreamWriter(stream, System.Text.Encoding.UTF8, 1024, true) { AutoFlush = true })
            {
                return StatusDeclarations.ExportToCSV(new MemoryBuffer(statusData), writer, ",");
            }
        }
        #endregion

        #region Status Buffers

        /// <summary>
        /// Attempt to retrieve directly accessed status values on target (updated at the Vertical Interrupt Handle interval on the HAL),
        /// or off target status from the received status response messages from the HAL processing thread. For off target Calrevel, the results
        /// will only update on calls to the vertical interrupt handler and process status response threads, however.
        /// </summary>
        public bool TryGetStatus(byte onesBasedNodeIdx, StatusType statusType, ushort index, Span<uint> results)
        {
            // Returns false whenever status from hardware is turned off in the frame
            // configuration.
            if (!_sys.FrameConfiguration.ApplyStatusDataFromHardware)
            {
                return false;
            }
            else if (_onTarget && onesBasedNodeIdx < _onTargetStatusBuffers.Count)
            {
                // On target, reads go straight to the bus accessor. A node number past the
                // accessor list falls through to the cached path.
                var ret = _onTargetStatusBuffers[onesBasedNodeIdx].TryGet(statusType, index, results);
                // HashSet.Add returns true only the first time, so each failing combination warns
                // once.
                if (!ret && _statusWarnings.Add((onesBasedNodeIdx, statusType, index)))
                {
                    Log.Warn($"Failed to get {statusType} Status from Node {onesBasedNodeIdx}, index {index} directly");
                }
                return ret;
            }
            else
            {
                // Off target, only blocks registered through PollStatus or RequestStatus are
                // found. The zero timeout makes this return false, rather than wait, while a write
                // lock is held.
                if (_statusLock.TryEnterReadLock(0))
                {
                    try
                    {
                        if (_statusRetrieveLookup.TryGetValue((onesBasedNodeIdx, statusType, index), out var block))
                        {
                            block.CopyTo(results);
                            return true;
                        }
                    }
                    finally
                    {
                        _statusLock.ExitReadLock();
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Attempt to retrieve directly accessed status values on target (updated at the Vertical Interrupt Handle interval on the HAL),
        /// or off target status from the received status response messages from the HAL processing thread, but only if the data matches the 
        /// specified frameboundary or newer.
        /// </summary>
        public bool TryGetNewStatus(byte onesBasedNodeIdx, StatusType statusType, ushort index, DateTime newerThan, Span<uint> results)
        {
            if (!_sys.FrameConfiguration.ApplyStatusDataFromHardware)
            {
                return false;
            }
            else if (_onTarget)
            {
                // On target there are no timestamps, so this is a plain TryGetStatus.
                return TryGetStatus(onesBasedNodeIdx, statusType, index, results);
            }
            else
            {
                if (_statusLock.TryEnterReadLock(0))
                {
                    try
                    {
                        // The block's timestamp must be strictly later than newerThan. It advances
                        // only when a reply chunk matches its span exactly, and stays MinValue
                        // until then.
                        if (_statusRetrieveLookup.TryGetValue((onesBasedNodeIdx, statusType, index), out var block) &&
                            block.Timestamp > newerThan)
                        {
                            block.CopyTo(results);
                            return true;
                        }
                    }
                    finally
                    {
                        _statusLock.ExitReadLock();
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// If Calrevel is running off target, poll the HAL for Status response messages with bytes that contain the specified type, index and offset.
        /// </summary>
        /// <param name="requestee">Caller used to poll and detect if removed. If removed the status polling ceases</param>
        /// <param name="period">Period to poll. If equal to 0 then polling stops, but the HAL can return the status info if hw state changes on request</param>
        /// <param name="offset">Offset for the initial poll call</param>
        public void PollStatus(object requestee, byte onesBasedNodeIdx, StatusType statusType, ushort index, TimeSpan period, TimeSpan offset)
        {
            // Works off target only. The span comes from the model and revision learned from
            // status, so polling an Unknown node or an undeclared type logs an error and registers
            // nothing.
            if (_onTarget) return;

            var (model, rev) = _nodeHardwareModelsFromStatus[onesBasedNodeIdx];

            if (!StatusBlockLookup.TryGetValue((model, rev, statusType, index), out var slice))
            {
                Log.Error($"Failed to find status Model {model}v{rev} Type {statusType}[{index}] from Node {onesBasedNodeIdx}");
                return;
            }
            try
            {
                _statusLock.EnterWriteLock();
                // The first request for a key creates its block over the node's cached buffer and
                // registers it both for reads and for reply matching.
                if (!_statusRetrieveLookup.TryGetValue((onesBasedNodeIdx, statusType, index), out var block))
                {
                    block = new StatusBlock(onesBasedNodeIdx, statusType, index, slice, _cachedStatusDataBuffers[onesBasedNodeIdx]);
                    _statusRetrieveLookup[(onesBasedNodeIdx, statusType, index)] = block;
                    _statusUpdateLookup[(onesBasedNodeIdx, slice)] = block;
                }
                if (!_statusPolling.TryGetValue((onesBasedNodeIdx, slice), out var pollingList))
                {
                    pollingList = new List<StatusPoll>();
                    _statusPolling[(onesBasedNodeIdx, slice)] = pollingList;
                }
                var found = false;
                // Matching is by reference to the live requestee; a repeat call updates period and
                // next read instead of adding a second entry.
                for (var i = 0; i < pollingList.Count; i++)
                {
                    var s = pollingList[i];
                    if (s.Requestee.Target == requestee)
                    {
                        s.Period = period;
                        s.NextRead = DateTime.UtcNow + offset;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // The first read is due offset from now. After that, the send thread sets the
                    // next read to its tick time plus Period each time the poll fires.
                    pollingList.Add(new StatusPoll { Requestee = new WeakReference(requestee), Period = period, NextRead = DateTime.UtcNow + offset });
                }
            }
            finally
            {
                _statusLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// If Calrevel is running off target, request an update for the Status response messages with bytes that contain the specified type, index and offset
        /// but do not monitor the status afterwards automatically
        /// </summary>
        public void RequestStatus(byte onesBasedNodeIdx, StatusType statusType, ushort index)
        {
            // Works off target only. The upgradeable read lock allows the lookup and, only for a
            // new block, an upgrade to write. The early return on a missing declaration still
            // releases the lock through finally.
            if (_onTarget) return;
            BufferSpan slice;
            try
            {
                _statusLock.EnterUpgradeableReadLock();
                if (!_statusRetrieveLookup.TryGetValue((onesBasedNodeIdx, statusType, index), out var block))
                {
                    var (model, rev) = _nodeHardwareModelsFromStatus[onesBasedNodeIdx];
                    if (!StatusBlockLookup.TryGetValue((model, rev, statusType, index), out slice))
                    {
                        Log.Error($"Failed to find status Model {model}v{rev} Type {statusType}[{index}] from Node {onesBasedNodeIdx}");
                        return;
                    }
                    block = new StatusBlock(onesBasedNodeIdx, statusType, index, slice, _cachedStatusDataBuffers[onesBasedNodeIdx]);
                    try
                    {
                        _statusLock.EnterWriteLock();
                        _statusRetrieveLookup[(onesBasedNodeIdx, statusType, index)] = block;
                        _statusUpdateLookup[(onesBasedNodeIdx, slice)] = block;
                    }
                    finally
                    {
                        _statusLock.ExitWriteLock();
                    }
                }
                else
                {
                    slice = block.Slice;
                }
            }
            finally
            {
                _statusLock.ExitUpgradeableReadLock();
            }

            // An empty span is never requested. The request joins the pending list, goes out on
            // the next send tick and is not polled afterwards.
            if (slice.Length == 0) return;
            lock (_statusPendingRequests)
            {
                _statusPendingRequests.Add((onesBasedNodeIdx, slice));
            }
        }

        /// <summary>
        /// Completes a whole-node request only when this pass wrote exactly one span for the
        /// requested node, starting at 0 and at least the model's declared size. The size is looked
        /// up by discovery position. Example: with a declared size of 512, one chunk covering 0 to
        /// 600 completes; two chunks in the same pass do not.
        /// </summary>
        void HandleStatusDataRequestResponse(int nodeIndex, IReadOnlyList<BufferSpan> updated, byte[] data)
        {
            // Single frame index and only span updated is a full status block
            if (nodeIndex == _requestStatusBufferNodeId && updated.Count == 1)
            {
                var update = updated[0];
                if (StatusDeclarations.Sizes.TryGetValue(HardwareModelFromDiscovery(nodeIndex), out var size) && update.Offset == 0 && update.Length >= size)
                {
                    Invoke_HardwareStatusDataRequestCompleted(nodeIndex, data);
                }
            }
        }

        #region Thread Event Handlers
        /// <summary>
        /// Handler called on status request expire timer
        /// </summary>
        static void StatusReqExpiredCallback(object state)
        {
            // The timer callback only wakes the send thread; all the work happens there.
            if (state is HalEVLEDEX hal)
            {
                hal._sendStatusRequestsEvent.Set();
            }
        }

        public void StartupStatusRequestSendThread()
        {
            // Restarting stops any existing thread first, so only one send thread runs.
            if (_statusRequestSendThread != null) ShutdownStatusRequestSendThread();
            _sendingStatusRequests = true;
            _statusRequestSendThread = new Thread(GatherAndSendHardwareStatusRequestsThread);
            _statusRequestSendThread.Name = "HalEVLEDEX Status Request Thread";
            _statusRequestSendThread.IsBackground = true;
            _statusRequestSendThread.Priority = ThreadPriority.AboveNormal;
            _statusRequestSendThread.Start();
        }

        public void ShutdownStatusRequestSendThread()
        {
            // The flag is cleared before the event is set, so the thread sees it right after
            // waking. A thread still running after 10 s is aborted.
            _sendingStatusRequests = false;
            if (_statusRequestSendThread != null)
            {
                _sendStatusRequestsEvent?.Set();
                if (!_statusRequestSendThread.Join(10000))
                    _statusRequestSendThread.Abort();
                _statusRequestSendThread = null;
            }
        }

        /// <summary>
        /// One pass per wake. It gathers due polls and drops dead requestees, then merges them with
        /// one-time requests into one batched message. That message is sent with the periodic
        /// discovery request and any whole-node request, and empty polling lists are removed last.
        /// Errors are logged and the loop continues.
        /// </summary>
        protected void GatherAndSendHardwareStatusRequestsThread()
        {
            var toRemove = new List<(byte Node, BufferSpan Span)>();
            var pendingPolling = new HashSet<(int Node, BufferSpan Span)>();
            Log.Info("Starting HalEVLEDEX Status Request Thread");
            while (_sendingStatusRequests)
            {
                try
                {
                    _sendStatusRequestsEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error in GatherAndSendHardwareStatusRequests waiting for event.");
                    Thread.Sleep(1000);
                    continue;
                }
                if (!_sendingStatusRequests)
                {
                    break;
                }
                try
                {
                    var now = DateTime.UtcNow;
                    toRemove.Clear();
                    pendingPolling.Clear();
                    uint expectedTotalResponseSize = 0;
                    int numReqs = 0, dropped = 0;
                    // Gather up any polling status requests that are due and then advance the following read for open
                    // requestees and remove that are no longer alive.
                    try
                    {
                        _statusLock.EnterUpgradeableReadLock();
                        foreach (var (key, pollings) in _statusPolling)
                        {
                            // The index advances only when an entry is kept, because a removal
                            // shifts the next entry into place.
                            for (var i = 0; i < pollings.Count;)
                            {
                                var pollStatus = pollings[i];
                                // A collected requestee ends its polling; a span whose list
                                // becomes empty is removed after sending.
                                if (!pollStatus.Requestee.IsAlive)
                                {
                                    _statusLock.EnterWriteLock();
                                    pollings.Remove(pollStatus);
                                    _statusLock.ExitWriteLock();
                                }
                                else
                                {
                                    // pendingPolling is a set, so a span is added once even if
                                    // several requestees are due. The next read is scheduled from
                                    // now, not from the old due time.
                                    if (pollStatus.NextRead < now)
                                    {
                                        pendingPolling.Add((key.Node, key.Span));
                                        _statusLock.EnterWriteLock();
                                        pollStatus.NextRead = now + pollStatus.Period;
                                        _statusLock.ExitWriteLock();
                                    }
                                    ++i;
                                }
                            }
                            if (pollings.Count == 0)
                            {
                                toRemove.Add(key);
                            }
                        }
                    }
                    finally
                    {
                        _statusLock.ExitUpgradeableReadLock();
                    }

                    // Send the one time as well as polling requests
                    _hwStatusRequest.Message.Clear(false);
                    // Requests for nodes whose status model is Unknown are discarded. The pending
                    // list is cleared either way, so nothing carries over to the next tick.
                    lock (_statusPendingRequests)
                    {
                        _statusPendingRequests.AddRange(pendingPolling);
                        numReqs = _statusPendingRequests.Count;
                        for (var i = 0; i < numReqs; i++)
                        {
                            var (nodeId, span) = _statusPendingRequests[i];
                            if (HardwareModelFromStatus(nodeId) != HardwareModel.Unknown)
                            {
                                // Each chunk adds 5 bytes to the message, and a chunk that would
                                // overrun the buffer is counted as dropped instead. The expected
                                // reply grows by the span length plus 5 per chunk. Example: two
                                // 12-byte spans expect 34 bytes.
                                if (_hwStatusRequest.Message.TotalSize + 5 > _hwStatusRequest.Buffer.Length)
                                {
                                    ++dropped;
                                }
                                else
                                {
                                    _hwStatusRequest.Message.AddChunk((byte)nodeId, span.Offset, span.Length);
                                    expectedTotalResponseSize += span.Length + 5u;
                                }
                            }
                        }
                        _statusPendingRequests.Clear();
                    }
                    if (dropped != 0)
                    {
                        Log.Warn($"Too many pending Status request messages to send, over capacity by {dropped}");
                    }
                    // A large expected reply only logs a warning; the message is still sent.
                    if (expectedTotalResponseSize > 9632)
                    {
                        Log.Warn($"{nameof(StatusRequestMessage)} is requesting a large amount of data. Expected response message is {expectedTotalResponseSize} bytes.");
                    }
                    // With no controller known, nothing is sent. Cleared one-time requests are
                    // gone, rescheduled polls wait for their next due time, and empty lists stay
                    // until a later pass.
                    if (_masterIP.Address == IPAddress.Any)
                    {
                        continue;
                    }
                    _stsReqDestEP.Address = _masterIP.Address; // Update dest address for _stsRecSendClient
                    if (numReqs > 0)
                    {
                        _stsReqSendClient.Send(_hwStatusRequest.Buffer, _hwStatusRequest.Message.TotalSize, _stsReqDestEP);
                    }
                    // Resends the discovery request once more than a second has passed, so model
                    // headers stay current.
                    if (now - _discoveryRequestMsgLastSent > _discoveryRequestPeriod)
                    {
                        _stsReqSendClient.Send(_discoveryRequest.Buffer, _discoveryRequest.Message.TotalSize, _stsReqDestEP);
                        _discoveryRequestMsgLastSent = now;
                    }
                    // A whole-node request covers bytes 0 up to the declared size of the node's
                    // discovered model. If the model has no declared size, nothing is sent and the
                    // request is dropped.
                    if (_pendingRequestStatusBufferContents)
                    {
                        _pendingRequestStatusBufferContents = false;
                        _wholeNodeStatusRequest.Message.Clear(false);
                        if (StatusDeclarations.Sizes.TryGetValue(HardwareModelFromDiscovery(_requestStatusBufferNodeId), out var size))
                        {
                            _wholeNodeStatusRequest.Message.AddChunk((byte)_requestStatusBufferNodeId, 0, (ushort)size);
                            _stsReqSendClient.Send(_wholeNodeStatusRequest.Buffer, _wholeNodeStatusRequest.Message.TotalSize, _stsReqDestEP);
                        }
                    }
                    try
                    {
                        _statusLock.EnterWriteLock();
                        for (var i = 0; i < toRemove.Count; i++)
                        {
                            _statusPolling.Remove(toRemove[i]);
                        }
                    }
                    finally
                    {
                        _statusLock.ExitWriteLock();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error during GatherAndSendHardwareStatusRequests.");
                }
            }
            Log.Info("Exiting HalEVLEDEX Status Request Thread");
        }
        #endregion
        #endregion
        #endregion
        #region Receiving Messages

        #region Receive UDP Messages
        /// <summary>
        /// Each datagram on the dump port replaces the Frame config copy and raises completion for
        /// the Frame source. Receiving continues after a failed parse.
        /// </summary>
        void receiveCfgDumpMsg(IAsyncResult ar)
        {
            if (!IsRunning) return;
            try
            {
                var recMsgBuf = _cfgDumpRxClient.EndReceive(ar, ref _cfgDumpRxRemoteEP);
                _latestFrameHardwareConfigData = recMsgBuf;
                Invoke_HardwareConfigDataRequestCompleted(HardwareConfigDataSource.Frame, _latestFrameHardwareConfigData);
            }
            catch (ObjectDisposedException) { return; }
            catch (Exception ex)
            {
                Log.Warn(ex, $"Error parsing received Frame Hardware Config Data");
            }
            // A receive that completed synchronously is rearmed by the loop that started it, so
            // only an asynchronous completion enters this loop. The loop calls BeginReceive until
            // a call stays pending, retrying each second after errors, which avoids deep
            // recursion.
            if (!ar.CompletedSynchronously)
            {
                IAsyncResult rearmResult = null;
                while (true)
                {
                    try
                    {
                        rearmResult = _cfgDumpRxClient.BeginReceive(_cfgDumpRxCallback, null);
                    }
                    catch (ObjectDisposedException) { return; /* shutting down */ }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, $"Error starting BeginReceive on {nameof(_cfgDumpRxClient)}");
                        Thread.Sleep(1000);
                    }
                    if (rearmResult != null && !rearmResult.CompletedSynchronously)
                    {
                        break;
                    }
                }
            }
        }
        #endregion

        #region Process HW Responses

        /// <summary>
        /// Does no parsing: it queues the datagram and wakes the processing thread, which keeps the
        /// socket callback short.
        /// </summary>
        void ReceiveStsResponseMsg(IAsyncResult ar)
        {
            if (!IsRunning) return;
            try
            {
                var frameResponseData = _statusRxClient.EndReceive(ar, ref _statusRxRemoteEP);
                _statusResponseMsgQueue.Enqueue(frameResponseData);
                _statusUpdateEvent.Set();
            }
            catch (ObjectDisposedException) { return; /* shutting down */ }
            catch (Exception ex)
            {
                Log.Warn(ex, $"Error processing {nameof(StatusResponseMessage)}");
            }
            // A result not reported as complete ends the receive chain with a log entry.
            if (!ar.IsCompleted)
            {
                Log.Info($"Stopping {nameof(HalEVLEDEX)} {nameof(StatusResponseMessage)} receiving");
            }
            else if (!ar.CompletedSynchronously)
            {
                IAsyncResult rearmResult = null;
                while (true)
                {
                    try
                    {
                        rearmResult = _statusRxClient.BeginReceive(_statusRxCallback, null);
                    }
                    catch (ObjectDisposedException) { return; /* shutting down */ }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, $"Error starting BeginReceive on {nameof(_statusRxClient)}");
                        Thread.Sleep(1000);
                    }
                    if (rearmResult != null && !rearmResult.CompletedSynchronously)
                    {
                        break;
                    }
                }
            }
        }
        public void StartupProcessStatusUpdatesThread()
        {
            if (_processStatusUpdatesThread != null) ShutdownProcessStatusUpdatesThread();
            _processingStatusUpdates = true;
            _processStatusUpdatesThread = new Thread(ProcessStatusUpdatesThread);
            _processStatusUpdatesThread.Name = "HalEVLEDEX Status Update Process Thread";
            _processStatusUpdatesThread.IsBackground = true;
            _processStatusUpdatesThread.Priority = ThreadPriority.Normal;
            _processStatusUpdatesThread.Start();
        }

        public void ShutdownProcessStatusUpdatesThread()
        {
            _processingStatusUpdates = false;
            if (_processStatusUpdatesThread != null)
            {
                _statusUpdateEvent?.Set();
                if (!_processStatusUpdatesThread.Join(10000))
                    _processStatusUpdatesThread.Abort();
                _processStatusUpdatesThread = null;
            }
        }
        protected void ProcessStatusUpdatesThread()
        {
            Log.Info("Starting HalEVLEDEX Status Update Process Thread");

            // Replies left over from an earlier run are discarded before the loop starts.
            while (_statusResponseMsgQueue.TryDequeue(out _)) { } // drain queue

            while (_processingStatusUpdates)
            {
                try
                {
                    _statusUpdateEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, $"Error in {nameof(ProcessStatusUpdatesThread)} waiting for event.");
                    Thread.Sleep(1000);
                    continue;
                }
                if (!_processingStatusUpdates)
                {
                    break;
                }
                try
                {
                    // Spans are rebuilt on each pass, so the update event reports only chunks from
                    // this pass.
                    foreach (var update in _statusDataUpdatedSpans) { update.Clear(); }
                    while (!_statusResponseMsgQueue.IsEmpty)
                    {
                        if (_statusResponseMsgQueue.TryDequeue(out var data))
                        {
                            var statusResponseMessage = new StatusResponseMessage(data.AsMemory(), false);
                            // Only major version 1 is accepted; any other message is skipped
                            // whole.
                            if (statusResponseMessage.VersionMajor != 1)
                            {
                                Log.Warn($"Received {nameof(StatusResponseMessage)} with {nameof(statusResponseMessage.VersionMajor)} {statusResponseMessage.VersionMajor} is not supported CurrentMajorVersion 1. Ignoring.");
                                continue;
                            }
                            foreach (var chunk in statusResponseMessage.Chunks)
                            {
                                // A chunk is dropped without logging when its node number is past
                                // the 17 buffers, its range passes the buffer end, or its declared
                                // length differs from its data length. Example: offset 16380 with
                                // length 8 exceeds a 16384-byte buffer.
                                if (chunk.NodeIdx >= _cachedStatusDataBuffers.Count)
                                {
                                    continue; // Not worth logging since sender of status request checks if model matches hal expected model
                                }
                                var outbuffer = _cachedStatusDataBuffers[chunk.NodeIdx];
                                if (chunk.Offset + chunk.Length > outbuffer.Length)
                                {
                                    continue;
                                }
                                if (chunk.Length != chunk.Data.Length)
                                {
                                    continue;
                                }
                                // Bytes are copied before the timestamp is set, and only a read
                                // lock is taken. The timestamp lookup needs the chunk's exact
                                // offset and length.
                                chunk.Data.CopyTo(outbuffer.AsSpan(chunk.Offset, chunk.Length));
                                try
                                {
                                    _statusLock.EnterReadLock();
                                    if (_statusUpdateLookup.TryGetValue((chunk.NodeIdx, new BufferSpan { Offset = chunk.Offset, Length = chunk.Length }), out var block))
                                    {
                                        block.Timestamp = DateTime.UtcNow;
                                    }
                                }
                                finally
                                {
                                    _statusLock.ExitReadLock();
                                }

                                var spans = _statusDataUpdatedSpans[chunk.NodeIdx];
                                spans.Add(new BufferSpan { Offset = chunk.Offset, Length = chunk.Length });
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Raise updated event as necessary to external monitors
                    for (var nodeIndex = 0; nodeIndex < _statusDataUpdatedSpans.Count; nodeIndex++)
                    {
                        // Raises one event per node that received data in this pass. Handlers run
                        // on this thread, so they delay the next pass.
                        var updatedSpans = _statusDataUpdatedSpans[nodeIndex];
                        if (updatedSpans.Count > 0)
                        {
                            HardwareStatusPartialDataUpdated?.Invoke(nodeIndex, updatedSpans, _cachedStatusDataBuffers[nodeIndex]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error during ProcessStatusUpdatedThread.");
                }
            }
            Log.Info("Exiting HalEVLEDEX Status Update Process Thread");
        }

        public void StartupMonitorChangesFromStatusThread()
        {
            if (_monitorChangesFromStatusThread != null) ShutdownMonitorChangesFromStatusThread();
            _monitorChangesFromStatus = true;
            _monitorChangesFromStatusThread = new Thread(MonitorChangesFromStatusThread);
            _monitorChangesFromStatusThread.Name = "HalEVLEDEX Status Update Process Thread";
            _monitorChangesFromStatusThread.IsBackground = true;
            _monitorChangesFromStatusThread.Priority = ThreadPriority.Normal;
            _monitorChangesFromStatusThread.Start();
        }

        public void ShutdownMonitorChangesFromStatusThread()
        {
            _monitorChangesFromStatus = false;
            if (_monitorChangesFromStatusThread != null)
            {
                _statusUpdateEvent?.Set();
                if (!_monitorChangesFromStatusThread.Join(10000))
                    _monitorChangesFromStatusThread.Abort();
                _monitorChangesFromStatusThread = null;
            }
        }
        protected void MonitorChangesFromStatusThread()
        {
            Log.Info("Starting HalEVLEDEX Monitor Changes From Status Thread");

            while (_monitorChangesFromStatus)
            {
                try
                {
                    // Wakes on ChangeFromStatus or every 500 ms, so inputs are checked at least
                    // that often and a cleared run flag ends the loop within about 500 ms.
                    ChangeFromStatus.WaitOne(500);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, $"Error in {nameof(MonitorChangesFromStatusThread)} waiting for event.");
                    Thread.Sleep(1000);
                    continue;
                }
                if (!_monitorChangesFromStatus)
                {
                    break;
                }
                try
                {
                    foreach (var input in _inputs)
                    {
                        if (input is InputEVLEDEX inputEVLEDEX)
                        {
                            // Only inputs of this HAL's input type are checked; any other input is
                            // skipped.
                            inputEVLEDEX.CheckConfigChangedFromStatus();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, $"Error during {nameof(MonitorChangesFromStatusThread)}.");
                }
            }
            Log.Info("Exiting HalEVLEDEX Monitor Changes From Status Thread");
        }
        #endregion

        #endregion

        #region Tests

        /// <summary>
        /// For each discovered node, adds one output loopback test per pair of OutputPort and
        /// Hdmi20Tx entries, up to the smaller count, plus one KVM test and one bus test. A single
        /// frame-buffer test over all frames comes last. Example: 2 OutputPort and 1 Hdmi20Tx
        /// entries give 1 loopback test. Node ids are list positions, and tests are appended to the
        /// existing list.
        /// </summary>
        internal override void AllocateTests()
        {
            try
            {
                _testsLock.EnterWriteLock();
                for (var i = 0; i < _nodeDiscovery.Count; i++)
                {
                    var node = _nodeDiscovery[i];
                    var outputCfgNames = node.Where(d => d.Type == LogicalType.OutputPort).ToList();
                    var outputRtdNames = node.Where(d => d.Type == LogicalType.Hdmi20Tx).ToList();
                    for (var j = 0; j < Math.Min(outputCfgNames.Count, outputRtdNames.Count); j++)
                    {
                        _tests.Add(new OutputLoopBackTestEVLEDEX(_sys, i, j));
                    }
                    _tests.Add(new KvmLoopBackTestEVLEDEX(_sys, i));
                    _tests.Add(new BusTestEVLEDEX(_sys, i));
                }
                _tests.Add(new FrameBufferLoopbackTestEVLEDEX(_sys, _frames));
            }
            finally
            {
                _testsLock.ExitWriteLock();
            }
        }

        internal override IReadOnlyList<TestBase> Tests => _tests;

        internal override void DestroyTests()
        {
            try
            {
                _testsLock.EnterWriteLock();
                _tests.Clear();
            }
            finally
            {
                _testsLock.ExitWriteLock();
            }
        }
        #endregion

        #region Windowing

        /// <summary>
        /// Validate frame configurations according to what is listed in the FrameConfigs dictionary
        /// </summary>
        public override void ValidateFrameConfigs()
        {
            // Makes frameConfigs match the live frames: missing ids are added from each frame's
            // config and ids with no frame are removed, before the base check runs.
            foreach (var frame in _frames)
            {
                if (!frameConfigs.ContainsID(frame.FrameID))
                    frameConfigs.Add(frame.FrameConfig);
            }
            var toRemove = frameConfigs.Keys.Except(_frames.Select(f => f.FrameID)).ToList();
            toRemove.ForEach(i => frameConfigs.Remove(i));
            base.ValidateFrameConfigs();
        }
        #endregion

        #region Edids

        #region Static / Shared Edids
        /// <summary>
        /// Maps a slot number (0 to 15) to the stored EDID copy.
        /// </summary>
        SortedList<int, EdidData> _activeEdidsByInputIndex = new SortedList<int, EdidData>();
        /// <summary>
        /// Maps an EDID ID to its slot. It is sorted by ID, which sets the eviction order in
        /// FindInactiveEdidIndex.
        /// </summary>
        SortedList<int, int> _activeEdidInputIndexessByEdidID = new SortedList<int, int>();
        readonly object _edidLock = new object();
        /// <summary>
        /// Slots waiting to be copied into config packets on the next interrupt.
        /// </summary>
        Dictionary<int, EdidData> _activeEdidsToWriteToHardware = new Dictionary<int, EdidData>();

        /// <summary>
        /// Searches the slots one by one for a matching EDID ID; a null EDID or ID -1 gives -1.
        /// </summary>
        internal int IndexOfActiveEdid(EdidData edid)
        {
            if (edid is null || edid.Id == -1)
                return -1;

            lock (_edidLock)
            {
                foreach (var activeEdid in _activeEdidsByInputIndex)
                {
                    var existingEdid = activeEdid.Value;
                    if (existingEdid is not null)
                    {
                        if (existingEdid.Id == edid.Id) { return activeEdid.Key; }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Stores and queues a clone of the EDID. A known ID keeps its slot and a new one takes the
        /// first free slot. When that slot would be 16 or more, the slot of the lowest-ID EDID that
        /// no input uses and that is not 0 or 1 is reused. If no such slot exists, the result is
        /// MaxUserEdidsReached.
        /// </summary>
        internal SetEdidResult WriteEdid(EdidData edid)
        {
            if (edid is null)
            {
                TraceQueue.Warn(this, "Tried to write a null EDID");
                return SetEdidResult.InvalidEdidData;
            }
            if (edid.Id == -1)
            {
                TraceQueue.Warn(this, "Tried to write an EDID with an invalid ID");
                return SetEdidResult.MissingId;
            }
            var cachedIndex = IndexOfActiveEdid(edid);
            var serializedEdid = edid.Clone();
            lock (_edidLock)
            {
                if (cachedIndex == -1)
                {
                    cachedIndex = _activeEdidsByInputIndex.GetFreeID(-1, FindFreeIDMode.FirstAvailable);
                    if (cachedIndex >= MaxSupportedEdids)
                    {
                        cachedIndex = FindInactiveEdidIndex();
                        if (cachedIndex == -1)
                        {
                            TraceQueue.Warn(this, "Failed to allocate a new slot for EDID with ID {0}, max supported EDIDs is {1}", edid.Id, MaxSupportedEdids);
                            return SetEdidResult.MaxUserEdidsReached;
                        }
                        // The evicted EDID's ID mapping is removed, so it no longer points at the
                        // reused slot.
                        _activeEdidInputIndexessByEdidID.RemoveAt(_activeEdidInputIndexessByEdidID.IndexOfValue(cachedIndex));
                    }
                }
                _activeEdidsByInputIndex[cachedIndex] = serializedEdid;
                _activeEdidInputIndexessByEdidID[edid.Id] = cachedIndex;
                // If the slot is already queued, the queued entry is replaced. A second write to the
                // same slot before the next vertical interrupt replaces the data sent.
                _activeEdidsToWriteToHardware[cachedIndex] = serializedEdid;
            }
            return SetEdidResult.Success;
        }

        /// <summary>
        /// Find the first EDID index (from sorted list by ID) that isn't used by input EDIDs. That slot will be replaced
        /// by the new EDID.  First call will find index 0, then index 1.
        /// </summary>
        /// <returns>-1 if a slot not used by inputs and available was not found from 0 to 15 (for max EDIDs)</returns>
        private int FindInactiveEdidIndex()
        {
            // EDIDS 1 and 0 are special pass through and block EDIDs, but will never be set because all inputs
            // set a EDID even if it is null. Null input EDIDs assign one of the two special EDIDs to the input.
            var edidsInUse = new HashSet<int>(Inputs.Select(i => i.Edid?.Id ?? -1).Concat(new [] { 1, 0 }).Where(id => id != -1));
            // Walks EDID IDs in ascending order and returns the slot of the first ID that no input
            // uses and that is not 0 or 1. Example: with slots for IDs 0, 1, 5 and 9 and an input
            // using 5, the slot of ID 9 is returned.
            lock (_edidLock)
            {
                foreach (var edid in _activeEdidInputIndexessByEdidID)
                {
                    if (!edidsInUse.Contains(edid.Key))
                        return edid.Value;
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes an item if it exists
        /// </summary>
        public virtual void RemoveEdid(int edidId)
        {
            // Frees the slot and cancels any write still queued for it; an unknown ID does
            // nothing.
            lock (_edidLock)
            {
                if (
                    _activeEdidInputIndexessByEdidID.TryGetValue(edidId, out var cachedIndex))
                {
                    _activeEdidInputIndexessByEdidID.Remove(edidId);
                    _activeEdidsByInputIndex.Remove(cachedIndex);
                    if (_activeEdidsToWriteToHardware.ContainsKey(cachedIndex))
                        _activeEdidsToWriteToHardware.Remove(cachedIndex);
                }
            }
        }

        void WriteEdidsToHardware(IDictionary<int, EdidData> edids)
        {
            // Writes each slot's EDID into the global EDID config packet with that slot number.
            // The packet gets 128 little-endian 16-bit words from the first 256 raw bytes, with
            // zeros past the end of shorter data. Example: a 128-byte EDID fills words 0 to 63 and
            // zeroes words 64 to 127. A slot with no packet is skipped.
            if (
                edids?.Count == 0) return;
            foreach (var edid in edids)
            {
                byte index = (byte)edid.Key;
                var data = edid.Value;

                var cfg = ConfigFactory.GetGlobalConfig(ConfigType.Edid, index);
                if (cfg != null)
                {
                    cfg.DataChanged = false;
                    var raw = data.Raw;
                    for (var i = 0; i < 128; i++)
                    {
                        var byte_i = i * 2;
                        if (byte_i < raw.Length)
                        {
                            cfg[i] = BinaryPrimitives.ReadUInt16LittleEndian(raw.AsSpan(byte_i, 2));
                        }
                        else
                        {
                            cfg[i] = 0;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
