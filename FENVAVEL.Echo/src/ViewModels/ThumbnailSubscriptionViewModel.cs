/*
 * Holds a thumbnail subscription's multicast address and image size as a view model mirrored from
 * DataModels.ThumbnailSubscription. Equals, CopyFrom and CopyTo cover the same three fields, and a
 * null model makes Equals return false and both copies do nothing.
 */
using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.ViewModels
{
    public class ThumbnailSubscriptionViewModel : ViewModelBase
    {
        /// <summary>
        /// The multicast address is kept as a raw 32-bit unsigned number and copied without
        /// conversion.
        /// </summary>
        protected uint _multicastIp;
        /// <summary>
        /// Width and height are 16-bit unsigned values, so each ranges from 0 to 65535.
        /// </summary>
        protected ushort _width;
        protected ushort _height;
        public ThumbnailSubscriptionViewModel()
        {
        }

        public ThumbnailSubscriptionViewModel(DataModels.ThumbnailSubscription model)
        {
            CopyFrom(model);
        }

        public virtual uint MulticastIp { get => _multicastIp; set => this.UpdateProperty(ref _multicastIp, value); }
        public virtual ushort Width { get => _width; set => this.UpdateProperty(ref _width, value); }
        public virtual ushort Height { get => _height; set => this.UpdateProperty(ref _height, value); }

        /// <summary>
        /// Returns false at the first differing field; only an exact match on all three counts as
        /// equal.
        /// </summary>
        public virtual bool Equals(DataModels.ThumbnailSubscription? model)
        {
            if (model is null)
            {
                return false;
            }
            if (MulticastIp != model.MulticastIp)
            {
                return false;
            }
            if (Width != model.Width)
            {
                return false;
            }
            if (Height != model.Height)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null model leaves the current values in place; otherwise each value is assigned
        /// through its setter.
        /// </summary>
        public virtual void CopyFrom(DataModels.ThumbnailSubscription? model)
        {
            if (model is null)
            {
                return;
            }
            MulticastIp = model.MulticastIp;
            Width = model.Width;
            Height = model.Height;
        }

        /// <summary>
        /// Writes all three values into an existing model. It never creates one, so a null target
        /// simply receives nothing.
        /// </summary>
        public virtual void CopyTo(DataModels.ThumbnailSubscription? model)
        {
            if (model is null)
            {
                return;
            }
            model.MulticastIp = MulticastIp;
            model.Width = Width;
            model.Height = Height;
        }
    }
}
