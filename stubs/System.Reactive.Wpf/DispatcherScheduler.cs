// Stand-in for Rx's System.Reactive.Concurrency.DispatcherScheduler (absent from System.Reactive's net6.0 build): runs work on a WPF dispatcher.
using System.Reactive.Disposables;
using System.Windows.Threading;

namespace System.Reactive.Concurrency
{
    public class DispatcherScheduler : LocalScheduler
    {
        public DispatcherScheduler(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        }

        public Dispatcher Dispatcher { get; }

        public override IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
        {
            var disposable = new SingleAssignmentDisposable();
            // BeginInvoke without a priority runs the work at Normal priority. Rx's
            // DispatcherScheduler posts it at its Priority, which is Background unless one is
            // given.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!disposable.IsDisposed)
                    disposable.Disposable = action(this, state);
            }));
            return disposable;
        }

        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var due = Scheduler.Normalize(dueTime);
            if (due.Ticks == 0)
                return Schedule(state, action);

            var disposable = new MultipleAssignmentDisposable();
            var timer = new DispatcherTimer(DispatcherPriority.Background, Dispatcher) { Interval = due };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                disposable.Disposable = action(this, state);
            };
            timer.Start();
            disposable.Disposable = Disposable.Create(timer.Stop);
            return disposable;
        }
    }
}
