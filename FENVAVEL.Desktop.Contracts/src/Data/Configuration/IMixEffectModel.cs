using Calrevel.Common;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration
{
    // ReSharper disable once PartialTypeWithSinglePart
    public interface IMixEffectModel : INotifyPropertyChanged, ICloneable<IMixEffectModel>, IIdentifiable<int>
    {
        string Name { get; set; }

        /// <summary>
        /// Resolution class of the mix effect, matching the UHD and HD counts in the configuration.
        /// </summary>
        MixEffectResolution Resolution { get; set; }
    }
}
