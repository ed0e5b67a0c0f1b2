/*
 * Presents one 16-bit word of a configuration block as an editable value. CurrentValue tracks the
 * latest data received for the parent's node, index and type. ValueToWrite holds the value to be
 * written, which the parent block observes and sends. The field finds its word as the entry's base
 * word plus its field index, reading through an adapter whose root is swapped to each incoming
 * block's data. Parent details come through a weak reference and fall back to zero or empty values
 * once the parent is gone.
 */
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using ReactiveUI;
using System.Reactive.Linq;

namespace FENVAVEL.Echo.LogicalFiddler.Core
{
    public class ConfigFieldVM : ReactiveObject
    {
        private readonly WeakReference<ConfigBlockVM> _parent;
        private readonly ushort _fieldIdx;

        /// <summary>
        /// While this is true, incoming packets still update CurrentValue but leave ValueToWrite
        /// alone, so an edit in progress is not overwritten.
        /// </summary>
        public bool HasFocus { get; set; } = false;

        public ConfigFieldVM(
            ConfigBlockVM parent,
            string name, 
            ushort subBlockOffset,
            ushort fieldIdx,
            IObservable<Block<ConfigType>> packets)
        {
            _parent = new WeakReference<ConfigBlockVM>(parent);
            Name = name;
            SubBlockOffset = subBlockOffset;
            _fieldIdx = fieldIdx;
            // The adapter starts with no root and is only read after a packet sets Root.
            _primitiveToPacket = new PrimitiveToPacketAdapter(null);
            // The view starts at this entry's first word, so indexing it by _fieldIdx reaches the
            // same word as IndexInBlock.
            _currentPacket = new OffsetPacketAccess(_primitiveToPacket, parent.DistinctFields * subBlockOffset);

            // Each property change other than ChangedRecently itself, which would feed back into
            // the stream, emits true and then false 1.5 seconds later. Switch restarts the timer
            // on a new change, and DistinctUntilChanged drops repeated values.
            _changedRecently = this.Changed
                .Where(c => c.PropertyName != nameof(ChangedRecently))
                .Select(c => Observable.Return(true, parent.Scheduler).Concat(Observable.Return(false, parent.Scheduler).Delay(TimeSpan.FromSeconds(1.5), parent.Scheduler)))
                .Switch()
                .DistinctUntilChanged()
                .ToProperty(this, nameof(ChangedRecently));

            // Runs on the parent's scheduler, and copying into ValueToWrite also reaches the
            // parent's FieldValueWritten.
            packets.ObserveOn(parent.Scheduler).Subscribe(pkt =>
            {
                _primitiveToPacket.Root = pkt.Data;
                CurrentValue = _currentPacket[_fieldIdx];

                if (!HasFocus)
                {
                    ValueToWrite = CurrentValue;
                }
            });
        }


        public ConfigBlockVM? Block
        {
            get
            {
                if (_parent.TryGetTarget(out var parent))
                {
                    return parent;
                }
                else
                    return null;
            }
        }
        public byte NodeId
        {
            get
            {
                if (_parent.TryGetTarget(out var parent))
                {
                    return parent.NodeId;
                }
                else
                    return 0;
            }
        }
        public string BlockType
        {
            get
            {
                if (_parent.TryGetTarget(out var parent))
                {
                    return parent.BlockType.ToString();
                }
                else
                    return string.Empty;
            }
        }
        public ushort BlockIndex
        {
            get
            {
                if (_parent.TryGetTarget(out var parent))
                {
                    return parent.Index;
                }
                else
                    return 0;
            }
        }
        public uint BlockOffset
        {
            get
            {
                if (_parent.TryGetTarget(out var parent))
                    return parent.Offset;
                else
                    return 0;
            }
        }

        public string Name { get; private set; }

        // Offset of addressing within the list of ConfigType members
        public ushort SubBlockOffset { get; private set; }

        // Index of addressing within a ConfigTypes block
        public ushort FieldIndex => _fieldIdx;

        /// <summary>
        /// This is the byte offset of the field's word in the config buffer: a block offset of 100
        /// and an IndexInBlock of 7 give 114.
        /// </summary>
        public uint FieldOffset => BlockOffset + ((uint)IndexInBlock) * 2;

        private ushort _currentValue;
        private PrimitiveToPacketAdapter? _primitiveToPacket;
        private OffsetPacketAccess _currentPacket;

        public ushort CurrentValue
        {
            get => _currentValue;
            internal set => this.RaiseAndSetIfChanged(ref _currentValue, value);
        }

        private ushort _valueToWrite;

        public ushort ValueToWrite
        {
            get => _valueToWrite;
            set => this.RaiseAndSetIfChanged(ref _valueToWrite, value);
        }

        /// <summary>
        /// pkt covers the whole block, so the word is read at IndexInBlock and not at the field
        /// index. The parent calls this while its requests are held back.
        /// </summary>
        internal void Initialize(IPacketAccess pkt)
        {
            CurrentValue = pkt[IndexInBlock];
            ValueToWrite = pkt[IndexInBlock];
        }

        /// <summary>
        /// The index of this entry in a block of config blocks
        /// </summary>
        internal ushort IndexInBlock { get; set; }

        private readonly ObservableAsPropertyHelper<bool> _changedRecently;
        public bool ChangedRecently => _changedRecently.Value;
    }
}
