using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data.Multiviewer;

namespace FENVAVEL.Data.VideoHardware
{
    public class HardwareMultiviewerConfigurationData
    {


        /// <summary>
        /// Video Port Id of the output being configured
        /// </summary>
        public VideoPortId OutputId { get; }
        /// <summary>
        /// Multiviewer Output Size
        /// </summary>
        public SizeData OutputSize { get; }
        /// <summary>
        /// Background color
        /// </summary>
        public uint BackgroundColor { get; }
        /// <summary>
        /// Output overlays
        /// </summary>
        public bool ShowOverlay { get; }
        /// <summary>
        /// Vi Resizer Views (contains resize data)
        /// </summary>
        public IEnumerable<MultiviewerViewViData> ViViews { get; }
        /// <summary>
        /// Input Views
        /// </summary>
        public IEnumerable<MultiviewerViewInputData> InputViews { get; }
        /// <summary>
        /// Output Views
        /// </summary>
        public IEnumerable<MultiviewerViewOutputData> OutputViews { get; }
        /// <summary>
        /// Labels
        /// </summary>
        public IEnumerable<MultiviewerActualViewLabel> Labels { get; }

        /// <summary>
        /// The views, labels and size are taken as given. Nothing checks that the views fit inside
        /// OutputSize.
        /// </summary>
        public HardwareMultiviewerConfigurationData(VideoPortId outputId, SizeData outputSize, uint backgroundColor,
            bool showOverlay, IEnumerable<MultiviewerViewViData> viViews, IEnumerable<MultiviewerViewInputData> inputViews,
            IEnumerable<MultiviewerViewOutputData> outputViews, IEnumerable<MultiviewerActualViewLabel> labels)
        {
            OutputId = outputId;
            OutputSize = outputSize;
            BackgroundColor = backgroundColor;
            ShowOverlay = showOverlay;

            // ToList fixes each sequence at construction, so later changes to the source
            // collections or deferred queries do not leak in. A null argument throws
            // ArgumentNullException here.
            ViViews = viViews.ToList();
            InputViews = inputViews.ToList();
            OutputViews = outputViews.ToList();
            Labels = labels.ToList();
        }
    }
}
