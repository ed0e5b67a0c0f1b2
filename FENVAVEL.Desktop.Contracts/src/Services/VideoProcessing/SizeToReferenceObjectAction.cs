/*
 * Chooses whether sizing matches a reference's height or width.
 */
namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
    public enum SizeToReferenceObjectAction
    {
        Height,
        Width
    }
}
