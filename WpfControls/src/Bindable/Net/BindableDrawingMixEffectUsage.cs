/*
 * Wraps a DrawingMixEffect and each of its DrawingMixEffectUsage entries for WPF binding. Both
 * classes expose their data as pass-through properties that write to BaseObject only on change and
 * raise PropertyChanged with the name given by nameof. Their CopyFrom methods assign through those
 * same setters, so copying fires one notification for each field that differs. BindableMixEffect
 * keeps its usages in its own observable collection of BindableDrawingMixEffectUsage, which
 * CopyFrom rebuilds or refreshes from the source's Usages list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calrevel.Common;
using Calrevel.Net;

namespace WpfControls.Bindable.Net
{
    public class BindableMixEffect : BindingWrapper<DrawingMixEffect>
    {
        #region Properties

        /// <summary>
        /// DataMember and Category mark every property here for serialization and place it in the
        /// General group of a property grid.
        /// </summary>
        [DataMember, Category("General")]
        public int Id
        {
            get => BaseObject.Id;
            set
            {
                if (BaseObject.Id != value)
                {
                    BaseObject.Id = value;
                    // Because nameof supplies the notification name, it stays in step with the
                    // property name if the property is renamed.
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        [DataMember, Category("General")]
        public string Name
        {
            get => BaseObject.Name;
            set
            {
                if (BaseObject.Name != value)
                {
                    BaseObject.Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        [DataMember, Category("General")]
        public MixEffectType Type
        {
            get => BaseObject.Type;
            set
            {
                if (BaseObject.Type != value)
                {
                    BaseObject.Type = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        /// <summary>
        /// Freeze state and freeze support are held separately for the top and bottom content, and
        /// nothing here ties a frozen flag to its support flag.
        /// </summary>
        [DataMember, Category("General")]
        public bool TopIsFrozen
        {
            get => BaseObject.TopIsFrozen;
            set
            {
                if (BaseObject.TopIsFrozen != value)
                {
                    BaseObject.TopIsFrozen = value;
                    OnPropertyChanged(nameof(TopIsFrozen));
                }
            }
        }

        [DataMember, Category("General")]
        public bool BottomIsFrozen
        {
            get => BaseObject.BottomIsFrozen;
            set
            {
                if (BaseObject.BottomIsFrozen != value)
                {
                    BaseObject.BottomIsFrozen = value;
                    OnPropertyChanged(nameof(BottomIsFrozen));
                }
            }
        }

        [DataMember, Category("General")]
        public bool TopSupportsFreeze
        {
            get => BaseObject.TopSupportsFreeze;
            set
            {
                if (BaseObject.TopSupportsFreeze != value)
                {
                    BaseObject.TopSupportsFreeze = value;
                    OnPropertyChanged(nameof(TopSupportsFreeze));
                }
            }
        }

        [DataMember, Category("General")]
        public bool BottomSupportsFreeze
        {
            get => BaseObject.BottomSupportsFreeze;
            set
            {
                if (BaseObject.BottomSupportsFreeze != value)
                {
                    BaseObject.BottomSupportsFreeze = value;
                    OnPropertyChanged(nameof(BottomSupportsFreeze));
                }
            }
        }

        [DataMember, Category("General")]
        public int BackgroundPixelSpaceID
        {
            // Exposed as BackgroundPixelSpaceID but read from BackgroundPixelSpaceId; bindings
            // must use the exposed spelling, since that is the name passed to OnPropertyChanged.
            get => BaseObject.BackgroundPixelSpaceId;
            set
            {
                if (BaseObject.BackgroundPixelSpaceId != value)
                {
                    BaseObject.BackgroundPixelSpaceId = value;
                    OnPropertyChanged(nameof(BackgroundPixelSpaceID));
                }
            }
        }
        /// <summary>
        /// Content names and thumbnail strings pass through as given; null and empty strings are
        /// stored and compared like any other value.
        /// </summary>
        [DataMember, Category("General")]
        public string BottomContentName
        {
            get => BaseObject.BottomContentName;
            set
            {
                if (BaseObject.BottomContentName != value)
                {
                    BaseObject.BottomContentName = value;
                    OnPropertyChanged(nameof(BottomContentName));
                }
            }
        }


        [DataMember, Category("General")]
        public string BottomContentThumbnail
        {
            get => BaseObject.BottomContentThumbnail;
            set
            {
                if (BaseObject.BottomContentThumbnail != value)
                {
                    BaseObject.BottomContentThumbnail = value;
                    OnPropertyChanged(nameof(BottomContentThumbnail));
                }
            }
        }

        [DataMember, Category("General")]
        public string TopContentName
        {
            get => BaseObject.TopContentName;
            set
            {
                if (BaseObject.TopContentName != value)
                {
                    BaseObject.TopContentName = value;
                    OnPropertyChanged(nameof(TopContentName));
                }
            }
        }
        [DataMember, Category("General")]
        public string TopContentThumbnail
        {
            get => BaseObject.TopContentThumbnail;
            set
            {
                if (BaseObject.TopContentThumbnail != value)
                {
                    BaseObject.TopContentThumbnail = value;
                    OnPropertyChanged(nameof(TopContentThumbnail));
                }
            }
        }

        [DataMember, Category("General")]
        public double TopContentOpacity
        {
            get => BaseObject.TopContentOpacity;
            set
            {
                // Opacity is compared with exact double inequality, so any difference, however
                // small, writes and notifies.
                if (BaseObject.TopContentOpacity != value)
                {
                    BaseObject.TopContentOpacity = value;
                    OnPropertyChanged(nameof(TopContentOpacity));
                }
            }
        }

        /// <summary>
        /// Held by the wrapper itself rather than read from BaseObject, so it is filled only
        /// through CopyFrom or the setter.
        /// </summary>
        ObservableCollection<BindableDrawingMixEffectUsage> _usages = new ObservableCollection<BindableDrawingMixEffectUsage>();
        [DataMember, Category("General")]
        public ObservableCollection<BindableDrawingMixEffectUsage> Usages
        {
            get => _usages;
            // Assigning a new collection notifies once; bindings then follow the new instance, and
            // later CopyFrom calls fill that one.
            set
            {
                if (_usages != value)
                {
                    _usages = value;
                    OnPropertyChanged(nameof(Usages));
                }
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Starts with an empty usage collection.
        /// </summary>
        public BindableMixEffect()
        {
        }

        public BindableMixEffect(DrawingMixEffect copyFrom)
        {
            CopyFrom(copyFrom);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Assigning through the setters, rather than to BaseObject directly, raises a notification
        /// for each property whose value differs; fields that are already equal stay silent.
        /// </summary>
        public override void CopyFrom(DrawingMixEffect copyFrom)
        {
            Id = copyFrom.Id;
            Name = copyFrom.Name;
            Type = copyFrom.Type;
            BottomContentName = copyFrom.BottomContentName;
            BottomContentThumbnail = copyFrom.BottomContentThumbnail;
            TopContentName = copyFrom.TopContentName;
            TopContentThumbnail = copyFrom.TopContentThumbnail;
            TopContentOpacity = copyFrom.TopContentOpacity;
            BackgroundPixelSpaceID = copyFrom.BackgroundPixelSpaceId;
            TopIsFrozen = copyFrom.TopIsFrozen;
            BottomIsFrozen = copyFrom.BottomIsFrozen;
            TopSupportsFreeze = copyFrom.TopSupportsFreeze;
            BottomSupportsFreeze = copyFrom.BottomSupportsFreeze;

            // A count change clears the collection so the loop rebuilds it from scratch, while
            // equal counts keep the existing wrappers and update them by index. Example: 2
            // wrappers and 3 source usages clears the collection and then adds three new wrappers.
            // With 2 and 2, source 0 is copied into wrapper 0 and source 1 into wrapper 1.
            if (copyFrom.Usages.Count != _usages.Count)
                _usages.Clear();

            for (int i = 0; i < copyFrom.Usages.Count; i++)
            {
                // After a Clear this branch runs for every index, since the collection starts
                // empty and grows as the loop goes.
                if (i >= _usages.Count)
                {
                    var newVal = new BindableDrawingMixEffectUsage(copyFrom.Usages[i]);
                    _usages.Add(newVal);
                }
                else
                {
                    var existingVal = _usages[i];
                    existingVal.CopyFrom(copyFrom.Usages[i]);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Binding wrapper for a single usage entry, with the same write-on-change setters as
    /// BindableMixEffect.
    /// </summary>
    public class BindableDrawingMixEffectUsage : BindingWrapper<DrawingMixEffectUsage>
    {
        #region Properties

        [DataMember, Category("General")]
        public int SourceId
        {
            get => BaseObject.SourceId;
            set
            {
                if (BaseObject.SourceId != value)
                {
                    BaseObject.SourceId = value;
                    OnPropertyChanged(nameof(SourceId));
                }
            }
        }
        [DataMember, Category("General")]
        public DrawingMixEffectUsageType UsageType
        {
            get => BaseObject.UsageType;
            set
            {
                if (BaseObject.UsageType != value)
                {
                    BaseObject.UsageType = value;
                    OnPropertyChanged(nameof(UsageType));
                }
            }
        }

        [DataMember, Category("General")]
        public string Label
        {
            get => BaseObject.Label;
            set
            {
                if (BaseObject.Label != value)
                {
                    BaseObject.Label = value;
                    OnPropertyChanged(nameof(Label));
                }
            }
        }

        #endregion

        #region Constructors
        public BindableDrawingMixEffectUsage()
        {
        }

        /// <summary>
        /// Fills the new wrapper by copying values through the setters, as BindableMixEffect does
        /// for each added usage.
        /// </summary>
        public BindableDrawingMixEffectUsage(DrawingMixEffectUsage copyFrom)
        {
            CopyFrom(copyFrom);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Each assignment goes through its setter, so only changed fields notify; the method only
        /// reads the source and does not keep a reference to it.
        /// </summary>
        public override void CopyFrom(DrawingMixEffectUsage copyFrom)
        {
            SourceId = copyFrom.SourceId;
            UsageType = copyFrom.UsageType;
            Label = copyFrom.Label;
        }
        #endregion
    }
}
