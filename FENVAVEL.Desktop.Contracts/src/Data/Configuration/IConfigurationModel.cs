/*
 * Gathers a whole configuration into one cloneable model that notifies on changes. It holds global
 * video settings such as FrameRate, BitDepth and StereoMode, mix-effect counts and PGM/PVW
 * switches, and a validation state. It also holds collections of frames, outputs, monitors, mix
 * effects, pixel spaces, routers and elements.
 */
using System.ComponentModel;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration
{
    public interface IConfigurationModel : INotifyPropertyChanged, ICloneable<IConfigurationModel>
    {
        /// <summary>
        /// IsUpdating and IsStereoLicensed have no setters, so consumers can read them through this
        /// contract but cannot change them.
        /// </summary>
        bool IsUpdating { get; }

        /// <summary>
        /// The validation result lives on the model itself as a settable flag plus a settable
        /// message.
        /// </summary>
        bool IsValid { get; set; }

        string ValidationMessage { get; set; }

        FrameRate FrameRate { get; set; }

        BitDepth BitDepth { get; set; }

        StereoMode StereoMode { get; set; }

        bool IsStereoLicensed { get; }

        bool LayerMode { get; set; }

        FrameRate MixEffectFrameRate { get; set; }

        int UHDMixEffectCount { get; set; }

        int HDMixEffectCount { get; set; }

        bool EnableAllPGM { get; set; }

        bool EnableAllPVW { get; set; }

        NotifyingObservableCollection<IFrameModel> Frames { get; }

        NotifyingObservableCollection<IOutputModel> Outputs { get; }

        NotifyingObservableCollection<IMonitorModel> Monitors { get; }

        NotifyingObservableCollection<IMixEffectModel> MixEffects { get; }

        NotifyingObservableCollection<IPixelSpaceSetupModel> PixelSpaces { get; }

        NotifyingObservableCollection<IRouterModel> Routers { get; }

        /// <summary>
        /// The name is qualified because this interface sits in the parent namespace and the
        /// element model is declared in the nested Configuration namespace.
        /// </summary>
        NotifyingObservableCollection<Configuration.IConfigurationElementModel> Elements { get; }
    }
}
