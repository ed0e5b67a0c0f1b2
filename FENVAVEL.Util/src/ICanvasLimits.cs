/*
 * Read-only minimum and maximum canvas sizes plus a total pixel ceiling.
 */
namespace FENVAVEL.Util
{
    public interface ICanvasLimits
    {
        #region Properties

        int MinHeight { get; }
        int MinWidth { get; }
        int MaxWidth { get; }
        int MaxHeight { get; }
        int MaxPixels { get; }

        #endregion
    }
}
