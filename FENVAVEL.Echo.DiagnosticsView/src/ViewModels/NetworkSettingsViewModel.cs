/*
 * Edits the "1G-AUX" interface settings through G1_AUX and sends them to the device over the
 * client's MQTT connection. A get request goes out at construction and on each connection change.
 * The XML reply on the status topic is deserialized and pushed into G1_AUX by ResetSettings, which
 * also takes a new baseline. Edits on G1_AUX recompute IsChanged and CanApply. ApplySettings
 * writes the edits back into the same SystemSettings object, serializes it and asks the device to
 * restart services. On embedded platforms, interface change events refresh the fields that are in
 * DHCP or automatic DNS mode.
 */
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.Network;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

using ReactiveUI;

using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace FENVAVEL.Echo.DiagnosticsView.ViewModels;

internal class NetworkSettingsViewModel : ViewModelBase
{
	private EchoMqttConnection _mqttClient;
	private SystemSettings _systemSettings;
	/// <summary>
	/// Set while ResetSettings writes fields one at a time, so that each write does not publish a
	/// comparison against the old baseline.
	/// </summary>
	private bool _isUpdating;

	private static readonly TraceQueue Log = new TraceQueue("NetworkSettingsViewModel");

	private bool _canApply;
	private bool _isChanged;

	public bool CanApply { get => _canApply; set => this.RaiseAndSetIfChanged(ref _canApply, value); }
	public bool IsChanged { get => _isChanged; set => this.RaiseAndSetIfChanged(ref _isChanged, value); }

	public InterfaceConfigViewModel G1_AUX { get; } = new() { Name = "1G-AUX" };

	private XmlSerializer _xmlSerializer = new XmlSerializer();

	public NetworkSettingsViewModel()
	{
		_mqttClient = Program.EchoClient.MqttClient;
		G1_AUX.PropertyChanged += InterfaceVM_PropertyChanged;
		_mqttClient = Program.EchoClient.MqttClient;

		_mqttClient.ConnectionChanged += LoadSystemSettings;
		_mqttClient.MessageReceived += MqttClient_MessageReceived;
		_mqttClient.Subscribe(MqttTopics.SystemSettingsStatus, QosLevel.AtMostOnce);
		LoadSystemSettings();

		if (Constants.IsEmbeddedPlatform)
			NetworkUtils.NetworkInterfacesChanged += NetworkUtils_NetworkInterfacesChanged;
	}

	/// <summary>
	/// When connected, only a request is sent and the reply arrives through
	/// MqttClient_MessageReceived. When disconnected on an embedded platform, the local
	/// Program.SystemSettings is used instead.
	/// </summary>
	private void LoadSystemSettings()
	{
		if (_mqttClient.IsConnected)
		{
			try
			{
				_mqttClient.Send(MqttTopics.SystemSettingsGet, null);
			}
			catch (Exception ex)
			{
				Log.Warn(ex, "Error while requesting SystemSettings: " + ex.Message);
			}
		}
		else if (Constants.IsEmbeddedPlatform)
			_systemSettings = Program.SystemSettings;
	}

	/// <summary>
	/// Other topics are ignored. If deserialization fails, the previous _systemSettings and form
	/// values stay in place and the error is logged.
	/// </summary>
	private void MqttClient_MessageReceived(string topic, byte[] message)
	{
		if (topic != MqttTopics.SystemSettingsStatus)
			return;

		try
		{
			_systemSettings = _xmlSerializer.Deserialize<SystemSettings>(message);
			ResetSettings();
		}
		catch (Exception ex)
		{
			Log.Warn(ex, "Error while loading SystemSettings: " + ex.Message);
		}
	}

	/// <summary>
	/// Apply is allowed only when there is an edit and the input is valid.
	/// </summary>
	private void UpdateIsChanged()
	{
		IsChanged = G1_AUX.IsChanged();
		CanApply = IsChanged && G1_AUX.IsValid;
	}

	/// <summary>
	/// Only fields in automatic modes are overwritten from the live interface, so manual entries
	/// are kept. Because IsChanged ignores those fields in automatic modes, a refresh alone does
	/// not mark the form as changed.
	/// </summary>
	private void NetworkUtils_NetworkInterfacesChanged(System.Collections.Generic.IEnumerable<InterfaceInfo> interfaces)
	{
		if (G1_AUX.DHCP)
		{
			UpdateIpAddresseFromInterface(G1_AUX, interfaces.FirstOrDefault(i => i.Name == "1G-AUX"));
		}

		if (G1_AUX.AutomaticDNS)
		{
			UpdateDnsFromInterface(G1_AUX, interfaces.FirstOrDefault(i => i.Name == "1G-AUX"));
		}

		UpdateIsChanged();
	}

	private void InterfaceVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (!_isUpdating)
			UpdateIsChanged();
	}

	/// <summary>
	/// DHCP is set before the address branch so the branch sees the stored mode. Reset runs only
	/// after every field is written, so the final UpdateIsChanged compares against the fresh
	/// baseline.
	/// </summary>
	public void ResetSettings()
	{
		_isUpdating = true;

		var networkInterface = NetworkUtils.NetworkInterfaces.FirstOrDefault(i => i.Name == "1G-AUX");

		var s = _systemSettings.Interfaces["1G-AUX"];

		G1_AUX.DHCP = s.DHCP;

		if (G1_AUX.DHCP)
		{
			UpdateIpAddresseFromInterface(G1_AUX, networkInterface);
		}
		else
		{
			G1_AUX.IpAddress = s.IPAddress?.ToString();
			G1_AUX.SubnetMask = s.Netmask?.ToString();
			G1_AUX.Gateway = s.Gateway?.ToString();
		}

		G1_AUX.DNS_1 = s.DNS_1?.ToString();
		G1_AUX.DNS_2 = s.DNS_2?.ToString();

		// Automatic DNS is inferred from the stored data: a null DNS_1 yields a null string, so
		// AutomaticDNS becomes true.
		G1_AUX.AutomaticDNS = string.IsNullOrEmpty(G1_AUX.DNS_1);

		if (G1_AUX.AutomaticDNS)
		{
			UpdateDnsFromInterface(G1_AUX, networkInterface);
		}

		G1_AUX.Reset();

		UpdateIsChanged();

		_isUpdating = false;
	}

	/// <summary>
	/// Under DHCP the stored static fields are left unchanged. Text that does not parse is stored
	/// as null.
	/// </summary>
	public async void ApplySettings()
	{
		if (_systemSettings == null)
			return;

		var s = _systemSettings.Interfaces["1G-AUX"];

		s.DHCP = G1_AUX.DHCP;
		if (!G1_AUX.DHCP)
		{
			s.IPAddress = IPAddress.TryParse(G1_AUX.IpAddress, out var ipAddress) ? ipAddress : null;
			s.Netmask = IPAddress.TryParse(G1_AUX.SubnetMask, out ipAddress) ? ipAddress : null;
			s.Gateway = IPAddress.TryParse(G1_AUX.Gateway, out ipAddress) ? ipAddress : null;
		}

		// With automatic DNS, both entries are stored as null. On reload this makes ResetSettings
		// choose automatic DNS again.
		s.DNS_1 = G1_AUX.AutomaticDNS == false && IPAddress.TryParse(G1_AUX.DNS_1, out var dns) ? dns : null;
		s.DNS_2 = G1_AUX.AutomaticDNS == false && IPAddress.TryParse(G1_AUX.DNS_2, out var dns2) ? dns2 : null;

		await SaveAndApply();
	}

	/// <summary>
	/// A missing interface or an empty address yields an empty string, not null, so IsValid's null
	/// checks pass and the regex then decides.
	/// </summary>
	private void UpdateIpAddresseFromInterface(InterfaceConfigViewModel vm, InterfaceInfo? netInterface)
	{
		vm.IpAddress = netInterface != null && !netInterface.IPAddress.IsEmpty() ? netInterface.IPAddress.ToString() : string.Empty;
		vm.SubnetMask = netInterface != null && !netInterface.SubnetMask.IsEmpty() ? netInterface.SubnetMask.ToString() : string.Empty;
		vm.Gateway = netInterface != null && !netInterface.Gateway.IsEmpty() ? netInterface.Gateway.ToString() : string.Empty;
	}

	private void UpdateDnsFromInterface(InterfaceConfigViewModel vm, InterfaceInfo? netInterface)
	{
		vm.DNS_1 = netInterface != null && !netInterface.DNS_1.IsEmpty() ? netInterface.DNS_1.ToString() : string.Empty;
		vm.DNS_2 = netInterface != null && !netInterface.DNS_2.IsEmpty() ? netInterface.DNS_2.ToString() : string.Empty;
	}

	private async Task SaveAndApply()
	{
		// Cleared before sending so Apply is disabled while the worker thread runs.
		IsChanged = false;
		CanApply = false;

		await Task.Run(() =>
		{
			// When not connected nothing is sent and no error is logged.
			if (_mqttClient?.IsConnected == true)
			{
				try
				{
					_mqttClient.Send(MqttTopics.SystemSettingsSet, _xmlSerializer.Serialize(_systemSettings));
					_mqttClient.Send(MqttTopics.RestartServices, null);
				}
				catch (Exception ex)
				{
					Log.Warn(ex.GetType().Name + " while applying settings: " + ex.Message);
				}
			}
		});

		// Compares G1_AUX with the baseline, which only ResetSettings renews, so IsChanged can
		// become true again until new settings are received.
		UpdateIsChanged();
	}
}
