/*
 * Two image kinds; Still is 0 and the default, then Treatment.
 */
namespace FENVAVEL.Data
{
    public enum ImageType
    {
        Still,
        Treatment
    }
}
