/*
 * View models that mirror three small data-model types: a version triple, a Guid wrapper and a
 * string wrapper. Each one keeps a backing field behind a property whose setter goes through
 * UpdateProperty. CopyFrom loads from a model, CopyTo writes back to it, and Equals compares field
 * by field against it. All three accept a null model: Equals returns false and both copy methods
 * do nothing.
 */
using System;
using ReactiveUI;
using FENVAVEL.Extensions;
using FENVAVEL.Echo.DataModels;

namespace FENVAVEL.Echo.ViewModels
{
    public class VersionInfoViewModel : ViewModelBase
    {
        protected byte _major;
        protected byte _minor;
        protected ushort _build;

        public VersionInfoViewModel() { }
        /// <summary>
        /// Loads through CopyFrom and so through the property setters; a null model leaves all
        /// three numbers at zero.
        /// </summary>
        public VersionInfoViewModel(VersionInfo model) => CopyFrom(model);

        public virtual byte Major
        {
            get => _major;
            set => this.UpdateProperty(ref _major, value);
        }
        public virtual byte Minor
        {
            get => _minor;
            set => this.UpdateProperty(ref _minor, value);
        }
        public virtual ushort Build
        {
            get => _build;
            set => this.UpdateProperty(ref _build, value);
        }

        /// <summary>
        /// Compares Major, then Minor, then Build, and stops at the first mismatch. It takes the
        /// data model, so it is an overload beside object.Equals, not an override.
        /// </summary>
        public virtual bool Equals(VersionInfo model)
        {
            if (model == null)
                return false;
            if (Major != model.Major)
                return false;
            if (Minor != model.Minor)
                return false;
            if (Build != model.Build)
                return false;
            return true;
        }
        public virtual void CopyFrom(VersionInfo model)
        {
            if (model == null)
                return;
            Major = model.Major;
            Minor = model.Minor;
            Build = model.Build;
        }
        public virtual void CopyTo(VersionInfo model)
        {
            if (model == null)
                return;
            model.Major = Major;
            model.Minor = Minor;
            model.Build = Build;
        }

        /// <summary>
        /// Joins the three numbers with dots; for example Major 1, Minor 2 and Build 300 give
        /// "1.2.300".
        /// </summary>
        public override string ToString() => $"{Major}.{Minor}.{Build}";
    }
    public class UuidViewModel : ViewModelBase
    {
        protected Guid _value;

        public UuidViewModel() { }
        public UuidViewModel(Uuid model) => CopyFrom(model);

        public virtual Guid Value
        {
            get => _value;
            set => this.UpdateProperty(ref _value, value);
        }

        public virtual bool Equals(Uuid model)
        {
            if (model == null)
                return false;
            if (Value != model.Value)
                return false;
            return true;
        }
        public virtual void CopyFrom(Uuid model)
        {
            if (model == null)
                return;
            Value = model.Value;
        }
        public virtual void CopyTo(Uuid model)
        {
            if (model == null)
                return;
            model.Value = Value;
        }
    }
    public class StringFixed32ViewModel : ViewModelBase
    {
        protected string _value;

        public StringFixed32ViewModel() { }
        public StringFixed32ViewModel(StringFixed32 model) => CopyFrom(model);

        public virtual string Value
        {
            get => _value;
            set => this.UpdateProperty(ref _value, value);
        }

        /// <summary>
        /// A null Value never matches. The null-conditional call yields null, which is not true, so
        /// the result is false even when model.Value is also null.
        /// </summary>
        public virtual bool Equals(StringFixed32 model)
        {
            if (model == null) 
                return false;
            if (Value?.Equals(model.Value) != true)
                return false;
            return true;
        }
        public virtual void CopyFrom(StringFixed32 model)
        {
            if (model == null)
                return;
            Value = model.Value;
        }
        public virtual void CopyTo(StringFixed32 model)
        {
            if (model == null)
                return;
            model.Value = Value;
        }
    }
}
