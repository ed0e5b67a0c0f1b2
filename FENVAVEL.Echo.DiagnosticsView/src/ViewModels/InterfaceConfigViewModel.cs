/*
 * Holds the editable address and DNS settings of one network interface, together with a snapshot
 * of them, so callers can validate input and detect edits. Reset copies the current values into
 * the *Orig fields, and IsChanged compares the live values against that snapshot.
 */
using FENVAVEL.Echo.ViewModels;

using ReactiveUI;

using System.Text.RegularExpressions;

namespace FENVAVEL.Echo.DiagnosticsView.ViewModels;

internal class InterfaceConfigViewModel : ViewModelBase
{
	private static readonly Regex _regex = new Regex(@"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");

	private string _name;

	private bool _dhcpOrig;
	private bool _dhcp;
	private string _ipAddressOrig;
	private string _ipAddress;
	private string _subnetMaskOrig;
	private string _subnetMask;
	private string _gatewayOrig;
	private string _gateway;

	private bool _automaticDNSOrig;
	private bool _automaticDNS;
	private string _dns1Orig;
	private string _dns1;
	private string _dns2Orig;
	private string _dns2;

	public bool IsValid =>
		(DHCP || (IpAddress != null && _regex.IsMatch(IpAddress) && SubnetMask != null && _regex.IsMatch(SubnetMask) && Gateway != null && _regex.IsMatch(Gateway)))
		&&
		(AutomaticDNS || (DNS_1 != null && _regex.IsMatch(DNS_1) &&
		 (string.IsNullOrEmpty(DNS_2) || _regex.IsMatch(DNS_2))));

	public string Name { get => _name; set => this.RaiseAndSetIfChanged(ref _name, value); }

	public bool DHCP { get => _dhcp; set => this.RaiseAndSetIfChanged(ref _dhcp, value); }
	/// <summary>
	/// Unlike DHCP, the string setters raise PropertyChanged on every assignment, even when the
	/// value is the same.
	/// </summary>
	public string IpAddress { get => _ipAddress; set { _ipAddress = value; this.RaisePropertyChanged(nameof(IpAddress)); } }
	public string SubnetMask { get => _subnetMask; set { _subnetMask = value; this.RaisePropertyChanged(nameof(SubnetMask)); } }
	public string Gateway { get => _gateway; set { _gateway = value; this.RaisePropertyChanged(nameof(Gateway)); } }

	public bool AutomaticDNS { get => _automaticDNS; set => this.RaiseAndSetIfChanged(ref _automaticDNS, value); }
	public string DNS_1 { get => _dns1; set { _dns1 = value; this.RaisePropertyChanged(nameof(DNS_1)); } }
	public string DNS_2 { get => _dns2; set { _dns2 = value; this.RaisePropertyChanged(nameof(DNS_2)); } }

	/// <summary>
	/// Takes a new baseline without changing any value. Name is not part of it.
	/// </summary>
	public void Reset()
	{
		_dhcpOrig = _dhcp;
		_ipAddressOrig = _ipAddress;
		_subnetMaskOrig = _subnetMask;
		_gatewayOrig = _gateway;

		_automaticDNSOrig = _automaticDNS;
		_dns1Orig = _dns1;
		_dns2Orig = _dns2;
	}

	public bool IsChanged()
	{
		if (_dhcp != _dhcpOrig)
			return true;

		if (!_dhcp)
		{
			if (_ipAddress != _ipAddressOrig || _subnetMask != _subnetMaskOrig || _gateway != _gatewayOrig)
				return true;
		}

		if (_automaticDNS != _automaticDNSOrig)
			return true;

		if (!_automaticDNS)
		{
			if (_dns1 != _dns1Orig || _dns2 != _dns2Orig)
				return true;
		}

		return false;
	}
}
