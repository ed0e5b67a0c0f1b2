/*
 * Supplies the Rx schedulers: Foreground runs work on the given WPF dispatcher's thread, and
 * Background runs it on the shared task pool.
 */
using System.Windows.Threading;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;

namespace FENVAVEL.Desktop.ViewModels.Scheduler
{
    public class ProductionSchedulers : ISchedulers
    {
        public IScheduler Foreground { get; }

        public IScheduler Background { get; }

        public ProductionSchedulers(Dispatcher dispatcher)
        {
            Foreground = new DispatcherScheduler(dispatcher);
            Background = TaskPoolScheduler.Default;
        }
    }
}
