/*
 * Holds queued actions in one FIFO queue per priority and runs them only when the caller triggers
 * it, on the caller's own thread. RunNext runs one item from the highest non-empty queue, and
 * RunAll repeats until every queue is empty, counting each completed item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Concurrency.ActiveObject
{
    public class WorkWhenTriggeredActiveObject : IActiveObject
    {
        /// <summary>
        /// Has one queue for each WorkPriority value, filled in the constructor, so lookups for
        /// defined priorities never miss.
        /// </summary>
        private readonly Dictionary<WorkPriority, Queue<Action>> _work;
        private int _workDoneCount;

        public WorkWhenTriggeredActiveObject()
        {
            _work = new Dictionary<WorkPriority, Queue<Action>>();
            var priorities = Enum.GetValues(typeof(WorkPriority));
            foreach (WorkPriority p in priorities)
            {
                _work.Add(p, new Queue<Action>());
            }

            _workDoneCount = 0;
        }

        public int GetWorkCount(WorkPriority workPriority)
        {
            return _work[workPriority].Count;
        }

        public int GetWorkDoneCount()
        {
            return _workDoneCount;
        }

        public void RunNext()
        {
            if (RunQueue(WorkPriority.High))
            {
                return;
            }

            if (RunQueue(WorkPriority.Medium))
            {
                return;
            }

            RunQueue(WorkPriority.Low);
        }

        private bool RunQueue(WorkPriority workPriority)
        {
            if (_work[workPriority].Count == 0)
            {
                return false;
            }

            // The item is dequeued before it runs, so if it rethrows, it is lost and the count
            // below stays unchanged.
            _work[workPriority].Dequeue().Invoke();
            _workDoneCount++;

            return true;
        }

        public void RunAll()
        {
            // The total is recounted on each pass, so actions that running work enqueues also run
            // before this returns.
            while (_work.Sum(q => q.Value.Count) > 0)
            {
                RunNext();
            }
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
                    // Exceptions are swallowed by default; passing false lets them propagate to
                    // the caller of RunNext or RunAll.
                    if (!catchUnhandledException)
                    {
                        throw;
                    }
                }
            });
        }

        public void Start()
        {
        }

        public void Stop(bool blockUntilStopped, Action lastActionBeforeStopping = null)
        {
        }

        public void Abort()
        {
        }
    }
}
