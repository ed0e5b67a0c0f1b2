/*
 * Declares starting services on a server (optionally remote, cancellable) or on a virtual server,
 * stopping them, and reporting their running state and connection.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IServiceConnectionManager
    {
        Task<bool> StartServicesWithConnectionInfo(ServerConnectionInfo serverConnectionInfo, bool startRemote, CancellationToken cancelToken = default);

        Task StartServicesWithVirtualServer();
        Task StopServices();

        bool AreServicesRunning { get; }

        bool IsConnectionVirtual { get; }

        string ConnectionText { get; }
    }
}
