/*
 * Wraps a PixelSpace, or through the generic base a type derived from it, in properties that
 * notify on change. Each getter reads BaseObject, and each setter writes it and raises
 * OnPropertyChanged only when the value differs. CopyFrom pushes another instance's values through
 * those setters, so only differing values produce notifications. Name is tied to the read-only
 * DisplayName, which the Name setter also announces.
 */
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calrevel.Common;

namespace WpfControls.Bindable.Common
{
    /// <summary>
    /// A wrapper of the PixelSpace class which notifies on changes.
    /// </summary>
    public class BindablePixelSpace : BindablePixelSpaceBase<PixelSpace>

    {
        public BindablePixelSpace() : base() { }
        /// <summary>
        /// Runs the parameterless constructor, then hands the instance to BaseObject without going
        /// through CopyFrom.
        /// </summary>
        public BindablePixelSpace(PixelSpace sourceObject) : this()
        {
            BaseObject = sourceObject;
        }
    }
    /// <summary>
    /// Generic so wrappers of PixelSpace-derived types reuse these properties, while CopyFrom takes
    /// the exact derived type T.
    /// </summary>
    public abstract class BindablePixelSpaceBase<T> : BindingWrapper<T> where T : PixelSpace, new()
    {
        /// <summary>
        /// Heading for the layer-title properties. It is private, so derived wrappers cannot reuse
        /// the name.
        /// </summary>
        private const string titlingCategory = "Titling";
        /// <summary>
        /// Assigns each value through the public setters, so each differing value raises its
        /// notification, and a changed Name also raises DisplayName. Member access on T resolves to
        /// PixelSpace's members, so anything a derived T adds is not copied here.
        /// </summary>
        public override void CopyFrom(T copyFrom)
        {
            Bus = copyFrom.Bus;
            ID = copyFrom.Id;
            Name = copyFrom.Name;
            Rect = copyFrom.Rect;
            Stereoscopic = copyFrom.Stereoscopic;
            LayerTitleEnabled = copyFrom.LayerTitleEnabled;
            LayerTitleForeground = copyFrom.LayerTitleForeground;
            LayerTitleBackground = copyFrom.LayerTitleBackground;
            LayerTitleLocation = copyFrom.LayerTitleLocation;
            LayerTitlePosition = copyFrom.LayerTitlePosition;
            LayerTitleSize = copyFrom.LayerTitleSize;
        }
        [DataMember, Category("General")]
        public MixerBus Bus
        {
            get { return BaseObject.Bus; }
            set
            {
                if (BaseObject.Bus != value)
                {
                    BaseObject.Bus = value;
                    OnPropertyChanged(nameof(Bus));
                }
            }
        }
        [DataMember, Category("General")]
        public bool Stereoscopic
        {
            get { return BaseObject.Stereoscopic; }
            set
            {
                if (BaseObject.Stereoscopic != value)
                {
                    BaseObject.Stereoscopic = value;
                    OnPropertyChanged(nameof(Stereoscopic));
                }
            }
        }
        /// <summary>
        /// Exposed as ID though the wrapped member is Id, and the notification carries the
        /// wrapper's name, ID.
        /// </summary>
        [DataMember, Category("General")]
        public int ID
        {
            get { return BaseObject.Id; }
            set
            {
                if (BaseObject.Id != value)
                {
                    BaseObject.Id = value;
                    OnPropertyChanged(nameof(ID));
                }
            }
        }

        [DataMember, Category("General")]
        public string Name
        {
            get { return BaseObject.Name; }
            set
            {
                if (BaseObject.Name != value)
                {
                    BaseObject.Name = value;
                    OnPropertyChanged(nameof(Name));
                    // DisplayName is read from the wrapped object and has no setter of its own, so
                    // a Name change announces it too, keeping bound views of it current.
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        /// <summary>
        /// Read-only pass-through. Its only change notification comes from the Name setter.
        /// </summary>
        [DataMember, Category("General")]
        public string DisplayName => BaseObject.DisplayName;

        /// <summary>
        /// Virtual so a derived wrapper can replace the rectangle handling. This version compares
        /// with the RectangleI != operator before writing.
        /// </summary>
        [DataMember, Category("General")]
        public virtual RectangleI Rect
        {
            get { return BaseObject.Rect; }
            set
            {
                if (BaseObject.Rect != value)
                {
                    BaseObject.Rect = value;
                    OnPropertyChanged(nameof(Rect));
                }
            }
        }

        [DataMember, Category(titlingCategory)]
        public bool LayerTitleEnabled
        {
            get { return BaseObject.LayerTitleEnabled; }
            set
            {
                if (BaseObject.LayerTitleEnabled != value)
                {
                    BaseObject.LayerTitleEnabled = value;
                    OnPropertyChanged(nameof(LayerTitleEnabled));
                }
            }
        }

        [DataMember, Category(titlingCategory)]
        public TitleLocation LayerTitleLocation
        {
            get { return BaseObject.LayerTitleLocation; }
            set
            {
                if (BaseObject.LayerTitleLocation != value)
                {
                    BaseObject.LayerTitleLocation = value;
                    OnPropertyChanged(nameof(LayerTitleLocation));
                }
            }
        }

        [DataMember, Category(titlingCategory)]
        public TitlePosition LayerTitlePosition
        {
            get { return BaseObject.LayerTitlePosition; }
            set
            {
                if (BaseObject.LayerTitlePosition != value)
                {
                    BaseObject.LayerTitlePosition = value;
                    OnPropertyChanged(nameof(LayerTitlePosition));
                }
            }
        }

        [DataMember, Category(titlingCategory)]
        public TitleSize LayerTitleSize
        {
            get { return BaseObject.LayerTitleSize; }
            set
            {
                if (BaseObject.LayerTitleSize != value)
                {
                    BaseObject.LayerTitleSize = value;
                    OnPropertyChanged(nameof(LayerTitleSize));
                }
            }
        }

        [DataMember, Category(titlingCategory)]
        public Color LayerTitleForeground
        {
            get { return BaseObject.LayerTitleForeground; }
            set
            {
                if (BaseObject.LayerTitleForeground != value)
                {
                    BaseObject.LayerTitleForeground = value;
                    OnPropertyChanged(nameof(LayerTitleForeground));
                }
            }
        }

        [DataMember, Category(titlingCategory)]
        public Color LayerTitleBackground
        {
            get { return BaseObject.LayerTitleBackground; }
            set
            {
                if (BaseObject.LayerTitleBackground != value)
                {
                    BaseObject.LayerTitleBackground = value;
                    OnPropertyChanged(nameof(LayerTitleBackground));
                }
            }
        }
    }
}
