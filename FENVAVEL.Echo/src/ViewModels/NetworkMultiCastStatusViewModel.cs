/*
 * Mirrors a NetworkMultiCastStatus data model as a bindable view model of fourteen unsigned
 * counters. These cover the multicaster bit rate, edge and PS aux packet totals, per-link packet
 * counts and demux buffer figures for Fs0 and Fs1, and an edge-out decoder packet total. CopyFrom,
 * which the model constructor also runs, pulls every value in, CopyTo writes every value back, and
 * Equals reports whether all of them match a given model. Setters assign through UpdateProperty
 * from ViewModelBase; the only state is the backing fields.
 */
using FENVAVEL.Echo.DataModels;

namespace FENVAVEL.Echo.ViewModels
{
    /// <summary>
    /// Unlike the device status view model, this one has no nested view models, so copying and
    /// comparing touch only value fields.
    /// </summary>
    public class NetworkMultiCastStatusViewModel : ViewModelBase
    {
        #region Construction and Initialization
        /// <summary>
        /// All counters start at zero, the default for uint, until a setter or CopyFrom assigns
        /// them.
        /// </summary>
        public NetworkMultiCastStatusViewModel()
        {
        }

        /// <summary>
        /// A null model makes CopyFrom return early, leaving every counter at zero.
        /// </summary>
        public NetworkMultiCastStatusViewModel(NetworkMultiCastStatus model)
        {
            CopyFrom(model);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Each property follows the same shape: a virtual getter returning a protected backing
        /// field and a setter handing the field and new value to UpdateProperty. Derived classes
        /// can therefore override a property or read the field directly.
        /// </summary>
        public virtual uint MultiCasterBitRateMbps
        {
            get { return _multiCasterBitRateMbps; }
            set { UpdateProperty(ref _multiCasterBitRateMbps, value); }
        }
        protected uint _multiCasterBitRateMbps;


        /// <summary>
        /// The counters are uint, so they cannot go negative; this class applies no range check on
        /// any of them.
        /// </summary>
        public virtual uint EdgeInPacketCountTotal
        {
            get { return _edgeInPacketCountTotal; }
            set { UpdateProperty(ref _edgeInPacketCountTotal, value); }
        }
        protected uint _edgeInPacketCountTotal;


        public virtual uint EdgeOutPacketCountTotal
        {
            get { return _edgeOutPacketCountTotal; }
            set { UpdateProperty(ref _edgeOutPacketCountTotal, value); }
        }
        protected uint _edgeOutPacketCountTotal;


        public virtual uint PsAuxInPacketCountTotal
        {
            get { return _psAuxInPacketCountTotal; }
            set { UpdateProperty(ref _psAuxInPacketCountTotal, value); }
        }
        protected uint _psAuxInPacketCountTotal;


        public virtual uint PsAuxOutPacketCountTotal
        {
            get { return _psAuxOutPacketCountTotal; }
            set { UpdateProperty(ref _psAuxOutPacketCountTotal, value); }
        }
        protected uint _psAuxOutPacketCountTotal;


        public virtual uint Fs0InLink0PacketCount
        {
            get { return _fs0InLink0PacketCount; }
            set { UpdateProperty(ref _fs0InLink0PacketCount, value); }
        }
        protected uint _fs0InLink0PacketCount;


        public virtual uint Fs0InLink1PacketCount
        {
            get { return _fs0InLink1PacketCount; }
            set { UpdateProperty(ref _fs0InLink1PacketCount, value); }
        }
        protected uint _fs0InLink1PacketCount;


        /// <summary>
        /// The Fs0 link and demux properties come in the same order as the Fs1 ones below, and
        /// Equals, CopyFrom and CopyTo all list them in that order.
        /// </summary>
        public virtual uint Fs0InDemuxMaxBuffersUsed
        {
            get { return _fs0InDemuxMaxBuffersUsed; }
            set { UpdateProperty(ref _fs0InDemuxMaxBuffersUsed, value); }
        }
        protected uint _fs0InDemuxMaxBuffersUsed;


        public virtual uint Fs0InDemuxNumBufferOverruns
        {
            get { return _fs0InDemuxNumBufferOverruns; }
            set { UpdateProperty(ref _fs0InDemuxNumBufferOverruns, value); }
        }
        protected uint _fs0InDemuxNumBufferOverruns;


        public virtual uint Fs1InLink0PacketCount
        {
            get { return _fs1InLink0PacketCount; }
            set { UpdateProperty(ref _fs1InLink0PacketCount, value); }
        }
        protected uint _fs1InLink0PacketCount;


        public virtual uint Fs1InLink1PacketCount
        {
            get { return _fs1InLink1PacketCount; }
            set { UpdateProperty(ref _fs1InLink1PacketCount, value); }
        }
        protected uint _fs1InLink1PacketCount;


        public virtual uint Fs1InDemuxMaxBuffersUsed
        {
            get { return _fs1InDemuxMaxBuffersUsed; }
            set { UpdateProperty(ref _fs1InDemuxMaxBuffersUsed, value); }
        }
        protected uint _fs1InDemuxMaxBuffersUsed;


        public virtual uint Fs1InDemuxNumBufferOverruns
        {
            get { return _fs1InDemuxNumBufferOverruns; }
            set { UpdateProperty(ref _fs1InDemuxNumBufferOverruns, value); }
        }
        protected uint _fs1InDemuxNumBufferOverruns;


        /// <summary>
        /// The last counter, which every method below also handles last.
        /// </summary>
        public virtual uint EdgeOutTNDecoderPacketCountTotal
        {
            get { return _edgeOutTNDecoderPacketCountTotal; }
            set { UpdateProperty(ref _edgeOutTNDecoderPacketCountTotal, value); }
        }
        protected uint _edgeOutTNDecoderPacketCountTotal;
        #endregion

        #region Public Functions
        /// <summary>
        /// This overload takes a NetworkMultiCastStatus rather than object, so it does not replace
        /// object.Equals. A null model returns false.
        /// </summary>
        public virtual bool Equals(NetworkMultiCastStatus model)
        {
            if (model == null)
            {
                return false;
            }

            // The comparison stops at the first counter that differs. For example, a bit rate of
            // 100 against 120 returns false without checking the packet counts.
            if (MultiCasterBitRateMbps != model.MultiCasterBitRateMbps)
            {
                return false;
            }

            if (EdgeInPacketCountTotal != model.EdgeInPacketCountTotal)
            {
                return false;
            }

            if (EdgeOutPacketCountTotal != model.EdgeOutPacketCountTotal)
            {
                return false;
            }

            if (PsAuxInPacketCountTotal != model.PsAuxInPacketCountTotal)
            {
                return false;
            }

            if (PsAuxOutPacketCountTotal != model.PsAuxOutPacketCountTotal)
            {
                return false;
            }

            // The Fs0 per-link counts are compared separately, so a swap between link 0 and link 1
            // counts as a mismatch even when their sum is the same.
            if (Fs0InLink0PacketCount != model.Fs0InLink0PacketCount)
            {
                return false;
            }

            if (Fs0InLink1PacketCount != model.Fs0InLink1PacketCount)
            {
                return false;
            }

            if (Fs0InDemuxMaxBuffersUsed != model.Fs0InDemuxMaxBuffersUsed)
            {
                return false;
            }

            if (Fs0InDemuxNumBufferOverruns != model.Fs0InDemuxNumBufferOverruns)
            {
                return false;
            }

            if (Fs1InLink0PacketCount != model.Fs1InLink0PacketCount)
            {
                return false;
            }

            if (Fs1InLink1PacketCount != model.Fs1InLink1PacketCount)
            {
                return false;
            }

            if (Fs1InDemuxMaxBuffersUsed != model.Fs1InDemuxMaxBuffersUsed)
            {
                return false;
            }

            if (Fs1InDemuxNumBufferOverruns != model.Fs1InDemuxNumBufferOverruns)
            {
                return false;
            }

            if (EdgeOutTNDecoderPacketCountTotal != model.EdgeOutTNDecoderPacketCountTotal)
            {
                return false;
            }

            // Reached only when all fourteen counters matched.
            return true;
        }

        /// <summary>
        /// Overwrites every counter with the model's value. A null model changes nothing.
        /// </summary>
        public virtual void CopyFrom(NetworkMultiCastStatus model)
        {
            if (model == null)
            {
                return;
            }

            // Every counter is copied through its property setter, not its field, so each one goes
            // through UpdateProperty.
            MultiCasterBitRateMbps = model.MultiCasterBitRateMbps;
            EdgeInPacketCountTotal = model.EdgeInPacketCountTotal;
            EdgeOutPacketCountTotal = model.EdgeOutPacketCountTotal;
            PsAuxInPacketCountTotal = model.PsAuxInPacketCountTotal;
            PsAuxOutPacketCountTotal = model.PsAuxOutPacketCountTotal;
            Fs0InLink0PacketCount = model.Fs0InLink0PacketCount;
            Fs0InLink1PacketCount = model.Fs0InLink1PacketCount;
            Fs0InDemuxMaxBuffersUsed = model.Fs0InDemuxMaxBuffersUsed;
            Fs0InDemuxNumBufferOverruns = model.Fs0InDemuxNumBufferOverruns;
            Fs1InLink0PacketCount = model.Fs1InLink0PacketCount;
            Fs1InLink1PacketCount = model.Fs1InLink1PacketCount;
            Fs1InDemuxMaxBuffersUsed = model.Fs1InDemuxMaxBuffersUsed;
            Fs1InDemuxNumBufferOverruns = model.Fs1InDemuxNumBufferOverruns;
            EdgeOutTNDecoderPacketCountTotal = model.EdgeOutTNDecoderPacketCountTotal;
        }

        /// <summary>
        /// Writes every counter into an existing model. A null model is ignored.
        /// </summary>
        public virtual void CopyTo(NetworkMultiCastStatus model)
        {
            if (model == null)
            {
                return;
            }

            // Every field is overwritten unconditionally, so anything the model held before is
            // replaced.
            model.MultiCasterBitRateMbps = MultiCasterBitRateMbps;
            model.EdgeInPacketCountTotal = EdgeInPacketCountTotal;
            model.EdgeOutPacketCountTotal = EdgeOutPacketCountTotal;
            model.PsAuxInPacketCountTotal = PsAuxInPacketCountTotal;
            model.PsAuxOutPacketCountTotal = PsAuxOutPacketCountTotal;
            model.Fs0InLink0PacketCount = Fs0InLink0PacketCount;
            model.Fs0InLink1PacketCount = Fs0InLink1PacketCount;
            model.Fs0InDemuxMaxBuffersUsed = Fs0InDemuxMaxBuffersUsed;
            model.Fs0InDemuxNumBufferOverruns = Fs0InDemuxNumBufferOverruns;
            model.Fs1InLink0PacketCount = Fs1InLink0PacketCount;
            model.Fs1InLink1PacketCount = Fs1InLink1PacketCount;
            model.Fs1InDemuxMaxBuffersUsed = Fs1InDemuxMaxBuffersUsed;
            model.Fs1InDemuxNumBufferOverruns = Fs1InDemuxNumBufferOverruns;
            model.EdgeOutTNDecoderPacketCountTotal = EdgeOutTNDecoderPacketCountTotal;
        }
        #endregion
    }
}
