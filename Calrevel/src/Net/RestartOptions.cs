/*
 * Restart choices of none, only if needed, or forced, with NoRestart as the default.
 */
namespace Calrevel.Net
{
    public enum RestartOptions
    {
        NoRestart,
        RestartIfNeeded,
        ForceRestart
    }
}
