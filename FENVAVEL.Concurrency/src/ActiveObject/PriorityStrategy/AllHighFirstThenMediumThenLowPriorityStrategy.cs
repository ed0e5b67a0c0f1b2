/*
 * Applies strict priority: pending high work always wins, then medium, so low work waits while any
 * other work remains.
 */
namespace FENVAVEL.Concurrency.ActiveObject.PriorityStrategy
{
    public class AllHighFirstThenMediumThenLowPriorityStrategy : IPriorityStrategy
    {
        public WorkPriority GetQueueToWorkNext(int lowQueueCount, int mediumQueueCount, int highQueueCount)
        {
            if (highQueueCount > 0)
            {
                return WorkPriority.High;
            }

            if (mediumQueueCount > 0)
            {
                return WorkPriority.Medium;
            }

            // Also reached when every count is zero, so callers must check for emptiness
            // themselves.
            return WorkPriority.Low;
        }
    }
}
