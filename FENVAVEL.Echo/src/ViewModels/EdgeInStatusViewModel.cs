using FENVAVEL.Extensions;
using ReactiveUI;

namespace FENVAVEL.Echo.ViewModels
{
    /// <summary>
    /// View Model for representing a <seealso cref="DataModels.EdgeInStatus" /> object.
    /// </summary>
    public class EdgeInStatusViewModel
        : ViewModelBase
    {
        #region Protected Members
        /// <summary>
        /// Flags is read with HasFlag in its own setter and in both wrappers. A default instance
        /// starts with no bits set.
        /// </summary>
        protected EdgeInStatusFlagsViewModel _flags;

        protected byte _chId;

        protected VideoModeViewModel _eVideoMode;
        protected ushort _eWidth;
        protected ushort _eHeight;
        protected BitDepthViewModel _eDepth;
        protected float _eExactFrameRate;
        protected ColorspaceViewModel _eColorspace;
        protected ChromaViewModel _eChroma;
        protected InterlaceModeViewModel _eInterlaceMode;

        protected SampleRateViewModel _eaSampleRate;
        protected PacketTimeViewModel _eaPacketTime;
        protected SampleModeViewModel _eaSampleMode;
        protected byte _eaNumChannels;

        protected VideoModeViewModel _vVideoMode;
        protected ushort _vWidth;
        protected ushort _vHeight;
        protected BitDepthViewModel _vDepth;
        protected float _vExactFrameRate;
        protected ColorspaceViewModel _vColorspace;
        protected ChromaViewModel _vChroma;
        protected InterlaceModeViewModel _vInterlaceMode;

        protected SampleRateViewModel _aSampleRate;
        protected PacketTimeViewModel _aPacketTime;
        protected SampleModeViewModel _aSampleMode;
        protected byte _aNumChannels;

        protected ushort _tWidth;
        protected ushort _tHeight;

        protected uint _vEdgeInPacketCount;
        protected uint _aEdgeInPacketCount;

        protected byte _dEdgeInUsbRevision;
        protected byte _dEdgeInUsbLock;
        protected byte _dEdgeInUsbMaxBuffersUsed;
        #endregion


        /// <summary>
        /// Default constructor.
        /// </summary>
        public EdgeInStatusViewModel()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public EdgeInStatusViewModel(DataModels.EdgeInStatus model)
        {
            // Runs CopyFrom from the constructor, so a derived class that overrides the virtual
            // properties sees its setters called before its own constructor body runs. A null
            // model leaves every field at its default.
            CopyFrom(model);
        }


        #region Public Properties
        /// <summary>
        /// Status flags.
        /// </summary>
        public virtual EdgeInStatusFlagsViewModel Flags
        {
            get { return _flags; }
            set
            {
                // Flags is compared as a whole value, so setting the same bits again raises
                // nothing, not even for the wrappers.
                if (_flags != value)
                {
                    var flags = _flags;
                    // The new value is stored before any notification is raised, so handlers
                    // reading Flags or the wrappers see the new bits.
                    _flags = value;
                    this.RaisePropertyChanged(nameof(Flags));

                    // The old value is kept so that the VidConnected and UsbConnected wrappers
                    // raise a change only when their own bit flips. Other bits changing raise only
                    // Flags.
                    if (flags.HasFlag(EdgeInStatusFlagsViewModel.VidConnected) != value.HasFlag(EdgeInStatusFlagsViewModel.VidConnected))
                        this.RaisePropertyChanged(nameof(VidConnected));

                    if (flags.HasFlag(EdgeInStatusFlagsViewModel.UsbConnected) != value.HasFlag(EdgeInStatusFlagsViewModel.UsbConnected))
                        this.RaisePropertyChanged(nameof(UsbConnected));
                }
            }
        }

        /// <summary>
        /// Channel id. Compared and copied with the rest of the status.
        /// </summary>
        public virtual byte ChId
        {
            get { return _chId; }
            set { UpdateProperty(ref _chId, value); }
        }



        /// <summary>
        /// Expected video format from external inputs.
        /// </summary>
        public virtual VideoModeViewModel EVideoMode
        {
            get { return _eVideoMode; }
            set { UpdateProperty(ref _eVideoMode, value); }
        }

        /// <summary>
        /// Expected video width from external inputs.
        /// </summary>
        public virtual ushort EWidth
        {
            get { return _eWidth; }
            set { UpdateProperty(ref _eWidth, value); }
        }

        /// <summary>
        /// Expected video height from external inputs.
        /// </summary>
        public virtual ushort EHeight
        {
            get { return _eHeight; }
            set { UpdateProperty(ref _eHeight, value); }
        }

        /// <summary>
        /// Expected video bit depth from external inputs.
        /// </summary>
        public virtual BitDepthViewModel EDepth
        {
            get { return _eDepth; }
            set { UpdateProperty(ref _eDepth, value); }
        }

        /// <summary>
        /// Expected video frame rate from external inputs.
        /// </summary>
        public virtual float EExactFrameRate
        {
            get { return _eExactFrameRate; }
            set { UpdateProperty(ref _eExactFrameRate, value); }
        }

        /// <summary>
        /// Expected video colorspace from external inputs.
        /// </summary>
        public virtual ColorspaceViewModel EColorspace
        {
            get { return _eColorspace; }
            set { UpdateProperty(ref _eColorspace, value); }
        }

        /// <summary>
        /// Expected video chroma subsampling from external inputs.
        /// </summary>
        public virtual ChromaViewModel EChroma
        {
            get { return _eChroma; }
            set { UpdateProperty(ref _eChroma, value); }
        }

        /// <summary>
        /// Expected video interlace mode from external inputs.
        /// </summary>
        public virtual InterlaceModeViewModel EInterlaceMode
        {
            get { return _eInterlaceMode; }
            set { UpdateProperty(ref _eInterlaceMode, value); }
        }



        /// <summary>
        /// Expected audio sample-rate from external inputs.
        /// </summary>
        public virtual SampleRateViewModel EaSampleRate
        {
            get { return _eaSampleRate; }
            set { UpdateProperty(ref _eaSampleRate, value); }
        }

        /// <summary>
        /// Expected audio packet size from external inputs.
        /// </summary>
        public virtual PacketTimeViewModel EaPacketTime
        {
            get { return _eaPacketTime; }
            set { UpdateProperty(ref _eaPacketTime, value); }
        }

        /// <summary>
        /// Expected audio sample mode from external inputs.
        /// </summary>
        public virtual SampleModeViewModel EaSampleMode
        {
            get { return _eaSampleMode; }
            set { UpdateProperty(ref _eaSampleMode, value); }
        }

        /// <summary>
        /// Expected audio number of channels from external inputs. A value of 0 implies Dynamic.
        /// </summary>
        public virtual byte EaNumChannels
        {
            // 0 is stored and copied like any other count. Reading it as dynamic is up to the
            // consumer.
            get { return _eaNumChannels; }
            // Goes through UpdateProperty like every other scalar field. Only Flags has
            // hand-written notification logic.
            set { UpdateProperty(ref _eaNumChannels, value); }
        }



        /// <summary>
        /// Current video format from external video input.
        /// </summary>
        public virtual VideoModeViewModel VVideoMode
        {
            get { return _vVideoMode; }
            set { UpdateProperty(ref _vVideoMode, value); }
        }

        /// <summary>
        /// Current video width from external video input.
        /// </summary>
        public virtual ushort VWidth
        {
            get { return _vWidth; }
            set { UpdateProperty(ref _vWidth, value); }
        }

        /// <summary>
        /// Current video height from external video input.
        /// </summary>
        public virtual ushort VHeight
        {
            get { return _vHeight; }
            set { UpdateProperty(ref _vHeight, value); }
        }

        /// <summary>
        /// Current video bit depth from external video input.
        /// </summary>
        public virtual BitDepthViewModel VDepth
        {
            get { return _vDepth; }
            set { UpdateProperty(ref _vDepth, value); }
        }

        /// <summary>
        /// Current video frame rate from external video input.
        /// </summary>
        public virtual float VExactFrameRate
        {
            get { return _vExactFrameRate; }
            set { UpdateProperty(ref _vExactFrameRate, value); }
        }

        /// <summary>
        /// Current video colorspace from external video input.
        /// </summary>
        public virtual ColorspaceViewModel VColorspace
        {
            get { return _vColorspace; }
            set { UpdateProperty(ref _vColorspace, value); }
        }

        /// <summary>
        /// Current video chroma subsampling from external video input.
        /// </summary>
        public virtual ChromaViewModel VChroma
        {
            get { return _vChroma; }
            set { UpdateProperty(ref _vChroma, value); }
        }

        /// <summary>
        /// Current video interlace mode from external video input.
        /// </summary>
        public virtual InterlaceModeViewModel VInterlaceMode
        {
            get { return _vInterlaceMode; }
            set { UpdateProperty(ref _vInterlaceMode, value); }
        }



        /// <summary>
        /// Current audio sample-rate from external audio input.
        /// </summary>
        public virtual SampleRateViewModel ASampleRate
        {
            get { return _aSampleRate; }
            set { UpdateProperty(ref _aSampleRate, value); }
        }

        /// <summary>
        /// Current audio packet time from external audio input.
        /// </summary>
        public virtual PacketTimeViewModel APacketTime
        {
            get { return _aPacketTime; }
            set { UpdateProperty(ref _aPacketTime, value); }
        }

        /// <summary>
        /// Current audio sample mode from external audio input.
        /// </summary>
        public virtual SampleModeViewModel ASampleMode
        {
            get { return _aSampleMode; }
            set { UpdateProperty(ref _aSampleMode, value); }
        }

        /// <summary>
        /// Current audio number of channels from external audio input.
        /// </summary>
        public virtual byte ANumChannels
        {
            get { return _aNumChannels; }
            set { UpdateProperty(ref _aNumChannels, value); }
        }



        /// <summary>
        /// Video input width selected by user.  Debug use only.
        /// </summary>
        public virtual ushort TWidth
        {
            // Copied and compared like the detected fields, although it holds a user selection and
            // not a measured value.
            get { return _tWidth; }
            set { UpdateProperty(ref _tWidth, value); }
        }

        /// <summary>
        /// Video input height selected by user.  Debug use only.
        /// </summary>
        public virtual ushort THeight
        {
            get { return _tHeight; }
            set { UpdateProperty(ref _tHeight, value); }
        }


        /// <summary>
        /// Number of video packets received on video input.  Debug use only.
        /// </summary>
        public virtual uint VEdgeInPacketCount
        {
            // A uint counter copied as is from the status record. Wrap-around, if any, happens at
            // the source.
            get { return _vEdgeInPacketCount; }
            set { UpdateProperty(ref _vEdgeInPacketCount, value); }
        }

        /// <summary>
        /// Number of audio packets received on audio input.  Debug use only.
        /// </summary>
        public virtual uint AEdgeInPacketCount
        {
            // Same as the video counter. Comparing the counters in Equals means a running stream
            // makes the model differ on almost every update.
            get { return _aEdgeInPacketCount; }
            set { UpdateProperty(ref _aEdgeInPacketCount, value); }
        }


        /// <summary>
        /// USB Revision.  0 indicates USB 2.0, 1 indicates USB 3.0
        /// </summary>
        public virtual byte DEdgeInUsbRevision
        {
            // Stored as a raw byte, not an enum, so values other than 0 or 1 pass through
            // unchecked.
            get { return _dEdgeInUsbRevision; }
            set { UpdateProperty(ref _dEdgeInUsbRevision, value); }
        }

        /// <summary>
        /// USB Lock state.  0 indicates unlocked, 1 indicates locked.
        /// </summary>
        public virtual byte DEdgeInUsbLock
        {
            // Raw byte like the revision. Only 0 and 1 carry the meaning given above.
            get { return _dEdgeInUsbLock; }
            set { UpdateProperty(ref _dEdgeInUsbLock, value); }
        }

        /// <summary>
        /// Maximum buffers used within the USB port.  Debug use only. (Volatile)
        /// </summary>
        public virtual byte DEdgeInUsbMaxBuffersUsed
        {
            // The value is marked volatile, so it can change between reads of the status record
            // even while nothing else does.
            get { return _dEdgeInUsbMaxBuffersUsed; }
            set { UpdateProperty(ref _dEdgeInUsbMaxBuffersUsed, value); }
        }



        /// <summary>
        /// Wrapper for the Flags property.  Indicates whether or not an external video source is connected.
        /// </summary>
        public virtual bool VidConnected
        {
            // Reads the bit from the current Flags, so this value always follows Flags and has no
            // backing field of its own.
            get { return Flags.HasFlag(EdgeInStatusFlagsViewModel.VidConnected); }
            // A read-modify-write through the Flags setter. Only the VidConnected bit changes;
            // every other bit keeps its current value. The setter then raises Flags and, when the
            // bit really flips, VidConnected.
            set { Flags = Flags.SetFlag(EdgeInStatusFlagsViewModel.VidConnected, value); }
        }

        /// <summary>
        /// Wrapper for the Flags property.  Indicates whether or not an external device is connected.
        /// </summary>
        public virtual bool UsbConnected
        {
            get { return Flags.HasFlag(EdgeInStatusFlagsViewModel.UsbConnected); }
            // Same pattern as VidConnected. Only the UsbConnected bit is touched, and change
            // notifications go through the Flags setter.
            set { Flags = Flags.SetFlag(EdgeInStatusFlagsViewModel.UsbConnected, value); }
        }
        #endregion


        #region Clone Helpers
        /// <summary>
        /// Check if this object equals the specified DataModel
        /// </summary>
        /// <param name="model"><seealso cref="DataModels.EdgeInStatus" /> to check for equality</param>
        /// <returns>True if they are equal, false otherwise</returns>
        public virtual bool Equals(DataModels.EdgeInStatus model)
        {
            // A null model never equals this object.
            if (model == null)
                return false;

            // The view model and data model use separate flag types. Comparing their ushort values
            // checks that the same bits are set, whatever the member names are. A wider flags type
            // would need a wider cast here.
            if ((ushort)Flags != (ushort)model.Flags) return false;
            if (ChId != model.ChId) return false;
            // Each enum pair is compared by its byte value, not by name. The view-model enums and
            // the data-model enums must keep matching numeric values, or equal states will compare
            // unequal.
            if ((byte)EVideoMode != (byte)model.EVideoMode) return false;
            if (EWidth != model.EWidth) return false;
            if (EHeight != model.EHeight) return false;
            if ((byte)EDepth != (byte)model.EDepth) return false;
            // Frame rates are compared exactly as floats. Any small difference, such as 59.94
            // against 59.9399, counts as a mismatch.
            if (EExactFrameRate != model.EExactFrameRate) return false;
            if ((byte)EColorspace != (byte)model.EColorspace) return false;
            if ((byte)EChroma != (byte)model.EChroma) return false;
            if ((byte)EInterlaceMode != (byte)model.EInterlaceMode) return false;
            if ((byte)EaSampleRate != (byte)model.EaSampleRate) return false;
            if ((byte)EaPacketTime != (byte)model.EaPacketTime) return false;
            if ((byte)EaSampleMode != (byte)model.EaSampleMode) return false;
            if (EaNumChannels != model.EaNumChannels) return false;
            if ((byte)VVideoMode != (byte)model.VVideoMode) return false;
            if (VWidth != model.VWidth) return false;
            if (VHeight != model.VHeight) return false;
            if ((byte)VDepth != (byte)model.VDepth) return false;
            if (VExactFrameRate != model.VExactFrameRate) return false;
            if ((byte)VColorspace != (byte)model.VColorspace) return false;
            if ((byte)VChroma != (byte)model.VChroma) return false;
            if ((byte)VInterlaceMode != (byte)model.VInterlaceMode) return false;
            if ((byte)ASampleRate != (byte)model.ASampleRate) return false;
            if ((byte)APacketTime != (byte)model.APacketTime) return false;
            if ((byte)ASampleMode != (byte)model.ASampleMode) return false;
            if (ANumChannels != model.ANumChannels) return false;
            if (TWidth != model.TWidth) return false;
            if (THeight != model.THeight) return false;
            if (VEdgeInPacketCount != model.VEdgeInPacketCount) return false;
            if (AEdgeInPacketCount != model.AEdgeInPacketCount) return false;
            if (DEdgeInUsbRevision != model.DEdgeInUsbRevision) return false;
            if (DEdgeInUsbLock != model.DEdgeInUsbLock) return false;
            if (DEdgeInUsbMaxBuffersUsed != model.DEdgeInUsbMaxBuffersUsed) return false;

            return true;
        }

        /// <summary>
        /// Copy contents of <seealso cref="DataModels.EdgeInStatus" /> to this object
        /// </summary>
        /// <param name="model"><seealso cref="DataModels.EdgeInStatus" /> to copy</param>
        public virtual void CopyFrom(DataModels.EdgeInStatus model)
        {
            // A null model is ignored and leaves every current value and notification unchanged.
            if (model == null)
                return;

            // Flags is assigned first, through its setter, so the connection wrappers raise their
            // changes before the format fields update.
            Flags = (EdgeInStatusFlagsViewModel)model.Flags;
            // Each assignment goes through the property setter, so listeners get updates field by
            // field, not as one batch. Observers can see a mix of old and new values until the
            // last line runs.
            ChId = model.ChId;
            // The data-model enums are cast to the view-model enums by numeric value, as in CopyTo.
            EVideoMode = (VideoModeViewModel)model.EVideoMode;
            EWidth = model.EWidth;
            EHeight = model.EHeight;
            EDepth = (BitDepthViewModel)model.EDepth;
            EExactFrameRate = model.EExactFrameRate;
            EColorspace = (ColorspaceViewModel)model.EColorspace;
            EChroma = (ChromaViewModel)model.EChroma;
            EInterlaceMode = (InterlaceModeViewModel)model.EInterlaceMode;
            EaSampleRate = (SampleRateViewModel)model.EaSampleRate;
            EaPacketTime = (PacketTimeViewModel)model.EaPacketTime;
            EaSampleMode = (SampleModeViewModel)model.EaSampleMode;
            EaNumChannels = model.EaNumChannels;
            VVideoMode = (VideoModeViewModel)model.VVideoMode;
            VWidth = model.VWidth;
            VHeight = model.VHeight;
            VDepth = (BitDepthViewModel)model.VDepth;
            VExactFrameRate = model.VExactFrameRate;
            VColorspace = (ColorspaceViewModel)model.VColorspace;
            VChroma = (ChromaViewModel)model.VChroma;
            VInterlaceMode = (InterlaceModeViewModel)model.VInterlaceMode;
            ASampleRate = (SampleRateViewModel)model.ASampleRate;
            APacketTime = (PacketTimeViewModel)model.APacketTime;
            ASampleMode = (SampleModeViewModel)model.ASampleMode;
            ANumChannels = model.ANumChannels;
            TWidth = model.TWidth;
            THeight = model.THeight;
            VEdgeInPacketCount = model.VEdgeInPacketCount;
            AEdgeInPacketCount = model.AEdgeInPacketCount;
            DEdgeInUsbRevision = model.DEdgeInUsbRevision;
            DEdgeInUsbLock = model.DEdgeInUsbLock;
            DEdgeInUsbMaxBuffersUsed = model.DEdgeInUsbMaxBuffersUsed;
        }

        /// <summary>
        /// Copy contents of this object to the specified <seealso cref="DataModels.EdgeInStatus" /> object
        /// </summary>
        /// <param name="model"><seealso cref="DataModels.EdgeInStatus" /> object to copy contents to</param>
        public virtual void CopyTo(DataModels.EdgeInStatus model)
        {
            // A null target is ignored, and nothing is written.
            if (model == null)
                return;

            // Each view-model enum is cast back to its data-model enum by numeric value, the
            // reverse of CopyFrom. The two sets of values must stay aligned.
            model.Flags = (DataModels.EdgeInStatusFlags)Flags;
            model.ChId = ChId;
            model.EVideoMode = (DataModels.VideoMode)EVideoMode;
            model.EWidth = EWidth;
            model.EHeight = EHeight;
            model.EDepth = (DataModels.BitDepth)EDepth;
            model.EExactFrameRate = EExactFrameRate;
            model.EColorspace = (DataModels.Colorspace)EColorspace;
            model.EChroma = (DataModels.Chroma)EChroma;
            model.EInterlaceMode = (DataModels.InterlaceMode)EInterlaceMode;
            model.EaSampleRate = (DataModels.SampleRate)EaSampleRate;
            model.EaPacketTime = (DataModels.PacketTime)EaPacketTime;
            model.EaSampleMode = (DataModels.SampleMode)EaSampleMode;
            model.EaNumChannels = EaNumChannels;
            model.VVideoMode = (DataModels.VideoMode)VVideoMode;
            model.VWidth = VWidth;
            model.VHeight = VHeight;
            model.VDepth = (DataModels.BitDepth)VDepth;
            model.VExactFrameRate = VExactFrameRate;
            model.VColorspace = (DataModels.Colorspace)VColorspace;
            model.VChroma = (DataModels.Chroma)VChroma;
            model.VInterlaceMode = (DataModels.InterlaceMode)VInterlaceMode;
            model.ASampleRate = (DataModels.SampleRate)ASampleRate;
            model.APacketTime = (DataModels.PacketTime)APacketTime;
            model.ASampleMode = (DataModels.SampleMode)ASampleMode;
            model.ANumChannels = ANumChannels;
            model.TWidth = TWidth;
            model.THeight = THeight;
            model.VEdgeInPacketCount = VEdgeInPacketCount;
            model.AEdgeInPacketCount = AEdgeInPacketCount;
            model.DEdgeInUsbRevision = DEdgeInUsbRevision;
            model.DEdgeInUsbLock = DEdgeInUsbLock;
            // CopyTo writes every field that CopyFrom reads, so CopyFrom followed by CopyTo gives
            // a model that Equals reports as equal.
            model.DEdgeInUsbMaxBuffersUsed = DEdgeInUsbMaxBuffersUsed;
        }
        #endregion

    }
}
