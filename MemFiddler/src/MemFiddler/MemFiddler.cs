/*
 * Runs a per-frame loop that turns configuration messages from UDP and MQTT into the contents of
 * memory-mapped DMA buffers read by hardware, and answers status requests from buffers the
 * hardware writes. A receive thread checks UDP datagrams, queues config and map updates for the
 * vertical-interrupt handler, and queues status requests for a status thread; MQTT callbacks queue
 * the same message kinds from a second source and pass command messages to a protobuf handler. On
 * each vertical interrupt the handler copies the buffer the hardware last read into the write
 * buffer, applies the queued updates, then swaps the two buffers and points the transmit DMA at
 * the finished one. A timing ring filled on each interrupt is packed and published by a third
 * thread along with the counters, and off-target a fourth thread copies buffers to imitate the
 * receive DMA. Startup must run before interrupts arrive, and Shutdown stops the sources before it
 * joins the threads and disconnects MQTT.
 */
using Mono.Unix;
using Mono.Unix.Native;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO.MemoryMappedFiles;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.Network;
using FENVAVEL.Logging;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Tracy;
using static FENVAVEL.Echo.Common.Constants;
using ExtractFromXSA = FENVAVEL.Echo.Hardware.ExtractFromXSA;

namespace MemFiddler
{
    class MemFiddler
    {
        /// <summary>
        /// One static trace queue shared by every instance, so all log lines carry the same
        /// "MemFiddler" tag.
        /// </summary>
        private static TraceQueue Log = new TraceQueue("MemFiddler");

        // Message protocol
        private ProtoMsgHandler _protoMsgHandler;

        //MQTT
        private MqttClient _mqttClient;
        /// <summary>
        /// Messages on this topic are answered on responseMemTopic; client_MqttMsgReceived does the
        /// pairing.
        /// </summary>
        private const string subscribedMemMsgTopic = "terra/memPacket";
        private const string subscribedPageMsgTopic = "terra/pagePacket";
        /// <summary>
        /// The "+" wildcard matches one topic level, so every fiddler id is covered by one
        /// subscription; the matched id is copied into responseMultiMemTopic.
        /// </summary>
        private const string subscribedMultiMemMsgTopic = "echo/fiddler/+/memPacket";
        private const string responseMemTopic = "terra/memPacketResponse";
        private const string responsePageTopic = "terra/pagePacketResponse";
        /// <summary>
        /// The {0} slot is filled with the third topic level of the incoming request, so the reply
        /// goes back under the same id.
        /// </summary>
        private const string responseMultiMemTopic = "echo/fiddler/{0}/memPacketResponse";
        /// <summary>
        /// Subscribed as one batch on every connect and unsubscribed as one batch in Shutdown; each
        /// entry gets QoS at-least-once.
        /// </summary>
        private readonly string[] msgSubscriptions = new string[]
        {
            subscribedMemMsgTopic,
            subscribedPageMsgTopic,
            subscribedMultiMemMsgTopic,
            "compositor/config/updateMap",
            "compositor/config/refresh_rate",
            "compositor/config/updateMsg",
        };
        /// <summary>
        /// Published as the control_mode payload when the active message source changes, so it is
        /// encoded once instead of once per change.
        /// </summary>
        private static readonly byte[] CalrevelString = Encoding.UTF8.GetBytes("Calrevel");
        private static readonly byte[] FiddlerString = Encoding.UTF8.GetBytes("LogicalFiddler");

        // Vertical blanking interval signal
        private IVerticalInterruptSource _viSource;
        private VerticalIntervalBroadcaster _viBroadcaster;
        /// <summary>
        /// Set to false for good once a loopback UDP message shows up on the embedded platform;
        /// Startup turns it back on.
        /// </summary>
        private bool _broadcastVIEnabled = true;
        private UdpClient _statusSendUdpClient;
        private ExtractFromXSA _xsa;
        /// <summary>
        /// Reset on every vertical interrupt, so it only fires, and logs, after _viTimeoutMs passes
        /// with no interrupt.
        /// </summary>
        private Timer _viBrokenTimer;
        private const int _viTimeoutMs = 5000; // 5 seconds
        /// <summary>
        /// Node IDs above 1 make this a slave. A slave still reads UDP but drops the messages and
        /// keeps transmit DMA off.
        /// </summary>
        private bool _isSlaveNode = true;
        /// <summary>
        /// Only ever moves upward at runtime, so a later lower hardware ID is logged and ignored.
        /// </summary>
        private uint _trackingNodeId;
        /// <summary>
        /// Holds the hardware ID from the previous interrupt, so a change is logged once and not on
        /// every frame.
        /// </summary>
        private uint _lastReadNodeId;
        private const float VI_PROC_PERIOD_MIN_MS = 15f; // 66.666Hz max frame rate at lowest proc time for the system
        private ulong _currentViCount;
        private long _currentViTick;
        /// <summary>
        /// Reused for every VI broadcast: holds the 64-bit interrupt count in little-endian form.
        /// </summary>
        private readonly byte[] _viTxBuffer = new byte[8];

        // Live statistics
        private (string,ulong)[] _counters =
        [
            ("echo/fiddler/counters/missedVi",0ul),
            ("echo/fiddler/counters/mapUpdateMsg",0ul),
            ("echo/fiddler/counters/configUpdateMsg",0ul),
            ("echo/fiddler/counters/statusRequestMsg",0ul),
            ("echo/fiddler/counters/configBufferFlip",0ul),
            ("echo/fiddler/counters/1stCfgUpdateFlagMissing",0ul),
            ("echo/fiddler/counters/ignoreOldMessage",0ul),
            ("echo/fiddler/counters/peekOnNonEmptyQueueFail",0ul),
            ("echo/fiddler/counters/unknownPacketType",0ul),
            ("echo/fiddler/counters/packetBuffersSizeMismatch",0ul),
            ("echo/fiddler/counters/packetWriteFails",0ul),
            ("echo/fiddler/counters/packetNotInMap",0ul),
        ];
        /// <summary>
        /// Each constant is an index into _counters and must match the position of its topic in
        /// that array.
        /// </summary>
        private const ushort ViMissedCount = 0;
        private const ushort MapUpdateMessageProcCount = 1;
        private const ushort ConfigUpdateMessageProcCount = 2;
        private const ushort StatusRequestMessageProcCount = 3;
        private const ushort ConfigBufferFlipCount = 4;
        private const ushort FirstCfgUpdateMissingFirstFlagCount = 5;
        private const ushort IgnoreMessageOlderThanPreviousVICount = 6;
        private const ushort PeekOnNonEmptyQueueFailCount = 7;
        private const ushort UnknownPacketTypeCount = 8;
        private const ushort PacketBufferSizeMismatchCount = 9;
        private const ushort PacketWriteFailCount = 10;
        private const ushort PacketNotInCfgMapCount = 11;

        //MMAP buffers
        //MMAP file
        private readonly MemoryMappedFile _mmapFileDevMem;
        /// <summary>
        /// Stays -1 off-target; only the embedded branch opens /dev/mem through a raw syscall for
        /// the POSIX mappings.
        /// </summary>
        private int _mmapDevMemFd = -1;
        private readonly MemoryMappedViewAccessor _mmapViewTxConfigStatus0;
        private readonly MemoryMappedViewAccessor _mmapViewTxConfigStatus1;
        /// <summary>
        /// On the embedded platform the same physical regions are mapped twice, as view accessors
        /// and as raw pointers; the raw pointers back DmaBufferPosixRaw.
        /// </summary>
        private nint _mmapRawViewTxConfigStatus0 = 0;
        private nint _mmapRawViewTxConfigStatus1 = 0;
        private readonly MemoryMappedViewAccessor _mmapViewRxConfigStatus0;
        private readonly MemoryMappedViewAccessor _mmapViewRxConfigStatus1;
        private readonly MemoryMappedViewAccessor _mmapViewRxConfigStatus2;
        private readonly MemoryMappedViewAccessor _mmapViewRxConfigStatus3;
        private nint _mmapRawViewRxConfigStatus0 = 0;
        private nint _mmapRawViewRxConfigStatus1 = 0;
        private nint _mmapRawViewRxConfigStatus2 = 0;
        private nint _mmapRawViewRxConfigStatus3 = 0;
        //DMA
        ////Tx DMA
        private readonly MemoryMappedViewAccessor _mmapViewTxDma;
        /// <summary>
        /// Register byte offsets inside the 0x100-byte window mapped over the transmit DMA module.
        /// </summary>
        private const int TX_DMA_STATUS_OFFSET = 0x00C;
        private const int TX_DMA_CONFIG_EN_OFFSET = 0x010;
        private const int TX_DMA_DDR_READ_START_OFFSET = 0x014;
        private const int TX_DMA_DDR_READ_LENGTH_OFFSET = 0x018;
        private const int TX_DMA_CONTENT_ID_OFFSET = 0x01C;
        private const int TX_DMA_MIN_PACE_COUNT = 0x020;
        private const int TX_DMA_HORZ_BEAT_START_OFFSET = 0x024;
        private const int TX_DMA_HORZ_BURST_LEN_OFFSET = 0x028;
        private const int TX_DMA_VERT_LINE_START_OFFSET = 0x02C;
        private const int TX_DMA_SYNC_OFFSET = 0x07C;

        private const int TX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES = 8;
        ////Rx DMA
        private readonly MemoryMappedViewAccessor _mmapViewRxDma;
        private const int RX_DMA_STATUS_OFFSET = 0x00C;
        private const int RX_DMA_CONFIG_EN_OFFSET = 0x010;
        private const int RX_DMA_PAGE0_START_ADDR_OFFSET = 0x014;
        private const int RX_DMA_PAGE1_START_ADDR_OFFSET = 0x018;
        private const int RX_DMA_PAGE2_START_ADDR_OFFSET = 0x01C;
        private const int RX_DMA_PAGE3_START_ADDR_OFFSET = 0x020;
        private const int RX_DMA_TOTAL_PBUS_BEATS_OFFSET = 0x024;
        private const int RX_DMA_CONTENT_IDS_OFFSET = 0x028;
        private const int RX_DMA_HORZ_BEAT_START_OFFSET = 0x02C;
        private const int RX_DMA_HORZ_BURST_LEN_OFFSET = 0x030;
        private const int RX_DMA_VERT_LINE_START_OFFSET = 0x034;
        private const int RX_DMA_SYNC_OFFSET = 0x07C;

        private const int RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES = 64;
        ////Stream Generate Top Accessor
        private readonly MemoryMappedViewAccessor _mmapViewStreamGenerator;
        private const int NODE_ID_OFFSET = 0x010;
        private const int UPSTREAM_NODE_DETECT_OFFSET = 0x014;
        
        /// <summary>
        /// Placeholder backing for _configUpdateMsg, so the reader never keeps a pooled array that
        /// has already been returned.
        /// </summary>
        private byte[] _dummyMessageBuf = new byte[128];

        /// <summary>
        /// Maps a packed key (config type | id&lt;&lt;16 | index&lt;&lt;24) to an entry index in
        /// the current map. It is cleared and rebuilt on every map update so indices never point
        /// into an old map.
        /// </summary>
        private Dictionary<ulong, int> _configMapCache = new Dictionary<ulong, int>(256);

        // Receive thread for EndPoints
        private int MaxUDPSize = 65536;//65507 bytes max UDP Payload length
        private Thread _allUdpMsgReceiveThread;
        private Socket _allUdpMsgReceiveSocket;
        /// <summary>
        /// All three UDP message kinds arrive on this single socket, bound to every local
        /// interface.
        /// </summary>
        private readonly IPEndPoint _allUdpMsgReceiveEndpoint = new IPEndPoint(IPAddress.Any, 55565);
        private IPAddress _allUdpMsgRemoteIpAddress = IPAddress.Any;
        private volatile bool _allUdpMsgReceiveThreadRun = true;
        /// <summary>
        /// Filled by the UDP thread and drained by the status thread. Each entry owns a pooled
        /// array that the consumer must return.
        /// </summary>
        private readonly ConcurrentQueue<(byte[] buf, int size, IPAddress sourceIp)> _statusRequestQueue = new ConcurrentQueue<(byte[], int, IPAddress)>();
        /// <summary>
        /// Filled by the UDP thread and the MQTT callback and drained only in onVerticalInterrupt.
        /// Calrevel entries hold pooled arrays, while LogicalFiddler entries hold the MQTT payload
        /// array itself.
        /// </summary>
        private readonly ConcurrentQueue<(MessageSource msgSource, byte[] buf, int size)> _messageQueue = new ConcurrentQueue<(MessageSource msgSource, byte[] buf, int size)>();

        // Receive and processing for Map Update message
        private byte[] _mapUpdateBuf;
        private MessageSource _mapMessageSource;
        private MapUpdateMessage _mapUpdateMsg;

        // Receive and processing for Config Update message
        private ConfigUpdateMessage _configUpdateMsg;
        private const int CONFIG_MAP_OFFSET = 0;//0- DMA Buffer offset
        /// <summary>
        /// Ping-pong pair: the CPU writes the entry at _configDmaBufferWriteIndex while the
        /// transmit DMA is pointed at the other one.
        /// </summary>
        private readonly List<IDmaBuffer> _configDmaBuffers = new List<IDmaBuffer>(2);
        /// <summary>
        /// One ConfigMap view per config DMA buffer, at the same index. Entries are marked valid
        /// here when a packet first lands in that buffer.
        /// </summary>
        private readonly List<ConfigMap> _inBufferConfigMaps = new List<ConfigMap>(2);
        private int _configDmaBufferWriteIndex = 0;

        // Status data send thread
        private Thread _statusSendThread;
        /// <summary>
        /// Four pages (the receive DMA pages) of 16 per-node status buffers each. The page is
        /// chosen from bits 4–5 of the receive DMA status register.
        /// </summary>
        private readonly List<List<IDmaBuffer>> _statusDmaBuffers = new List<List<IDmaBuffer>>(4);
        private readonly List<(byte[] buf, int size)> _statusBuffers = new List<(byte[] buf, int size)>(16);
        private volatile bool _statusSendThreadRun = true;
        private ManualResetEvent _statusSendEvent = new ManualResetEvent(false);
        /// <summary>
        /// Port is fixed; the address is overwritten with the sender of each status request just
        /// before sending.
        /// </summary>
        private readonly IPEndPoint _statusRemoteEndpoint = new IPEndPoint(IPAddress.Any, 55554);
        private byte[] _txStatusBuffer = new byte[278528];
        private byte[] _txConfigLoopbackBuffer = new byte[131072];
        /// <summary>
        /// The address is set by the UDP thread when a config message asks for its buffer contents
        /// back, and read when that message is processed on the interrupt.
        /// </summary>
        private readonly IPEndPoint _configLoopbackRemoteEndpoint = new IPEndPoint(IPAddress.Any, 55553);
        private bool _calculateStatusTimingEnabled = false;
        private bool _printMessageRxDataEnabled = false;

        // Latency Monitoring
        private const string timingPackedTopic = "echo/fiddler/viTimingPacked";
        private const int PACKED_TIMING_SAMPLES = 60;
        private const int PACKED_TIMING_SIZE = 48;
        private const int TIMING_BUFFER_COUNT = 600;
        /// <summary>
        /// 60 samples of 48 bytes each, 2880 bytes in all, published as one MQTT payload.
        /// </summary>
        private readonly byte[] _timingPackedBuffer = new byte[PACKED_TIMING_SAMPLES * PACKED_TIMING_SIZE];
        private VIProcessTimingData[] _timingDataBuffer = new VIProcessTimingData[TIMING_BUFFER_COUNT];
        /// <summary>
        /// Read and write indices grow without bound and are reduced modulo TIMING_BUFFER_COUNT on
        /// access. The gap between them is the count of unpublished samples.
        /// </summary>
        private long _timingDataBufferRdIdx;
        private long _timingDataBufferWrIdx;
        private bool _publishTimingEnabled = true;
        private volatile bool _timingDataSendThreadRun = true;
        private Thread _timingDataSendThread;
        private readonly ManualResetEvent _timingDataSendReady = new ManualResetEvent(false);
        
        // RX DMA Emulation
        private Thread _winRxDmaThread;
        private volatile bool _winRxDmaThreadRun = false;
        /// <summary>
        /// Set on every vertical interrupt so the emulation thread copies one frame; also set in
        /// Shutdown to wake the thread so it can exit.
        /// </summary>
        private ManualResetEventSlim _winRxDmaStartCopy = new ManualResetEventSlim(false);
        private readonly List<IDmaBuffer> _rxConfigDmaBuffers = new List<IDmaBuffer>(4);

        // Disconnect
        private volatile bool _disconnecting;

        // Logical Fiddler
        private Timer _logicalFiddlerTimer;

        /// <summary>
        /// Pooled arrays handed to MQTT publish, keyed by message id, until the published callback
        /// returns them to the pool.
        /// </summary>
        private readonly ConcurrentDictionary<ushort, byte[]> _buffersInMqttTransit = new ConcurrentDictionary<ushort, byte[]>();

        private readonly string[] _statusBufferTopics;

        /// <summary>
        /// A 12-byte scratch area that receives the header of the config buffer, so _configMap can
        /// report TotalSize before the whole buffer is read.
        /// </summary>
        private readonly MemoryBuffer _configMapBuffer;
        private readonly ConfigMap _configMap;

        // debugging
        private ulong[] _latestCfgMsgViCountRingBuffer = new ulong[16];
        private byte[] _latestCfgMsgFlagsRingBuffer = new byte[16];
        /// <summary>
        /// Incremented before use, so the first slot index is 32. The value (counter - i) with i up
        /// to 15 therefore never goes negative, and % 16 stays a valid index.
        /// </summary>
        private int _latestRingBufferCounter = 31;
        private MessageSource _currentSource;
        private readonly string[] _configTypeStrings;
        private const int STATUS_LOG_DIVIDER_VAL = 120;
        private int _statusLogDivider = STATUS_LOG_DIVIDER_VAL;
        private long _statusBuildPacketMaxTicks = 0;
        private long _statusBuildPacketAccum = 0;
        private int _statusBuildPacketAccumCnt = 0;

        /// <summary>
        /// systemd notification call, used only on the embedded platform to signal readiness.
        /// </summary>
        [DllImport("libsystemd.so.0", EntryPoint = "sd_notify")]
        private static extern int sd_notify(int unset_environment, string? state);

        public MemFiddler(string brokerAddress, IMemIo memIo, ExtractFromXSA xsa, string mmapName)
        {
            _xsa = xsa;
            _protoMsgHandler = new ProtoMsgHandler(memIo);

            // Sized to the largest ConfigType value plus one, so the value can index the array
            // directly; for example, a largest value of 7 gives 8 slots. DefaultIfEmpty keeps one
            // slot if the enum has no members.
            _configTypeStrings = new string[Enum.GetValues<ConfigType>().Select(e => (int)((ushort)e)).DefaultIfEmpty(0).Max() + 1];
            foreach (var e in Enum.GetValues<ConfigType>())
            {
                _configTypeStrings[(ushort)e] = $"{e} block";
            }

            if (string.IsNullOrEmpty(mmapName))
            {
                mmapName = "MmapCompositor";
            }

            // On-target the physical memory device is mapped; elsewhere a plain file named
            // mmapName stands in for it, with the same offsets.
            if (IsEmbeddedPlatform)
            {
                Log.Info("Constructing for on-target Linux system");
                _viSource = new TargetVerticalInterrupt(-5); // Run vi worker thread at high priority
                // A 0xFFFFFFFF-byte mapping, so every later view can use the physical address as
                // its offset into this file.
                _mmapFileDevMem = MemoryMappedFile.CreateFromFile("/dev/mem", FileMode.Open, null, 0xFFFFFFFF, MemoryMappedFileAccess.ReadWrite);
                _mmapDevMemFd = Syscall.open("/dev/mem", Mono.Unix.Native.OpenFlags.O_RDWR | Mono.Unix.Native.OpenFlags.O_SYNC);
                // Six adjacent 0x60000-byte regions: each base is the previous base plus 0x60000,
                // from 0x7FC00000 up to 0x7FDE0000.
                _mmapRawViewTxConfigStatus0 = mmapPosixWithCheck(0x7FC00000L, 0x60000);
                _mmapRawViewTxConfigStatus1 = mmapPosixWithCheck(0x7FC60000L, 0x60000);
                _mmapRawViewRxConfigStatus0 = mmapPosixWithCheck(0x7FCC0000L, 0x60000);
                _mmapRawViewRxConfigStatus1 = mmapPosixWithCheck(0x7FD20000L, 0x60000);
                _mmapRawViewRxConfigStatus2 = mmapPosixWithCheck(0x7FD80000L, 0x60000);
                _mmapRawViewRxConfigStatus3 = mmapPosixWithCheck(0x7FDE0000L, 0x60000);
            }
            else
            {
                _viSource = new SimulatedVerticalInterrupt();
                _mmapFileDevMem = MemoryMappedFile.CreateFromFile(mmapName, FileMode.OpenOrCreate, null, 0xFFFFFFFF, MemoryMappedFileAccess.ReadWrite);
            }
            _viBroadcaster = new VerticalIntervalBroadcaster(55555);
            _statusSendUdpClient = new UdpClient();
            _mqttClient = new MqttClient(brokerAddress);

            // Views over the same six regions as the raw mappings. Off-target these are the only
            // access path to those regions.
            _mmapViewTxConfigStatus0 = _mmapFileDevMem.CreateViewAccessor(0x7FC00000, 0x60000, MemoryMappedFileAccess.ReadWrite);
            _mmapViewTxConfigStatus1 = _mmapFileDevMem.CreateViewAccessor(0x7FC60000, 0x60000, MemoryMappedFileAccess.ReadWrite);
            _mmapViewRxConfigStatus0 = _mmapFileDevMem.CreateViewAccessor(0x7FCC0000, 0x60000, MemoryMappedFileAccess.ReadWrite);
            _mmapViewRxConfigStatus1 = _mmapFileDevMem.CreateViewAccessor(0x7FD20000, 0x60000, MemoryMappedFileAccess.ReadWrite);
            _mmapViewRxConfigStatus2 = _mmapFileDevMem.CreateViewAccessor(0x7FD80000, 0x60000, MemoryMappedFileAccess.ReadWrite);
            _mmapViewRxConfigStatus3 = _mmapFileDevMem.CreateViewAccessor(0x7FDE0000, 0x60000, MemoryMappedFileAccess.ReadWrite);

            // Finds the transmit DMA block by its type key in the hardware description and picks
            // the module whose name ends in dma_rd_config; if several match, the last one wins.
            if (_xsa.Modules.TryGetValue("fenvavel.int:user:rd_dma2pbus_tx:1.0", out var rdDma2PbusModules))
            {
                for (int i=0;i < rdDma2PbusModules.Count;++i)
                {
                    var m = rdDma2PbusModules[i];
                    if (m.FullName.EndsWith("dma_rd_config"))
                    {
                        _mmapViewTxDma = _mmapFileDevMem.CreateViewAccessor(m.BaseAddress, 0x100, MemoryMappedFileAccess.ReadWrite);
                        Log.Info($"Using rd_dma2pbus_tx @ 0x{m.BaseAddress:X8} for reading Config DMA buffer onto Pixel Bus");
                    }
                }
            }
            // Construction fails here, before any thread starts, when the hardware description
            // lacks the module.
            if (_mmapViewTxDma == null)
            {
                Console.WriteLine("Unable to find module 'dma_rd_config' of type fenvavel.int:user:rd_dma2pbus_tx:1.0 for reading DMA buffer onto Pixel Bus");
                throw new KeyNotFoundException();
            }

            if (_xsa.Modules.TryGetValue("fenvavel.int:user:pbus2wr_dma:1.0", out var pbus2WrDmaModules))
            {
                for (int i=0;i < pbus2WrDmaModules.Count;++i)
                {
                    var m = pbus2WrDmaModules[i];
                    if (m.FullName.EndsWith("dma_wr_status"))
                    {
                        _mmapViewRxDma = _mmapFileDevMem.CreateViewAccessor(m.BaseAddress, 0x100, MemoryMappedFileAccess.ReadWrite);
                        Log.Info($"Using pbus2wr_dma @ 0x{m.BaseAddress:X8} for reading Config/Status off of Pixel Bus into DMA buffer");
                    }
                }
            }
            if (_mmapViewRxDma == null)
            {
                Console.WriteLine("Unable to find module 'dma_wr_status' of type fenvavel.int:user:pbus2wr_dma:1.0 for reading off of Pixel Bus into DMA buffer");
                throw new KeyNotFoundException();
            }

            if (_xsa.Modules.TryGetValue("fenvavel.int:user:stream_generate_top:1.0", out var streamGeneratorModules))
            {
                for (int i = 0; i < streamGeneratorModules.Count; ++i)
                {
                    var m = streamGeneratorModules[i];
                    if (m.FullName.EndsWith("stream_generator"))
                    {
                        _mmapViewStreamGenerator = _mmapFileDevMem.CreateViewAccessor(m.BaseAddress, 0x100, MemoryMappedFileAccess.ReadWrite);
                        Log.Info($"Using stream_generate_top @ 0x{m.BaseAddress:X8} for reading information about Node ID");
                    }
                }
            }
            if (_mmapViewStreamGenerator == null)
            {
                Console.WriteLine("Unable to find module 'stream_generator' of type fenvavel.int:user:stream_generate_top:1.0 for getting master/slave node status");
                throw new KeyNotFoundException();
            }

            // The initial map buffer comes from the pool and is zeroed, and _mapMessageSource is
            // Calrevel, so the first real map update returns it to the pool like any other pooled
            // buffer.
            _mapUpdateBuf = System.Buffers.ArrayPool<byte>.Shared.Rent(1024);
            _mapMessageSource = MessageSource.Calrevel;
            Array.Clear(_mapUpdateBuf);

            _mapUpdateMsg = new MapUpdateMessage(1, _mapUpdateBuf);

            // Starts on the placeholder buffer; onVerticalInterrupt points it at each queued
            // message in turn, then back at the placeholder.
            _configUpdateMsg = new ConfigUpdateMessage(_dummyMessageBuf.AsMemory(), false);
            
            // Timing records are allocated once and reused in the ring, so the interrupt path
            // never allocates them.
            for (int i=0;i<TIMING_BUFFER_COUNT;++i)
            {
                _timingDataBuffer[i] = new VIProcessTimingData();
            }

            // 12 bytes is enough for the header that ConfigMap reads TotalSize from in
            // PublishForLogicalFiddler.
            _configMapBuffer = new MemoryBuffer(new byte[12]);
            _configMap = new ConfigMap(0, _configMapBuffer);

            _statusBufferTopics = new string[16];
            for (int i=0;i < 16; ++i)
            {
                _statusBufferTopics[i] = string.Format("compositor/status/{0}/buffer", i);
            }

            // Created stopped (both times infinite). It starts only when a refresh_rate message
            // sets a period, and passing this as state lets the callback reach the instance.
            _logicalFiddlerTimer = new Timer((state) =>
            {
                (state as MemFiddler)?.PublishForLogicalFiddler();
            }, this, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Maps size bytes of /dev/mem at physical offset offset as shared read/write through the
        /// raw descriptor. MAP_FAILED becomes an exception, so a failed mapping stops construction.
        /// </summary>
        nint mmapPosixWithCheck(long offset, long size)
        {
            nint raw = Syscall.mmap(nint.Zero, (ulong)size, MmapProts.PROT_READ | MmapProts.PROT_WRITE, MmapFlags.MAP_SHARED, _mmapDevMemFd, offset);
            if (raw == Syscall.MAP_FAILED)
            {
                throw new FileLoadException($"Unable to mmap /dev/mem offset {offset} size {size}");
            }
            return raw;
        }

        private void NotifySystemdReady()
        {
            sd_notify(0, "READY=1");
        }

        /// <summary>
        /// The order matters: buffers and DMA registers are set up before any thread or interrupt
        /// handler can touch them, and the node ID is read only after the interrupt source has
        /// started.
        /// </summary>
        public void Startup()
        {

            // Cleared first so a connection drop during or after startup triggers a reconnect.
            _disconnecting = false;

            initTxConfigStatusBuffers();
            initRxConfigStatusBuffers();
            initTxDma();
            initRxDma();

            ConnectMqttClient();

            _allUdpMsgReceiveSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // IpTimeToLive is set to true here, which the socket API treats as the integer 1.
            _allUdpMsgReceiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
            Log.Info($"[UDP] Binding All message receive socket to {_allUdpMsgReceiveEndpoint}");
            _allUdpMsgReceiveSocket.Bind(_allUdpMsgReceiveEndpoint);
            _allUdpMsgReceiveThreadRun = true;
            _allUdpMsgReceiveThread = new Thread(allUdpMessageReceive)
            {
                Name = "UdpAllMsgReceive",
                Priority = ThreadPriority.AboveNormal
            };
            // The receive thread blocks in ReceiveFrom until a datagram arrives or Shutdown closes
            // the socket.
            _allUdpMsgReceiveThread.Start();

            _statusSendThreadRun = true;
            _statusSendThread = new Thread(processStatusRequests)
            {
                Name = "UdpStatusSend",
                Priority = ThreadPriority.Normal
            };
            _statusSendThread.Start();

            // The timing thread exists only when publishing is enabled. Shutdown's Join uses ?. so
            // it works either way.
            if (_publishTimingEnabled)
            {
                _timingDataSendThreadRun = true;
                _timingDataSendThread = new Thread(sendPackedTimingData)
                {
                    Name = "TimingDataSend",
                    Priority = ThreadPriority.BelowNormal
                };
                _timingDataSendThread.Start();
            }

            // Off-target no hardware fills the receive pages, so a thread imitates the receive DMA
            // on each interrupt.
            if (!IsEmbeddedPlatform)
            {
                _winRxDmaThreadRun = true;
                _winRxDmaThread = new Thread(emulateRxDma)
                {
                    Name = "WinRxDmaEmulation",
                    Priority = ThreadPriority.Normal
                };
                _winRxDmaThread.Start();
            }

            _broadcastVIEnabled = true;
            _viBroadcaster?.Startup();

            // The handler is attached before Startup so the first interrupt is not missed.
            _viSource.VerticalInterrupt += onVerticalInterrupt;
            _viSource.Startup();
            _viBrokenTimer = new Timer(viReceivedTimeout, null, _viTimeoutMs, _viTimeoutMs);

            // Only the low 8 bits of the register hold the node ID.
            uint tmpNodeId = _mmapViewStreamGenerator.ReadUInt32(NODE_ID_OFFSET) & 0x000000FF;
            _trackingNodeId = tmpNodeId; 
            // Off-target the register file starts zeroed, so ID 0 is treated as node 1, which
            // makes the simulated instance a master.
            if (!IsEmbeddedPlatform && _trackingNodeId == 0)
            {
                _trackingNodeId = 1;// simulated VI is tile 1
            }
            _lastReadNodeId = _trackingNodeId;

            // Node 1 (and 0, if it ever stays 0) is the master; any ID above 1 is a slave.
            _isSlaveNode = _trackingNodeId > 1;
            if (_isSlaveNode)
            {
                Log.Info($"Detected Node ID of {_trackingNodeId} (not master node), will not send VI packet or write Config/Status onto Pixel Bus");
            }
            else
            {
                Log.Info($"Detected Node ID of {_trackingNodeId} (master node), will send VI packet and write Config/Status onto Pixel Bus");
            }

            // systemd is told the service is ready only after every thread and subscription above
            // is in place.
            if (IsEmbeddedPlatform)
            {
                NotifySystemdReady();
            }
        }

        /// <summary>
        /// The flag is set first so the ConnectionClosed handler does not reconnect. Interrupt
        /// sources stop before the worker threads are joined, so no new work is signalled to
        /// threads that are exiting.
        /// </summary>
        public void Shutdown()
        {
            _disconnecting = true;

            _logicalFiddlerTimer?.Dispose();
            _logicalFiddlerTimer = null;

            _viBrokenTimer?.Dispose();
            _viBrokenTimer = null;
            _viSource.Shutdown();
            _viSource.VerticalInterrupt -= onVerticalInterrupt;
            _viBroadcaster?.Shutdown();

            // Each worker is stopped the same way: clear its run flag, then set its wait handle so
            // a blocked wait returns and the thread sees the flag.
            _winRxDmaThreadRun = false;
            _winRxDmaStartCopy.Set();
            _winRxDmaThread?.Join();
            _winRxDmaThread = null;

            _statusSendThreadRun = false;
            _statusSendEvent.Set();
            _statusSendThread?.Join();
            _statusSendThread = null;

            _allUdpMsgReceiveThreadRun = false;
            // Closing the socket makes the blocked ReceiveFrom throw; the thread sees the cleared
            // flag, skips the error log and leaves its loop.
            _allUdpMsgReceiveSocket?.Close();
            _allUdpMsgReceiveThread?.Join();
            _allUdpMsgReceiveThread = null;

            _timingDataSendThreadRun = false;
            _timingDataSendReady.Set();
            _timingDataSendThread?.Join();
            _timingDataSendThread = null;


            // Handlers are removed before Disconnect, so the closing connection does not trigger a
            // reconnect through client_ConnectionClosed.
            DisconnectClientCallbacks();
            _mqttClient.Unsubscribe(msgSubscriptions);
            _mqttClient.Disconnect();
        }

        void initTxConfigStatusBuffers()
        {
            // Index 0 is the first write target, matching initTxDma, which points the hardware at
            // buffer 1.
            _configDmaBufferWriteIndex = 0;
            IDmaBuffer dmaBuffer;
            if (IsEmbeddedPlatform)
            {
                // Each config buffer covers the first 0x20000 bytes of its region; status areas
                // start at offset 0x20000.
                dmaBuffer = new DmaBufferPosixRaw(_mmapRawViewTxConfigStatus0, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000);
                _configDmaBuffers.Add(dmaBuffer);
                dmaBuffer = new DmaBufferPosixRaw(_mmapRawViewTxConfigStatus1, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000);
                _configDmaBuffers.Add(dmaBuffer);
            }
            else
            {
                dmaBuffer = new DmaBuffer(_mmapViewTxConfigStatus0, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000);
                _configDmaBuffers.Add(dmaBuffer);
                dmaBuffer = new DmaBuffer(_mmapViewTxConfigStatus1, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000);
                _configDmaBuffers.Add(dmaBuffer);
            }
            // Builds the ConfigMap views in the same order as _configDmaBuffers so index i matches
            // on both lists.
            for (int i = 0; i < 2; ++i)
            {
                _inBufferConfigMaps.Add(new ConfigMap(_configDmaBuffers[i]));
            }

            for (int i = 0; i < 16; ++i)
            {
                int offset = (0x20000 + i * 0x4000);
                ushort w = (ushort)(80 + i);
                dmaBuffer = new DmaBuffer(_mmapViewTxConfigStatus0, offset, 0, w, 0x4000);
                dmaBuffer = new DmaBuffer(_mmapViewTxConfigStatus1, offset, 0, w, 0x4000);
            }
        }

        void initRxConfigStatusBuffers()
        {
            IDmaBuffer dmaBuffer;
            // The four receive pages cover the first 0x20000 bytes of the four receive regions.
            // Off-target only, they are the destination of emulateRxDma.
            dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus0, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000, false);
            _rxConfigDmaBuffers.Add(dmaBuffer);
            dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus1, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000, false);
            _rxConfigDmaBuffers.Add(dmaBuffer);
            dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus2, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000, false);
            _rxConfigDmaBuffers.Add(dmaBuffer);
            dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus3, 0, 0, RX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES, 0x20000, false);
            _rxConfigDmaBuffers.Add(dmaBuffer);

            for (int i = 0; i < 4; ++i)
            {
                List<IDmaBuffer> l = new List<IDmaBuffer>(16);
                _statusDmaBuffers.Add(l);
            }
            // For node i the status area starts at 0x20000 + i*0x4000 inside each page; for
            // example, node 3 is at 0x2C000. The 16 areas of 0x4000 bytes end exactly at 0x60000,
            // the region size.
            for (int i = 0; i < 16; ++i)
            {
                int offset = (0x20000 + i * 0x4000);
                ushort w = (ushort)(80 + i);
                Log.Info($"Configuring Status DMA buffer for buffer 0 (base 0x{0x7FCC0000:X8}) node {i} with offset 0x{offset:X8} => 0x{0x7FCC0000 + offset:X8}");
                if (IsEmbeddedPlatform)
                {
                    dmaBuffer = new DmaBufferPosixRaw(_mmapRawViewRxConfigStatus0, offset, 0, w, 0x4000);
                }
                else
                {
                    dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus0, offset, 0, w, 0x4000);
                }
                _statusDmaBuffers[0].Add(dmaBuffer);

                Log.Info($"Configuring Status DMA buffer for buffer 1 (base 0x{0x7FD20000:X8}) node {i} with offset 0x{offset:X8} => 0x{0x7FD20000 + offset:X8}");
                if (IsEmbeddedPlatform)
                {
                    dmaBuffer = new DmaBufferPosixRaw(_mmapRawViewRxConfigStatus1, offset, 0, w, 0x4000);
                }
                else
                {
                    dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus1, offset, 0, w, 0x4000);
                }
                _statusDmaBuffers[1].Add(dmaBuffer);

                Log.Info($"Configuring Status DMA buffer for buffer 2 (base 0x{0x7FD80000:X8}) node {i} with offset 0x{offset:X8} => 0x{0x7FD80000 + offset:X8}");
                if (IsEmbeddedPlatform)
                {
                    dmaBuffer = new DmaBufferPosixRaw(_mmapRawViewRxConfigStatus2, offset, 0, w, 0x4000);
                }
                else
                {
                    dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus2, offset, 0, w, 0x4000);
                }
                _statusDmaBuffers[2].Add(dmaBuffer);

                Log.Info($"Configuring Status DMA buffer for buffer 3 (base 0x{0x7FDE0000:X8}) node {i} with offset 0x{offset:X8} => 0x{0x7FDE0000 + offset:X8}");
                if (IsEmbeddedPlatform)
                {
                    dmaBuffer = new DmaBufferPosixRaw(_mmapRawViewRxConfigStatus3, offset, 0, w, 0x4000);
                }
                else
                {
                    dmaBuffer = new DmaBuffer(_mmapViewRxConfigStatus3, offset, 0, w, 0x4000);
                }
                _statusDmaBuffers[3].Add(dmaBuffer);
            }
            // One reusable 0x4000-byte array per node, sized like a node's status area.
            for (int i=0;i< 16;++i)
            {
                _statusBuffers.Add((new byte[0x4000], 0));
            }
        }

        /// <summary>
        /// Disables the engine first, then sets up the read address, length, pacing and position,
        /// and finally writes 1 to the sync register. Every register change in this class ends with
        /// that sync write.
        /// </summary>
        void initTxDma()
        {
            uint regValue = 0;
            _mmapViewTxDma.Write(TX_DMA_CONFIG_EN_OFFSET, regValue);
            // With write index 0 the hardware gets buffer 1's base; for example, 0x7FC60000 >> 12
            // gives page number 0x7FC60. Hardware therefore reads the buffer the CPU is not
            // writing.
            regValue = (uint)(((_configDmaBufferWriteIndex == 0 ? 0x7FC60000 : 0x7FC00000) >> 12) & 0xFFFFFF);
            _mmapViewTxDma.Write(TX_DMA_DDR_READ_START_OFFSET, regValue);
            regValue = 0x0000C000;// maximum length is 48KiB
            _mmapViewTxDma.Write(TX_DMA_DDR_READ_LENGTH_OFFSET, regValue);
            regValue = 0x00000080;
            _mmapViewTxDma.Write(TX_DMA_MIN_PACE_COUNT, regValue);
            regValue = 0x00000000;
            _mmapViewTxDma.Write(TX_DMA_HORZ_BEAT_START_OFFSET, regValue);
            regValue = 0x00000000;
            _mmapViewTxDma.Write(TX_DMA_HORZ_BURST_LEN_OFFSET, regValue);
            regValue = 0x00000000;
            _mmapViewTxDma.Write(TX_DMA_VERT_LINE_START_OFFSET, regValue);
            _mmapViewTxDma.Write(TX_DMA_SYNC_OFFSET, (uint)1);
            
            // Off-target the status register lives in an ordinary file, so bits 1 and 2 are
            // written here directly.
            if (!IsEmbeddedPlatform)
            {
                regValue = (1U << 2) | (1U << 1);
                _mmapViewTxDma.Write(TX_DMA_STATUS_OFFSET, regValue);
            }
        }

        /// <summary>
        /// Enables the receive engine and gives it the page numbers of the four receive regions;
        /// for example, 0x7FCC0000 &gt;&gt; 12 &amp; 0xFFFFF gives 0x7FCC0. Beat count and burst
        /// length are both 6144 (1024 * 6).
        /// </summary>
        void initRxDma()
        {
            uint regValue = 0x00000001;
            _mmapViewRxDma.Write(RX_DMA_CONFIG_EN_OFFSET, regValue);
            regValue = (0x7FCC0000 >> 12) & 0xFFFFF;
            _mmapViewRxDma.Write(RX_DMA_PAGE0_START_ADDR_OFFSET, regValue);
            regValue = (0x7FD20000 >> 12) & 0xFFFFF;
            _mmapViewRxDma.Write(RX_DMA_PAGE1_START_ADDR_OFFSET, regValue);
            regValue = (0x7FD80000 >> 12) & 0xFFFFF;
            _mmapViewRxDma.Write(RX_DMA_PAGE2_START_ADDR_OFFSET, regValue);
            regValue = (0x7FDE0000 >> 12) & 0xFFFFF;
            _mmapViewRxDma.Write(RX_DMA_PAGE3_START_ADDR_OFFSET, regValue);
            regValue = 1024 * 6;
            _mmapViewRxDma.Write(RX_DMA_TOTAL_PBUS_BEATS_OFFSET, regValue);
            // Packs two content IDs into one register: 0x5F0 in bits 12 and up, 0x040 in the low
            // bits, giving 0x5F0040.
            regValue = (0x5F0 << 12) | 0x040;
            _mmapViewRxDma.Write(RX_DMA_CONTENT_IDS_OFFSET, regValue);
            regValue = 1;
            _mmapViewRxDma.Write(RX_DMA_HORZ_BEAT_START_OFFSET, regValue);
            regValue = 1024 * 6;
            _mmapViewRxDma.Write(RX_DMA_HORZ_BURST_LEN_OFFSET, regValue);
            regValue = 1;
            _mmapViewRxDma.Write(RX_DMA_VERT_LINE_START_OFFSET, regValue);
            _mmapViewRxDma.Write(RX_DMA_SYNC_OFFSET, (uint)1);
        }

        /// <summary>
        /// Called right after the write index flips, so the hardware always reads the buffer the
        /// CPU has just finished; the same inversion as in initTxDma.
        /// </summary>
        void setTxDmaBufferAddress(int configBufferIndex)
        {
            uint regValue = (uint)(((configBufferIndex == 0 ? 0x7FC60000 : 0x7FC00000) >> 12) & 0xFFFFFF);
            _mmapViewTxDma.Write(TX_DMA_DDR_READ_START_OFFSET, regValue);
            _mmapViewTxDma.Write(TX_DMA_SYNC_OFFSET, (uint)1);
        }

        /// <summary>
        /// Enabling sets bits 0 and 1 (value 3); disabling writes 0. It runs on every interrupt, so
        /// a master that turns into a slave stops its transmit DMA on the next frame.
        /// </summary>
        void setTxDmaEnable(bool enable)
        {
            uint regValue = 0x00000000;// Write all zeros to avoid accidental run
            if (enable)
            {
                // SW DMA
                regValue = (0U << 31) | (0U << 2) | (1U << 1) | (1U << 0);
            }
            _mmapViewTxDma.Write(TX_DMA_CONFIG_EN_OFFSET, regValue);
            _mmapViewTxDma.Write(TX_DMA_SYNC_OFFSET, (uint)1);
        }

        /// <summary>
        /// Loops until Shutdown. One pooled array is rented and reused until a message is queued;
        /// at that point the queue entry owns it and a fresh one is rented. Slave nodes keep
        /// reading datagrams but ignore them.
        /// </summary>
        void allUdpMessageReceive()
        {
            byte[] rxBuffer = null;
            EndPoint remoteEndpoint = new IPEndPoint(IPAddress.Any, 0);
            IPEndPoint remoteEp = (IPEndPoint)remoteEndpoint;
            int bytesRead_ = 0;
            int dataSize = 0;
            byte[] remoteData = new byte[128];
            // These readers share a 128-byte placeholder and are pointed at each datagram only to
            // check its header.
            ConfigUpdateMessage cfgRxMsg = new ConfigUpdateMessage(remoteData.AsMemory(), false);
            MapUpdateMessage mapRxMsg = new MapUpdateMessage(remoteData.AsMemory());
            StatusRequestMessage statusRequest = new StatusRequestMessage(remoteData.AsMemory());

            while (_allUdpMsgReceiveThreadRun)
            {
                // Null only after the previous array was handed to a queue. A rejected datagram
                // leaves its array here to be reused.
                if (rxBuffer == null)
                {
                    rxBuffer = System.Buffers.ArrayPool<byte>.Shared.Rent(MaxUDPSize);
                }
                try
                {
                    dataSize = _allUdpMsgReceiveSocket.ReceiveFrom(rxBuffer, MaxUDPSize, SocketFlags.None, ref remoteEndpoint);
                }
                catch (Exception err)
                {
                    if (_allUdpMsgReceiveThreadRun)
                    {
                        Log.Error($"{nameof(MemFiddler)} exception receiving UDP message:\n{err}");
                    }
                    break;
                }
                long msgRxTime = DateTime.UtcNow.Ticks;
                if (!_allUdpMsgReceiveThreadRun)
                {
                    break;
                }
                // Slaves drop every message, so only the master fills the queues.
                if (!_isSlaveNode)
                {
                    var profUdpMsgRx = Profiler.BeginZone("UDP Msg Received");
                    try
                    {
                        remoteEp = (IPEndPoint)remoteEndpoint;
                        // On the embedded platform, a message from loopback turns off the network
                        // VI broadcast for the rest of the run.
                        if (_broadcastVIEnabled && remoteEp.Address.IsLoopback() && IsEmbeddedPlatform)
                        {
                            Log.Info($"Received message on loopback connection. Disabling VI broadcast because shared hardware interrupt is being used.");
                            _broadcastVIEnabled = false;
                        }

                        bytesRead_ = 0;
                        // The first byte selects the kind: 4 is a config update, 3 a map update, 2
                        // a status request; anything else is logged and dropped.
                        byte messageType = rxBuffer[bytesRead_];
                        switch (messageType)
                        {
                            case 4:
                                using (var profMsgRx = Profiler.BeginZone("ConfigUpdateMessage"))
                                {
                                    // At least 13 bytes must be present before the header fields
                                    // such as Version and TotalSize are read.
                                    if (dataSize < bytesRead_ + 13)
                                    {
                                        Log.Warn($"[UDP] Received packet not large enough for ConfigUpdateMessage header. Only received {dataSize - bytesRead_} bytes");
                                        break;
                                    }
                                    cfgRxMsg.SetBuffer(rxBuffer.AsMemory()[bytesRead_..]);

                                    if (cfgRxMsg.Version != 1)
                                    {
                                        Log.Warn($"[UDP] Received ConfigUpdateMessage with Version {cfgRxMsg.Version} is not supported CurrentVersion {(byte)1}. Ignoring.");
                                        break;
                                    }
                                    int totalSize = cfgRxMsg.TotalSize;
                                    // A datagram shorter than the size its header declares is
                                    // dropped. A longer one is still queued, but only the first
                                    // message in it is used.
                                    if (dataSize < bytesRead_ + totalSize)
                                    {
                                        Log.Warn($"[UDP] Received packet not large enough for full ConfigUpdateMessage. Message.TotalSize of {totalSize} but only received {dataSize - bytesRead_} bytes");
                                        break;
                                    }
                                    if (dataSize > bytesRead_ + totalSize)
                                    {
                                        // still process what was available...
                                        Log.Warn($"[UDP] Received packet with more than one message");
                                    }

                                    // Records the last 16 ViCounts and the top two bits of byte 1
                                    // for debugging, printed every 256 messages when printing is
                                    // on.
                                    _latestRingBufferCounter++;
                                    _latestCfgMsgViCountRingBuffer[_latestRingBufferCounter % 16] = cfgRxMsg.ViCount;
                                    _latestCfgMsgFlagsRingBuffer[_latestRingBufferCounter % 16] = (byte)(rxBuffer[bytesRead_ + 1] & 0xC0);
                                    if (_printMessageRxDataEnabled && _latestRingBufferCounter % 256 == 0)
                                    {
                                        var sb = new StringBuilder("Latest RX ConfigUpdateMsg: ");
                                        for (int i = 0; i < 16; ++i)
                                        {
                                            sb.Append($" {_latestCfgMsgViCountRingBuffer[(_latestRingBufferCounter - i) % 16],10}:{_latestCfgMsgFlagsRingBuffer[(_latestRingBufferCounter - i) % 16]:X1}");
                                        }
                                        Console.WriteLine(sb);
                                    }

                                    // Stamps when the first config message arrived, but only if
                                    // the newest timing slot belongs to the same interrupt count,
                                    // so a late message cannot mark the wrong frame.
                                    if (cfgRxMsg.FirstUpdateForFrame)
                                    {
                                        long rdIdx = _timingDataBufferWrIdx;
                                        var timingData = _timingDataBuffer[rdIdx % TIMING_BUFFER_COUNT];
                                        if (timingData.VICount == cfgRxMsg.ViCount)
                                        {
                                            timingData.FirstConfigMessageReceivedTick = DateTime.UtcNow.Ticks;
                                        }
                                    }

                                    // Stores the sender's address for the loopback reply sent when
                                    // this message is processed on the interrupt thread.
                                    if (cfgRxMsg.ReturnConfigBufferContents)
                                    {
                                        _configLoopbackRemoteEndpoint.Address = remoteEp.Address;
                                    }
                                    // After the enqueue the array belongs to the queue; nulling
                                    // rxBuffer makes the next loop iteration rent a new one.
                                    _messageQueue.Enqueue((MessageSource.Calrevel, rxBuffer, dataSize));
                                    rxBuffer = null;
                                }
                                break;
                            case 3:
                                using (var profMsgRx = Profiler.BeginZone("MapUpdateMessage"))
                                {
                                    // Three bytes cover the map header, which is fixed at 3 bytes
                                    // in onVerticalInterrupt.
                                    if (dataSize < bytesRead_ + 3)
                                    {
                                        Log.Warn($"[UDP] Received packet not large enough for MapUpdateMessage. Only received {dataSize - bytesRead_} bytes");
                                        break;
                                    }
                                    mapRxMsg.SetBuffer(rxBuffer.AsMemory()[bytesRead_..]);

                                    if (mapRxMsg.VersionMajor != 1)
                                    {
                                        Log.Warn($"[UDP] Received MapUpdateMessage with VersionMajor {mapRxMsg.VersionMajor} is not supported CurrentMajorVersion {(byte)1}. Ignoring.");
                                        break;
                                    }
                                    int totalSize = mapRxMsg.TotalSize;
                                    if (dataSize < bytesRead_ + totalSize)
                                    {
                                        Log.Warn($"[UDP] Received packet not large enough for full MapUpdateMessage. Message.TotalSize of {totalSize} but only received {dataSize - bytesRead_} bytes");
                                        break;
                                    }
                                    if (dataSize > bytesRead_ + totalSize)
                                    {
                                        // still process what was available...
                                        Log.Warn($"[UDP] Received packet with more than one message");
                                    }
                                    _messageQueue.Enqueue((MessageSource.Calrevel, rxBuffer, dataSize));
                                    rxBuffer = null;
                                }
                                break;
                            case 2:
                                using (var profMsgRx = Profiler.BeginZone("StatusRequestMessage"))
                                { 
                                    // The status request header is 5 bytes, and its major version
                                    // must be 2, unlike the other two kinds.
                                    if (dataSize < bytesRead_ + 5)
                                    {
                                        Log.Warn($"[UDP] Received packet not large enough for StatusRequestMessage. Only received {dataSize - bytesRead_} bytes");
                                        break;
                                    }
                                    statusRequest.SetBuffer(rxBuffer.AsMemory()[bytesRead_..]);

                                    if (statusRequest.VersionMajor != 2)
                                    {
                                        Log.Warn($"[UDP] Received StatusRequestMessage with VersionMajor {statusRequest.VersionMajor} is not supported CurrentMajorVersion {(byte)2}. Ignoring.");
                                        break;
                                    }
                                    int totalSize = statusRequest.TotalSize;
                                    if (dataSize < bytesRead_ + totalSize)
                                    {
                                        Log.Warn($"[UDP] Received packet not large enough for full StatusRequestMessage. Message.TotalSize of {totalSize} but only received {dataSize - bytesRead_} bytes");
                                        break;
                                    }
                                    if (dataSize > bytesRead_ + totalSize)
                                    {
                                        // still process what was available...
                                        Log.Warn($"[UDP] Received packet with more than one message");
                                    }
                                    // The sender's address goes with the request so the reply can
                                    // be sent back to it. The event wakes the status thread at
                                    // once instead of waiting for the next interrupt.
                                    _statusRequestQueue.Enqueue((rxBuffer, dataSize, remoteEp.Address));
                                    _statusSendEvent.Set();
                                    rxBuffer = null;
                                }
                                break;
                            default:
                                Log.Warn($"[UDP] Received unknown message type {messageType}. Ignoring.");
                                break;
                        }
                    }
                    finally
                    {
                        profUdpMsgRx.Dispose();
                    }
                }
            }
            // Returns the unused rented array on exit; arrays already queued belong to their
            // consumers.
            if (rxBuffer != null)
            {
                System.Buffers.ArrayPool<byte>.Shared.Return(rxBuffer);
                rxBuffer = null;
            }
        }


        /// <summary>
        /// Wakes when the interrupt handler signals that 60 or more samples are pending, packs the
        /// oldest 60 into six little-endian 64-bit fields each (offsets 0 to 40), publishes them,
        /// and then publishes every counter as a decimal string.
        /// </summary>
        public void sendPackedTimingData()
        {
            while (_timingDataSendThreadRun)
            {
                _timingDataSendReady.WaitOne();
                // Reset right after the wait, so a signal that arrives while a batch is being
                // published sets the event again and is not lost.
                _timingDataSendReady.Reset();
                if (!_timingDataSendThreadRun)
                    break;
                // Rechecked here because the event may be set before the samples are counted;
                // fewer than 60 sends nothing.
                if (_timingDataBufferWrIdx - _timingDataBufferRdIdx >= PACKED_TIMING_SAMPLES)
                {
                    for (int i=0;i < PACKED_TIMING_SAMPLES;++i)
                    {
                        int packedOffset = (i * PACKED_TIMING_SIZE);
                        VIProcessTimingData tmrData = _timingDataBuffer[(_timingDataBufferRdIdx + i) % TIMING_BUFFER_COUNT];

                        BinaryPrimitives.WriteUInt64LittleEndian(_timingPackedBuffer.AsSpan(packedOffset + 0, 8), tmrData.VICount);
                        BinaryPrimitives.WriteInt64LittleEndian(_timingPackedBuffer.AsSpan(packedOffset + 8, 8), tmrData.VITick);
                        BinaryPrimitives.WriteInt64LittleEndian(_timingPackedBuffer.AsSpan(packedOffset + 16, 8), tmrData.FirstConfigMessageReceivedTick);
                        BinaryPrimitives.WriteInt64LittleEndian(_timingPackedBuffer.AsSpan(packedOffset + 24, 8), tmrData.BufferCopyDoneMessageProcStartTick);
                        BinaryPrimitives.WriteInt64LittleEndian(_timingPackedBuffer.AsSpan(packedOffset + 32, 8), tmrData.MessageProcDoneTick);
                        BinaryPrimitives.WriteInt64LittleEndian(_timingPackedBuffer.AsSpan(packedOffset + 40, 8), tmrData.DmaDoneBufferFlipTick);
                    }
                    // The read index moves by a full batch, so each sample is sent at most once.
                    // Samples the writer overwrites before they are read are lost silently.
                    _timingDataBufferRdIdx += PACKED_TIMING_SAMPLES;
                    _mqttClient.Publish(timingPackedTopic, _timingPackedBuffer);

                    // also publishing Counters here
                    foreach (var (topic, counterValue) in _counters)
                    {
                        string counterStr = counterValue.ToString();
                        _mqttClient.Publish(topic, Encoding.UTF8.GetBytes(counterStr));
                    }
                }
            }
        }

        void viReceivedTimeout(object? state)
        {
            Log.Warn($"VI interrupt has not occurred in {_viTimeoutMs}ms");
        }

        /// <summary>
        /// Runs on the interrupt source's thread once per frame. It tracks missed interrupts and
        /// node role, then, on a master only, rebuilds the write buffer and swaps it with the one
        /// the hardware reads.
        /// </summary>
        void onVerticalInterrupt(ulong viCount)
        {
            Profiler.MarkTopFrame();

            ulong lastVICount = _currentViCount;
            // Counts gaps in interrupt numbering, skipping the very first interrupt; for example,
            // last 10 and now 13 adds 2 missed.
            if (viCount > lastVICount+1 && lastVICount > 0)
            {
                ulong missedVICount = viCount - lastVICount - 1;
                _counters[ViMissedCount].Item2 += missedVICount;
                Profiler.Message($"Missed {missedVICount} VI interrupts");
            }
            _currentViCount = viCount;
            _currentViTick = DateTime.UtcNow.Ticks;
            _viBrokenTimer?.Change(_viTimeoutMs, _viTimeoutMs);

            uint tmpNodeId = _mmapViewStreamGenerator.ReadUInt32(NODE_ID_OFFSET) & 0x000000FF;// node ID value of zero is not in FPGA yet, so ignore 0.
            bool newSlaveNode = (tmpNodeId > 1);
            // Switching to slave clears the message queue; a master role is never regained here.
            if (!_isSlaveNode && newSlaveNode)
            {
                Log.Info($"Detected new non-master hardware Node ID of {tmpNodeId}. Stopping master functionality. Will no longer send VI packet or write Config/Status onto Pixel Bus");
                _isSlaveNode = true;
                _messageQueue.Clear();
            }
            if (tmpNodeId != _lastReadNodeId)
            {
                // The tracked ID only moves upward; a lower value is logged and ignored.
                if (tmpNodeId > _trackingNodeId)
                {
                    Log.Info($"Detected hardware Node ID change from {_lastReadNodeId} to {tmpNodeId}. New ID is higher than previous tracked ID {_trackingNodeId}. Tracked Node ID is now {tmpNodeId}.");
                    _trackingNodeId = tmpNodeId;
                }
                else if (tmpNodeId < _trackingNodeId)
                {
                    Log.Warn($"Detected hardware Node ID change from {_lastReadNodeId} to {tmpNodeId}. New ID is lower than tracked ID {_trackingNodeId}. Ignoring new hardware Node ID because promotion upstream in the expansion chain is disallowed.");
                }
                else
                {
                    Log.Info($"Detected hardware Node ID change from {_lastReadNodeId} to {tmpNodeId}. New ID matches tracked ID {_trackingNodeId}.");
                }

            }
            _lastReadNodeId = tmpNodeId;

            // Slaves keep transmit DMA off and skip buffer building, timing and the broadcast.
            if (_isSlaveNode)
            {
                setTxDmaEnable(false);
                return;
            }
            else
            {
                setTxDmaEnable(true);
            }

            // The index moves forward before the write, so the slot filled here is the newest one,
            // read by the UDP thread's first-message stamp.
            _timingDataBufferWrIdx++;
            VIProcessTimingData tmr = _timingDataBuffer[_timingDataBufferWrIdx % TIMING_BUFFER_COUNT];
            tmr.VICount = viCount;
            tmr.VITick = _currentViTick;
            // Starts one tick before the interrupt so that a message for a frame that was missed
            // entirely cannot look like the first message for this frame.
            tmr.FirstConfigMessageReceivedTick = _currentViTick - 1; // This is catch that may happen if a VI is missed totally, then the received message for that VI will have its creationtime ticks extrapolated to this value and that will make it appear to be the first message for this VI - extrapolation is bad

            if (_broadcastVIEnabled)
            {
                BinaryPrimitives.WriteUInt64LittleEndian(_viTxBuffer.AsSpan(0, 8), viCount);
                _viBroadcaster?.SendVerticalIntervalMessage(_viTxBuffer.AsSpan(0, 8));
            }

            // Wakes the status thread once per frame so it drains any requests that are still
            // queued.
            _statusSendEvent.Set();


            // readIndex is the buffer the hardware was reading. Copying it into the write buffer
            // carries the last complete frame forward, so the packets below only overwrite what
            // changed.
            int readIndex = _configDmaBufferWriteIndex == 0 ? 1 : 0;
            // Signals the emulation thread before the flip, so it copies the buffer the hardware
            // was last pointed at.
            _winRxDmaStartCopy.Set();//no wait for emulating the thread rx DMA/Status loopback.
            int dataSizeToCopy = _configDmaBuffers[readIndex].DataSize;
            bool copyResult = false;

            using (var bufCopyProf = Profiler.BeginZone("Buffer Copy"))
            {
                bufCopyProf.SetText($"{dataSizeToCopy} bytes");
                copyResult = _configDmaBuffers[_configDmaBufferWriteIndex].CopyFrom(_configDmaBuffers[readIndex], dataSizeToCopy);
            }
            if (!copyResult)
            {
                Log.Warn($"DMA TX buffer CopyFrom() of {dataSizeToCopy} data bytes failed");
            }
            

            tmr.BufferCopyDoneMessageProcStartTick = DateTime.UtcNow.Ticks;

            int configUpdateMessagesProcessed = 0;
            //process Map and Config update messages
            using (var msgProfile = Profiler.BeginZone("Processing Messages"))
            {
                msgProfile.SetText($"VI {viCount}");

                // Messages are peeked and dequeued only after processing, so a Calrevel message
                // for the current or a future frame stays at the head and the loop stops until the
                // next interrupt.
                while (!_messageQueue.IsEmpty)
                {
                    bool peekResult = _messageQueue.TryPeek(out (MessageSource msgSource, byte[] buf, int size) headerMessage);
                    if (!peekResult)
                    {
                        _counters[PeekOnNonEmptyQueueFailCount].Item2++;
                        break;
                    }
                    var canDequeueFromMessageQueue = true;
                    byte[] txBuffer = headerMessage.buf;
                    IDmaBuffer txDmaBuffer = _configDmaBuffers[_configDmaBufferWriteIndex];
                    ConfigMap txConfigMap = _inBufferConfigMaps[_configDmaBufferWriteIndex];
                    // Same type byte as in the UDP thread; any kind other than 3 or 4 is dequeued
                    // with no action.
                    byte messageType = txBuffer[0];
                    switch (messageType)
                    {
                        case 4:
                            using (var profConfigUpdateMsgProc = Profiler.BeginZone("ConfigUpdateMessage"))
                            {
                                _configUpdateMsg.SetBuffer(txBuffer);
                                profConfigUpdateMsgProc.SetText($"{_configUpdateMsg.TotalSize} bytes");
                                bool lookAtMessage = false;
                                if (headerMessage.msgSource == MessageSource.Calrevel)
                                {
                                    // Calrevel messages are accepted only for earlier frames; for
                                    // example, at interrupt 100 a message for 100 waits, 99 is
                                    // used and 98 is dropped by the next check.
                                    if (_configUpdateMsg.ViCount >= _currentViCount)
                                    {
                                        // not processing any more since calrevel queued messages can only happen once per VI
                                        canDequeueFromMessageQueue = false;
                                        lookAtMessage = false;
                                    }
                                    else if (_currentSource == MessageSource.None || _currentSource == headerMessage.msgSource || _configUpdateMsg.DataChanged)
                                    {
                                        lookAtMessage = true;
                                    }
                                }
                                else
                                {
                                    // A message is taken from the current source, from any source
                                    // when none is set yet, or from any source when it has
                                    // DataChanged set, which switches the active source.
                                    if (_currentSource == MessageSource.None || _currentSource == headerMessage.msgSource || _configUpdateMsg.DataChanged)
                                    {
                                        lookAtMessage = true;
                                    }
                                }

                                // Messages more than one frame old are skipped and their pooled
                                // array returned, so a backlog clears quickly.
                                if (lookAtMessage && headerMessage.msgSource == MessageSource.Calrevel && _configUpdateMsg.ViCount < _currentViCount - 1)
                                {
                                    // an older message is queued, skipping fiddler to speed up getting to the latest Calrevel message.
                                    _counters[IgnoreMessageOlderThanPreviousVICount].Item2++;
                                    Profiler.Message($"Ignoring message older than previous VI");
                                    lookAtMessage = false;
                                    System.Buffers.ArrayPool<byte>.Shared.Return(txBuffer);
                                }
                                if (lookAtMessage)
                                {
                                    SetCurrentSource(headerMessage.msgSource);

                                    var configMap = _mapUpdateMsg.Map;
                                    // Only the first message applied in a frame is expected to
                                    // carry FirstUpdateForFrame; a missing flag is counted, not
                                    // rejected.
                                    if (configUpdateMessagesProcessed == 0)
                                    {
                                        if (!_configUpdateMsg.FirstUpdateForFrame)
                                        {
                                            _counters[FirstCfgUpdateMissingFirstFlagCount].Item2++;
                                            Profiler.Message($"First ConfigUpdateMessage missing FirstUpdateForFrame flag");
                                        }
                                    }

                                    foreach (var packetRef in _configUpdateMsg.Packets)
                                    {
                                        using (var packetProfiler = Profiler.BeginZone("Packet"))
                                        {
                                            packetProfiler.SetText(packetRef.ConfigType >= _configTypeStrings.Length ? "Unknown block" : _configTypeStrings[packetRef.ConfigType]);

                                            // Only RP and RD packets are written; any other type
                                            // is counted and skipped.
                                            if (packetRef.Type != PacketType.RP && packetRef.Type != PacketType.RD)
                                            {
                                                _counters[UnknownPacketTypeCount].Item2++;
                                                continue;
                                            }

                                            // Key layout matches the map-update rebuild; for
                                            // example, type 5, frame 2, port 1 gives 0x01020005.
                                            // On a cache miss the map is searched linearly and the
                                            // hit is cached.
                                            ulong lookup = packetRef.ConfigType | (uint)(packetRef.FrameID << 16) | (uint)(packetRef.PortID << 24);
                                            if (!_configMapCache.TryGetValue(lookup, out int entryIndex))
                                            {
                                                using var lookupProf = Profiler.BeginZone("Map Entry Search");
                                                entryIndex = -1;
                                                for (int i = 0; i < configMap.Count; ++i)
                                                {
                                                    var entry = configMap[i];
                                                    if ((ushort)entry.Type == packetRef.ConfigType && entry.NodeId == packetRef.FrameID && entry.Index == packetRef.PortID)
                                                    {
                                                        entryIndex = i;
                                                        _configMapCache[lookup] = i;
                                                        break;
                                                    }
                                                }
                                            }

                                            var bytes = packetRef.Raw;
                                            // Raw is expected to be an 8-byte header plus Size
                                            // 16-bit words; a mismatch is counted but writing
                                            // still goes ahead under the bounds check below.
                                            if (bytes.Length != 8 + packetRef.Size * 2)
                                            {
                                                _counters[PacketBufferSizeMismatchCount].Item2++;
                                            }
                                            if (entryIndex >= 0)
                                            {
                                                using var writeBlockProf = Profiler.BeginZone("Write Block");
                                                try
                                                {
                                                    var map = configMap[entryIndex];
                                                    long writeOffset = map.Offset;
                                                    long writeLength = (long)packetRef.Size * 2;
                                                    // Writes Size*2 bytes from Raw[8..] at the map
                                                    // entry's offset; for example, Size 10 needs Raw of
                                                    // at least 28 bytes and offset+20 inside the buffer.
                                                    // Anything out of range is counted as a failed
                                                    // write.
                                                    if (writeOffset < 0 || writeLength < 0 || writeOffset + writeLength > txDmaBuffer.DataSize || bytes.Length < 8 + writeLength)
                                                    {
                                                        _counters[PacketWriteFailCount].Item2++;
                                                    }
                                                    else
                                                    {
                                                        txDmaBuffer.WriteBytes((int)map.Offset, packetRef.Raw.Slice(8, packetRef.Size * 2));
                                                        // The first write to an entry marks it valid both in
                                                        // the map message and in the ConfigMap view of this
                                                        // write buffer.
                                                        if (!map.Valid)
                                                        {
                                                            map.Valid = true;
                                                            map = txConfigMap[entryIndex];
                                                            map.Valid = true;
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    _counters[PacketWriteFailCount].Item2++;
                                                }
                                            }
                                            else
                                            {
                                                _counters[PacketNotInCfgMapCount].Item2++;
                                            }
                                        }
                                    }

                                    if (_configUpdateMsg.ReturnConfigBufferContents)
                                    {
                                        using (var returnProf = Profiler.BeginZone("ReturnConfigBufferContents"))
                                        {
                                            try
                                            {
                                                // Sends the first TotalSize bytes of the write
                                                // buffer to the address stored by the UDP thread.
                                                // The size must fit both the 128 KiB loopback array
                                                // and the DMA buffer.
                                                long totalSize = configMap.TotalSize;
                                                if (totalSize < 0 || totalSize > _txConfigLoopbackBuffer.Length || totalSize > txDmaBuffer.DataSize)
                                                {
                                                    throw new InvalidDataException($"Config map TotalSize {totalSize} exceeds buffer size");
                                                }
                                                int sizeToSend = (int)configMap.TotalSize;
                                                txDmaBuffer.ReadBytes(0, _txConfigLoopbackBuffer, 0, sizeToSend);
                                                int bytesSent = _statusSendUdpClient.Send(_txConfigLoopbackBuffer, sizeToSend, _configLoopbackRemoteEndpoint);
                                                if (bytesSent != sizeToSend)
                                                {
                                                    Log.Warn($"Attempted to send Config buffer contents of TotalSize {sizeToSend} but only sent {bytesSent}");
                                                }
                                            }
                                            catch (Exception err)
                                            {
                                                Log.Warn(err, $"Error sending Config Data Dump message");
                                            }
                                        }
                                    }
                                    // Points the reader back at the placeholder before a pooled
                                    // array is returned, so it never keeps a reference to a freed
                                    // array.
                                    _configUpdateMsg.SetBuffer(_dummyMessageBuf);
                                    // Only Calrevel arrays come from the pool; LogicalFiddler
                                    // arrays are MQTT payloads and are left to the garbage
                                    // collector.
                                    if (headerMessage.msgSource == MessageSource.Calrevel)
                                    {
                                        System.Buffers.ArrayPool<byte>.Shared.Return(txBuffer);
                                    }
                                    _counters[ConfigUpdateMessageProcCount].Item2++;
                                    configUpdateMessagesProcessed++;
                                }
                            }
                            break;
                        case 3:
                            using (var profMapUpdateProc = Profiler.BeginZone("MapUpdateMessage"))
                            {
                                _mapUpdateMsg.SetBuffer(txBuffer);
                                long mapSize = _mapUpdateMsg.Map.MapSize;
                                // The map body starts after the 3-byte header and must fit the
                                // received size, the array and the DMA buffer; otherwise the
                                // reader goes back to the current map array and the message is
                                // dropped.
                                if (mapSize < 0 || 3 + mapSize > headerMessage.size || 3 + mapSize > txBuffer.Length || mapSize > txDmaBuffer.DataSize)
                                {
                                    Log.Warn($"MapUpdateMessage with MapSize {mapSize} does not fit message size {headerMessage.size} or config buffer. Ignoring.");
                                    _mapUpdateMsg.SetBuffer(_mapUpdateBuf);
                                    if (headerMessage.msgSource == MessageSource.Calrevel)
                                    {
                                        System.Buffers.ArrayPool<byte>.Shared.Return(txBuffer);
                                    }
                                    break;
                                }
                                // The new map is written at offset 0 (CONFIG_MAP_OFFSET) of the
                                // write buffer, ahead of the packet data.
                                txDmaBuffer.WriteBytes(0, txBuffer, 3, _mapUpdateMsg.Map.MapSize);
                                // The message array becomes the new backing for the map, and the
                                // previous array goes back to the pool only if it was rented. That
                                // is why this message's array is not returned here.
                                if (_mapMessageSource == MessageSource.Calrevel)
                                {
                                    System.Buffers.ArrayPool<byte>.Shared.Return(_mapUpdateBuf);
                                }
                                _mapUpdateBuf = txBuffer;
                                _mapMessageSource = headerMessage.msgSource;
                                // Rebuilds the lookup cache for the new map in one pass, using the
                                // same key layout as packet lookup, so the linear search is needed
                                // only for keys the map lacks.
                                _configMapCache.Clear();
                                int i = 0;
                                foreach(var mapEntry in _mapUpdateMsg.Map.Entries)
                                {
                                    ulong lookup = (ulong)((ushort)mapEntry.Type) | (uint)(mapEntry.NodeId << 16) | (uint)(mapEntry.Index << 24);
                                    _configMapCache[lookup] = i++;
                                }
                                _counters[MapUpdateMessageProcCount].Item2++;
                            }
                            break;
                    }
                    // Stopping here keeps the waiting Calrevel message at the head of the queue
                    // for the next frame.
                    if (!canDequeueFromMessageQueue)
                    {
                        break;//not able to process the config packet, break so that it's attempted at the next VI time
                    }
                    _messageQueue.TryDequeue(out (MessageSource msgSource, byte[] buf, int size) tmp);
                }
            }

            tmr.MessageProcDoneTick = DateTime.UtcNow.Ticks;

            //DMA Buffer Ping-Pong
            _configDmaBufferWriteIndex = _configDmaBufferWriteIndex == 0 ? 1 : 0;
            // After the flip, the hardware is pointed at the buffer just filled, and the CPU
            // writes the other one on the next interrupt.
            setTxDmaBufferAddress(_configDmaBufferWriteIndex);
            _counters[ConfigBufferFlipCount].Item2++;
            tmr.DmaDoneBufferFlipTick = DateTime.UtcNow.Ticks;
            long rdIdx = _timingDataBufferRdIdx;
            // Wakes the timing sender once 60 or more unread samples exist; the +1 counts the slot
            // just written.
            if (_timingDataBufferWrIdx + 1 - rdIdx >= PACKED_TIMING_SAMPLES)
            {
                _timingDataSendReady.Set();
            }
        }

        /// <summary>
        /// Publishes the new control mode only when the source changes. A publish failure is logged
        /// and the source still switches.
        /// </summary>
        void SetCurrentSource(MessageSource msgSource)
        {
            if (_currentSource != msgSource)
            {
                try
                {
                    Log.Info($"Source is {msgSource}");
                    _currentSource = msgSource;
                    if (msgSource == MessageSource.Calrevel)
                    {
                        _mqttClient.Publish("compositor/config/control_mode", CalrevelString, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
                    }
                    else
                    {
                        _mqttClient.Publish("compositor/config/control_mode", FiddlerString, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
                    }
                }
                catch (Exception err)
                {
                    Log.Warn(err, "failed to publish to compositor/config/control_mode");
                }
            }
        }

        /// <summary>
        /// Wakes on each request or interrupt and answers every queued request with chunks copied
        /// from the node status areas of the latest receive page. Replies go by UDP to each
        /// requester's address on port 55554.
        /// </summary>
        void processStatusRequests()
        {
            var msgTx = new StatusResponseMessage(_txStatusBuffer, false);
            var remoteData = new byte[128];
            var msgRx = new StatusRequestMessage(remoteData);

            while (_statusSendThreadRun)
            {
                // Reset happens before the wait, so a Set that comes during processing leaves the
                // event signalled and the outer loop runs again.
                _statusSendEvent.Reset();
                _statusSendEvent.WaitOne();
                using var processStatusQ = Profiler.BeginZone("Status Requests");
                while (!_statusRequestQueue.IsEmpty)
                {
                    int statusQueueCount = _statusRequestQueue.Count;
                    // With 10 or more queued, the 9 oldest are dropped and processing resumes with
                    // the next one; for example, 12 queued leaves 3, and one of those is answered
                    // now.
                    if (statusQueueCount >= 10)
                    {
                        Log.Warn($"Status request queue has {statusQueueCount} items, which passes catchup threshold of {10}. Dumping old requests and only using latest.");
                        // Dump all but the latest few requests
                        for (int i = 0; i < (10 - 1); ++i)
                        {
                            _statusRequestQueue.TryDequeue(out var _);
                        }
                    }
                    if (!_statusRequestQueue.TryDequeue(out var req))
                    {
                        Log.Warn($"Unable to dequeue Status request message from queue.");
                        break;
                    }

                    if (req.buf[0] != 2)
                    {
                        Log.Warn($"Invalid message type {req.buf[0]} in Status request message queue. Ignoring.");
                        continue;
                    }
                    msgRx.SetBuffer(req.buf);
                    msgTx.Clear(false);

                    long bldPacketStartTicks = DateTime.UtcNow.Ticks;

                    int dmaStatus = (int)_mmapViewRxDma.ReadUInt32(RX_DMA_STATUS_OFFSET);
                    // Bits 4–5 of the receive status register give the last completed page; for
                    // example, status 0x25 selects page 2.
                    int lastBufferIndex = (dmaStatus >>> 4) & 0x3;
                    var statusBuffers = _statusDmaBuffers[lastBufferIndex];
                    foreach (var request in msgRx.Chunks)
                    {
                        // Node indices in requests start at 1. Chunks for unknown nodes, or that
                        // run past the node's status area, are skipped without an error.
                        int nodeIdx = request.NodeIdx - 1;
                        if (nodeIdx < 0 || nodeIdx >= statusBuffers.Count)
                        {
                            continue;
                        }
                        var statusBuffer = statusBuffers[nodeIdx];
                        if (request.Offset + request.Length <= statusBuffer.DataSize)
                        {
                            var statusData = msgTx.AddChunk(request.Length);
                            statusData.NodeIdx = request.NodeIdx;
                            statusData.Offset = request.Offset;
                            // Each chunk is added to the reply and filled straight from the node's
                            // status area at the requested offset and length.
                            statusBuffer.ReadBytes(request.Offset, statusData.Data);
                        }
                    }

                    if (req.Item3 != IPAddress.Any)
                    {
                        _statusRemoteEndpoint.Address = req.Item3;
                        _statusSendUdpClient.Send(_txStatusBuffer, msgTx.TotalSize, _statusRemoteEndpoint);
                    }

                    if (_calculateStatusTimingEnabled)
                    {
                        long bldPacketEndTicks = DateTime.UtcNow.Ticks;
                        long bldPacketTimeTicks = bldPacketEndTicks - bldPacketStartTicks;
                        _statusBuildPacketAccum += bldPacketTimeTicks;
                        _statusBuildPacketAccumCnt++;
                        _statusBuildPacketMaxTicks = Math.Max(_statusBuildPacketMaxTicks, bldPacketTimeTicks);
                        // Logs average and maximum packet build time once every 120 requests, then
                        // resets the totals.
                        if ((--_statusLogDivider) > 0)
                        {
                            continue;
                        }
                        _statusLogDivider = STATUS_LOG_DIVIDER_VAL;
                        Log.Info($"Status build packet ticks: avg {((double)_statusBuildPacketAccum/(double)_statusBuildPacketAccumCnt)} , max {_statusBuildPacketMaxTicks}");
                        _statusBuildPacketAccum = 0;
                        _statusBuildPacketAccumCnt = 0;
                        _statusBuildPacketMaxTicks = 0;
                        Log.Info($"Status packet size {msgTx.TotalSize}");
                    }
                    // Points the reader back at its own array before the request array returns to
                    // the pool.
                    msgRx.SetBuffer(remoteData);
                    System.Buffers.ArrayPool<byte>.Shared.Return(req.buf);
                    _counters[StatusRequestMessageProcCount].Item2++;
                }
            }
        }

        /// <summary>
        /// Off-target only: on each interrupt, copies 0x1E000 bytes of the buffer the transmit DMA
        /// reads into the next of the four receive pages in turn, then writes that page number into
        /// bits 4–5 of the status register, as the hardware would.
        /// </summary>
        void emulateRxDma()
        {
            int idx = 0;
            while (_winRxDmaThreadRun)
            {
                _winRxDmaStartCopy.Reset();
                _winRxDmaStartCopy.Wait();
                if (!_winRxDmaThreadRun)
                    break;
                int txIdx = _configDmaBufferWriteIndex == 0 ? 1 : 0;
                // Moves forward before copying, so the first copy goes to page 1, and after page 3
                // it wraps back to 0.
                idx = (idx + 1) % 4;
                _rxConfigDmaBuffers[idx].CopyFrom(_configDmaBuffers[txIdx], 0x0001E000);

                uint statusReg = _mmapViewRxDma.ReadUInt32(RX_DMA_STATUS_OFFSET);
                statusReg &= ~(0x00000010u | 0x00000020u);
                statusReg |= (uint)(((idx)&0x3) << 4);
                _mmapViewRxDma.Write(RX_DMA_STATUS_OFFSET, statusReg);
            }
        }

        /// <summary>
        /// Handlers are removed before being added, so a reconnect never registers them twice. Each
        /// connect uses a new random client id.
        /// </summary>
        public void ConnectMqttClient()
        {
            DisconnectClientCallbacks();

            _mqttClient.Connect("MemFiddler-" + Guid.NewGuid().ToString());

            ConnectClientCallbacks();

            _mqttClient.Subscribe(msgSubscriptions, msgSubscriptions.Select(s => MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE).ToArray());
        }
        void ConnectClientCallbacks()
        {
            _mqttClient.MqttMsgPublished += client_MqttMsgPublished;
            _mqttClient.MqttMsgSubscribed += client_MqttMsgSubscribed;
            _mqttClient.MqttMsgPublishReceived += client_MqttMsgReceived;
            _mqttClient.MqttMsgUnsubscribed += client_MqttMsgUnsubscribed;
            _mqttClient.ConnectionClosed += client_ConnectionClosed;
        }
        void DisconnectClientCallbacks()
        {
            _mqttClient.MqttMsgPublished -= client_MqttMsgPublished;
            _mqttClient.MqttMsgSubscribed -= client_MqttMsgSubscribed;
            _mqttClient.MqttMsgPublishReceived -= client_MqttMsgReceived;
            _mqttClient.MqttMsgUnsubscribed -= client_MqttMsgUnsubscribed;
            _mqttClient.ConnectionClosed -= client_ConnectionClosed;
        }

        /// <summary>
        /// Returns a pooled publish buffer once the client reports the message was sent; ids not in
        /// the map are ignored.
        /// </summary>
        void client_MqttMsgPublished(object sender, MqttMsgPublishedEventArgs e)
        {
            if (_buffersInMqttTransit.Remove(e.MessageId, out byte[]? buffer))
            {
                System.Buffers.ArrayPool<byte>.Shared.Return(buffer);
            }
        }

        void client_MqttMsgSubscribed(object sender, MqttMsgSubscribedEventArgs e)
        {
            Log.Info("MemFiddler Subscribed for id = " + e.MessageId.ToString());
        }

        /// <summary>
        /// Runs on the MQTT client's thread. Config and map messages are only queued for the next
        /// interrupt, while command topics are handled here directly.
        /// </summary>
        void client_MqttMsgReceived(object sender, MqttMsgPublishEventArgs e)
        {
            var rxTime = DateTime.UtcNow;
            long msgRxTime = rxTime.Ticks;

            switch (e.Topic)
            {
            case "compositor/config/refresh_rate":
                {
                    // Using update_refresh_rate as a handler for message 1st message for logical fiddler
                    if (e.Message.Length >= 4)
                    {
                        // The payload is a little-endian period in milliseconds: 100 or more
                        // starts the timer with that period, 0 or a short payload stops it, and 1
                        // to 99 leaves it as it is.
                        Int32 value = BinaryPrimitives.ReadInt32LittleEndian(e.Message);
                        if (value >= 100)
                        {
                            _logicalFiddlerTimer?.Change(0, value);
                        }
                        else if (value == 0)
                        {
                            _logicalFiddlerTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                        }
                    }
                    else
                    {
                        _logicalFiddlerTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                }
                break;
            case "compositor/config/updateMap":
                {
                    // A map payload of at least 15 bytes whose declared size fits is queued as a
                    // LogicalFiddler message; the payload array itself goes into the queue.
                    if (e.Message.Length >= 15 && new MapUpdateMessage(e.Message.AsMemory()).TotalSize <= e.Message.Length)
                    {
                        _messageQueue.Enqueue((MessageSource.LogicalFiddler, e.Message, e.Message.Length));
                    }
                }
                break;
            case "compositor/config/updateMsg":
                {
                    // Config payloads need at least the 13-byte header and a declared size that
                    // fits before they are queued.
                    if (e.Message.Length >= 13 && new ConfigUpdateMessage(e.Message.AsMemory(), false).TotalSize <= e.Message.Length)
                    {
                        _messageQueue.Enqueue((MessageSource.LogicalFiddler, e.Message, e.Message.Length));
                    }
                }
                break;
            default:
                {
                    string responseTopic = String.Empty;
                    try
                    {
                        // Only the memPacket topic under terra, and the four-level
                        // echo/fiddler/{id}/memPacket pattern, get a response topic. Any other
                        // topic leaves it empty and is not processed.
                        var topicParts = e.Topic.Split('/');
                        switch (topicParts[0])
                        {
                            case "terra":
                                if (e.Topic == subscribedMemMsgTopic)
                                {
                                    responseTopic = responseMemTopic;
                                }
                                break;
                            case "echo":
                                if (topicParts.Length == 4 && topicParts[1] == "fiddler" && topicParts[topicParts.Length-1] == "memPacket")
                                {
                                    responseTopic = string.Format(responseMultiMemTopic, topicParts[2]);
                                }
                                break;
                        }
                    }
                    catch (Exception err)
                    {
                        Log.Error($"{nameof(MemFiddler)} exception on parsing MQTT topic:\n{err}");
                    }

                    if (!String.IsNullOrEmpty(responseTopic))
                    {
                        ProcessProtobufMessage(responseTopic, e.Message, msgRxTime);
                    }
                }
                break;
            }
        }

        void client_MqttMsgUnsubscribed(object sender, MqttMsgUnsubscribedEventArgs e)
        {
            Log.Info("MemFiddler Unsubscribed for id = " + e.MessageId.ToString());
        }

        /// <summary>
        /// Reconnects right away, on the closing thread, unless Shutdown set _disconnecting.
        /// </summary>
        void client_ConnectionClosed(object? sender, EventArgs e)
        {
            Log.Info("MemFiddler MQTT Connection Closed.");
            if (!_disconnecting)
            {
                Log.Info("MemFiddler Attempting MQTT reconnect...");
                ConnectMqttClient();
            }
        }

        /// <summary>
        /// Hands the payload to the protobuf handler and publishes a non-empty reply on
        /// responseTopic with QoS exactly-once. If the handler throws, the reply stays empty and
        /// nothing is sent.
        /// </summary>
        void ProcessProtobufMessage(string responseTopic, byte[] message, long messageReceivedTick)
        {
            byte[] fiddlerResponse = Array.Empty<byte>();
            byte[] timingInfo = Array.Empty<byte>();

            try
            {
                (fiddlerResponse, var execTimes, var lastChangeFrame) = _protoMsgHandler.HandleFiddlerCommand(message);
            }
            catch (Exception err)
            {
                Log.Error($"{nameof(MemFiddler)} exception on process command:\n{err}");
            }

            if (fiddlerResponse.Length > 0)
            {
                try
                {
                    _mqttClient.Publish(responseTopic, fiddlerResponse, MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, false);
                }
                catch (MqttClientException err2)
                {
                    Log.Error($"{nameof(MemFiddler)} MqttClientException on Publish({responseTopic}): {err2.ErrorCode} \n {err2}");
                }
            }

            if (timingInfo.Length > 0)
            {
                try
                {
                    string timingTopic = responseTopic + "Time";
                    _mqttClient.Publish(timingTopic, timingInfo, MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, false);
                }
                catch (MqttClientException err2)
                {
                    Log.Error($"{nameof(MemFiddler)} MqttClientException on Publish({responseTopic}): {err2.ErrorCode} \n {err2}");
                }
            }
        }

        /// <summary>
        /// Runs on each timer tick. It publishes each node status block whose hardware model and
        /// instance are known, then the config buffer of the latest receive page, each as a pooled
        /// array that stays in _buffersInMqttTransit until sent.
        /// </summary>
        private void PublishForLogicalFiddler()
        {
            using var profile = Profiler.BeginZone("Logical Fiddler");

            // status
            int dmaStatus = (int)_mmapViewRxDma.ReadUInt32(RX_DMA_STATUS_OFFSET);
            // Same page choice as processStatusRequests: bits 4–5 of the receive status register.
            int lastBufferIndex = (dmaStatus >>> 4) & 0x3;
            var statusBuffers = _statusDmaBuffers[lastBufferIndex];
            for (int i=0;i < statusBuffers.Count; ++i)
            {
                var statusBuffer = statusBuffers[i];
                // The first two 16-bit words of a status area name the hardware model and
                // instance; that pair picks the block size, and unknown pairs are skipped.
                var hardwareModel = (HardwareModel)statusBuffer.ReadUInt16(0);
                var moduleInstance = statusBuffer.ReadUInt16(2);
                if (StatusDeclarations.Sizes.TryGetValue((hardwareModel,moduleInstance), out int blockSize))
                {
                    using var statusProf = Profiler.BeginZone($"Status {i}");
                    byte[] buffer = System.Buffers.ArrayPool<byte>.Shared.Rent(blockSize);
                    statusBuffer.ReadBytes(0, buffer.AsSpan(0,blockSize));
                    // Rented arrays can be larger than asked for; the extra bytes are zeroed
                    // because the whole array is published.
                    if (buffer.Length > blockSize)
                    {
                        Array.Fill(buffer, (byte)0, blockSize, buffer.Length - blockSize);
                    }
                    try
                    {
                        var msgId = _mqttClient.Publish(_statusBufferTopics[i], buffer);
                        // The buffer is recorded under its message id so client_MqttMsgPublished
                        // can return it. If the publish throws, it is returned to the pool at once
                        // instead.
                        _buffersInMqttTransit.AddOrUpdate(msgId, buffer, (k, old) => { return buffer; });
                    }
                    catch (Exception err)
                    {
                        Log.Warn(err, $"Failed to publish to \"{_statusBufferTopics[i]}\"");
                        System.Buffers.ArrayPool<byte>.Shared.Return(buffer);
                    }
                }
            }

            using var cfgProf = Profiler.BeginZone("Config");
            IDmaBuffer txDmaBuffer = _rxConfigDmaBuffers[lastBufferIndex];
            // Reads just the header of the config buffer into the 12-byte scratch area so
            // _configMap can report TotalSize, which sets the size of the rented array.
            txDmaBuffer.ReadBytes(0, _configMapBuffer.AsSpan);
            int remaining = (int)_configMap.TotalSize;
            byte[] cfgBuffer = System.Buffers.ArrayPool<byte>.Shared.Rent(remaining);
            if (cfgBuffer.Length > remaining)
            {
                Array.Fill(cfgBuffer, (byte)0, remaining, cfgBuffer.Length - remaining);
            }
            txDmaBuffer.ReadBytes(0, cfgBuffer);
            try
            {
                var msgId = _mqttClient.Publish("compositor/config/buffer", cfgBuffer);
                _buffersInMqttTransit.AddOrUpdate(msgId, cfgBuffer, (k, old) => { return cfgBuffer; });
            }
            catch (Exception err)
            {
                Log.Warn(err, "Failed to publish to \"compositor/config/buffer\"");
                System.Buffers.ArrayPool<byte>.Shared.Return(cfgBuffer);
            }
        }
    }
}
