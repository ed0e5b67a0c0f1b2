/*
 * Serves as the data source for a visual output editor, holding observable collections of outputs,
 * pixel spaces, canvases and the visible outputs for binding. The constructor attaches the
 * collection-changed handlers before the first CopyFrom, so the initial items also receive the
 * offset and scale. Setting LocationOffset or Scale pushes the new value to every item and raises
 * change notifications for the derived bounds. UpdateCanvasBounds re-clips the outputs and
 * recomputes CanvasBounds from the canvases.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    public partial class OutputEditorDataSource : BindableBase, IVisualEditorDataSource
    {
        int _viWidth;
        int _viHeight;
        #region Outputs

        readonly ObservableCollection<IVisualizedRectangle> _outputs;

        #endregion

        #region Offsets and Scaling

        /// <summary>
        /// Matches models to editor objects by identity in every set operation of the update
        /// passes.
        /// </summary>
        readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();
        Vector _locationOffset;

        #endregion Offsets and Scaling
        #region Pixel Spaces

        readonly ObservableCollection<IVisualizedRectangle> _pixelSpaces;

        #endregion Pixel Spaces

        #region Canvases

        readonly ObservableCollection<IVisualizedRectangle> _canvases;
        Rect _canvasBounds;

        #endregion Canvases

        /// <summary>
        /// The subset of _outputs that passes the visibility rule. It is exposed as
        /// VisibleRectangles and used by SelectAll.
        /// </summary>
        readonly ObservableCollection<IVisualizedRectangle> _visibleOutputs;

        public OutputEditorDataSource(IEnumerable<IOutputModel> outputDataItems,
            IEnumerable<IPixelSpaceSetupModel> pixelSpaceDataItems, 
            IEnumerable<IFrameModel> frameModels, int viWidth, int viHeight)
        {
            _outputs = new();
            // The handlers are attached before the initial CopyFrom, so the first items also get
            // offset and scale.
            _outputs.CollectionChanged += Outputs_CollectionChanged;
            _viWidth = viWidth;
            _viHeight = viHeight;
            _pixelSpaces = new();
            _pixelSpaces.CollectionChanged += PixelSpaces_CollectionChanged;
            _visibleOutputs = new();
            _canvases = new();
            _canvases.CollectionChanged += Canvases_CollectionChanged;

            CopyFrom(outputDataItems, pixelSpaceDataItems, frameModels);
        }

        #region Outputs etc

        public ObservableCollection<IVisualizedRectangle> Rectangles => _outputs;

        #endregion Outputs etc

        #region LocationOffset etc

        /// <summary>
        /// There is no equality check, so every assignment is pushed to all items and raises the
        /// notification.
        /// </summary>
        public Vector LocationOffset
        {
            get { return _locationOffset; }
            set
            {
                _locationOffset = value;
                foreach (SimulationPixelSpace pixelSpace in _pixelSpaces)
                    pixelSpace.LocationOffset = _locationOffset;
                foreach (EditorOutput output in _outputs)
                    output.LocationOffset = _locationOffset;
                foreach (IVisualizedRectangle canvas in _canvases)
                    canvas.LocationOffset = _locationOffset;
                RaisePropertyChanged(nameof(SimulatedCanvasBoundsWithOffset));
            }
        }
        #endregion LocationOffset etc

        #region Pixel Spaces

        public Rect PixelSpaceBounds
        {
            get
            {
                Rect rect = Rect.Empty;
                foreach (IVisualizedRectangle pixelSpace in _pixelSpaces)
                    rect.Union(pixelSpace.Bounds);
                return rect;
            }
        }

        public ObservableCollection<IVisualizedRectangle> BackgroundRectangles => _pixelSpaces;

        #endregion Pixel Spaces

        #region Scaling

        double scale = 1.0;
        public double Scale
        {
            get { return scale; }
            set
            {
                // SetProperty returns false for an unchanged value, which skips the propagation.
                if (SetProperty(ref scale, value))
                {
                    foreach (EditorOutput output in _outputs)
                        output.Scale = value;
                    foreach (IVisualizedRectangle pixelSpace in _pixelSpaces)
                        pixelSpace.Scale = value;
                    foreach (IVisualizedRectangle canvas in _canvases)
                        canvas.Scale = value;
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceBounds));
                    RaisePropertyChanged(nameof(SimulatedCanvasBounds));
                    RaisePropertyChanged(nameof(SimulatedCanvasBoundsWithOffset));
                }
            }
        }

        #endregion Scaling

        #region CopyFrom

        /// <summary>
        /// Outputs are updated first. The pixel-space and frame steps each re-clip every output
        /// afterwards, so the final clip bounds reflect the new canvases.
        /// </summary>
        public void CopyFrom(IEnumerable<IOutputModel>? outputDataItems, IEnumerable<IPixelSpaceSetupModel>? pixelspaceDataItems, IEnumerable<IFrameModel>? frameModels)
        {
            UpdateOutputs(outputDataItems);
            UpdatePixelSpaces(pixelspaceDataItems);
            UpdateFrames(frameModels);
        }
        #endregion CopyFrom

        /// <summary>
        /// The outputs are re-clipped before CanvasBounds is recomputed from the union of all
        /// canvas bounds.
        /// </summary>
        public void UpdateCanvasBounds(int width, int height)
        {
            _viWidth = width;
            _viHeight = height;
            foreach (IVisualizedRectangle output in _outputs)
                UpdatePixelSpaceClipBounds(output);
            CanvasBounds = AggregateCanvasBounds();
            // The CanvasBounds setter notifies only itself, so the derived scaled bounds are
            // raised here.
            RaisePropertyChanged(nameof(SimulatedCanvasBounds));
            RaisePropertyChanged(nameof(SimulatedCanvasBoundsWithOffset));
        }

        #region Select All

        /// <summary>
        /// Only visible outputs are selected, so hidden outputs stay unselected.
        /// </summary>
        public void SelectAll()
        {
            foreach (IVisualizedRectangle output in _visibleOutputs)
                output.IsSelected = true;
        }

        #endregion Select All
    }
}
