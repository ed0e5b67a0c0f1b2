/*
 * Central numeric limits and identifiers shared across the data layer. Const members are compiled
 * into the code that uses them, while the public static fields can be reassigned at run time. Some
 * fields are derived from others when the type initializes, and two properties recompute sums of
 * the preserved canvas margins on every read.
 */
using System;

namespace FENVAVEL.Data
{
    public static class Constants
    {
        // Canvas Minimum 1280x720 standard
        public const int ThumbnailWidth = 248;
        public const int ThumbnailHeight = 119;

        // Calculated values
        public static int CanvasPreservedHSize => CanvasLeftPreservedSize + CanvasRightPreservedSize;
        public static int CanvasPreservedVSize => CanvasTopPreservedSize + CanvasBottomPreservedSize;

        public const int LayerMinimumAoiWidth = 26;
        public const int LayerMinimumAoiHeight = 4;
        public const int LayerContentHDivisibleBy = 2;
        public const int LayerContentBaseWidth = 4236;
        public const int LayerContentMaxWidth = 8176;
        public const int LayerContentMaxPixels = 9742800;
        public const int LayerTreatmentMaxWidth = 6144;
        public const int LayerTreatmentMaxPixels = 8972880;
        public const float LayerMinimumAspectRatio = 0.05f;

        public const int PreviewLayerTreatmentWidth = 576;
        public const int PreviewLayerTreatmentHeight = 310;
        public const int PreviewLayerContentWidth = 504;
        public const int PreviewLayerContentHeight = 270;

        public const int MVMaxMaxWidth = 4092;
        public const int MaxImageCaptureWidth = 4096;
        public const int MaxImageCaptureHeight = 2160;

        public const int MstMaxPixels = 8847360;
        public const int MstMaxWidth = 7680;

        public const int MantisInputHActiveMax = 8176;
        public const int MantisInputVActiveMax = 2880;
        public const int MantisOutputHActiveMax = 8192;
        public const int MantisOutputVActiveMax = 2880;
        public const int MantisHActiveMin = 128;
        public const int MantisVActiveMin = 128;

        public const int CricketInputHActiveMax = 2560;
        public const int CricketInputVActiveMax = 1600;
        public const int CricketOutputHActiveMax = 3840;
        public const int CricketOutputVActiveMax = 2160;
        public const int CricketHActiveMin = 320;
        public const int CricketVActiveMin = 240;

        public static readonly Guid AllPixelSpacesId = Guid.Empty;

        public static readonly Guid BackgroundSet1Id = new Guid(0x01, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
        public static readonly Guid BackgroundSet2Id = new Guid(0x02, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00);

        /// <summary>
        /// Static fields, not consts: any code can change them, and readers see the current value.
        /// </summary>
        public static int PixelSpaceLeftDivisibleBy = 1;
        public static int PixelSpaceHorizontalSpacing = 0;

        public static int CanvasWidthDivisibleBy = 1;
        public static int CanvasLeftPreservedSize = 0;
        public static int CanvasRightPreservedSize = 0;
        public static int CanvasTopPreservedSize = 0;
        public static int CanvasBottomPreservedSize = 0;
        public static int CanvasMaxPixels = 49766400;
        public static int CanvasMinWidth = 1280;
        public static int CanvasMinHeight = 720;
        public static int CanvasMaxHeight = 2160;
        /// <summary>
        /// Computed once during type initialization from fields declared above it, which are
        /// therefore already set: 49766400 / 720 = 69120.
        /// </summary>
        public static int CanvasMaxWidth = CanvasMaxPixels / CanvasMinHeight;
        /// <summary>
        /// Reads CanvasPreservedHSize during type initialization, while every preserved size is
        /// still 0, so this starts at 69120 and does not change if the margins are reassigned
        /// later.
        /// </summary>
        public static int CanvasTotalMaxWidth = CanvasMaxWidth + CanvasPreservedHSize;
        public static int CanvasTotalMaxHeight = CanvasMaxHeight + CanvasPreservedHSize;
        public static int CanvasDefaultHeight = 2160;
        public static int CanvasSafeHeight = 2160;

        /// <summary>
        /// A const enum value, fixed at compile time in every caller.
        /// </summary>
        public const FrameRate DefaultFrameRate = FrameRate.FR_59_94;
    }
}
