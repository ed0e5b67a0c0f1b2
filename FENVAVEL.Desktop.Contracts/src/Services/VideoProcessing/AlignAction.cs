/*
 * Lists six alignment targets; an unset field defaults to Left (0).
 */
namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
    public enum AlignAction
    {
        Left,
        Right,
        Top,
        Bottom,
        HorizontalCenter,
        VerticalCenter
    }
}
