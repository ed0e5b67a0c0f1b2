/*
 * Exposes one display's EDID timing and identity values as bindable properties for editing,
 * reading from and writing through to the wrapped IEdid in MyEdidHelper. Getters fall back to
 * fixed defaults while that helper is null, and setters then do nothing. Each accepted edit raises
 * PropertyChanged and then ModelPropertyChanged. Edits to values the helper may recompute from
 * (active size, frame rate, scan type, reduced blanking, bit depth) re-raise PropertyChanged for
 * every public property. Copies and clones parse a fresh IEdid from the source's raw bytes, and
 * equality compares timing fields plus a case-insensitive Name.
 */
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Extensions;
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.Linq;
using FENVAVEL.Edid;
using FENVAVEL.Desktop.Events;

namespace FENVAVEL.Desktop.Data.EdidManager
{
    public class EdidDisplaySpecsModel : BindableBase, IEdidDisplaySpecsModel, ICloneable<IEdidDisplaySpecsModel>, IDataErrorInfo, IEquatable<EdidDisplaySpecsModel>
    {
        /// <summary>
        /// Raised after each accepted edit: with a true argument from the Name and Usage setters,
        /// and with false from every other setter, which goes through
        /// SetPropertyActionWithNullCheckAndModelPropertyChanged.
        /// </summary>
        public event EventHandler<TimingModelEventArgs> ModelPropertyChanged;
	

		/// <summary>
		/// MyEdidHelper is assigned before the extension block so that, if the new block's 4K rate
		/// list is empty, the EdidVideoExtensionBlock setter fills it from this EDID rather than
		/// from the fixed fallback list. A null edid throws when EdidData is read.
		/// </summary>
		public EdidDisplaySpecsModel(IEdid edid)
        {
            MyEdidHelper = edid;
            EdidVideoExtensionBlock = new VideoExtensionBlock(edid.EdidData);
            RefreshAllProps();
        }

        /// <summary>
        /// If the source has no raw EDID bytes, CopyFrom returns early, MyEdidHelper stays null and
        /// every getter returns its fallback. Subscribers to ModelPropertyChanged are not carried
        /// over to the copy.
        /// </summary>
        public EdidDisplaySpecsModel(EdidDisplaySpecsModel copyFrom)
		{
            CopyFrom(copyFrom);
		}

		#region Properties

        public string Name
        {
            get => MyEdidHelper?.EdidData.Name;
            set
            {
                SetPropertyActionWithNullCheck(() =>
                {
                    MyEdidHelper.EdidData.Name = value;
                    RaisePropertyChanged();
                    OnModelPropertyChanged(new TimingModelEventArgs(true));                   
                });
            }
        }

        public EdidUsage Usage
        {
            get => MyEdidHelper?.EdidData.Usage ?? EdidUsage.UsageUnknown;
            set
            {
                SetPropertyActionWithNullCheck(() =>
                {
                    MyEdidHelper.EdidData.Usage = value;
                    RaisePropertyChanged();
                    OnModelPropertyChanged(new TimingModelEventArgs(true));
                });
            }
        }

        public float PixelClock
        {
            // The helper stores hertz and this property shows megahertz, so 148500000 Hz reads as
            // 148.5. The lifted division gives null when there is no helper, and the ?? turns that
            // into 0.
            get => MyEdidHelper?.PixelClockFreqHz / 1000000f ?? 0f;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(() =>
                {
                    RaisePropertyChanged();
                    // Converts megahertz back to hertz; the int cast drops any fractional hertz
                    // left by the float multiply.
                    MyEdidHelper.PixelClockFreqHz = (int)(value * 1000000);
                });
            }
        }

		public SyncPolarity HorizontalPolarity
        {
	        get => MyEdidHelper?.HPolarity ?? SyncPolarity.Unknown;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.HPolarity = value;
                    RaisePropertyChanged();
                });
            }
        }

        public int HorizontalFrontPorch
        {
	        get => MyEdidHelper?.HFrontPorchPixels ?? 0;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.HFrontPorchPixels = value;
                    RaisePropertyChanged();
                });
            }
        }

        public int HorizontalSyncWidth
        {
	        get => MyEdidHelper?.HSyncWidthPixels ?? 0;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.HSyncWidthPixels = value;
                    RaisePropertyChanged();
                });
            }
        }

        public int HorizontalBlankPixels
        {
	        get => MyEdidHelper?.HBlankPixels ?? 0;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.HBlankPixels = value;
                    RaisePropertyChanged();
                });
            }
        }

        public int VerticalFrontPorch
        {
	        get => MyEdidHelper?.VFrontPorchPixels ?? 0;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.VFrontPorchPixels = value;
                    RaisePropertyChanged();
                });
            }
        }

        public int VerticalBlankPixels
        {
	        get => MyEdidHelper?.VBlankPixels ?? 0;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.VBlankPixels = value;
                    RaisePropertyChanged();
                });
            }
        }

		public SyncPolarity VerticalPolarity
		{
			get => MyEdidHelper?.VPolarity ?? SyncPolarity.Unknown;
            set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.VPolarity = value;
                    RaisePropertyChanged();
                });
            }
		}

		public bool ReduceBlankingVer2
		{
			get => MyEdidHelper?.UsedReduceBlankingVer2 ?? false;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(() =>
                {
                    RaisePropertyChanged();
                    MyEdidHelper.UsedReduceBlankingVer2 = value;
                    // Every property is re-announced because the helper may derive other timing
                    // values from this flag.
                    RefreshAllProps();
                });
            }
        }

		public Core.Enums.ScanTypeEnum ScanType
		{
			// ?? binds tighter than ?:, so a null helper counts as not interlaced and reads as
			// Progressive.
			get => MyEdidHelper?.Interlaced ?? false ? Core.Enums.ScanTypeEnum.Interlaced : Core.Enums.ScanTypeEnum.Progressive;
	        set
            {
                // Values cast from integers that are not named members of the enum are ignored
                // without raising any event.
                if (!Enum.IsDefined(typeof(Core.Enums.ScanTypeEnum), value))
                    return;

                SetPropertyActionWithNullCheckAndModelPropertyChanged(() =>
                {
                    RaisePropertyChanged();
                    MyEdidHelper.Interlaced = value == Core.Enums.ScanTypeEnum.Interlaced;
                    RefreshAllProps();
                });
            }
        }

        public int HorizontalActivePixels
        {
	        // With no helper this reports 1920, and VerticalActivePixels reports 1080, rather than
	        // 0 as the other timing getters do.
	        get =>  MyEdidHelper?.HActivePixels ?? 1920; 
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    RaisePropertyChanged();
                    MyEdidHelper.HActivePixels = value;
                    RefreshAllProps();
                });
            }
        }

		public float FrameRate
		{
			get => MyEdidHelper?.PreferredFrameRate ?? 0f;
            set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(() =>
                {
                    RaisePropertyChanged();
                    MyEdidHelper.PreferredFrameRate = value;
                    RefreshAllProps();
                });
            }
        }

		public int VerticalActivePixels
		{
			get => MyEdidHelper?.VActivePixels ?? 1080;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    RaisePropertyChanged();
                    MyEdidHelper.VActivePixels = value;
                    RefreshAllProps();
                });
            }
        }

        public int VerticalSyncWidth
        {
            get => MyEdidHelper?.VSyncWidthPixels ?? 0;
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(()=>
                {
                    MyEdidHelper.VSyncWidthPixels = value;
                    RaisePropertyChanged();
                });
            }
        }

        #region Calculated Values

        public float HorizontalRefreshRate
        {
            get
            {
                if (MyEdidHelper == null)
                    return 60f;
                // A helper rate below 1, including 0, is reported as 60 instead.
                // VerticalRefreshRate below applies the same rule.
                return MyEdidHelper?.HRefreshRateKHz < 1 ? 60f : MyEdidHelper.HRefreshRateKHz;
            }
        }

        public int VerticalTotalPixels => MyEdidHelper?.VTotalPixels ?? 0;

        public int HorizontalTotalPixels => MyEdidHelper?.HTotalPixels ?? 0;

        public float VerticalRefreshRate
        {
            get
            {
                if (MyEdidHelper == null)
                    return 60f;
                return MyEdidHelper.VRefreshRateHz < 1f ? 60f : MyEdidHelper.VRefreshRateHz;
            }
        }

        public int Id
		{
			get
			{
				// -1 marks a model with no EDID loaded.
				return MyEdidHelper?.EdidData.Id ?? -1;
			}
		}

        public IEdid MyEdidHelper
        {
            get;
            set;
        }

        /// <summary>
        /// With no helper this returns a new default timing, never null.
        /// </summary>
        public VideoDetailedTiming DtOfFirstTrue4Ksvd => MyEdidHelper?.DTOfFirstTrue4KSVD ?? new VideoDetailedTiming();

		/// <summary>
		/// Negative rates pass the Math.Abs test and are handed to the helper unchanged.
		/// </summary>
		public VideoDetailedTiming DtOfFirstTrue4KSvdAtFrameRate(float frameRate)
		{
            // A zero requested frame rate gives an empty timing.
            return Math.Abs(frameRate) > 0 ? 
                MyEdidHelper.VideoDetailedTimingOfTrue4KAt(frameRate) : new VideoDetailedTiming();
		}

		public IVideoExtensionBlock EdidVideoExtensionBlock
        {
            get => _edidVideoExtensionBlock;
	        set
            {
                SetProperty(ref _edidVideoExtensionBlock, value);

                // Only an empty 4K rate list is filled, so a block that arrives with rates keeps
                // them.
                if (value != null && !EdidVideoExtensionBlock.FrameRate4KList.Any())
                    SetFrameRateList();
            }
        }

        /// <summary>
        /// Turns an enum member name into display text by removing the CDB_ prefix and the _Bits
        /// suffix, so a name of the form CDB_8_Bits becomes 8.
        /// </summary>
        private static string ColorBitDepthToNumericString(ColorBitDepth bitDepthEnum)
        {
            switch (bitDepthEnum)
            {
                case ColorBitDepth.Undefined:
                    return "-";
                case ColorBitDepth.Reserved:
                    return "RES";
                default:
                    return bitDepthEnum.ToString().Replace("CDB_", "").Replace("_Bits", "");
            }
        }

        public string BitDepth
        {
            // Read from the EDID's video input parameters each time, so the value shown follows
            // what SetSupportedColorBitDepth stored.
            get => ColorBitDepthToNumericString(MyEdidHelper?.EdidData?.DisplayParameters?.VideoInput?.SupportedColorBitDepth ?? ColorBitDepth.Undefined);
	        set
            {
                SetPropertyActionWithNullCheckAndModelPropertyChanged(() =>
                {
                    SetProperty(ref _bitDepth, value);
                    RaisePropertyChanged(nameof(BitDepth));
                    // The display string is mapped back to an enum member before it is written
                    // into the EDID.
                    MyEdidHelper.SetSupportedColorBitDepth(ConvertBitDepthStringToEnumByIndex(value));
                    RefreshAllProps();
                });
            }
        }

        /// <summary>
        /// Returns the first name from Enum.GetNames, which lists members in order of underlying
        /// value, that contains the given text as a case-sensitive substring. Text that no name
        /// contains gives Undefined.
        /// </summary>
        private ColorBitDepth ConvertBitDepthStringToEnumByIndex(string bitDepthStringValue)
        {
            foreach (var bitDepth in Enum.GetNames(typeof(ColorBitDepth)))
            {
                if (!bitDepth.Contains(bitDepthStringValue))
                {
                    continue;
                }

                _ = Enum.TryParse(bitDepth, out ColorBitDepth depth);
                return depth;
            }
            return ColorBitDepth.Undefined;
        }

        /// <summary>
        /// Copies the EDID's own 4K frame rates into the extension block. The fixed list is used
        /// when the helper, its data or its rate list is null.
        /// </summary>
        public void SetFrameRateList() => EdidVideoExtensionBlock.FrameRate4KList = MyEdidHelper?.EdidData?.FrameRatesOfTrue4K?.ToList()
                                                                                    ?? new System.Collections.Generic.List<float> { 59.535f, 20, 25, 30, 40, 50, 60 };


        #endregion

        /// <summary>
        /// 1920 % 8 is 0, so it gives true, while 1366 % 8 is 6, so it gives false. With no helper
        /// the lifted remainder is null, and the comparison gives false.
        /// </summary>
        public bool IsHActiveMultipleOfEight => MyEdidHelper?.HActivePixels % 8 == 0;

        private string _bitDepth;
        private IVideoExtensionBlock _edidVideoExtensionBlock;

        #region Error Validation

        /// <summary>
        /// Returns an empty string when the property is valid, as IDataErrorInfo bindings expect.
        /// </summary>
        public string this[string columnName] => Validate(columnName);

        public string Error { get; }

        private string Validate(string propertyName)
		{
			var error = string.Empty;

			switch (propertyName)
			{
				case "Name":
					// Only an empty Name is flagged. A null Name gives a null length, which does
					// not equal 0, so it passes.
					if (Name?.Length == 0)
						error = "Error";
					break;
			}
			return error;
		}

        #endregion

        #endregion

        #region Copy and Equals

        /// <summary>
        /// Goes through the copy constructor, so the clone parses its own IEdid from the raw bytes
        /// instead of sharing this one's.
        /// </summary>
        public IEdidDisplaySpecsModel Clone()
		{
			return new EdidDisplaySpecsModel(this);
		}

		public void CopyFrom(IEdidDisplaySpecsModel other)
		{
			if (other == null || ReferenceEquals(this, other))
				return;

            // Raw is the source's byte image; parsing it again gives this model its own IEdid
            // object.
            var edidData = other.MyEdidHelper?.EdidData;

            var byteArray = edidData?.Raw;

            if (byteArray == null)
                return;

            MyEdidHelper = new FENVAVEL.Edid.Edid(byteArray);
			// Id, Name and Usage are copied from the source after parsing, not taken from the
			// parsed bytes.
			MyEdidHelper.EdidData.Id = other.Id;
			MyEdidHelper.EdidData.Name = other.Name;
			MyEdidHelper.EdidData.Usage = edidData.Usage;
					
			EdidVideoExtensionBlock = new VideoExtensionBlock(MyEdidHelper.EdidData);
                        
            // Called explicitly, so the rate list is rebuilt from the new EDID even when the
            // block's setter left it alone.
            SetFrameRateList();
            RefreshAllProps();
		}

		/// <summary>
		/// Usage, Id and bit depth are not compared. Float fields use exact Equals, and Name is
		/// compared ignoring case.
		/// </summary>
		public bool Equals(EdidDisplaySpecsModel other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			return FrameRate.Equals(other.FrameRate) && HorizontalActivePixels == other.HorizontalActivePixels &&
					HorizontalFrontPorch == other.HorizontalFrontPorch && HorizontalPolarity == other.HorizontalPolarity &&
					HorizontalSyncWidth == other.HorizontalSyncWidth && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase) &&
					PixelClock.Equals(other.PixelClock) && ReduceBlankingVer2 == other.ReduceBlankingVer2 &&
					ScanType == other.ScanType && VerticalActivePixels == other.VerticalActivePixels &&
					VerticalFrontPorch == other.VerticalFrontPorch && VerticalPolarity == other.VerticalPolarity &&
					VerticalSyncWidth == other.VerticalSyncWidth;
		}

		/// <summary>
		/// Does nothing when no EDID is loaded. Otherwise it runs the edit first, so
		/// ModelPropertyChanged handlers see the new value.
		/// </summary>
		private void SetPropertyActionWithNullCheckAndModelPropertyChanged(Action work)
        {
            if (MyEdidHelper == null)
                return;
            work();
            OnModelPropertyChanged(new TimingModelEventArgs(false));
        }

        private void SetPropertyActionWithNullCheck(Action work)
        {
            if (MyEdidHelper == null)
                return;
            work();
        }

        private void RefreshAllProps()
        {
            // Reflects over this declared type, so properties added in a subclass are not
            // announced. The indexer appears under its own property name as well.
            var props = typeof(EdidDisplaySpecsModel).GetProperties();

            foreach (var p in props)
                RaisePropertyChanged(p.Name);
        }

        protected virtual void OnModelPropertyChanged(TimingModelEventArgs e)
        {
            // The pattern copies the delegate into a local, so the null test and the call use the
            // same instance.
            if (!(ModelPropertyChanged is {} handler)) return;

            handler.FireEvent(this, e);
        }

        #endregion

        #region Object Overrides and Equality Operators

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj))return true;
            // Exact type equality is required, so an instance of a subclass never equals an
            // instance of this class.
            if (obj.GetType() != GetType()) return false;
            return Equals((EdidDisplaySpecsModel)obj);
        }

        public override int GetHashCode()
        {
	        // Mixes the same fields that Equals compares, so equal models give equal hashes. These
	        // are mutable properties, so editing a model changes its hash.
	        var hashCode = FrameRate.GetHashCode();
			hashCode = (hashCode * 397) ^ HorizontalActivePixels;
			hashCode = (hashCode * 397) ^ HorizontalFrontPorch;
			hashCode = (hashCode * 397) ^ (int)HorizontalPolarity;
			hashCode = (hashCode * 397) ^ HorizontalSyncWidth;
			// Hashed ignoring case, to agree with the case-insensitive Name comparison in Equals.
			hashCode = (hashCode * 397) ^ (Name != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Name) : 0);
			hashCode = (hashCode * 397) ^ PixelClock.GetHashCode();
			hashCode = (hashCode * 397) ^ ReduceBlankingVer2.GetHashCode();
			hashCode = (hashCode * 397) ^ (int) ScanType;
			hashCode = (hashCode * 397) ^ VerticalActivePixels;
			hashCode = (hashCode * 397) ^ VerticalFrontPorch;
			hashCode = (hashCode * 397) ^ (int) VerticalPolarity;
			hashCode = (hashCode * 397) ^ VerticalSyncWidth;
			return hashCode;
        }

        #endregion
    }
}
