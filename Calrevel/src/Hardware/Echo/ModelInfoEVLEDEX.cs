/*
 * Describes a device's capabilities from the entries of its discovery list. The constructor counts
 * inputs, outputs and layers and takes the connector type from the first port entry. The query
 * methods derive bit depths, formats, output capabilities and test-pattern support from that
 * connector, those counts and fresh scans of the stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Discovery;
using Calrevel.Common;
using LogicalType = FENVAVEL.Echo.Discovery.LogicalType;

namespace Calrevel.Hardware.Echo
{
    internal class ModelInfoEVLEDEX : ModelInfoBase
    {
        /// <summary>
        /// Kept so later queries can rescan the entries for mask and pattern generators.
        /// </summary>
        readonly Discovery _discovery;

        /// <summary>
        /// Cached once and shared by the canvas bit depths and the unrestricted case of output bit
        /// depths.
        /// </summary>
        private static readonly IEnumerable<BitDepth> _allBitDepths = Enum.GetValues<BitDepth>();
        public override IEnumerable<BitDepth> SupportedCanvasBitDepths => _allBitDepths;
        public override IEnumerable<FrameRate> SupportedCanvasFrameRates => Enum.GetValues<FrameRate>();

        /// <summary>
        /// Counts of inputs, outputs and layers are those of the discovered entries; the connector
        /// is that of the first input or output entry.
        /// </summary>
        public ModelInfoEVLEDEX(Discovery discovery)
        {
            _discovery = discovery;
            Model = discovery.Model;
            Name = discovery.Model.ToString();
            HardwareType = HardwareType.Echo_EVLEDEX;
            Inputs = discovery.Count(e => e.Type.IsInput());
            Outputs = discovery.Count(e => e.Type.IsOutput());
            Layers = discovery.Count(e => e.Type == LogicalType.Layer);
            // Take(1) limits this to the first input or output entry. With no such entry,
            // Connector keeps its default. An unlisted type there makes ToConnectorType throw.
            foreach (var port in discovery.Where(e => e.Type.IsInput() || e.Type.IsOutput()).Take(1))
                Connector = ToConnectorType(port);
        }

        public override int GetLayerCloneCount(int layerIndex) => 4;
        /// <summary>
        /// Layers 0 and 1 have no practical width limit, and from layer 2 on width is capped at
        /// 8192. Height is 65535 either way.
        /// </summary>
        public override SizeI GetLayerMaximumSize(int layerIndex) => layerIndex > 1 ? new SizeI(8192, 65535) : new SizeI(int.MaxValue, 65535);

        public override (IEnumerable<OutputFormat> factoryFormats, bool hasMoreFormats) GetOutputFactoryFormats(OutputMode outputMode = OutputMode.Sdr)
        {
            OutputFormatFactorySortedList factoryFormats = OutputFormatFactorySortedList.GetFactoryFormats(Connector);
            // Ultra-black mode offers only the 1920x1080 factory formats and reports that no more
            // exist. Other modes return the connector's whole list with hasMoreFormats true.
            if (outputMode == OutputMode.VesaUltraBlack)
                return (factoryFormats.Values.Where(f => f.HActive == 1920 && f.VActive == 1080), false);
            return (factoryFormats, true);
        }

        public override IEnumerable<BitDepth> GetSupportedOutputBitDepths(int hActive, int vActive, FrameRate frameRate)
        {
            // Checks run in order, so a 12G SDI connector gets only 10-bit even for a 4K format
            // with a high frame-rate value.
            if (Connector == ConnectorType.SDI12G)
                return new[] {BitDepth.Bits10};

            if (hActive == 1280 && vActive == 720 && (frameRate == FrameRate.FR_23_98 || frameRate == FrameRate.FR_24))
                return new[] {BitDepth.Bits10};

            // Compares the enum's underlying integer with 30. For example, 3840x2160 with a value
            // of 50 yields 8-bit only.
            if (hActive >= 3840 && vActive == 2160 && (int) frameRate > 30)
                return new[] {BitDepth.Bits8};

            return _allBitDepths;
        }

        public override OutputCapability GetOutputCapabilities(int portId)
        {
            OutputCapability caps = OutputCapability.HasThumbnail;
            caps |= OutputCapability.HasCropping;
            // Only ports 2 and above get ultra black.
            if (portId > 1) caps |= OutputCapability.HasUltraBlack;
            if (Connector == ConnectorType.SDI12G) caps |= OutputCapability.HasHfr;

            if (_discovery.Any(e => e.Type == LogicalType.MaskGenerator))
            {
                // With a mask generator present, only the last output port gets these extras. With
                // 4 outputs, that is port 3.
                if (portId + 1 == Outputs)
                {
                    caps |= OutputCapability.HasPatternGenerator;
                    caps |= OutputCapability.Hdmi20;
                    caps |= OutputCapability.HasUpscale;
                }
            }
        
            return caps;
        }

        /// <summary>
        /// Ignores the given size and returns a fixed 1920x540 area at the origin.
        /// </summary>
        public override RectangleI GetMultiviewerCanvasArea(int mvWidth, int mvHeight) => new RectangleI(0, 0, 1920, 540);

        private static ConnectorType ToConnectorType(DiscoveryEntry entry)
        {
            // Any type not listed throws, including when reached from the constructor.
            switch (entry.Type)
            {
                case LogicalType.HDSDI12GSink:
                case LogicalType.HDSDI12GSource:
                case LogicalType.BlackmagicInput2Sample:
                case LogicalType.BlackmagicOutput2Sample:
                    return ConnectorType.SDI12G;
                case LogicalType.HDSDISink:
                case LogicalType.HDSDISource:
                case LogicalType.BlackmagicInput:
                case LogicalType.BlackmagicOutput:
                    return ConnectorType.SDI;
                case LogicalType.SDISink:
                case LogicalType.SDISource:
                case LogicalType.SingleLinkInput:
                case LogicalType.SingleLinkOutput:
                    return ConnectorType.SDI;
                case LogicalType.DVISink:
                case LogicalType.HDMISink:
                case LogicalType.DVISource:
                case LogicalType.TestPatternGenerator:
                case LogicalType.TpgDvi:
                case LogicalType.MaskGenerator:
                case LogicalType.DigitalMicrowave:
                case LogicalType.DynamicTpg:
                case LogicalType.Network:
                    return ConnectorType.HDMI;
                default:
                    throw new NotImplementedException($"{entry.Type} not implemented");
            }
        }

        /// <summary>
        /// Each call recounts the entries, and a port has a generator when its index is below the
        /// count. Two entries cover ports 0 and 1.
        /// </summary>
        public override bool InputHasTpg(int portId) => portId < _discovery.Where(e => e.Type == LogicalType.TestPatternGenerator).Count();
        
        /// <summary>
        /// Same rule for output ports, counting TpgDvi entries.
        /// </summary>
        public override bool OutputHasTpg(int portId) => portId < _discovery.Where(e => e.Type == LogicalType.TpgDvi).Count();
    }
}
