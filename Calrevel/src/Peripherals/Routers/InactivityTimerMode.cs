/*
 * Inactivity timer raises on a fixed interval, or on time elapsed since the last message.
 */
namespace Calrevel.Peripherals.Routers
{
    public enum InactivityTimerMode { RaiseOnPredefinedInterval, RaiseOnTimeElapsedSinceLastMessage }
}
