/*
 * Three script states; NoExecutingScript is 0 and so the default.
 */
namespace FENVAVEL.Data
{
    public enum ExecutingScriptState
    {
        NoExecutingScript,
        NotLoaded,
        Loaded
    }
}
