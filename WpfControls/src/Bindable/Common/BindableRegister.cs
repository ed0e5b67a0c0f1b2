/*
 * Wraps a Register in properties that raise change notifications. Each constructor starts from a
 * fresh Register and passes any source to CopyFrom instead of wrapping it.
 */
using FENVAVEL.Reflection;
using Calrevel.Common;

namespace WpfControls.Bindable.Common
{
    /// <summary>
    /// A wrapper of the Register Keyframe class which notifies on changes.
    /// </summary>
    public class BindableRegister : BindingWrapper<Register>
    {
        public BindableRegister() : base() => BaseObject = new Register();
        /// <summary>
        /// The argument goes to CopyFrom, not to BaseObject, so the wrapper keeps the Register
        /// created by this().
        /// </summary>
        public BindableRegister(Register copyFrom) : this()
        {
            CopyFrom(copyFrom);
        }
        public BindableRegister(BindableRegister copyFrom) : this()
        {
            CopyFrom(copyFrom);
        }
        public override void CopyFrom(Register copyFrom)
        {
            // When BaseObject.Equals reports the two as equal, nothing is copied or raised.
            // Otherwise a single notification with an empty name covers every copied value;
            // INotifyPropertyChanged listeners take that to mean all properties changed.
            if (!BaseObject.Equals(copyFrom))
            {
                BaseObject.CopyFrom(copyFrom);
                OnPropertyChanged(string.Empty);
            }
        }
        /// <summary>
        /// Bound as RegisterID but stored in the model's Id.
        /// </summary>
        public int RegisterID 
        {
            get => BaseObject.Id;
            set
            { 
                if(BaseObject.Id != value)
                {
                    BaseObject.Id = value;
                    OnPropertyChanged(nameof(RegisterID));
                }
            }
        }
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
        public int LookupID
        {
            get => BaseObject.LookupID;
            set
            {
                if (BaseObject.LookupID != value)
                {
                    BaseObject.LookupID = value;
                    OnPropertyChanged(nameof(LookupID));
                }
            }
        }
        public RegTypes Type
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
    }
}
