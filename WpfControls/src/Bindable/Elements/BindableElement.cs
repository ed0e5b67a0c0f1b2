/*
 * Wraps an ElementBase for WPF binding, passing each property through to BaseObject and raising
 * PropertyChanged only when a setter actually changes the stored value. The cue and layer counts
 * and start positions are stored as ushort but exposed as int, so their setters narrow the value.
 * CopyFrom copies into the existing BaseObject rather than replacing it, so the wrapper keeps the
 * same underlying instance.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Calrevel.Elements;

namespace WpfControls.Bindable.Elements
{
    public class BindableElement : BindingWrapper<ElementBase>
    {
        public BindableElement()
        {
            BaseObject = new ElementBase();
        }

        /// <summary>
        /// Stores a clone rather than the argument itself, so the wrapper and the caller hold
        /// separate objects.
        /// </summary>
        public BindableElement(ElementBase baseObject)
        {
            BaseObject = baseObject.Clone();
        }

        public BindableElement(BindableElement copyFrom)
        {
            CopyFrom(copyFrom);
        }

        /// <summary>
        /// Copies field values into the current BaseObject and raises no PropertyChanged, so this
        /// call does not tell bound views about the new values.
        /// </summary>
        public override void CopyFrom(ElementBase copyFrom)
        {
            BaseObject.CopyFrom(copyFrom);
        }
        
        public bool Disabled
        {
            get
            {
                return BaseObject.Disabled;
            }
            set
            {
                // Every setter uses the same guard: no write and no notification when the value is
                // unchanged.
                if (BaseObject.Disabled != value)
                {
                    BaseObject.Disabled = value;
                
                    OnPropertyChanged("Disabled");
                }
            }
        }
        public int MixOffRate
        {
            get
            {
                return BaseObject.MixOffRate;
            }
            set
            {
                if (BaseObject.MixOffRate != value)
                {
                    BaseObject.MixOffRate = value;
                
                    OnPropertyChanged("MixOffRate");
                }
            }
        }
        public int MixOnRate
        {
            get
            {
                return BaseObject.MixOnRate;
            }
            set
            {
                if (BaseObject.MixOnRate != value)
                {
                    BaseObject.MixOnRate = value;
                
                    OnPropertyChanged("MixOnRate");
                }
            }
        }
        public string Name
        {
            get
            {
                return BaseObject.Name;
            }
            set
            {
                if (BaseObject.Name != value)
                {
                    BaseObject.Name = value;
                
                    OnPropertyChanged("Name");
                }
            }
        }
        public int NumCues
        {
            get
            {
                return BaseObject.NumCues;
            }
            set
            {
                if (BaseObject.NumCues != value)
                {
                    // The cast narrows to ushort. In an unchecked context 70000 stores 4464 and -1
                    // stores 65535, and the getter then returns that wrapped value.
                    BaseObject.NumCues = (ushort) value;
                
                    OnPropertyChanged("NumCues");
                }
            }
        }
        public int NumLayers
        {
            get
            {
                return BaseObject.NumLayers;
            }
            set
            {
                if (BaseObject.NumLayers != value)
                {
                    // Narrowed like NumCues, so values outside 0 to 65535 wrap.
                    BaseObject.NumLayers = (ushort) value;
                
                    OnPropertyChanged("NumLayers");
                }
            }
        }
        /// <summary>
        /// PixelSpaceID is stored as int without narrowing, unlike the cue and layer fields.
        /// </summary>
        public int PixelSpaceID
        {
            get
            {
                return BaseObject.PixelSpaceID;
            }
            set
            {
                if (BaseObject.PixelSpaceID != value)
                {
                    BaseObject.PixelSpaceID = value;
                
                    OnPropertyChanged("PixelSpaceID");
                }
            }
        }
        public int StartCue
        {
            get
            {
                return BaseObject.StartCue;
            }
            set
            {
                if (BaseObject.StartCue != value)
                {
                    // StartCue and StartLayer follow the same ushort narrowing as the counts.
                    BaseObject.StartCue = (ushort) value;
                
                    OnPropertyChanged("StartCue");
                }
            }
        }
        public int StartLayer
        {
            get
            {
                return BaseObject.StartLayer;
            }
            set
            {
                if (BaseObject.StartLayer != value)
                {
                    BaseObject.StartLayer = (ushort) value;
                
                    OnPropertyChanged("StartLayer");
                }
            }
        }
        public string Thumbnail
        {
            get
            {
                return BaseObject.Thumbnail;
            }
            set
            {
                if (BaseObject.Thumbnail != value)
                {
                    BaseObject.Thumbnail = value;
                
                    OnPropertyChanged("Thumbnail");
                }
            }
        }
        /// <summary>
        /// Read-only here: the element type comes from BaseObject and changes only when BaseObject
        /// is replaced or copied into.
        /// </summary>
        public ElementType Type
        {
            get
            {
                return BaseObject.Type;
            }
        }
        /// <summary>
        /// Valid is settable through the wrapper and notifies like the other properties; nothing
        /// here recomputes it from the other fields.
        /// </summary>
        public bool Valid
        {
            get
            {
                return BaseObject.Valid;
            }
            set
            {
                if (BaseObject.Valid != value)
                {
                    BaseObject.Valid = value;
                
                    OnPropertyChanged("Valid");
                }
            }
        }
    }
}
