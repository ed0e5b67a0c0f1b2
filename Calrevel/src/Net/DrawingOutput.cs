/*
 * Holds one display output's settings and its area in the drawing space as public serializable
 * fields. An instance is filled either by copying another DrawingOutput or by reading an
 * OutputBase's config, with DrawingData supplying pixel-space rectangles for OpMon outputs. That
 * copy builds the Rectangles list, which the Rectangle property and IntersectsWith read to place
 * the output on the canvas. Equals compares the instances field by field, including the rectangles
 * in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Common;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;

namespace Calrevel.Net
{
    [Serializable]
    public class DrawingOutput
    {
        #region Public Fields

        public int ID;
        public int FrameID;
        public int PortId;
        public int RenewalMasterFrameID;
        public OutputCapability Capabilities;
        public string Name;
        public ConnectorType Connector;
        public int HActive, VActive, HTotal, VTotal;
        public RotationMode Rotation = RotationMode.Off;
        public bool Interlaced;
        public bool IsFrameLocked;
        public float RefreshRate;
        public HdcpLinkStatus HdcpStatus;
        public MST MST;
        /// <summary>
        /// Areas the output covers in the drawing space: one per tile for a DisplayPort MST output,
        /// otherwise at most one; may be empty after an OpMon copy whose pixel spaces are both
        /// missing.
        /// </summary>
        public List<RectangleI> Rectangles = new List<RectangleI>();

        public OutputMode OutputMode = OutputMode.Normal;
        public string AuxSource = string.Empty;
        public int AuxInput;
        public UnscaledAuxSourceType UnscaledAuxSourceType;
        public int UnscaledAuxSourceId;
        /// <summary>
        /// With no rectangles this falls back to an origin-based box of the active size, swapping
        /// width and height for 90 or 270 degree rotation; otherwise it returns GetBounds of the
        /// whole list.
        /// </summary>
        public RectangleI Rectangle => Rectangles == null || Rectangles.Count == 0 ?
            (Rotation == RotationMode.Rotate90 || Rotation == RotationMode.Rotate270 ? new RectangleI(0, 0, VActive, HActive) : new RectangleI(0, 0, HActive, VActive)) :
            Rectangles.GetBounds();

        /// <summary>
        /// Only set when the source config implements IOutputConfigScaled; other configs leave the
        /// previous values in place.
        /// </summary>
        public RectangleI ScaledSource, ScaledDest;
        #endregion

        #region Constructors

        public DrawingOutput() { }

        public DrawingOutput(DrawingOutput copyFrom)
        {
            CopyFrom(copyFrom);
        }

        public DrawingOutput(OutputBase copyFrom, DrawingData drawingData)
        {
            CopyFrom(copyFrom, drawingData);
        }

        public bool HasCapability(OutputCapability capability) => Capabilities.HasFlag(capability);

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies values from the passed in object.
        /// </summary>
        /// <param name="copyFrom"></param>
        public void CopyFrom(DrawingOutput copyFrom)
        {
            ID = copyFrom.ID;
            PortId = copyFrom.PortId;
            FrameID = copyFrom.FrameID;
            RenewalMasterFrameID = copyFrom.RenewalMasterFrameID;
            Capabilities = copyFrom.Capabilities;
            Name = copyFrom.Name;
            Connector = copyFrom.Connector;
            HActive = copyFrom.HActive;
            VActive = copyFrom.VActive;
            HTotal = copyFrom.HTotal;
            VTotal = copyFrom.VTotal;
            Rotation = copyFrom.Rotation;
            RefreshRate = copyFrom.RefreshRate;
            Interlaced = copyFrom.Interlaced;
            IsFrameLocked = copyFrom.IsFrameLocked;
            OutputMode = copyFrom.OutputMode;
            HdcpStatus = copyFrom.HdcpStatus;
            MST = copyFrom.MST;
            AuxSource = copyFrom.AuxSource;
            AuxInput = copyFrom.AuxInput;
            UnscaledAuxSourceType = copyFrom.UnscaledAuxSourceType;
            UnscaledAuxSourceId = copyFrom.UnscaledAuxSourceId;

            // A new list is built so the two instances never share one list; changing one copy's
            // rectangles does not touch the other.
            Rectangles = new List<RectangleI>(copyFrom.Rectangles);

            ScaledSource = copyFrom.ScaledSource;
            ScaledDest = copyFrom.ScaledDest;
        }

        /// <summary>
        /// Copies values from the passed in object.
        /// </summary>
        /// <param name="copyFrom"></param>
        public void CopyFrom(OutputBase copyFrom, DrawingData drawingData)
        {
            // AuxInput is never assigned here, and AuxSource, Rotation, MST and the scaled
            // rectangles only change when the config implements the matching interface, so reusing
            // an instance can keep older values for them.
            ID = copyFrom.Id;
            PortId = copyFrom.PortID;
            FrameID = copyFrom.FrameID;
            OutputConfig config = copyFrom.Config;
            Name = config.Name;
            Connector = config.Connector;
            HActive = config.HActive;
            VActive = config.VActive;
            HTotal = config.HTotal;
            VTotal = config.VTotal;
            RefreshRate = config.RefreshRate.ToSingle();
            OutputMode = config.Mode;
            Interlaced = config.Interlaced;
            IsFrameLocked = copyFrom.IsFrameLocked();
            // Without a frame config the output is treated as its own renewal master frame.
            RenewalMasterFrameID = copyFrom.FrameConfig?.RenewMasterFrameID ?? copyFrom.FrameID;
            HdcpStatus = copyFrom.GetHdcpLinkStatus();
            UnscaledAuxSourceType = config.UnscaledAuxSourceType;
            UnscaledAuxSourceId = config.UnscaledAuxSourceId;
            // A missing frame config is looked up as HardwareModel.Unknown, and the capability
            // flags come from that model for this port.
            ModelInfoBase modelInfo = ModelInfoFactory.GetModelInfo(copyFrom.FrameConfig?.Model ?? HardwareModel.Unknown);
            Capabilities = modelInfo.GetOutputCapabilities(copyFrom.PortID);

            // Cleared first so a repeated copy into the same instance replaces the old area
            // instead of adding to it.
            Rectangles.Clear();
            if (config is IOutputConfigScaled scaled)
            {
                ScaledSource = scaled.ScaledSource;
                ScaledDest = scaled.ScaledDest;
            }
            if (config is IOutputConfigAux aux)
            {
                AuxSource = aux.AuxSource;
            }
            if (config is IOutputConfigRotation ocToggle) Rotation = ocToggle.Rotation;
            if (config is IOutputConfigMST mc) MST = mc.MST;
            // MST tiling runs before the OpMon and rotation branches, so a DisplayPort MST output
            // always gets a grid of tiles, whatever its mode.
            if (Connector == ConnectorType.DisplayPort && MST != MST.Off)
            {
                int width = HActive;
                int height = VActive;
                (int nx, int ny) = MST.GetMatrix();
                // Rotation swaps both the tile size and the grid shape. For example, a 2 by 1
                // matrix at 1920x1080 turned 90 degrees becomes a 1 by 2 grid of 1080x1920 tiles.
                if (Rotation == RotationMode.Rotate90 || Rotation == RotationMode.Rotate270)
                {
                    width = VActive;
                    height = HActive;
                    (nx, ny) = (ny, nx);
                }
                // Each tile is placed right after the previous one with no gap, starting at
                // HStart/VStart. For example, a 2 by 1 matrix at 1920x1080 from (0,0) gives
                // (0,0,1920,1080) and (1920,0,1920,1080).
                int y = 0;
                for (int row = 0; row < ny; row++)
                {
                    int x = 0;
                    for (int col = 0; col < nx; col++)
                    {
                        Rectangles.Add(new RectangleI(config.HStart + x, config.VStart + y, width, height));
                        x += width;
                    }
                    y += height;
                }
            }
            else if (config is IOutputConfigOpMon && config.Mode == OutputMode.OpMon)
            {
                // Looks up the program pixel space first and uses the preview one only when that
                // lookup gives null.
                DrawingPixelSpace pixelSpace = drawingData.PixelSpaces[((IOutputConfigOpMon)config).OpMonProgramPixelSpaceId]
                    ?? drawingData.PixelSpaces[((IOutputConfigOpMon)config).OpMonPreviewPixelSpaceId];
                // With neither pixel space found the list stays empty, so Rectangle falls back to
                // the origin-based active size.
                if (pixelSpace != null)
                {
                    Rectangles.Add(pixelSpace.Rect);
                }
            }
            else if (Rotation == RotationMode.Rotate90 || Rotation == RotationMode.Rotate270)
            {
                // Note that HActive and VActive are flipped when setting the Rectangle.
                Rectangles.Add(new RectangleI(config.HStart, config.VStart, VActive, HActive));
            }
            else
            {
                // Unrotated outputs cover their active size at the configured start position.
                Rectangles.Add(new RectangleI(config.HStart, config.VStart, HActive, VActive));
            }
        }

        /// <summary>
        /// Calculates whether or not this output insersects with any of the passed in rects.
        /// </summary>
        /// <param name="rects"></param>
        /// <returns></returns>
        public bool IntersectsWith(params RectangleI[] rects)
        {
            // With zero or one rectangle the Rectangle property is used, which also covers the
            // empty-list fallback.
            if (Rectangles.Count <= 1)
            {
                RectangleI rect = Rectangle;
                foreach (RectangleI intersect in rects)
                {
                    if (rect.IntersectsWith(intersect)) return true;
                }
            }
            else
            {
                // With several tiles each one is tested on its own, so a rect lying only in a gap
                // between tiles does not count, although it would hit their overall bounds.
                foreach (RectangleI rect in rects)
                {
                    if (Rectangles.Any(r => r.IntersectsWith(rect))) return true;
                }
            }

            // An empty rects array always ends here with false.
            return false;
        }

        /// <summary>
        /// Compares the properties of this instance against the passed in object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a DrawingOutput, and null, compares unequal.
            DrawingOutput comp = obj as DrawingOutput;
            if (comp == null) return false;
            if (comp.ID != ID) return false;
            if (comp.PortId != PortId) return false;
            if (comp.FrameID != FrameID) return false;
            if (comp.RenewalMasterFrameID != RenewalMasterFrameID) return false;
            if (comp.Capabilities != Capabilities) return false;
            if (comp.Connector != Connector) return false;
            if (comp.HActive != HActive) return false;
            if (comp.VActive != VActive) return false;
            if (comp.HTotal != HTotal) return false;
            if (comp.VTotal != VTotal) return false;
            if (comp.OutputMode != OutputMode) return false;
            if (comp.Rotation != Rotation) return false;
            if (comp.Name != Name) return false;
            if (comp.RefreshRate != RefreshRate) return false;
            if (comp.Interlaced != Interlaced) return false;
            if (comp.IsFrameLocked != IsFrameLocked) return false;
            if (comp.HdcpStatus != HdcpStatus) return false;
            if (comp.MST != MST) return false;
            if (comp.AuxSource != AuxSource) return false;
            if (comp.AuxInput != AuxInput) return false;
            if (comp.ScaledSource != ScaledSource) return false;
            if (comp.ScaledDest != ScaledDest) return false;
            // Counts are compared before the loop below so that indexing both lists by the same
            // index stays in range.
            if (comp.Rectangles.Count != Rectangles.Count) return false;
            if (comp.UnscaledAuxSourceType != UnscaledAuxSourceType) return false;
            if (comp.UnscaledAuxSourceId != UnscaledAuxSourceId) return false;
            // The rectangles must match in the same order; the same tiles in a different order
            // compare unequal.
            int count = comp.Rectangles.Count;
            for (int i = 0; i < count; i++)
            {
                if (comp.Rectangles[i] != Rectangles[i]) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
