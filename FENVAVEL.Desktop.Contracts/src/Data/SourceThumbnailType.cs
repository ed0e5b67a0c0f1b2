/*
 * Chooses whether a source thumbnail is live or a still.
 */
namespace FENVAVEL.Desktop.Contracts.Data
{
    public enum SourceThumbnailType
    {
        Live,
        Still
    }
}
