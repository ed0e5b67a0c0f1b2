/*
 * Says whether a video format is scanned progressively or interlaced.
 */
namespace FENVAVEL.Desktop.Core.Enums
{
    public enum ScanTypeEnum
    {
        Progressive,
        Interlaced
    }
}
