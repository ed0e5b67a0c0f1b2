/*
 * Describes one hardware frame that has an id, can be cloned and notifies on changes. It holds its
 * IpAddress, HardwareModel and revision, its layer, input and output counts, its renewal-master
 * settings, and X, Y, Width and Height values.
 */
using FENVAVEL.Data;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration
{
    // ReSharper disable once PartialTypeWithSinglePart
    public interface IFrameModel : INotifyPropertyChanged, ICloneable<IFrameModel>, IIdentifiable<int>
    {
        string IpAddress { get; set; }

        HardwareModel HardwareModel { get; set; }

        int HardwareRevision { get; set; }

        int LayerCount { get; set; }

        int InputCount { get; set; }

        int OutputCount { get; set; }

        int RenewalMasterId { get; set; }

        bool IsRenewalMaster { get; set; }

        int X { get; set; }

        int Y { get; set; }

        int Width { get; set; }

        int Height { get; set; }
    }
}
