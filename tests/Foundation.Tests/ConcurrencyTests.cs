/*
 * These tests cover the active-object types, which run queued actions on a worker thread. A
 * priority scheduler picks the next action from the high, medium and low queues. Tests wait for
 * the work through StandardActiveObjectFactory.Release with true and then read the shared lists
 * without locks, so they depend on Release having run every queued action first. Other tests check
 * that a blocking stop from inside the object's own work is refused, that Enqueue fails before
 * Start, and that a calling-thread variant passes exceptions to the caller.
 */
using FENVAVEL.Concurrency;
using FENVAVEL.Concurrency.ActiveObject;
using FENVAVEL.Concurrency.ActiveObject.PriorityStrategy;
using Xunit;

namespace Foundation.Tests;

public class ConcurrencyTests
{
    private static IActiveObject Make(StandardActiveObjectFactory factory) =>
        factory.Make(ActiveObjectScheduler.AllHighThenMediumThenLow, true, "test");

    [Fact]
    public void ActiveObject_RunsQueuedWorkInOrderOnItsOwnThread()
    {
        var factory = new StandardActiveObjectFactory();
        IActiveObject activeObject = Make(factory);
        var order = new List<int>();
        var threads = new HashSet<int>();
        for (int i = 0; i < 5; i++)
        {
            int n = i;
            activeObject.Enqueue(() => { order.Add(n); threads.Add(Environment.CurrentManagedThreadId); });
        }
        factory.Release(activeObject, true);

        // The order list is read without a lock. This is sound only because the blocking Release
        // has already drained the queue.
        Assert.Equal([0, 1, 2, 3, 4], order);
        Assert.Single(threads);
        // The one thread seen must not be the test thread, so the work ran on the object's own
        // worker.
        Assert.DoesNotContain(Environment.CurrentManagedThreadId, threads);
    }

    [Fact]
    public void ActiveObject_RunsHighPriorityWorkBeforeQueuedLowerWork()
    {
        var factory = new StandardActiveObjectFactory();
        IActiveObject activeObject = Make(factory);
        using var gate = new ManualResetEventSlim();
        var order = new List<string>();
        // The gate holds the worker busy, so the next three actions sit in the queue together. The
        // scheduler then chooses by priority rather than by arrival.
        activeObject.Enqueue(() => gate.Wait());
        activeObject.Enqueue(() => order.Add("low"), workPriority: WorkPriority.Low);
        // This action has no priority given, and the expected order places it between high and
        // low.
        activeObject.Enqueue(() => order.Add("medium"));
        activeObject.Enqueue(() => order.Add("high"), workPriority: WorkPriority.High);
        gate.Set();
        factory.Release(activeObject, true);

        Assert.Equal(["high", "medium", "low"], order);
    }

    [Fact]
    public void ActiveObject_RefusesBlockingStopFromItsOwnWork_AndWorkBeforeStart()
    {
        var factory = new StandardActiveObjectFactory();
        IActiveObject activeObject = Make(factory);
        Exception? caught = null;
        // Record.Exception catches the refusal inside the worker, so the work ends normally and
        // the outer Release can still stop the object.
        activeObject.Enqueue(() => caught = Record.Exception(() => factory.Release(activeObject, true)));
        factory.Release(activeObject, true);
        Assert.IsType<InvalidOperationException>(caught);

        var notStarted = new StandardActiveObject("idle", new AllHighFirstThenMediumThenLowPriorityStrategy());
        // This object was never started, so Enqueue must throw.
        Assert.ThrowsAny<Exception>(() => notStarted.Enqueue(() => { }));
    }

    [Fact]
    public void ActiveObject_StopImmediatelyBlockingReturnsOnceTheThreadHasExited()
    {
        var activeObject = new StandardActiveObject("stop", new AllHighFirstThenMediumThenLowPriorityStrategy(), true);
        activeObject.Start();
        // Running the stop on the pool with a 10-second bound turns a hang into a failed assert
        // instead of a blocked test run.
        var stop = Task.Run(() => activeObject.StopImmediately(true));
        Assert.True(stop.Wait(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public void CallingThreadActiveObject_RunsLaterWorkAfterWorkThatThrowsUncaught()
    {
        var activeObject = new ExecuteInCallingThreadActiveObject(new AllHighFirstThenMediumThenLowPriorityStrategy());
        // Work runs on the calling thread, so its exception reaches this Enqueue call directly.
        Assert.Throws<InvalidOperationException>(() => activeObject.Enqueue(() => throw new InvalidOperationException(), false));

        bool ran = false;
        activeObject.Enqueue(() => ran = true);
        // ran is already true without any waiting, because Enqueue ran the action before it
        // returned.
        Assert.True(ran);
    }
}
