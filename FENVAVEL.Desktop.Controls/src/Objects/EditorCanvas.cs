/*
 * Builds the editor rectangle for a frame from its model. It takes the Id, the IP address, and
 * bounds made from X, Y, Width and Height. The header shows the Id and the address.
 */
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    /// <summary>
    /// A frame's canvas drawn in the visual editor at its place in the shared layout.
    /// </summary>
    public class EditorCanvas : EditorRectangle
    {
        private string _ipAddress;

        private EditorCanvas() { }

        public EditorCanvas(IFrameModel frameModel)
        {
            CopyFrom(frameModel);
        }

        public override string Header => $"Frame ID {Id} ({_ipAddress})";

        public void CopyFrom(IFrameModel frameModel)
        {
            Id = frameModel.Id;
            _ipAddress = frameModel.IpAddress;
            Bounds = new Rect(frameModel.X, frameModel.Y, frameModel.Width, frameModel.Height);
            // Header has no setter, so its change is raised here after the Id and the address are
            // updated.
            RaisePropertyChanged(nameof(Header));
        }

        public override IVisualizedRectangle Copy()
        {
            // Copy clones the Id and the address, then passes itself to the base CopyFrom to bring
            // over geometry, crop, offset, scale, clip, z order and editability. Selection and the
            // ghost and reference flags start at their defaults.
            EditorCanvas copy = new EditorCanvas { Id = Id, _ipAddress = _ipAddress };
            copy.CopyFrom(this);
            return copy;
        }
    }
}
