/*
 * Builds ExecuteInCallingThreadActiveObject instances with the strategy mapped from the scheduler
 * and forwards Release and ForceStop to them; isBackgroundThread and name are not used, and the
 * object is returned without calling Start.
 */
using System;

namespace FENVAVEL.Concurrency.ActiveObject
{
    public class ExecuteInCallingThreadActiveObjectFactory : IActiveObjectFactory
    {
        public IActiveObject Make(ActiveObjectScheduler scheduler, bool isBackgroundThread = false, string name = null)
        {
            return new ExecuteInCallingThreadActiveObject(SchedulerToPriorityStrategy.MakePriorityStrategy(scheduler));
        }

        public void Release(IActiveObject activeObject, bool blockUntilStopped, Action lastActionBeforeStopping = null)
        {
            DoIfCorrectActiveObject(activeObject, ao => ao.Stop(blockUntilStopped, lastActionBeforeStopping));
        }

        public void ForceStop(IActiveObject activeObject)
        {
            DoIfCorrectActiveObject(activeObject, ao => ao.Abort());
        }

        /// <summary>
        /// Objects of any other type are ignored without logging, so Release and ForceStop do
        /// nothing for them.
        /// </summary>
        private static void DoIfCorrectActiveObject(IActiveObject activeObject, Action<ExecuteInCallingThreadActiveObject> work)
        {
            var executeInCallingThreadActiveObject = activeObject as ExecuteInCallingThreadActiveObject;
            if (executeInCallingThreadActiveObject == null)
                return;

            work(executeInCallingThreadActiveObject);
        }
    }
}
