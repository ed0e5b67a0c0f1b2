/*
 * Lists reference targets; default(ReferenceObjectType) is Selection (0), not None (4).
 */
namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
    public enum ReferenceObjectType
    {
        Selection,
        ForegroundItem,
        AllPixelSpaces,
        BackgroundItem,
        None,
        Layer,
        PixelSpace
    }
}
