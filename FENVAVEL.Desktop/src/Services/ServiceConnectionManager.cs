/*
 * Starts and stops every injected desktop service as one group, starting or stopping them in
 * parallel from a pool thread. It tracks whether the group is running and whether it was started
 * against the virtual server. AreServicesRunning guards both starting and stopping, and Prism
 * events announce each step to other components.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Resources;
using FENVAVEL.Logging;

using Prism.Events;

namespace FENVAVEL.Desktop.Services;

public class ServiceConnectionManager : IServiceConnectionManager
{
	private readonly List<IDesktopService> _services;
	private readonly IEventAggregator _eventAggregator;
	private readonly ILogger _logger = ILoggerFactory.CreateLogger("ServiceConnectionManager");

	public ServiceConnectionManager(IEnumerable<IDesktopService> services, IEventAggregator eventAggregator)
	{
		_services = new List<IDesktopService>(services);
		_eventAggregator = eventAggregator;
		AreServicesRunning = false;
	}

	public bool AreServicesRunning { get; private set; }
	public bool IsConnectionVirtual { get; private set; }

	public string ConnectionText { get; private set; }

	public Task StartServicesWithVirtualServer()
	{
		return Task.Run(() =>
		{
			if (!AreServicesRunning)
			{
				_eventAggregator.GetEvent<ServicesStartingEvent>().Publish(new ServicesStartingPayload(SyrovioCoreStringResources.VirtualServerConnectionText));

				List<Task> tasks = new List<Task>();

				_logger.Debug("Starting Services in Offline Mode...");
				foreach (var service in _services)
				{
					tasks.Add(service.Start());
				}

				// WaitAll returns when every task has ended or after 10000 ms, whichever comes
				// first, and the flags below are set in either case.
				Task.WaitAll(tasks.ToArray(), 10000);
				AreServicesRunning = true;
				IsConnectionVirtual = true;

				ConnectionText = "";

				_eventAggregator.GetEvent<ServicesStartedEvent>().Publish(null);
			}
			else
			{
				_logger.Debug("Services are already running.");
			}
		});
	}

	public Task StopServices()
	{
		return Task.Run(() =>
		{
			if (AreServicesRunning)
			{
				List<Task> tasks = new List<Task>();

				_logger.Debug("Stopping Services.");
				foreach (var service in _services)
				{
					tasks.Add(service.Stop());
				}

				Task.WaitAll(tasks.ToArray(), 10000);

				AreServicesRunning = false;
				IsConnectionVirtual = false;

				ConnectionText = "";
			}
			else
			{
				_logger.Debug("Services are already stopped.");
			}

			// This event is published outside the check, so subscribers get a stopped event even
			// when the services were already stopped.
			_eventAggregator.GetEvent<ServicesStoppedEvent>().Publish(null);
		});
	}

	public Task<bool> StartServicesWithConnectionInfo(ServerConnectionInfo serverConnectionInfo, bool startRemote, CancellationToken cancelToken = default)
	{
		TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
		// Here the running flag is checked on the caller's thread before the background start. The
		// other two methods check it inside Task.Run instead.
		if (!AreServicesRunning)
		{
			// This work is not awaited; its outcome is reported through the completion source.
			Task.Run(() =>
			{
				_eventAggregator.GetEvent<ServicesStartingEvent>().Publish(new ServicesStartingPayload(serverConnectionInfo.Host));

				_logger.Debug("Starting Services in Online Mode...");
				List<Task> tasks = new List<Task>();
				foreach (var service in _services)
				{
					tasks.Add(service.Start());
				}

				Task.WaitAll(tasks.ToArray(), 10000);
				AreServicesRunning = true;
				IsConnectionVirtual = false;

				// The returned task completes with true only after the start work finishes; a
				// result of false means the services were already running and nothing was started.
				taskCompletionSource.SetResult(true);
			});
		}
		else
		{
			_logger.Debug("Services are already running.");
			taskCompletionSource.SetResult(false);
		}

		return taskCompletionSource.Task;
	}
}
