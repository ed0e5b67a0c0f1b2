using System;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// Raised by the allocation steps when a system description cannot be configured: too few
    /// channels of a kind, or more bus bandwidth than the system has.
    /// </summary>
    public class InvalidConfigurationException : Exception
    {
        public InvalidConfigurationException(string message) : base(message)
        {
        }
    }
}
