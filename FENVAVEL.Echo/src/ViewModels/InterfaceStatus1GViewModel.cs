/*
 * Mirrors the single Placeholder byte of an InterfaceStatus1G model. CopyFrom and CopyTo move it
 * either way, Equals compares it, and the setter goes through UpdateProperty. Every member is
 * virtual.
 */
using FENVAVEL.Echo.DataModels;
using ReactiveUI;

namespace FENVAVEL.Echo.ViewModels
{
    public class InterfaceStatus1GViewModel : ViewModelBase
    {
        protected byte _placeholder;

        /// <summary>
        /// Leaves Placeholder at 0 until CopyFrom or the setter changes it.
        /// </summary>
        public InterfaceStatus1GViewModel()
        {

        }

        public InterfaceStatus1GViewModel(InterfaceStatus1G model)
        {
            CopyFrom(model);
        }

        public virtual byte Placeholder
        {
            get { return _placeholder; }
            set { this.UpdateProperty(ref _placeholder, value); }
        }

        /// <summary>
        /// A null model is never equal; otherwise equality rests only on Placeholder.
        /// </summary>
        public virtual bool Equals(InterfaceStatus1G model)
        {
            if (model == null)
            {
                return false;
            }

            if (Placeholder != model.Placeholder)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null model leaves the view model unchanged, just as CopyTo leaves a null target alone.
        /// </summary>
        public virtual void CopyFrom(InterfaceStatus1G? model)
        {
            if (model == null)
            {
                return;
            }

            Placeholder = model.Placeholder;
        }

        public virtual void CopyTo(InterfaceStatus1G? model)
        {
            if (model == null)
            {
                return;
            }

            model.Placeholder = Placeholder;
        }
    }
}
