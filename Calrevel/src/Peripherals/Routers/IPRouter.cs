namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Interface designed to allow remote configuration of IP router connections
    /// </summary>
    public interface IPRouter
    {
        /// <summary>
        /// The default IP address to use.
        /// </summary>
        string RemoteIP { get; set; }

        /// <summary>
        /// The default port to use
        /// </summary>
        int RemotePort { get; set; }

        /// <summary>
        /// True if the endpoint IP address can be changed via the remote interface
        /// </summary>
        bool RemoteIPUserDefinable { get; }

        /// <summary>
        /// True if the endpoint IP port can be changed via the remote interface
        /// </summary>
        bool RemotePortUserDefinable { get; }
    }
}
