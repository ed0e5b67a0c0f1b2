/*
 * Freeze key settings of true, false or toggle, with True as the default.
 */
namespace Calrevel.FunctionKeys
{
    public enum FreezeKeyAction
    {
        True, False, Toggle
    }
}
