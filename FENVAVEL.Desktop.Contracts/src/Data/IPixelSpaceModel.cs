/*
 * Describes a pixel space that has an id and notifies on changes. It has a name and a display
 * name, read-only preview and system-generated flags, and CopyFrom/Copy to duplicate its values.
 */
using System.ComponentModel;
using FENVAVEL.Desktop.Core;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    public interface IPixelSpaceModel : IIdentifiable<int>, INotifyPropertyChanged
    {
        int X { get; set; }

        int Y { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        string Name { get; set; }

        string DisplayName { get; set; }

        bool IsPreview { get; }

        bool IsSystemGenerated { get; }

        bool Stereoscopic { get; set; }

        void CopyFrom(IPixelSpaceModel pixelSpaceModel);

        IPixelSpaceModel Copy();
    }
}
