/*
 * Builds the editor rectangle for an output from its model and lets it be refreshed from that
 * model. CopyFrom takes the Id, the name, the frame from the port, the mode and the bounds.
 * LinkedOutput and DataSourceOwner are notifying references set by the caller; the constructor
 * assigns the owner only after copying the model.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    /// <summary>
    /// An output port drawn in the visual editor at its position on its frame's canvas.
    /// </summary>
    public class EditorOutput : EditorRectangle
    {
        private string _name;
        private int _frameId;
        private OutputMode _mode;
        private EditorOutput _linkedOutput;
        private IVisualEditorDataSource _dataSourceOwner;

        private EditorOutput() { }

        public EditorOutput(IOutputModel outputModel, IVisualEditorDataSource dataSourceOwner)
        {
            CopyFrom(outputModel);
            DataSourceOwner = dataSourceOwner;
        }

        public override string Header => _name;

        /// <summary>
        /// The frame the output's port belongs to.
        /// </summary>
        public int FrameId
        {
            get { return _frameId; }
            set { SetProperty(ref _frameId, value); }
        }

        public OutputMode Mode
        {
            get { return _mode; }
            set { SetProperty(ref _mode, value); }
        }

        /// <summary>
        /// The other eye of a stereo pair, or null.
        /// </summary>
        public EditorOutput LinkedOutput
        {
            get { return _linkedOutput; }
            set { SetProperty(ref _linkedOutput, value); }
        }

        public IVisualEditorDataSource DataSourceOwner
        {
            get { return _dataSourceOwner; }
            set { SetProperty(ref _dataSourceOwner, value); }
        }

        public void CopyFrom(IOutputModel outputModel)
        {
            Id = outputModel.Id;
            // Header has no setter, so its change notice is raised by hand, and only when the name
            // differs; refreshing from an unchanged model raises nothing for it.
            if (_name != outputModel.Name)
            {
                _name = outputModel.Name;
                RaisePropertyChanged(nameof(Header));
            }
            // The model's PortId must be set, because its FrameId is read here without a check.
            FrameId = outputModel.PortId.FrameId;
            Mode = outputModel.Mode;
            Bounds = new Rect(outputModel.X, outputModel.Y, outputModel.Width, outputModel.Height);
        }

        public override IVisualizedRectangle Copy()
        {
            // The copy receives the Id, name, frame and mode, but LinkedOutput and DataSourceOwner
            // stay null. Passing itself to the base CopyFrom then fills in the geometry and
            // editability.
            EditorOutput copy = new EditorOutput { Id = Id, _name = _name, FrameId = FrameId, Mode = Mode };
            copy.CopyFrom(this);
            return copy;
        }
    }
}
