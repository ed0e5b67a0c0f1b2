/*
 * Lists the kinds of output format: Factory, VESA, SMPTE or EDID.
 */
namespace FENVAVEL.Desktop.Contracts.Data
{
    public enum OutputFormatTypeEnum
    {
        Factory,
        VESA,
        SMPTE,
        EDID
    }
}
