/*
 * Wraps the single Value string of a DataModels.StringFixed16, copying it in and out and comparing
 * it by content. No length check is made here.
 */
using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.ViewModels
{
    public class StringFixed16ViewModel : ViewModelBase
    {
        protected string? _value;

        public StringFixed16ViewModel()
        {
        }

        public StringFixed16ViewModel(DataModels.StringFixed16 model)
        {
            CopyFrom(model);
        }

        public virtual string? Value { get => _value; set => this.UpdateProperty(ref _value, value); }

        public virtual bool Equals(DataModels.StringFixed16? model)
        {
            if (model == null)
            {
                return false;
            }
            //cannot perform a ReferenceEquals() on a string literal as this does an interning
            if (Value?.Equals(model.Value) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null model is ignored and Value stays as it was.
        /// </summary>
        public virtual void CopyFrom(DataModels.StringFixed16? model)
        {
            if (model == null)
            {
                return;
            }
            Value = model.Value;
        }

        public virtual void CopyTo(DataModels.StringFixed16? model)
        {
            if (model == null)
            {
                return;
            }
            model.Value = Value;
        }
    }
}
