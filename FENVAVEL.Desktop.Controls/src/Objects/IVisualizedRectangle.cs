/*
 * Describes one editable rectangle: its bounds, crop values, header, display flags, z-order, clip
 * bounds and its own offset and scale. From these it exposes simulated bounds with and without the
 * offset. It raises change notifications, is serializable, can be copied or overwritten from
 * another instance, and compares identity through HasSameIdAs rather than reference equality.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    public interface IVisualizedRectangle : INotifyPropertyChanged, ISerializable
    {
        Rect Bounds { get; set; }

        Thickness CropValues { get; set; }

        string Header { get; }

        bool IsGhostLayer { get; set; }

        bool IsReferenceObject { get; set; }

        bool IsSelected { get; set; }

        bool IsEditable { get; set; }

        Vector LocationOffset { get; set; }

        Rect PixelSpaceClipBounds { get; set; }

        double Scale { get; set; }

        Rect SimulatedBounds { get; }

        Rect SimulatedBoundsWithOffset { get; }

        int ZIndex { get; set; }

        IVisualizedRectangle Copy();

        void CopyFrom(IVisualizedRectangle visualizedRectangle);

        bool HasSameIdAs(IVisualizedRectangle otherRectangle);
    }
}
