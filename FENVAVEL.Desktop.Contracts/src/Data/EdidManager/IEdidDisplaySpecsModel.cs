/*
 * Describes editable display timing data used for EDID work. It covers scan type, pixel clock,
 * horizontal and vertical active, front porch, sync width and blank values with their polarities,
 * plus frame rate and bit depth. Errors are reported through IDataErrorInfo. Changes are signalled
 * by its own ModelPropertyChanged event, because this interface does not inherit
 * INotifyPropertyChanged.
 */
using System;
using FENVAVEL.Desktop.Core.Enums;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Edid;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data.EdidManager
{
    public interface IEdidDisplaySpecsModel : ICloneable<IEdidDisplaySpecsModel>, IDataErrorInfo
    {
        event EventHandler<TimingModelEventArgs> ModelPropertyChanged;

        int Id { get; }

        string Name { get; set; }

        ScanTypeEnum ScanType { get; set; }

        bool ReduceBlankingVer2 { get; set; }

        float PixelClock { get; set; }

        SyncPolarity HorizontalPolarity { get; set; }

        int HorizontalActivePixels { get; set; }

        int HorizontalFrontPorch { get; set; }

        int HorizontalSyncWidth { get; set; }

        int HorizontalBlankPixels { get; set; }

        /// <summary>
        /// The totals and refresh rates are get-only and marked as calculated. To change them, set
        /// the active, front porch, sync width or blank values they are derived from.
        /// </summary>
        int HorizontalTotalPixels { get; } // calculated prop

        float HorizontalRefreshRate { get; } // calculated prop

        SyncPolarity VerticalPolarity { get; set; }
        int VerticalActivePixels { get; set; }

        int VerticalFrontPorch { get; set; }

        int VerticalSyncWidth { get; set; }

        int VerticalBlankPixels { get; set; }

        int VerticalTotalPixels { get; } // calculated prop
        float VerticalRefreshRate { get; } // calculated prop

        float FrameRate { get; set; }

        /// <summary>
        /// The EDID helper and the video extension block both have setters, so they can be replaced
        /// after the model is created.
        /// </summary>
        IEdid MyEdidHelper { get; set; }

        string BitDepth { get; set; }

        VideoDetailedTiming DtOfFirstTrue4Ksvd { get; }

        VideoDetailedTiming DtOfFirstTrue4KSvdAtFrameRate(float frameRate);

        IVideoExtensionBlock EdidVideoExtensionBlock
        {
            get;
            set;
        }

        bool IsHActiveMultipleOfEight
        {
            get;
        }
    }
}
