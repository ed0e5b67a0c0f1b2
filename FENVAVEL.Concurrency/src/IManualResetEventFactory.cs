/*
 * Creates manual-reset events that start either signalled or unsignalled.
 */
namespace FENVAVEL.Concurrency
{
    public interface IManualResetEventFactory
    {
        IManualResetEvent Make(bool initialState);
    }
}
