/*
 * Declares an empty type with only a parameterless constructor, no state and no behaviour.
 */
namespace FENVAVEL.Edid.CEA
{
    public class CeaInfoFrameExtended
    {
        public CeaInfoFrameExtended()
        {
        }
    }
}
