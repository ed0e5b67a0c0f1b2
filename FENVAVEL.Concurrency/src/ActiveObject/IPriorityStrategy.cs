/*
 * Chooses which priority queue to serve next from the three pending counts.
 */
namespace FENVAVEL.Concurrency.ActiveObject
{
    public interface IPriorityStrategy
    {
        WorkPriority GetQueueToWorkNext(int lowQueueCount, int mediumQueueCount, int highQueueCount);
    }
}
