/*
 * Defines a pixel space setup that has an id, can be cloned and notifies on changes. It holds a
 * name, preview and stereoscopic flags, X, Y, Width and Height, a frame rate, a connector,
 * HActive, VActive, HCount, VCount and spacing values.
 */
using System.ComponentModel;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration
{
    // ReSharper disable once PartialTypeWithSinglePart
    public interface IPixelSpaceSetupModel : INotifyPropertyChanged, ICloneable<IPixelSpaceSetupModel>, IIdentifiable<int>
    {
        string Name { get; set; }

        bool Preview { get; set; }

        bool Stereoscopic { get; set; }

        int X { get; set; }

        int Y { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        FrameRate FrameRate { get; set; }

        ConnectorType Connector { get; set; }

        int HActive { get; set; }

        int VActive { get; set; }

        int HCount { get; set; }

        int VCount { get; set; }

        int HSpacing { get; set; }

        int VSpacing { get; set; }

        /// <summary>
        /// Outputs and BackgroundSources have no setters, so callers add or remove items instead of
        /// assigning new collections.
        /// </summary>
        NotifyingObservableCollection<INamedRectangleModel> Outputs { get; }

        NotifyingObservableCollection<IBackgroundSourceModel> BackgroundSources { get; }
    }
}
