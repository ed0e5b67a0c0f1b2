/*
 * Keeps an editable, change-notifying copy of one DataModels.EdgeOut record and moves its values
 * in both directions. CopyFrom pulls every field from a model through the property setters, so
 * each assignment passes through UpdateProperty or the Flags setter. CopyTo writes the values back
 * into a model and reuses its wrapper objects and child lists where it can. Equals compares the
 * two field by field. Enum fields cross between the view-model and data-model enum types by plain
 * casts of their underlying values. The five boolean properties are views of single bits in Flags,
 * so Flags is the only place those bits are stored.
 */
namespace FENVAVEL.Echo.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FENVAVEL.Extensions;
    using ReactiveUI;

    /// <summary>
    /// Every public member is virtual, so a subclass can override a single property, the
    /// comparison, or either copy direction. Plain properties store through UpdateProperty with the
    /// backing field passed by reference. Flags uses its own setter so it can report changes bit by
    /// bit.
    /// </summary>
    public class EdgeOutViewModel : ViewModelBase
    {
        /// <summary>
        /// Bit set behind EnableVideoTestPattern, EnableAudioTestTone,
        /// EnableVideoTestPatternScrollBars, EnableStereoDownMix and OsdIsActive. In the code
        /// shown, only the Flags setter writes it, and that setter diffs the old and new values to
        /// decide which notifications to raise.
        /// </summary>
        protected EdgeOutFlagsViewModel _flags;
        protected Guid _id;
        protected byte _chId;
        /// <summary>
        /// Null when the model's Name wrapper is null, because CopyFrom copies model.Name?.Value as
        /// it is.
        /// </summary>
        protected string? _name;
        protected ConfigModeViewModel _eConfigMode;
        protected VideoModeViewModel _eVideoMode;
        protected BitDepthViewModel _eDepth;
        protected ColorspaceViewModel _eColorspace;
        protected ChromaViewModel _eChroma;
        /// <summary>
        /// Signed, so it holds -128 to 127, unlike the unsigned byte fields around it.
        /// </summary>
        protected sbyte _eaVolume;
        protected byte _eaNumChannels;
        /// <summary>
        /// Null after the parameterless constructor, and it stays null through CopyFrom when the
        /// model has no list. When CopyFrom replaces it, the new value is an array built with
        /// ToArray. That array can hold null entries for null model items, and it cannot grow or
        /// shrink through IList.
        /// </summary>
        protected IList<AudioChannelViewModel> _eaChannels;
        protected VideoTestPatternViewModel _eVideoTestPattern;
        protected uint _eVideoTestPatternColor;
        protected byte _eVideoAllowFrozenTime;
        protected byte _mLoopInputOpacity;
        protected byte _mThumbnailGraphicsOpacity;
        protected byte _mReceiverOutputOpacity;
        protected byte _mOsdGraphicsOpacity;
        /// <summary>
        /// Follows the same null, in-place and replace rules as _eaChannels, with
        /// ThumbnailCompositeViewModel elements.
        /// </summary>
        protected IList<ThumbnailCompositeViewModel> _mThumbnailComposites;
        protected byte _vChId;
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
        protected ushort _eOsdPort;
        protected byte _tChId;
        protected uint _tMulticastIp;
        protected ushort _tWidth;
        protected ushort _tHeight;
        protected byte _kChId;
        /// <summary>
        /// Like _id and _oNodeId, this is filled from a nullable wrapper on the model. A missing
        /// wrapper becomes Guid.Empty here.
        /// </summary>
        protected Guid _kNodeId;
        protected ushort _kPort;
        protected Guid _oNodeId;
        protected ushort _oPort;
        protected byte _clkspilockState;

        /// <summary>
        /// All fields keep their defaults until a setter or CopyFrom runs: Flags is zero, the Guids
        /// are empty, and Name and both child lists are null.
        /// </summary>
        public EdgeOutViewModel()
        {
        }

        public EdgeOutViewModel(DataModels.EdgeOut model)
        {
            // CopyFrom is virtual, so a subclass override runs here before the subclass
            // constructor body has executed.
            this.CopyFrom(model);
        }

        /// <summary>
        /// Setting Flags raises one notification for Flags itself and one more for each boolean
        /// view whose bit actually changed. Bindings to those booleans therefore refresh even when
        /// the whole bit set is replaced at once.
        /// </summary>
        public virtual EdgeOutFlagsViewModel Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                // The whole values are compared first. Assigning flags equal to the current ones
                // raises nothing, not even for Flags.
                if (_flags != value)
                {
                    // The old value is kept only so that each named bit can be compared before and
                    // after the assignment.
                    EdgeOutFlagsViewModel previousFlags = _flags;
                    _flags = value;
                    // The field is already updated at this point. Any handler for Flags or for the
                    // boolean views reads the new bits.
                    this.RaisePropertyChanged(nameof(this.Flags));
                    // For example, going from EnableVideoTestPattern|OsdIsActive to OsdIsActive
                    // alone raises Flags and EnableVideoTestPattern. OsdIsActive is not raised
                    // because its bit is set both times.
                    if (previousFlags.HasFlag(EdgeOutFlagsViewModel.EnableVideoTestPattern) != value.HasFlag(EdgeOutFlagsViewModel.EnableVideoTestPattern))
                    {
                        this.RaisePropertyChanged(nameof(this.EnableVideoTestPattern));
                    }
                    if (previousFlags.HasFlag(EdgeOutFlagsViewModel.EnableAudioTestTone) != value.HasFlag(EdgeOutFlagsViewModel.EnableAudioTestTone))
                    {
                        this.RaisePropertyChanged(nameof(this.EnableAudioTestTone));
                    }
                    if (previousFlags.HasFlag(EdgeOutFlagsViewModel.EnableVideoTestPatternScrollBars) != value.HasFlag(EdgeOutFlagsViewModel.EnableVideoTestPatternScrollBars))
                    {
                        this.RaisePropertyChanged(nameof(this.EnableVideoTestPatternScrollBars));
                    }
                    if (previousFlags.HasFlag(EdgeOutFlagsViewModel.EnableStereoDownMix) != value.HasFlag(EdgeOutFlagsViewModel.EnableStereoDownMix))
                    {
                        this.RaisePropertyChanged(nameof(this.EnableStereoDownMix));
                    }
                    if (previousFlags.HasFlag(EdgeOutFlagsViewModel.OsdIsActive) != value.HasFlag(EdgeOutFlagsViewModel.OsdIsActive))
                    {
                        this.RaisePropertyChanged(nameof(this.OsdIsActive));
                    }
                }
            }
        }

        /// <summary>
        /// This and the other plain properties down to ClkspilockState only read the backing field
        /// and pass it by reference to UpdateProperty. They have no extra checks or range limits.
        /// </summary>
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                this.UpdateProperty(ref _id, value);
            }
        }

        public virtual byte ChId
        {
            get
            {
                return _chId;
            }
            set
            {
                this.UpdateProperty(ref _chId, value);
            }
        }

        public virtual string? Name
        {
            get
            {
                return _name;
            }
            set
            {
                this.UpdateProperty(ref _name, value);
            }
        }

        public virtual ConfigModeViewModel EConfigMode
        {
            get
            {
                return _eConfigMode;
            }
            set
            {
                this.UpdateProperty(ref _eConfigMode, value);
            }
        }

        public virtual VideoModeViewModel EVideoMode
        {
            get
            {
                return _eVideoMode;
            }
            set
            {
                this.UpdateProperty(ref _eVideoMode, value);
            }
        }

        public virtual BitDepthViewModel EDepth
        {
            get
            {
                return _eDepth;
            }
            set
            {
                this.UpdateProperty(ref _eDepth, value);
            }
        }

        public virtual ColorspaceViewModel EColorspace
        {
            get
            {
                return _eColorspace;
            }
            set
            {
                this.UpdateProperty(ref _eColorspace, value);
            }
        }

        public virtual ChromaViewModel EChroma
        {
            get
            {
                return _eChroma;
            }
            set
            {
                this.UpdateProperty(ref _eChroma, value);
            }
        }

        public virtual sbyte EaVolume
        {
            get
            {
                return _eaVolume;
            }
            set
            {
                this.UpdateProperty(ref _eaVolume, value);
            }
        }

        public virtual byte EaNumChannels
        {
            get
            {
                return _eaNumChannels;
            }
            set
            {
                this.UpdateProperty(ref _eaNumChannels, value);
            }
        }

        /// <summary>
        /// Assigning here swaps the whole list reference. CopyFrom instead updates the existing
        /// elements in place when the counts match, so objects already bound to the old elements
        /// keep receiving updates.
        /// </summary>
        public virtual IList<AudioChannelViewModel> EaChannels
        {
            get
            {
                return _eaChannels;
            }
            set
            {
                this.UpdateProperty(ref _eaChannels, value);
            }
        }

        public virtual VideoTestPatternViewModel EVideoTestPattern
        {
            get
            {
                return _eVideoTestPattern;
            }
            set
            {
                this.UpdateProperty(ref _eVideoTestPattern, value);
            }
        }

        public virtual uint EVideoTestPatternColor
        {
            get
            {
                return _eVideoTestPatternColor;
            }
            set
            {
                this.UpdateProperty(ref _eVideoTestPatternColor, value);
            }
        }

        public virtual byte EVideoAllowFrozenTime
        {
            get
            {
                return _eVideoAllowFrozenTime;
            }
            set
            {
                this.UpdateProperty(ref _eVideoAllowFrozenTime, value);
            }
        }

        public virtual byte MLoopInputOpacity
        {
            get
            {
                return _mLoopInputOpacity;
            }
            set
            {
                this.UpdateProperty(ref _mLoopInputOpacity, value);
            }
        }

        public virtual byte MThumbnailGraphicsOpacity
        {
            get
            {
                return _mThumbnailGraphicsOpacity;
            }
            set
            {
                this.UpdateProperty(ref _mThumbnailGraphicsOpacity, value);
            }
        }

        public virtual byte MReceiverOutputOpacity
        {
            get
            {
                return _mReceiverOutputOpacity;
            }
            set
            {
                this.UpdateProperty(ref _mReceiverOutputOpacity, value);
            }
        }

        public virtual byte MOsdGraphicsOpacity
        {
            get
            {
                return _mOsdGraphicsOpacity;
            }
            set
            {
                this.UpdateProperty(ref _mOsdGraphicsOpacity, value);
            }
        }

        /// <summary>
        /// Behaves like EaChannels: replaced wholesale by the setter, updated element by element by
        /// CopyFrom when the counts match.
        /// </summary>
        public virtual IList<ThumbnailCompositeViewModel> MThumbnailComposites
        {
            get
            {
                return _mThumbnailComposites;
            }
            set
            {
                this.UpdateProperty(ref _mThumbnailComposites, value);
            }
        }

        public virtual byte VChId
        {
            get
            {
                return _vChId;
            }
            set
            {
                this.UpdateProperty(ref _vChId, value);
            }
        }

        public virtual uint VMulticastIp
        {
            get
            {
                return _vMulticastIp;
            }
            set
            {
                this.UpdateProperty(ref _vMulticastIp, value);
            }
        }

        public virtual VideoModeViewModel VVideoMode
        {
            get
            {
                return _vVideoMode;
            }
            set
            {
                this.UpdateProperty(ref _vVideoMode, value);
            }
        }

        public virtual BitDepthViewModel VDepth
        {
            get
            {
                return _vDepth;
            }
            set
            {
                this.UpdateProperty(ref _vDepth, value);
            }
        }

        public virtual ColorspaceViewModel VColorspace
        {
            get
            {
                return _vColorspace;
            }
            set
            {
                this.UpdateProperty(ref _vColorspace, value);
            }
        }

        public virtual ChromaViewModel VChroma
        {
            get
            {
                return _vChroma;
            }
            set
            {
                this.UpdateProperty(ref _vChroma, value);
            }
        }

        public virtual byte AChId
        {
            get
            {
                return _aChId;
            }
            set
            {
                this.UpdateProperty(ref _aChId, value);
            }
        }

        public virtual uint AMulticastIp
        {
            get
            {
                return _aMulticastIp;
            }
            set
            {
                this.UpdateProperty(ref _aMulticastIp, value);
            }
        }

        public virtual SampleRateViewModel ASampleRate
        {
            get
            {
                return _aSampleRate;
            }
            set
            {
                this.UpdateProperty(ref _aSampleRate, value);
            }
        }

        public virtual PacketTimeViewModel APacketTime
        {
            get
            {
                return _aPacketTime;
            }
            set
            {
                this.UpdateProperty(ref _aPacketTime, value);
            }
        }

        public virtual SampleModeViewModel ASampleMode
        {
            get
            {
                return _aSampleMode;
            }
            set
            {
                this.UpdateProperty(ref _aSampleMode, value);
            }
        }

        public virtual byte ANumChannels
        {
            get
            {
                return _aNumChannels;
            }
            set
            {
                this.UpdateProperty(ref _aNumChannels, value);
            }
        }

        public virtual byte DChId
        {
            get
            {
                return _dChId;
            }
            set
            {
                this.UpdateProperty(ref _dChId, value);
            }
        }

        public virtual uint DMulticastIp
        {
            get
            {
                return _dMulticastIp;
            }
            set
            {
                this.UpdateProperty(ref _dMulticastIp, value);
            }
        }

        public virtual ushort EOsdPort
        {
            get
            {
                return _eOsdPort;
            }
            set
            {
                this.UpdateProperty(ref _eOsdPort, value);
            }
        }

        public virtual byte TChId
        {
            get
            {
                return _tChId;
            }
            set
            {
                this.UpdateProperty(ref _tChId, value);
            }
        }

        public virtual uint TMulticastIp
        {
            get
            {
                return _tMulticastIp;
            }
            set
            {
                this.UpdateProperty(ref _tMulticastIp, value);
            }
        }

        public virtual ushort TWidth
        {
            get
            {
                return _tWidth;
            }
            set
            {
                this.UpdateProperty(ref _tWidth, value);
            }
        }

        public virtual ushort THeight
        {
            get
            {
                return _tHeight;
            }
            set
            {
                this.UpdateProperty(ref _tHeight, value);
            }
        }

        public virtual byte KChId
        {
            get
            {
                return _kChId;
            }
            set
            {
                this.UpdateProperty(ref _kChId, value);
            }
        }

        public virtual Guid KNodeId
        {
            get
            {
                return _kNodeId;
            }
            set
            {
                this.UpdateProperty(ref _kNodeId, value);
            }
        }

        public virtual ushort KPort
        {
            get
            {
                return _kPort;
            }
            set
            {
                this.UpdateProperty(ref _kPort, value);
            }
        }

        public virtual Guid ONodeId
        {
            get
            {
                return _oNodeId;
            }
            set
            {
                this.UpdateProperty(ref _oNodeId, value);
            }
        }

        public virtual ushort OPort
        {
            get
            {
                return _oPort;
            }
            set
            {
                this.UpdateProperty(ref _oPort, value);
            }
        }

        public virtual byte ClkspilockState
        {
            get
            {
                return _clkspilockState;
            }
            set
            {
                this.UpdateProperty(ref _clkspilockState, value);
            }
        }

        /// <summary>
        /// Reads one bit of Flags. Writing goes back through the Flags setter, so the per-bit
        /// notifications there fire for this property. If the bit already has the requested value,
        /// the resulting flags equal the current ones and nothing is raised.
        /// </summary>
        public virtual bool EnableVideoTestPattern
        {
            get
            {
                return this.Flags.HasFlag(EdgeOutFlagsViewModel.EnableVideoTestPattern);
            }
            set
            {
                this.Flags = this.Flags.SetFlag(EdgeOutFlagsViewModel.EnableVideoTestPattern, value);
            }
        }

        /// <summary>
        /// Same write-through pattern as EnableVideoTestPattern, for the EnableAudioTestTone bit.
        /// </summary>
        public virtual bool EnableAudioTestTone
        {
            get
            {
                return this.Flags.HasFlag(EdgeOutFlagsViewModel.EnableAudioTestTone);
            }
            set
            {
                this.Flags = this.Flags.SetFlag(EdgeOutFlagsViewModel.EnableAudioTestTone, value);
            }
        }

        /// <summary>
        /// Same write-through pattern, for the EnableVideoTestPatternScrollBars bit.
        /// </summary>
        public virtual bool EnableVideoTestPatternScrollBars
        {
            get
            {
                return this.Flags.HasFlag(EdgeOutFlagsViewModel.EnableVideoTestPatternScrollBars);
            }
            set
            {
                this.Flags = this.Flags.SetFlag(EdgeOutFlagsViewModel.EnableVideoTestPatternScrollBars, value);
            }
        }

        /// <summary>
        /// Same write-through pattern, for the EnableStereoDownMix bit.
        /// </summary>
        public virtual bool EnableStereoDownMix
        {
            get
            {
                return this.Flags.HasFlag(EdgeOutFlagsViewModel.EnableStereoDownMix);
            }
            set
            {
                this.Flags = this.Flags.SetFlag(EdgeOutFlagsViewModel.EnableStereoDownMix, value);
            }
        }

        /// <summary>
        /// Same write-through pattern, for the OsdIsActive bit.
        /// </summary>
        public virtual bool OsdIsActive
        {
            get
            {
                return this.Flags.HasFlag(EdgeOutFlagsViewModel.OsdIsActive);
            }
            set
            {
                this.Flags = this.Flags.SetFlag(EdgeOutFlagsViewModel.OsdIsActive, value);
            }
        }

        /// <summary>
        /// Compares this object against a data model field by field in declaration order and
        /// returns false at the first difference. A null model never matches.
        /// </summary>
        public virtual bool Equals(DataModels.EdgeOut? model)
        {
            if (model is null)
            {
                return false;
            }
            // Both flag types are compared as ushort, which assumes their bit layouts line up. The
            // two enum types are never compared directly.
            if ((ushort)this.Flags != (ushort)model.Flags)
            {
                return false;
            }
            // model.Id?.Value is a nullable Guid. When the model has no Id wrapper, the lifted
            // comparison is unequal for every Guid. A model without an Id therefore never matches,
            // even when this.Id is Guid.Empty.
            if (this.Id != model.Id?.Value)
            {
                return false;
            }
            if (this.ChId != model.ChId)
            {
                return false;
            }
            // A missing Name wrapper on the model matches only when this.Name is null.
            if (this.Name != model.Name?.Value)
            {
                return false;
            }
            // View-model and data-model enums are compared as bytes, so only their underlying
            // values matter.
            if ((byte)this.EConfigMode != (byte)model.EConfigMode)
            {
                return false;
            }
            if ((byte)this.EVideoMode != (byte)model.EVideoMode)
            {
                return false;
            }
            if ((byte)this.EDepth != (byte)model.EDepth)
            {
                return false;
            }
            if ((byte)this.EColorspace != (byte)model.EColorspace)
            {
                return false;
            }
            if ((byte)this.EChroma != (byte)model.EChroma)
            {
                return false;
            }
            if (this.EaVolume != model.EaVolume)
            {
                return false;
            }
            if (this.EaNumChannels != model.EaNumChannels)
            {
                return false;
            }
            // The counts are compared through ?., so both lists null counts as equal, while one
            // null list against a non-null one counts as different. The element check runs only
            // when the counts match. For example, two lists of 3 items are compared index by
            // index, 0 to 2, using each view-model element's Equals against the model element at
            // the same index.
            if (this.EaChannels?.Count != model.EaChannels?.Count || Enumerable.Any(Enumerable.Range(0, this.EaChannels?.Count ?? 0), i => !this.EaChannels![i].Equals(model.EaChannels![i])))
            {
                return false;
            }
            if ((byte)this.EVideoTestPattern != (byte)model.EVideoTestPattern)
            {
                return false;
            }
            if (this.EVideoTestPatternColor != model.EVideoTestPatternColor)
            {
                return false;
            }
            if (this.EVideoAllowFrozenTime != model.EVideoAllowFrozenTime)
            {
                return false;
            }
            if (this.MLoopInputOpacity != model.MLoopInputOpacity)
            {
                return false;
            }
            if (this.MThumbnailGraphicsOpacity != model.MThumbnailGraphicsOpacity)
            {
                return false;
            }
            if (this.MReceiverOutputOpacity != model.MReceiverOutputOpacity)
            {
                return false;
            }
            if (this.MOsdGraphicsOpacity != model.MOsdGraphicsOpacity)
            {
                return false;
            }
            // Same count-then-elementwise rule as EaChannels, applied to the thumbnail composites.
            if (this.MThumbnailComposites?.Count != model.MThumbnailComposites?.Count || Enumerable.Any(Enumerable.Range(0, this.MThumbnailComposites?.Count ?? 0), i => !this.MThumbnailComposites![i].Equals(model.MThumbnailComposites![i])))
            {
                return false;
            }
            if (this.VChId != model.VChId)
            {
                return false;
            }
            if (this.VMulticastIp != model.VMulticastIp)
            {
                return false;
            }
            if ((byte)this.VVideoMode != (byte)model.VVideoMode)
            {
                return false;
            }
            if ((byte)this.VDepth != (byte)model.VDepth)
            {
                return false;
            }
            if ((byte)this.VColorspace != (byte)model.VColorspace)
            {
                return false;
            }
            if ((byte)this.VChroma != (byte)model.VChroma)
            {
                return false;
            }
            if (this.AChId != model.AChId)
            {
                return false;
            }
            if (this.AMulticastIp != model.AMulticastIp)
            {
                return false;
            }
            if ((byte)this.ASampleRate != (byte)model.ASampleRate)
            {
                return false;
            }
            if ((byte)this.APacketTime != (byte)model.APacketTime)
            {
                return false;
            }
            if ((byte)this.ASampleMode != (byte)model.ASampleMode)
            {
                return false;
            }
            if (this.ANumChannels != model.ANumChannels)
            {
                return false;
            }
            if (this.DChId != model.DChId)
            {
                return false;
            }
            if (this.DMulticastIp != model.DMulticastIp)
            {
                return false;
            }
            if (this.EOsdPort != model.EOsdPort)
            {
                return false;
            }
            if (this.TChId != model.TChId)
            {
                return false;
            }
            if (this.TMulticastIp != model.TMulticastIp)
            {
                return false;
            }
            if (this.TWidth != model.TWidth)
            {
                return false;
            }
            if (this.THeight != model.THeight)
            {
                return false;
            }
            if (this.KChId != model.KChId)
            {
                return false;
            }
            // Same rule as Id: a model without a KNodeId wrapper never matches.
            if (this.KNodeId != model.KNodeId?.Value)
            {
                return false;
            }
            if (this.KPort != model.KPort)
            {
                return false;
            }
            // Same rule as Id, for ONodeId.
            if (this.ONodeId != model.ONodeId?.Value)
            {
                return false;
            }
            if (this.OPort != model.OPort)
            {
                return false;
            }
            if (this.ClkspilockState != model.ClkspilockState)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null model leaves this object unchanged. Otherwise every field is written through its
        /// public setter, so change notifications fire only where UpdateProperty or the Flags guard
        /// lets them through.
        /// </summary>
        public virtual void CopyFrom(DataModels.EdgeOut? model)
        {
            if (model is null)
            {
                return;
            }
            // Going through the Flags setter, not the field, is what raises notifications for the
            // boolean views whose bits differ.
            this.Flags = (EdgeOutFlagsViewModel)model.Flags;
            // A missing Id wrapper becomes Guid.Empty, so the model's "no Id" state cannot be told
            // apart from an empty Guid afterwards.
            this.Id = model.Id?.Value ?? default(Guid);
            this.ChId = model.ChId;
            this.Name = model.Name?.Value;
            // These casts do not check the value. A number the view-model enum does not define is
            // stored unchanged.
            this.EConfigMode = (ConfigModeViewModel)model.EConfigMode;
            this.EVideoMode = (VideoModeViewModel)model.EVideoMode;
            this.EDepth = (BitDepthViewModel)model.EDepth;
            this.EColorspace = (ColorspaceViewModel)model.EColorspace;
            this.EChroma = (ChromaViewModel)model.EChroma;
            this.EaVolume = model.EaVolume;
            this.EaNumChannels = model.EaNumChannels;
            // If the model has no list, the current list is left as it was, not cleared.
            if (model.EaChannels is not null)
            {
                // When the current list is null, its count is null and never equals the model's
                // count, so the else branch builds a new list.
                if (this._eaChannels?.Count == model.EaChannels.Count)
                {
                    // Updates existing element objects in place and raises no change for the list
                    // itself. If a current element is null, ?. skips it, so the model item at that
                    // index is not copied.
                    Enumerable.Range(0, this._eaChannels?.Count ?? 0).ForEach(i => this._eaChannels![i]?.CopyFrom(model.EaChannels[i]));
                }
                else
                {
                    // For example, if 2 channels are held and the model has 3, a new 3-element
                    // array replaces the list. Null model items stay null, and each other item is
                    // wrapped in a new AudioChannelViewModel.
                    this.EaChannels = model.EaChannels.Select(x => x is null ? null : new AudioChannelViewModel(x!)).ToArray();
                }
            }
            this.EVideoTestPattern = (VideoTestPatternViewModel)model.EVideoTestPattern;
            this.EVideoTestPatternColor = model.EVideoTestPatternColor;
            this.EVideoAllowFrozenTime = model.EVideoAllowFrozenTime;
            this.MLoopInputOpacity = model.MLoopInputOpacity;
            this.MThumbnailGraphicsOpacity = model.MThumbnailGraphicsOpacity;
            this.MReceiverOutputOpacity = model.MReceiverOutputOpacity;
            this.MOsdGraphicsOpacity = model.MOsdGraphicsOpacity;
            // Same keep, update-in-place or replace logic as the audio channels, for thumbnail
            // composites.
            if (model.MThumbnailComposites is not null)
            {
                if (this._mThumbnailComposites?.Count == model.MThumbnailComposites.Count)
                {
                    Enumerable.Range(0, this._mThumbnailComposites?.Count ?? 0).ForEach(i => this._mThumbnailComposites![i]?.CopyFrom(model.MThumbnailComposites[i]));
                }
                else
                {
                    this.MThumbnailComposites = model.MThumbnailComposites.Select(x => x is null ? null : new ThumbnailCompositeViewModel(x!)).ToArray();
                }
            }
            this.VChId = model.VChId;
            this.VMulticastIp = model.VMulticastIp;
            this.VVideoMode = (VideoModeViewModel)model.VVideoMode;
            this.VDepth = (BitDepthViewModel)model.VDepth;
            this.VColorspace = (ColorspaceViewModel)model.VColorspace;
            this.VChroma = (ChromaViewModel)model.VChroma;
            this.AChId = model.AChId;
            this.AMulticastIp = model.AMulticastIp;
            this.ASampleRate = (SampleRateViewModel)model.ASampleRate;
            this.APacketTime = (PacketTimeViewModel)model.APacketTime;
            this.ASampleMode = (SampleModeViewModel)model.ASampleMode;
            this.ANumChannels = model.ANumChannels;
            this.DChId = model.DChId;
            this.DMulticastIp = model.DMulticastIp;
            this.EOsdPort = model.EOsdPort;
            this.TChId = model.TChId;
            this.TMulticastIp = model.TMulticastIp;
            this.TWidth = model.TWidth;
            this.THeight = model.THeight;
            this.KChId = model.KChId;
            // Missing KNodeId and ONodeId wrappers both become Guid.Empty, as with Id.
            this.KNodeId = model.KNodeId?.Value ?? default(Guid);
            this.KPort = model.KPort;
            this.ONodeId = model.ONodeId?.Value ?? default(Guid);
            this.OPort = model.OPort;
            this.ClkspilockState = model.ClkspilockState;
        }

        /// <summary>
        /// Writes every field into an existing model and changes nothing when it is null. Existing
        /// wrapper objects and child elements on the model are updated rather than replaced where
        /// possible, so other holders of those references see the new values.
        /// </summary>
        public virtual void CopyTo(DataModels.EdgeOut? model)
        {
            if (model is null)
            {
                return;
            }
            // Plain cast back to the data-model flag type, with the same shared-bit-layout
            // assumption as in Equals.
            model.Flags = (FENVAVEL.Echo.DataModels.EdgeOutFlags)this.Flags;
            // An existing Id wrapper is mutated in place. Only when it is missing is a new one
            // created.
            if (model.Id is not null)
            {
                model.Id!.Value = this.Id;
            }
            else
            {
                model.Id = new(this.Id);
            }
            model.ChId = this.ChId;
            // Name follows the same pattern. A new wrapper is created even when this.Name is null,
            // so after this call the model always has a Name wrapper.
            if (model.Name is not null)
            {
                model.Name!.Value = this.Name;
            }
            else
            {
                model.Name = new(this.Name);
            }
            model.EConfigMode = (DataModels.ConfigMode)this.EConfigMode;
            model.EVideoMode = (DataModels.VideoMode)this.EVideoMode;
            model.EDepth = (DataModels.BitDepth)this.EDepth;
            model.EColorspace = (DataModels.Colorspace)this.EColorspace;
            model.EChroma = (DataModels.Chroma)this.EChroma;
            model.EaVolume = this.EaVolume;
            model.EaNumChannels = this.EaNumChannels;
            // When this object holds no list, the model's list is left untouched.
            if (this._eaChannels is not null)
            {
                // If the model list is null, the comparison is an int against null and fails,
                // which leads to the replacement branch.
                if (this._eaChannels!.Count == model.EaChannels?.Count)
                {
                    // Copies into the model's existing elements. A null view-model element leaves
                    // the model element at that index as it was.
                    Enumerable.Range(0, this._eaChannels!.Count).ForEach(i => this._eaChannels![i]?.CopyTo(model.EaChannels![i]));
                }
                else
                {
                    // Each non-null element is copied into a freshly created
                    // DataModels.AudioChannel inside an immediately invoked lambda. Null elements
                    // stay null, and the result is a new array of the same length.
                    model.EaChannels = this._eaChannels!.Select(x => x is null ? null : ((Func<DataModels.AudioChannel>)(() => { DataModels.AudioChannel model = new(); x!.CopyTo(model); return model; }))()).ToArray();
                }
            }
            model.EVideoTestPattern = (DataModels.VideoTestPattern)this.EVideoTestPattern;
            model.EVideoTestPatternColor = this.EVideoTestPatternColor;
            model.EVideoAllowFrozenTime = this.EVideoAllowFrozenTime;
            model.MLoopInputOpacity = this.MLoopInputOpacity;
            model.MThumbnailGraphicsOpacity = this.MThumbnailGraphicsOpacity;
            model.MReceiverOutputOpacity = this.MReceiverOutputOpacity;
            model.MOsdGraphicsOpacity = this.MOsdGraphicsOpacity;
            // Same keep, update-in-place or replace logic as the audio channels, for thumbnail
            // composites.
            if (this._mThumbnailComposites is not null)
            {
                if (this._mThumbnailComposites!.Count == model.MThumbnailComposites?.Count)
                {
                    Enumerable.Range(0, this._mThumbnailComposites!.Count).ForEach(i => this._mThumbnailComposites![i]?.CopyTo(model.MThumbnailComposites![i]));
                }
                else
                {
                    // Builds new DataModels.ThumbnailComposite objects the same way as the audio
                    // channel replacement above.
                    model.MThumbnailComposites = this._mThumbnailComposites!.Select(x => x is null ? null : ((Func<DataModels.ThumbnailComposite>)(() => { DataModels.ThumbnailComposite model = new(); x!.CopyTo(model); return model; }))()).ToArray();
                }
            }
            model.VChId = this.VChId;
            model.VMulticastIp = this.VMulticastIp;
            model.VVideoMode = (DataModels.VideoMode)this.VVideoMode;
            model.VDepth = (DataModels.BitDepth)this.VDepth;
            model.VColorspace = (DataModels.Colorspace)this.VColorspace;
            model.VChroma = (DataModels.Chroma)this.VChroma;
            model.AChId = this.AChId;
            model.AMulticastIp = this.AMulticastIp;
            model.ASampleRate = (DataModels.SampleRate)this.ASampleRate;
            model.APacketTime = (DataModels.PacketTime)this.APacketTime;
            model.ASampleMode = (DataModels.SampleMode)this.ASampleMode;
            model.ANumChannels = this.ANumChannels;
            model.DChId = this.DChId;
            model.DMulticastIp = this.DMulticastIp;
            model.EOsdPort = this.EOsdPort;
            model.TChId = this.TChId;
            model.TMulticastIp = this.TMulticastIp;
            model.TWidth = this.TWidth;
            model.THeight = this.THeight;
            model.KChId = this.KChId;
            // KNodeId and ONodeId use the same reuse-or-create wrapper pattern as Id, so after
            // this call both wrappers are always present on the model.
            if (model.KNodeId is not null)
            {
                model.KNodeId!.Value = this.KNodeId;
            }
            else
            {
                model.KNodeId = new(this.KNodeId);
            }
            model.KPort = this.KPort;
            if (model.ONodeId is not null)
            {
                model.ONodeId!.Value = this.ONodeId;
            }
            else
            {
                model.ONodeId = new(this.ONodeId);
            }
            model.OPort = this.OPort;
            model.ClkspilockState = this.ClkspilockState;
        }
    }
}
