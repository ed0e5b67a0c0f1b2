/*
 * Shows the shared client's system status as property rows, with one row per property and one
 * value column per status object, for the device, edge inputs, edge outputs, 100G interfaces and
 * multicast. PropertyViewModel reads values by reflection and updates a column when its object
 * raises PropertyChanged for that property. Device, interface and multicast rows are built once in
 * the constructor. Edge rows are rebuilt on each connection change and skip ignored properties and
 * those named like flags enum members. The view model also relays the statistics refresh interval
 * to and from the client's SystemData, and offers a statistics reset and a copy of the status to
 * the clipboard.
 */
using Avalonia;
using Avalonia.Input.Platform;

using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Network;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Extensions;
using FENVAVEL.Reflection;

using ReactiveUI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FENVAVEL.Echo.DiagnosticsView.ViewModels;

/// <summary>
/// Values[i] holds the property's value on the i-th view model in enumeration order.
/// </summary>
public class PropertyViewModel : ViewModelBase
{
	public string Name { get; private set; }
	public System.Collections.ObjectModel.ObservableCollection<object> Values { get; } = new();

	public PropertyViewModel(System.Reflection.PropertyInfo property, IEnumerable<ReactiveObject> viewModels)
	{
		Name = property.Name;

		var index = 0;
		foreach (ReactiveObject viewModel in viewModels)
		{
			// Each handler captures its own copy of the column index. Capturing index itself would
			// make every handler use the count after the loop, which is out of range.
			int i = index++;
			Values.Add(property.GetValue(viewModel));
			// Reads from the sender, not the loop variable. The handler is not detached here, so
			// the row stays bound to these objects.
			viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == Name) Values[i] = property.GetValue(s); };
		}
	}
}

internal class StatusViewModel : ViewModelBase
{
	/// <summary>
	/// Edge input properties that get no row. The flag-named properties are removed separately in
	/// UpdateEdges.
	/// </summary>
	private List<string> _edgeInIgnoredProperties = new()
	{
		nameof(EdgeInStatusViewModel.VVideoMode),
		nameof(EdgeInStatusViewModel.VDepth),
		nameof(EdgeInStatusViewModel.VColorspace),
		nameof(EdgeInStatusViewModel.VChroma),
		nameof(EdgeInStatusViewModel.ASampleRate),
		nameof(EdgeInStatusViewModel.APacketTime),
		nameof(EdgeInStatusViewModel.ASampleMode),
		nameof(EdgeInStatusViewModel.ANumChannels),
		nameof(EdgeInStatusViewModel.TWidth),
		nameof(EdgeInStatusViewModel.THeight)
	};
	private List<string> _edgeOutIgnoredProperties = new()
	{
		nameof(EdgeOutStatusViewModel.VChId),
		nameof(EdgeOutStatusViewModel.AChId),
		nameof(EdgeOutStatusViewModel.EVideoMode),
		nameof(EdgeOutStatusViewModel.EDepth),
		nameof(EdgeOutStatusViewModel.EColorspace),
		nameof(EdgeOutStatusViewModel.EChroma),
		nameof(EdgeOutStatusViewModel.EaNumChannels),
		nameof(EdgeOutStatusViewModel.VDepth),
		nameof(EdgeOutStatusViewModel.VColorspace),
		nameof(EdgeOutStatusViewModel.VChroma),
		nameof(EdgeOutStatusViewModel.ASampleRate),
		nameof(EdgeOutStatusViewModel.APacketTime),
		nameof(EdgeOutStatusViewModel.ASampleMode),
		nameof(EdgeOutStatusViewModel.ANumChannels),
		nameof(EdgeOutStatusViewModel.TWidth),
		nameof(EdgeOutStatusViewModel.THeight),
		nameof(EdgeOutStatusViewModel.MThumbnailCompositesStatus),
	};

	internal event Action EdgesUpdated;

	public bool IsDesktop => !Constants.IsEmbeddedPlatform;

	public SystemStatusViewModel SystemStatus => _systemStatus;
	/// <summary>
	/// The setter goes through EchoClient.ApplyChanges and skips equal values. Changes made
	/// elsewhere come back through SystemData_PropertyChanged.
	/// </summary>
	public byte RefreshInterval
	{
		get => _systemData.StatisticsRefreshIntervalSeconds;
		set
		{
			if (_systemData.StatisticsRefreshIntervalSeconds != value)
			{
				Program.EchoClient.ApplyChanges(() => _systemData.StatisticsRefreshIntervalSeconds = value);
				this.RaisePropertyChanged(nameof(RefreshInterval));
			}
		}
	}

	public int EdgeInputCount => _systemStatus.EdgeInputs.Count;
	public int EdgeOutputCount => _systemStatus.EdgeOutputs.Count;

	public IReadOnlyList<PropertyViewModel> Device => _device;
	public IReadOnlyList<PropertyViewModel> EdgeInputs => _edgeInputs;
	public IReadOnlyList<PropertyViewModel> EdgeOutputs => _edgeOutputs;
	public IReadOnlyList<PropertyViewModel> Interfaces => _interfaces;
	public IReadOnlyList<PropertyViewModel> NetworkMultiCast => _networkMultiCast;

	private List<PropertyViewModel> _device = new();
	private List<PropertyViewModel> _edgeInputs = new();
	private List<PropertyViewModel> _edgeOutputs = new();
	private List<PropertyViewModel> _interfaces = new();
	private List<PropertyViewModel> _networkMultiCast = new();

	private SystemDataViewModel _systemData;
	private SystemStatusViewModel _systemStatus;

	public StatusViewModel()
	{
		Program.EchoClient.ConnectionChanged += UpdateData;
		_systemData = Program.EchoClient.SystemData;
		_systemStatus = Program.EchoClient.SystemStatus;

		_systemData.PropertyChanged += SystemData_PropertyChanged;

		// Runs before the device, interface and multicast rows are built. Edge rows come only from
		// this call and later connection changes.
		UpdateData();

		var deviceViewModels = new ReactiveObject[] { _systemStatus.DeviceStatus };
		// The device has one status object, so each row has a single value column.
		TypeContext.GetContext<DeviceStatusViewModel>().GetProperties(true).ForEach(p => _device.Add(new PropertyViewModel(p, deviceViewModels)));

		// One column per 100G interface, in the order of _systemStatus.Interfaces100G.
		TypeContext.GetContext<InterfaceStatus100GViewModel>().GetProperties(true).ForEach(p => _interfaces.Add(new PropertyViewModel(p, _systemStatus.Interfaces100G)));

		var networkMultiCastViewModels = new ReactiveObject[] { _systemStatus.NetworkMultiCast };
		TypeContext.GetContext<NetworkMultiCastStatusViewModel>().GetProperties(true).ForEach(p => _networkMultiCast.Add(new PropertyViewModel(p, networkMultiCastViewModels)));
	}

	private void SystemData_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		switch (e.PropertyName)
		{
			case nameof(SystemDataViewModel.StatisticsRefreshIntervalSeconds):
				this.RaisePropertyChanged(nameof(RefreshInterval));
				break;
		}
	}

	/// <summary>
	/// Does nothing while disconnected. Otherwise it rebuilds the edge rows and asks the device for
	/// its refresh interval.
	/// </summary>
	private void UpdateData()
	{
		if (Program.EchoClient.IsConnected)
		{
			UpdateEdges();

			Program.EchoClient.MqttClient.Send(MqttTopics.RpuStatusGetRefreshInterval, null);
		}
	}

	/// <summary>
	/// New list instances replace the old ones so that bindings receive new rows after the property
	/// notifications. Rows are built only when at least one edge exists, so with zero inputs
	/// EdgeInputs is empty.
	/// </summary>
	private void UpdateEdges()
	{
		_edgeInputs = new();
		if (_systemStatus.EdgeInputs.Count > 0)
		{
			var extraProperties = System.Enum.GetNames(typeof(EdgeInStatusFlagsViewModel));

			TypeContext.GetContext<EdgeInStatusViewModel>().GetProperties(true)
				.Where(p => !_edgeInIgnoredProperties.Contains(p.Name) && !extraProperties.Contains(p.Name))
				.ForEach(p => _edgeInputs.Add(new PropertyViewModel(p, _systemStatus.EdgeInputs)));
		}

		_edgeOutputs = new();
		if (_systemStatus.EdgeOutputs.Count > 0)
		{
			var extraProperties = System.Enum.GetNames(typeof(EdgeOutStatusFlagsViewModel));

			TypeContext.GetContext<EdgeOutStatusViewModel>().GetProperties(true)
				.Where(p => !_edgeOutIgnoredProperties.Contains(p.Name) && !extraProperties.Contains(p.Name))
				.ForEach(p => _edgeOutputs.Add(new PropertyViewModel(p, _systemStatus.EdgeOutputs)));
		}

		// Raised before the EdgeInputs and EdgeOutputs notifications, after both lists are
		// rebuilt.
		EdgesUpdated?.Invoke();

		this.RaisePropertyChanged(nameof(EdgeInputs));
		this.RaisePropertyChanged(nameof(EdgeOutputs));
	}

	public void ResetStatus()
	{
		// Asks for a reset by setting a flag through ApplyChanges.
		Program.EchoClient.ApplyChanges(() => _systemData.ResetStatistics = true);
	}

	/// <summary>
	/// Copies a text dump of the whole status. It does nothing unless a classic desktop lifetime
	/// with a main window and a clipboard exists, and the returned task is not awaited.
	/// </summary>
	public void CopyStatus()
	{
		(Application.Current.ApplicationLifetime as Avalonia.Controls.ApplicationLifetimes.IClassicDesktopStyleApplicationLifetime)?.MainWindow?.Clipboard?.SetTextAsync(_systemStatus?.MemberwiseToString(true));
	}
}
