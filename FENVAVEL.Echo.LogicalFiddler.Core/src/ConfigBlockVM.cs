/*
 * Builds one view model per configuration entry found in a config buffer, shows each word of the
 * entry as a field view model, and turns edits into outgoing config update messages. CreateBlocks
 * constructs each block, which creates its fields, and then Initialize seeds the field values from
 * that entry's slice of the buffer. Incoming blocks that match this node, index and type are
 * copied into one shared update packet. A field edit or ApplyDefaults changes words in that packet
 * and, when the packet reports DataChanged, pushes the whole message to the requests observer.
 */
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using ReactiveUI;

namespace FENVAVEL.Echo.LogicalFiddler.Core
{
    /// <summary>
    /// A directly observable class that holds all the configuration payloads
    /// as represented by configbuffer
    /// </summary>
    public class ConfigBlockVM : ReactiveUI.ReactiveObject
    {
        /// <summary>
        /// The field view models use this scheduler both to observe packets and to time
        /// ChangedRecently.
        /// </summary>
        internal IScheduler Scheduler { get; private set; }
        /// <summary>
        /// One message is reused for every request, and _updatePacket writes its words into it, so
        /// each send carries the whole block.
        /// </summary>
        private readonly MsgHolder<ConfigUpdateMessage> _updateMessage;
        private readonly ConfigPacket _updatePacket;
        private readonly IObserver<MsgHolder<ConfigUpdateMessage>> _requests;
        /// <summary>
        /// This flag is false while Initialize runs, so field values seeded at that time are not
        /// sent as requests.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Fields are created once per entry and per named field, so a type with 2 entries and 3
        /// named fields gives 6 field view models, all fed by the same filtered updates.
        /// </summary>
        public ConfigBlockVM(
            IScheduler scheduler,
            ConfigEntry entry,
            IReadOnlyDictionary<string, ushort> fields,
            IObservable<Block<ConfigType>> updates, 
            IObserver<MsgHolder<ConfigUpdateMessage>> requests)
        {
            _initialized = false;
            Scheduler = scheduler;

            BlockType = entry.Type;
            NodeId = entry.NodeId;
            Index = entry.Index;
            Offset = entry.Offset;
            Fields = new ObservableCollection<ConfigFieldVM>();
            DistinctFields = ConfigTypeLookup.WordCount(entry.Type);
            _requests = requests;
            // Buffer sized as eight header bytes plus two bytes per word; for 3 words and 2
            // entries that is 8 + 12 = 20 bytes.
            _updateMessage = ConfigUpdateMessage.CreateHolder(8 + DistinctFields * entry.Count * 2);
            // A single message carries the whole block, so it is marked as both the first and the
            // last update of its frame.
            _updateMessage.Message.FirstUpdateForFrame = true;
            _updateMessage.Message.LastUpdateForFrame = true;
            var count = entry.Count * DistinctFields;
            _updatePacket = new ConfigPacket(_updateMessage.Message, count)
            {
                ConfigType = (ushort)entry.Type,
                FrameID = entry.NodeId,
                PortID = (byte)entry.Index
            };

            // Copies every matching incoming block into _updatePacket, so later edits are written
            // over the latest received values.
            updates.Where(u => u.NodeId == NodeId && u.Index == Index && u.Type == BlockType).Subscribe(OnBlock);

            for (byte i = 0; i < entry.Count; ++i)
            {
                // Fields of entry i start at i times the words per entry; with 3 words, entry 2
                // starts at word 6.
                var subOffset = i * DistinctFields;
                var pktUpdates = updates.Where(u => u.NodeId == NodeId && u.Index == Index && u.Type == BlockType).AsObservable();
                foreach (var field in fields)
                {
                    // IndexInBlock places the field within the whole block: with 3 words per
                    // entry, entry 2 and field word 1 give word 7.
                    var fieldVM = new ConfigFieldVM(this, field.Key, i, field.Value, pktUpdates)
                    {
                        IndexInBlock = (ushort)(subOffset + field.Value)
                    };

                    // Edits of ValueToWrite, including values copied from incoming packets, go to
                    // FieldValueWritten.
                    fieldVM.ObservableForProperty(fld => fld.ValueToWrite).Subscribe(FieldValueWritten);
                    Fields.Add(fieldVM);
                }
            }
        }

        public ConfigType BlockType { get; private set; }
        public byte NodeId { get; private set; }
        public ushort Index { get; private set; }
        public uint Offset { get; private set; }
        public ObservableCollection<ConfigFieldVM> Fields { get; private set; }
        /// <summary>
        /// An entry is left out of the result when its type has no lookup or when its slice does
        /// not fit in the buffer.
        /// </summary>
        public static IReadOnlyList<ConfigBlockVM> CreateBlocks(IScheduler scheduler, IPrimitiveAccessor configBuffer, IObservable<Block<ConfigType>> updateEvents, IObserver<MsgHolder<ConfigUpdateMessage>> requests)
        {
            var cfgMap = new ConfigMap(configBuffer);

            var result = new List<ConfigBlockVM>(cfgMap.Count);
            foreach (var entry in cfgMap.Entries)
            {
                if (ConfigTypeLookup.TryGetValue(entry.Type, out var keysAndIndices))
                {
                    var blockVM = new ConfigBlockVM(scheduler, entry, keysAndIndices, updateEvents, requests);

                    // Slice length in bytes is words per entry times entries times two.
                    if (configBuffer.TrySlice((int)entry.Offset, blockVM.DistinctFields * entry.Count * 2, out var block))
                    {
                        result.Add(blockVM);
                        // Initialize runs after construction, so the fields read their starting
                        // values from this entry's own slice and not from the whole buffer.
                        blockVM.Initialize(new PrimitiveToPacketAdapter(block));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each field reads its word at IndexInBlock from pkt, so pkt must start at this block's
        /// first word.
        /// </summary>
        internal void Initialize(IPacketAccess pkt)
        {
            _initialized = false;
            foreach (var field in Fields)
            {
                field.Initialize(pkt);
            }
            _initialized = true;
        }

        /// <summary>
        /// The number of words in one entry of this type (its COUNT), named fields or not
        /// </summary>
        internal int DistinctFields { get; private set; }

        /// <summary>
        /// Runs the type's defaults initializer over each entry's view of the packet and sends one
        /// message only if some word changed. Types without an initializer are left as they are.
        /// </summary>
        public void ApplyDefaults()
        {
            if (ConfigTypeLookup.TryGetDefaultsInitializer(BlockType, out var initialize))
            {
                // The flag is cleared first so that only changes made by the initializer trigger a
                // send.
                _updatePacket.DataChanged = false;
                // Entry count is recovered from the packet; 6 words with 3 per entry gives 2
                // entries.
                for (var i = 0; i < _updatePacket.DataWords / DistinctFields; ++i)
                {
                    // The offset view lets the initializer address the words of entry i starting
                    // from 0.
                    var packet = new OffsetPacketAccess(_updatePacket, i * DistinctFields);
                    initialize(packet, -1);
                }
                if (_updatePacket.DataChanged)
                {
                    _requests.OnNext(_updateMessage);
                }
            }
        }

        private void OnBlock(Block<ConfigType> block)
        {
            for (var i = 0; i < _updatePacket.DataWords; ++i)
                 _updatePacket[i] = block.Data.ReadUInt16(i * 2);
            // The flag is reset so that copied incoming values are not treated as pending edits.
            _updatePacket.DataChanged = false;
        }

        private void FieldValueWritten(ReactiveUI.IObservedChange<ConfigFieldVM, ushort> args)
        {
            if (!_initialized)
                return;

            // The flag is cleared so the send below happens only when this one write changes the
            // stored word.
            _updatePacket.DataChanged = false;
            _updatePacket[args.Sender.IndexInBlock] = args.Value;
            if (_updatePacket.DataChanged)
            {
                // The whole block is sent, not just the edited word.
                _requests.OnNext(_updateMessage);
            }
        }
    }
}
