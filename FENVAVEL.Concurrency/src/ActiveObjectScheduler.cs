/*
 * Lists the scheduling policies for factory-made active objects; only strict priority order
 * exists.
 */
namespace FENVAVEL.Concurrency
{
    public enum ActiveObjectScheduler
    {
        AllHighThenMediumThenLow
    }
}
