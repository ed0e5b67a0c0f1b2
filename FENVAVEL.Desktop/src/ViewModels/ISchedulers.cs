/*
 * Declares a pair of Rx schedulers, one foreground and one background, for callers to run work on.
 */
namespace FENVAVEL.Desktop.ViewModels
{
    using System.Reactive.Concurrency;

    public interface ISchedulers
    {
        IScheduler Foreground { get; }

        IScheduler Background { get; }
    }
}
