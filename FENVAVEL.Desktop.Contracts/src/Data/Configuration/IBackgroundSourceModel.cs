/*
 * Defines a background source that has an id, can be cloned and notifies on property changes. It
 * carries a Name, a FrameRate, HActive, VActive, HCount and VCount values, four crop edges, and a
 * collection of named rectangles as Inputs.
 */
using System.ComponentModel;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration
{
    public interface IBackgroundSourceModel : INotifyPropertyChanged, IIdentifiable<int>, ICloneable<IBackgroundSourceModel>
    {
        string Name { get; set; }

        FrameRate FrameRate { get; set; }

        int HActive { get; set; }

        int VActive { get; set; }

        int HCount { get; set; }

        int VCount { get; set; }

        int CropLeft { get; set; }

        int CropTop { get; set; }

        int CropRight { get; set; }

        int CropBottom { get; set; }

        /// <summary>
        /// Inputs has only a getter, so callers change the items in the collection instead of
        /// assigning a new one.
        /// </summary>
        NotifyingObservableCollection<INamedRectangleModel> Inputs { get; }
    }
}
