using System.ComponentModel;
using FENVAVEL.Data;
using FENVAVEL.Drawing;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Model representing an Unscaled Auxiliary Input.
    /// </summary>
    // ReSharper disable once PartialTypeWithSinglePart
    public interface IUnscaledAuxSourceModel : ICloneable<IUnscaledAuxSourceModel>, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the name of the source.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the source.
        /// </summary>
        UnscaledAuxSourceType SourceType { get; set; }

        /// <summary>
        /// Gets or sets the id of the source.
        /// </summary>
        int SourceId { get; set; }

        /// <summary>
        /// Gets or sets the resolution of the source.
        /// </summary>
        SizeI SourceResolution { get; set; }
    }
}
