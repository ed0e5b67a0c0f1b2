/*
 * Exposes reading and writing the security settings and password authentication, each forwarded to
 * the system manager through the base class's CallSystemManager; IsAvailable mirrors IsConnected.
 */
using FENVAVEL.Desktop.Contracts.Services;
using Prism.Events;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Services
{
    public class SecurityService : SyrovioServiceBase, ISecurityService
    {
        public SecurityService(IMessageRouter messageRouter, IEventAggregator eventAggregator)
            : base(messageRouter, eventAggregator)
        {
        }

        public override void Startup(SystemManagerClient smc)
        {
            base.Startup(smc);

            // Raised only after base.Startup returns, so handlers that read IsAvailable see the
            // state left by that startup.
            IsAvailableChanged?.Invoke();
        }

        public event System.Action IsAvailableChanged;
        public bool IsAvailable { get => IsConnected; }

        public (bool lockEnabled, bool success) GetSecuritySettings() => CallSystemManager((s, t) => s.GetSecuritySettings(t));

        public bool SetSecuritySettings(string currentPassword, bool isEnabled, string newPassword) =>
            CallSystemManager((s, t) => s.SetSecuritySettings(t, currentPassword, isEnabled, newPassword));

        public bool Authenticate(string password) =>
            CallSystemManager((s, t) => s.Authenticate(t, password));

        /// <summary>
        /// The service holds no cached data of its own, so there is nothing to clear.
        /// </summary>
        protected override void ClearData()
        {
        }
    }
}
