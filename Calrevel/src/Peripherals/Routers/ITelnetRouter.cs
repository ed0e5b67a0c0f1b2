namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Interface designed to allow remote configuration of telnet router connections that may require authentication
    /// </summary>
    public interface ITelnetRouter : IPRouter
    {
        /// <summary>
        /// Username and Password apply when UsernamePasswordRequired is true.
        /// </summary>
        bool UsernamePasswordRequired { get; }
        string Username { get; set; }
        string Password { get; set; }
    }
}
