/*
 * Describes one configuration element by its ElementType and a ShouldClear flag. It raises
 * property-change notifications and can produce a typed clone of itself.
 */
using FENVAVEL.Data;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration
{
    // ReSharper disable once PartialTypeWithSinglePart
    public interface IConfigurationElementModel : INotifyPropertyChanged, ICloneable<IConfigurationElementModel>
    {
        ConfigurationElementType ElementType { get; set; }

        bool ShouldClear { get; set; }
    }
}
