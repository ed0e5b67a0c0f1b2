/*
 * Log forwards each shell loading message as the payload of the Prism ShellEventLogged event.
 * SplashScreenViewModel subscribes to that event and shows each message as its progress text, so
 * this class is the producing side of that text.
 */
using Prism.Events;
using FENVAVEL.Desktop.Events;

namespace FENVAVEL.Desktop
{
    /// <summary>
    /// Publishes shell loading messages through the IEventAggregator.
    /// </summary>
    public class ShellLoadingEventLogger : IShellLoadingEventLogger
    {
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Constructor for ShellLoadingEventLogger
        /// </summary>
        public ShellLoadingEventLogger(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
 
        /// <summary>
        /// Publishes message to eventAggregator for ShellEventLogged.
        /// </summary>
        public void Log(string message)
        {
            // GetEvent returns the aggregator's one instance per event type, so every subscriber,
            // wherever it lives, receives the same string.
            _eventAggregator.GetEvent<ShellEventLogged>().Publish(message);
        }
    }
}
