/*
 * Describes a video format that has an id. It holds a name, dimensions, refresh rate, interlacing,
 * vertical and horizontal totals, front porches and sync widths. It also holds a preferred flag,
 * color space, gamma, sync type and supported output standards, with Copy and CopyFrom.
 */
using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    public interface IVideoFormatModel : IIdentifiable<int>
    {
        string Name { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        FrameRate RefreshRate { get; set; }

        bool IsInterlaced { get; set; }

        int VTotal { get; set; }

        float VFrontPorch { get; set; }

        float VSyncWidth { get; set; }

        int HTotal { get; set; }

        int HFrontPorch { get; set; }

        int HSyncWidth { get; set; }

        bool IsPrefered { get; set; }

        ColorSpace ColorSpace { get; set; }

        float Gamma { get; set; }

        OutputSyncType SyncType { get; set; }

        ConnectorType SupportedOutputStandards { get; set; }


        IVideoFormatModel Copy();
        void CopyFrom(IVideoFormatModel otherModel);
    }
}
