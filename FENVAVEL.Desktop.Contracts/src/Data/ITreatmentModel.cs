/*
 * Describes a treatment with a unique identity and change notification. It has a name, an index,
 * and Has flags for size, position, cropping, borders, shadows, pan-and-zoom and opacity. It also
 * holds key-frame data, an inline-editing flag and copy methods.
 */
using System.ComponentModel;
using FENVAVEL.Desktop.Core;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    public interface ITreatmentModel : IUniqueIdentifiable, INotifyPropertyChanged
    {
        string Name { get; set; }

        int Index { get; set; }

        bool HasSize { get; set; }

        bool HasPosition { get; set; }

        bool HasCropping { get; set; }

        bool HasBorders { get; set; }

        bool HasShadows { get; set; }

        bool HasPanAndZoom { get; set; }

        bool HasOpacity { get; set; }

        bool IsInlineEditing { get; set; }

        IKeyFrameModel KeyFrameData { get; set; }

        void CopyFrom(ITreatmentModel otherTreatmentModel);
        ITreatmentModel Copy();
    }
}
