/*
 * Mirrors a DataModels.AudioChannel as a view model whose setters all go through UpdateProperty.
 * CopyFrom fills it from a model and CopyTo writes the same four values back, while Equals
 * compares those four fields. StereoDownMix crosses between the view-model enum and the model enum
 * by a numeric cast in both directions.
 */
using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.ViewModels
{
    public class AudioChannelViewModel : ViewModelBase
    {
        protected byte _inputChNr;
        protected sbyte _gain;
        protected StereoChannelsViewModel _stereoDownMix;
        protected sbyte _mixingWeight;
        public AudioChannelViewModel()
        {
        }

        /// <summary>
        /// Every field starts at its default, and CopyFrom then overwrites all four; a null model
        /// leaves the defaults as they are.
        /// </summary>
        public AudioChannelViewModel(DataModels.AudioChannel model)
        {
            CopyFrom(model);
        }

        public virtual byte InputChNr { get => _inputChNr; set => this.UpdateProperty(ref _inputChNr, value); }
        public virtual sbyte Gain { get => _gain; set => this.UpdateProperty(ref _gain, value); }
        public virtual StereoChannelsViewModel StereoDownMix { get => _stereoDownMix; set => this.UpdateProperty(ref _stereoDownMix, value); }
        public virtual sbyte MixingWeight { get => _mixingWeight; set => this.UpdateProperty(ref _mixingWeight, value); }

        /// <summary>
        /// Returns false at the first field that differs, so checking stops early; a null model is
        /// never equal.
        /// </summary>
        public virtual bool Equals(DataModels.AudioChannel? model)
        {
            if (model is null)
            {
                return false;
            }
            if (InputChNr != model.InputChNr)
            {
                return false;
            }
            if (Gain != model.Gain)
            {
                return false;
            }
            // StereoDownMix is compared by numeric value with the model's enum.
            if (StereoDownMix != (StereoChannelsViewModel)model.StereoDownMix)
            {
                return false;
            }
            if (MixingWeight != model.MixingWeight)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null model is ignored and the current values are kept; otherwise each value is
        /// assigned through its setter.
        /// </summary>
        public virtual void CopyFrom(DataModels.AudioChannel? model)
        {
            if (model is null)
            {
                return;
            }
            InputChNr = model.InputChNr;
            Gain = model.Gain;
            StereoDownMix = (StereoChannelsViewModel)model.StereoDownMix;
            MixingWeight = model.MixingWeight;
        }

        public virtual void CopyTo(DataModels.AudioChannel? model)
        {
            if (model is null)
            {
                return;
            }
            model.InputChNr = InputChNr;
            model.Gain = Gain;
            // An enum-to-enum cast keeps the underlying number, so a value with no matching member
            // in the model enum is still carried across unchanged.
            model.StereoDownMix = (DataModels.StereoChannels)StereoDownMix;
            model.MixingWeight = MixingWeight;
        }
    }
}
