/*
 * Maps an ActiveObjectScheduler value to a priority strategy; the one supported value returns a
 * single instance created in the static constructor and shared by every caller, and any other
 * value throws ArgumentException.
 */
using System;
using FENVAVEL.Concurrency.ActiveObject.PriorityStrategy;

namespace FENVAVEL.Concurrency.ActiveObject
{
    internal static class SchedulerToPriorityStrategy
    {
        private static readonly IPriorityStrategy AllHighThenMediumThenLowPriorityStrategy;

        static SchedulerToPriorityStrategy()
        {
            AllHighThenMediumThenLowPriorityStrategy = new AllHighFirstThenMediumThenLowPriorityStrategy();
        }

        public static IPriorityStrategy MakePriorityStrategy(ActiveObjectScheduler scheduler)
        {
            switch (scheduler)
            {
                case ActiveObjectScheduler.AllHighThenMediumThenLow:
                    return AllHighThenMediumThenLowPriorityStrategy;
            }
            throw new ArgumentException("scheduler");
        }
    }
}
