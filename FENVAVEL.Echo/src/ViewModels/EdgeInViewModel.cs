/*
 * Holds one editable copy of an EdgeIn record: an id, a channel number and name, a flags value,
 * and settings in groups prefixed V, A, D, T and K, each kept as a separate property. CopyFrom
 * fills the properties from an EdgeIn, CopyTo writes them back, and Equals reports whether every
 * field still agrees. Five bool properties each read and write one bit of Flags. The Flags setter
 * raises change notifications for whichever of those bools flipped, so bindings on them stay
 * current. View-model enum fields are cast to and from the data-model types, and the Id and Name
 * wrappers are unwrapped on the way in and reused or created on the way out.
 */
using System;
using FENVAVEL.Extensions;
using FENVAVEL.Echo.DataModels;
using ReactiveUI;
using Port = System.UInt16;
using Colorspace = FENVAVEL.Echo.DataModels.Colorspace;

namespace FENVAVEL.Echo.ViewModels
{
    public class EdgeInViewModel : ViewModelBase
    {
        /// <summary>
        /// Bit set behind the five bool properties; in this class it is written only in the Flags
        /// setter, which raises the per-bit notifications.
        /// </summary>
        protected EdgeInFlagsViewModel _flags;
        /// <summary>
        /// Stored as an unwrapped Guid, while EdgeIn holds it in a wrapper object that may be null.
        /// </summary>
        protected Guid _id;
        protected byte _chId;
        protected string _name;
        protected byte _vChId;
        /// <summary>
        /// Held as a raw uint and copied and compared without any conversion.
        /// </summary>
        protected uint _vMulticastIp;
        protected VideoModeViewModel _vVideoMode;
        protected BitDepthViewModel _vDepth;
        protected ColorspaceViewModel _vColorspace;
        protected ChromaViewModel _vChroma;
        protected byte _aChId;
        protected uint _aMulticastIp;
        protected SampleRateViewModel _aSampleRate;
        protected PacketTimeViewModel _aPacketTime;
        protected SampleModeViewModel _aSampleMode;
        protected byte _aNumChannels;
        protected byte _dChId;
        protected uint _dMulticastIp;
        protected byte _tChId;
        protected uint _tMulticastIp;
        protected ushort _tWidth;
        protected ushort _tHeight;
        protected byte _kChId;
        protected Port _kPort;

        public EdgeInViewModel() { }
        /// <summary>
        /// Goes through CopyFrom, so every property setter runs during construction, the Flags
        /// notifications included.
        /// </summary>
        public EdgeInViewModel(EdgeIn model) => CopyFrom(model);

        public virtual EdgeInFlagsViewModel Flags
        {
            get => _flags;
            // Compares the whole value first. It then raises Flags and, for each derived bool,
            // raises that bool only if its bit differs between the old and new values. For
            // example, going from DisableInternalLoopback alone to DisableInternalLoopback plus
            // EnableExternalLoopback raises Flags and EnableExternalLoopback only. The old value
            // is kept in previous because the bit comparisons need both values.
            set
            {
                if (_flags != value)
                {
                    var previous = _flags;
                    _flags = value;
                    // Raised after the field is written, so handlers that read Flags or the bools
                    // see the new value.
                    this.RaisePropertyChanged();
                    if (previous.HasFlag(EdgeInFlagsViewModel.DisableInternalLoopback) != value.HasFlag(EdgeInFlagsViewModel.DisableInternalLoopback)) this.RaisePropertyChanged(nameof(DisableInternalLoopback));
                    if (previous.HasFlag(EdgeInFlagsViewModel.DisableTxAWithInternalLoopback) != value.HasFlag(EdgeInFlagsViewModel.DisableTxAWithInternalLoopback)) this.RaisePropertyChanged(nameof(DisableTxAWithInternalLoopback));
                    if (previous.HasFlag(EdgeInFlagsViewModel.DisableTxBWithInternalLoopback) != value.HasFlag(EdgeInFlagsViewModel.DisableTxBWithInternalLoopback)) this.RaisePropertyChanged(nameof(DisableTxBWithInternalLoopback));
                    if (previous.HasFlag(EdgeInFlagsViewModel.EnableExternalLoopback) != value.HasFlag(EdgeInFlagsViewModel.EnableExternalLoopback)) this.RaisePropertyChanged(nameof(EnableExternalLoopback));
                    if (previous.HasFlag(EdgeInFlagsViewModel.EnableEdgeInToEdgeOutStreamConfig) != value.HasFlag(EdgeInFlagsViewModel.EnableEdgeInToEdgeOutStreamConfig)) this.RaisePropertyChanged(nameof(EnableEdgeInToEdgeOutStreamConfig));
                }
            }
        }
        public virtual Guid Id
        {
            get => _id;
            set => this.UpdateProperty(ref _id, value);
        }
        public virtual byte ChId
        {
            get => _chId;
            set => this.UpdateProperty(ref _chId, value);
        }
        public virtual string Name
        {
            get => _name;
            set => this.UpdateProperty(ref _name, value);
        }
        public virtual byte VChId
        {
            get => _vChId;
            set => this.UpdateProperty(ref _vChId, value);
        }
        public virtual uint VMulticastIp
        {
            get => _vMulticastIp;
            set => this.UpdateProperty(ref _vMulticastIp, value);
        }
        public virtual VideoModeViewModel VVideoMode
        {
            get => _vVideoMode;
            set => this.UpdateProperty(ref _vVideoMode, value);
        }
        public virtual BitDepthViewModel VDepth
        {
            get => _vDepth;
            set => this.UpdateProperty(ref _vDepth, value);
        }
        public virtual ColorspaceViewModel VColorspace
        {
            get => _vColorspace;
            set => this.UpdateProperty(ref _vColorspace, value);
        }
        public virtual ChromaViewModel VChroma
        {
            get => _vChroma;
            set => this.UpdateProperty(ref _vChroma, value);
        }
        public virtual byte AChId
        {
            get => _aChId;
            set => this.UpdateProperty(ref _aChId, value);
        }
        public virtual uint AMulticastIp
        {
            get => _aMulticastIp;
            set => this.UpdateProperty(ref _aMulticastIp, value);
        }
        public virtual SampleRateViewModel ASampleRate
        {
            get => _aSampleRate;
            set => this.UpdateProperty(ref _aSampleRate, value);
        }
        public virtual PacketTimeViewModel APacketTime
        {
            get => _aPacketTime;
            set => this.UpdateProperty(ref _aPacketTime, value);
        }
        public virtual SampleModeViewModel ASampleMode
        {
            get => _aSampleMode;
            set => this.UpdateProperty(ref _aSampleMode, value);
        }
        public virtual byte ANumChannels
        {
            get => _aNumChannels;
            set => this.UpdateProperty(ref _aNumChannels, value);
        }
        public virtual byte DChId
        {
            get => _dChId;
            set => this.UpdateProperty(ref _dChId, value);
        }
        public virtual uint DMulticastIp
        {
            get => _dMulticastIp;
            set => this.UpdateProperty(ref _dMulticastIp, value);
        }
        public virtual byte TChId
        {
            get => _tChId;
            set => this.UpdateProperty(ref _tChId, value);
        }
        public virtual uint TMulticastIp
        {
            get => _tMulticastIp;
            set => this.UpdateProperty(ref _tMulticastIp, value);
        }
        public virtual ushort TWidth
        {
            get => _tWidth;
            set => this.UpdateProperty(ref _tWidth, value);
        }
        public virtual ushort THeight
        {
            get => _tHeight;
            set => this.UpdateProperty(ref _tHeight, value);
        }
        public virtual byte KChId
        {
            get => _kChId;
            set => this.UpdateProperty(ref _kChId, value);
        }
        public virtual Port KPort
        {
            get => _kPort;
            set => this.UpdateProperty(ref _kPort, value);
        }

        /// <summary>
        /// Reads one bit of Flags. The setter rebuilds Flags with SetFlag and assigns it through
        /// the Flags setter, which is what raises this property's notification. The four bools
        /// below work the same way.
        /// </summary>
        public virtual bool DisableInternalLoopback
        {
            get => Flags.HasFlag(EdgeInFlagsViewModel.DisableInternalLoopback);
            set => Flags = Flags.SetFlag(EdgeInFlagsViewModel.DisableInternalLoopback, value);
        }
        public virtual bool DisableTxAWithInternalLoopback
        {
            get => Flags.HasFlag(EdgeInFlagsViewModel.DisableTxAWithInternalLoopback);
            set => Flags = Flags.SetFlag(EdgeInFlagsViewModel.DisableTxAWithInternalLoopback, value);
        }
        public virtual bool DisableTxBWithInternalLoopback
        {
            get => Flags.HasFlag(EdgeInFlagsViewModel.DisableTxBWithInternalLoopback);
            set => Flags = Flags.SetFlag(EdgeInFlagsViewModel.DisableTxBWithInternalLoopback, value);
        }
        public virtual bool EnableExternalLoopback
        {
            get => Flags.HasFlag(EdgeInFlagsViewModel.EnableExternalLoopback);
            set => Flags = Flags.SetFlag(EdgeInFlagsViewModel.EnableExternalLoopback, value);
        }
        public virtual bool EnableEdgeInToEdgeOutStreamConfig
        {
            get => Flags.HasFlag(EdgeInFlagsViewModel.EnableEdgeInToEdgeOutStreamConfig);
            set => Flags = Flags.SetFlag(EdgeInFlagsViewModel.EnableEdgeInToEdgeOutStreamConfig, value);
        }

        /// <summary>
        /// Checks every field in declaration order and stops at the first difference; view-model
        /// enums are cast to the data-model types before comparing. This is an overload taking
        /// EdgeIn, not an override of object.Equals.
        /// </summary>
        public virtual bool Equals(EdgeIn model)
        {
            if (model == null)
                return false;
            // Flags is compared as a whole value, so a difference in any bit makes the two records
            // unequal.
            if ((EdgeInFlags)Flags != model.Flags)
                return false;
            // A null model.Id compares as the default Guid, which is what CopyFrom stores for it,
            // so a model loaded by CopyFrom still compares equal.
            if (Id != (model.Id?.Value ?? default))
                return false;
            if (ChId != model.ChId)
                return false;
            // String inequality compares contents; a null model.Name matches only a null Name,
            // which also mirrors CopyFrom.
            if (Name != (model.Name?.Value))
                return false;
            if (VChId != model.VChId)
                return false;
            if (VMulticastIp != model.VMulticastIp)
                return false;
            if ((VideoMode)VVideoMode != model.VVideoMode)
                return false;
            if ((BitDepth)VDepth != model.VDepth)
                return false;
            if ((Colorspace)VColorspace != model.VColorspace)
                return false;
            if ((Chroma)VChroma != model.VChroma)
                return false;
            if (AChId != model.AChId)
                return false;
            if (AMulticastIp != model.AMulticastIp)
                return false;
            if ((SampleRate)ASampleRate != model.ASampleRate)
                return false;
            if ((PacketTime)APacketTime != model.APacketTime)
                return false;
            if ((SampleMode)ASampleMode != model.ASampleMode)
                return false;
            if (ANumChannels != model.ANumChannels)
                return false;
            if (DChId != model.DChId)
                return false;
            if (DMulticastIp != model.DMulticastIp)
                return false;
            if (TChId != model.TChId)
                return false;
            if (TMulticastIp != model.TMulticastIp)
                return false;
            if (TWidth != model.TWidth)
                return false;
            if (THeight != model.THeight)
                return false;
            if (KChId != model.KChId)
                return false;
            if (KPort != model.KPort)
                return false;
            return true;
        }
        /// <summary>
        /// Assigns through the public setters rather than the fields, so each changed value raises
        /// its notification; Flags is assigned first.
        /// </summary>
        public virtual void CopyFrom(EdgeIn model)
        {
            if (model == null)
                return;
            Flags = (EdgeInFlagsViewModel)model.Flags;
            // A missing Id or Name wrapper becomes the default Guid or null.
            Id = model.Id?.Value ?? default;
            ChId = model.ChId;
            Name = model.Name?.Value;
            VChId = model.VChId;
            VMulticastIp = model.VMulticastIp;
            VVideoMode = (VideoModeViewModel)model.VVideoMode;
            VDepth = (BitDepthViewModel)model.VDepth;
            VColorspace = (ColorspaceViewModel)model.VColorspace;
            VChroma = (ChromaViewModel)model.VChroma;
            AChId = model.AChId;
            AMulticastIp = model.AMulticastIp;
            ASampleRate = (SampleRateViewModel)model.ASampleRate;
            APacketTime = (PacketTimeViewModel)model.APacketTime;
            ASampleMode = (SampleModeViewModel)model.ASampleMode;
            ANumChannels = model.ANumChannels;
            DChId = model.DChId;
            DMulticastIp = model.DMulticastIp;
            TChId = model.TChId;
            TMulticastIp = model.TMulticastIp;
            TWidth = model.TWidth;
            THeight = model.THeight;
            KChId = model.KChId;
            // KPort is a UInt16 through the Port alias and is copied without conversion.
            KPort = model.KPort;
        }
        /// <summary>
        /// Writes every field back to the model, casting view-model enums to the data-model types;
        /// returns at once on a null model.
        /// </summary>
        public virtual void CopyTo(EdgeIn model)
        {
            if (model == null)
                return;
            model.Flags = (EdgeInFlags)Flags;
            // Reuses an existing Id wrapper, so any other reference to that wrapper object also
            // sees the new value; only a null Id gets a new wrapper.
            if (model.Id != null)
                model.Id.Value = Id;
            else model.Id = new(Id);
            model.ChId = ChId;
            // Name follows the same rule; a null Name is written into the existing wrapper, or
            // passed to the new one, as it is.
            if (model.Name != null)
                model.Name.Value = Name;
            else model.Name = new(Name);
            model.VChId = VChId;
            model.VMulticastIp = VMulticastIp;
            model.VVideoMode = (VideoMode)VVideoMode;
            model.VDepth = (BitDepth)VDepth;
            model.VColorspace = (Colorspace)VColorspace;
            model.VChroma = (Chroma)VChroma;
            model.AChId = AChId;
            model.AMulticastIp = AMulticastIp;
            model.ASampleRate = (SampleRate)ASampleRate;
            model.APacketTime = (PacketTime)APacketTime;
            model.ASampleMode = (SampleMode)ASampleMode;
            model.ANumChannels = ANumChannels;
            model.DChId = DChId;
            model.DMulticastIp = DMulticastIp;
            model.TChId = TChId;
            model.TMulticastIp = TMulticastIp;
            model.TWidth = TWidth;
            model.THeight = THeight;
            model.KChId = KChId;
            model.KPort = KPort;
        }
    }
}
