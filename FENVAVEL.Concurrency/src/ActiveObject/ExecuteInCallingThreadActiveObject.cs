/*
 * Runs queued actions synchronously on whichever thread calls Enqueue, in the order an
 * IPriorityStrategy picks among three per-priority queues, so code written against an active
 * object can run without a worker thread. Each Enqueue wraps the action, adds it to its queue and
 * then drains every queue before returning. The _currentlyWorking flag makes a nested Enqueue,
 * called from inside a running action, only add work for the outer drain loop. Start, Stop and
 * StopImmediately only set flags, while Abort empties the queues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Concurrency.ActiveObject.PriorityStrategy;

namespace FENVAVEL.Concurrency.ActiveObject
{
    /// <summary>
    /// Useful for testing. Keeps everything on the calling thread
    /// </summary>
    public class ExecuteInCallingThreadActiveObject : IControlledActiveObject
    {
        private readonly IPriorityStrategy _priorityStrategy;
        public bool Started { get; private set; }
        public bool Stopped { get; private set; }
        private readonly Dictionary<WorkPriority, Queue<Action>> _work;
        private bool _currentlyWorking;

        public ExecuteInCallingThreadActiveObject(IPriorityStrategy priorityStrategy)
        {
            _priorityStrategy = priorityStrategy;
            _work = new Dictionary<WorkPriority, Queue<Action>>();
            // One queue per WorkPriority value, so indexing _work by any priority in Enqueue or
            // RunWork finds a queue.
            foreach (var priority in Enum.GetValues(typeof(WorkPriority)).Cast<WorkPriority>())
            {
                _work.Add(priority, new Queue<Action>());
            }
        }

        public void Start()
        {
            Started = true;
        }

        public void Stop(bool blockUntilStopped, Action lastActionBeforeStopping = null)
        {
            StopImmediately(blockUntilStopped);
        }

        public void StopImmediately(bool blockUntilStopped)
        {
            Stopped = true;
        }

        public void Enqueue(Action message, bool catchUnhandledException = true, WorkPriority workPriority = WorkPriority.Medium)
        {
            _work[workPriority].Enqueue(() =>
                {
                    try
                    {
                        message();
                    }
                    catch (Exception)
                    {
                        // When catchUnhandledException is true the exception is swallowed without
                        // logging; otherwise it escapes RunWork and then Enqueue to the caller.
                        if(!catchUnhandledException)
                            throw;
                    }
                });
            RunWork();
        }

        public void Abort()
        {
            foreach (var queue in _work)
                queue.Value.Clear();
        }

        private void RunWork()
        {
            // Re-entrancy guard: if action A enqueues B, the inner call returns here, and the
            // outer loop runs B after A returns rather than inside it.
            if (_currentlyWorking)
                return;

            _currentlyWorking = true;
            try
            {
                while (_work.Sum(l => l.Value.Count) > 0)
                {
                    var lowCount = _work[WorkPriority.Low].Count;
                    var mediumCount = _work[WorkPriority.Medium].Count;
                    var highCount = _work[WorkPriority.High].Count;

                    var priority = _priorityStrategy.GetQueueToWorkNext(lowCount, mediumCount, highCount);

                    var action = _work[priority].Dequeue();
                    action();
                }
            }
            finally
            {
                // Reset in finally so that after a rethrown exception the next Enqueue drains
                // whatever is still queued.
                _currentlyWorking = false;
            }
        }
    }
}
