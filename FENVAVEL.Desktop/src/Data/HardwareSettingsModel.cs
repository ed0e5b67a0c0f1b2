/*
 * Holds the canvas bit depth, frame rate and pixel size as bindable properties, and exposes min
 * and max size bounds read from Constants. Changing the bit depth re-announces the four bound
 * properties so bound views query them again. Copy and CopyFrom move the four stored values
 * through the property setters, so listeners see each change.
 */
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data
{
    using FENVAVEL.Data;

    using Contracts.Data;

    public class HardwareSettingsModel : BindableBase, IHardwareSettingsModel
    {
        private BitDepth _canvasBitDepth;
        private FrameRate _canvasFrameRate;
        private int _canvasHeight;
        private int _canvasWidth;

        public HardwareSettingsModel()
        { }

        public HardwareSettingsModel(IHardwareSettingsModel otherHardwareSettingsModel)
        {
            CopyFrom(otherHardwareSettingsModel);
        }

        public BitDepth CanvasBitDepth
        {
            get
            {
                return _canvasBitDepth;
            }
            set
            {
                // The bounds are re-announced only when the depth actually changes, since
                // SetProperty returns false for an equal value.
                if (SetProperty(ref _canvasBitDepth, value))
                {
                    RaisePropertyChanged(nameof(MinCanvasWidth));
                    RaisePropertyChanged(nameof(MinCanvasHeight));
                    RaisePropertyChanged(nameof(MaxCanvasWidth));
                    RaisePropertyChanged(nameof(MaxCanvasHeight));
                }
            }
        }

        public FrameRate CanvasFrameRate
        {
            get
            {
                return _canvasFrameRate;
            }
            set
            {
                SetProperty(ref _canvasFrameRate, value);
            }
        }

        public int CanvasHeight
        {
            get
            {
                return _canvasHeight;
            }
            set
            {
                SetProperty(ref _canvasHeight, value);
            }
        }

        public int CanvasWidth
        {
            get
            {
                return _canvasWidth;
            }
            set
            {
                SetProperty(ref _canvasWidth, value);
            }
        }

        /// <summary>
        /// The width and height setters do not check these bounds, so any int is stored.
        /// </summary>
        public int MinCanvasWidth => Constants.CanvasMinWidth;

        public int MinCanvasHeight => Constants.CanvasMinHeight;

        public int MaxCanvasWidth => Constants.CanvasMaxWidth;

        public int MaxCanvasHeight => Constants.CanvasMaxHeight;

        public void CopyFrom(IHardwareSettingsModel otherHardwareSettingsModel)
        {
            // Each value goes through its setter, so a notification fires only for values that
            // differ from the current ones.
            CanvasBitDepth = otherHardwareSettingsModel.CanvasBitDepth;
            CanvasFrameRate = otherHardwareSettingsModel.CanvasFrameRate;
            CanvasHeight = otherHardwareSettingsModel.CanvasHeight;
            CanvasWidth = otherHardwareSettingsModel.CanvasWidth;
        }

        /// <summary>
        /// Goes through the copy constructor, which calls CopyFrom, so the new instance holds the
        /// same four stored values.
        /// </summary>
        public IHardwareSettingsModel Copy()
        {
            return new HardwareSettingsModel(this);
        }
    }
}
