/*
 * Creates StandardActiveObject instances through the replaceable MakeActiveObject delegate, starts
 * each one before handing it out, and routes Release and ForceStop to any IControlledActiveObject.
 * Unnamed objects get a number from a counter shared by every factory instance.
 */
using System;
using System.Threading;
using FENVAVEL.Logging;

namespace FENVAVEL.Concurrency.ActiveObject
{
    public class StandardActiveObjectFactory : IActiveObjectFactory
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(StandardActiveObjectFactory));
        private static int _activeObjectId;
        /// <summary>
        /// Public so the construction step can be swapped; Make still calls Start on whatever it
        /// returns.
        /// </summary>
        public Func<ActiveObjectScheduler, bool, string, IControlledActiveObject> MakeActiveObject;

        public StandardActiveObjectFactory(int pendingActionLoggingThreshold = 1)
        {
            // Captures the constructor's threshold so every object made here gets it.
            MakeActiveObject = (s, b, n) =>
                new StandardActiveObject(n, SchedulerToPriorityStrategy.MakePriorityStrategy(s), b)
                {
                    PendingActionLoggingThreshold = pendingActionLoggingThreshold
                };
        }

        public IActiveObject Make(ActiveObjectScheduler scheduler, bool isBackgroundThread = false, string name = null)
        {
            if (name == null)
                name = $"ActiveObject #{Interlocked.Add(ref _activeObjectId, 1)}";

            var activeObject = MakeActiveObject(scheduler, isBackgroundThread, name);
            // Started here because Enqueue throws on a StandardActiveObject that has not been
            // started.
            activeObject.Start();
            return activeObject;
        }

        public void Release(IActiveObject activeObject, bool blockUntilStopped, Action lastActionBeforeStopping = null)
        {
            DoControl(activeObject, ao => ao.Stop(blockUntilStopped, lastActionBeforeStopping), "Release");
        }

        public void ForceStop(IActiveObject activeObject)
        {
            DoControl(activeObject, ao => ao.Abort(), "ForceStop");
        }

        private void DoControl(IActiveObject activeObject, Action<IControlledActiveObject> control, string name)
        {
            // Other types are logged and skipped rather than throwing.
            var standardActiveObject = activeObject as IControlledActiveObject;
            if (standardActiveObject == null)
            {
                Log.Warn($"Given incorrect type of Active Object to {name}: {activeObject}");
                return;
            }
            control(standardActiveObject);
        }
    }
}
