/*
 * Whether a recall ID refers to a script or to a register.
 */
namespace Calrevel.Net
{
    public enum RecallIDType
    {
        ScriptID,
        RegisterID
    }
}
