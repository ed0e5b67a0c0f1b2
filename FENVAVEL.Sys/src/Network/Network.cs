/*
 * Configures IPv4 and IPv6 settings of network adapters, with each public call checking the
 * running OS and handing off to a Windows routine or a Linux/OSX routine. On Windows, an adapter
 * is found in one of two ways. The WMI routines enumerate Win32_NetworkAdapterConfiguration
 * instances whose Description contains the given text, ignoring case, and invoke a WMI method on
 * the first match that does not throw. The netsh routines resolve the adapter through
 * NetworkStatusMgr.GetAdapterByDescription and pass its Name into command strings run by netshCmd,
 * judging the result only from the returned output text. The WMI setters and the static-address
 * path call NetworkStatusMgr.Update after a change so its adapter data is refreshed.
 */
using System;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

using System.Management;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using FENVAVEL.Logging;

namespace FENVAVEL.Sys.Network
{
	/// <summary>
	/// Stateless apart from the logger: each public method checks the platform on every call, so no
	/// setup or call order is needed.
	/// </summary>
	public static class NetworkManagement
	{
		/// <summary>
		/// Shared by every routine below; failures are reported here and as a false or Failed
		/// result, never as an exception, except for WMI and process errors raised outside the try
		/// blocks.
		/// </summary>
		private static readonly TraceQueue Log = new TraceQueue(typeof(NetworkManagement));
		#region  common methods for Linux and Windows
		/// <summary>
		/// set network adapter to DHCP
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <returns></returns>
		public static bool SetIPv4DHCP(string adapterDesc)
		{
			// The check runs per call rather than once, so the same method is correct on either
			// platform without configuration.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setIPv4DHCPWindows(adapterDesc);
			}
			//Linux & OSX
			return setIPv4DHCPLinux(adapterDesc);
		}

		/// <summary>
		/// set all network adapters to static ip address
		/// </summary>
		/// <returns></returns>
		public static bool SetAllIPv4ToStatic()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setAllIPv4ToStaticWindows();
			}
			//Linux & OSX
			return setAllIPv4ToStaticLinux();
		}

		/// <summary>
		/// set a network adapter to static ip address
		/// </summary>
		/// <param name="desc">adapter description</param>
		/// <param name="ipv4">ipv4 address</param>
		/// <param name="subnetMask">subnetmask</param>
		/// <param name="gateway">gateway ip</param>
		/// <param name="dnsSearchOrder">"172.19.0.1,172.19.0.2"</param>
		/// <returns></returns>
		public static SetToStaticIpResult SetStaticIPv4Address(string desc, string ipv4, string subnetMask, string gateway = null, string dnsSearchOrder = null)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setStaticIPv4AddressWindows(desc, ipv4, subnetMask, gateway, dnsSearchOrder);
			}
			//Linux & OSX
			return setStaticIPv4AddressLinux(desc, ipv4, subnetMask, gateway, dnsSearchOrder);
		}

		/// <summary>
		/// set network adapter to static ip address(when not exist previous ipv4 address)
		/// </summary>
		/// <param name="adapterDesc">network adapter Desc</param>
		/// <param name="ip4">ipv4 address</param>
		/// <param name="subnetMask">subnet mask</param>
		/// <param name="gateway">gateway ip</param>
		/// <returns></returns>
		public static bool NetShSetStaticIP4Address(string adapterDesc, string ip4, string subnetMask, string gateway = null)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return netShSetStaticIP4AddressWindows(adapterDesc, ip4, subnetMask, gateway);
			}
			//Linux & OSX
			return netShSetStaticIP4AddressLinux(adapterDesc, ip4, subnetMask, gateway);
		}

		/// <summary>
		/// remove all ipv4 DNS
		/// </summary>
		/// <param name="adapterDesc">network adapter description</param>
		/// <returns></returns>
		public static bool DeleteAllDnsServer(string adapterDesc)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return deleteAllDnsServerWindows(adapterDesc);
			}
			//Linux & OSX
			return deleteAllDnsServerLinux(adapterDesc);
		}
		
		/// <summary>
		/// Set static IPv4 address DNS for the network-adapter matched desc
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <param name="DNS"></param>
		/// <returns></returns>
		public static bool SetStaticIPv4DNS(string adapterDesc, string DNS)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setStaticIPv4DNSWindows(adapterDesc, DNS);
			}
			//Linux & OSX
			return setStaticIPv4DNSLinux(adapterDesc, DNS);
		}

		/// <summary>
		/// Set ipv4 DNS to auto obtain
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <returns></returns>
		public static bool SetIPv4DNSAutoObtain(string adapterDesc)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setIPv4DNSAutoObtainWindows(adapterDesc);
			}
			//Linux & OSX
			return setIPv4DNSAutoObtainLinux(adapterDesc);
		}

		/// <summary>
		/// Set static gateway
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <param name="gateway"></param>
		/// <returns></returns>
		public static bool SetIPv4Gateway(string adapterDesc, string gateway)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setIPv4GatewayWindows(adapterDesc, gateway);
			}
			//Linux & OSX
			return setIPv4GatewayLinux(adapterDesc, gateway);
		}

		/// <summary>
		/// Set static WINS
		/// </summary>
		/// <remarks>Linux, not support</remarks>
		/// <param name="adapterDesc"></param>
		/// <param name="priWINS"></param>
		/// <param name="secWINS"></param>
		/// <returns></returns>
		public static bool SetIPv4WINS(string adapterDesc, string priWINS, string secWINS)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return setIPv4WINSWindows(adapterDesc, priWINS, secWINS);
			}
			//Linux & OSX
			Log.Warn("Setting WINS in linux is not supported");
			// WINS has no non-Windows branch, so callers on other platforms always get false plus
			// a warning.
			return false;
		}

		/// <summary>
		/// two network adapter use same ip address then return true, else return false
		/// </summary>
		/// <returns></returns>
		public static bool CheckIP4AddressDuplicated()
		{
			// The Windows routine inspects each adapter on its own and reports true when a single
			// IP-enabled adapter holds more than one IPv4 address.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return checkIP4AddressDuplicatedWindows();
			}
			//Linux & OSX
			return checkIP4AddressDuplicatedLinux();
		}

		/// <summary>
		/// Adds an IPv6 address with the given prefix length; on Windows the address must be IPv6
		/// or the call returns false before any command runs.
		/// </summary>
		public static bool AddIPv6Address(string adapterDesc, IPAddress ipv6, int prefixLenght)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return addIPv6AddressWindows(adapterDesc, ipv6, prefixLenght);
			}
			//Linux & OSX
			return addIPv6AddressLinux(adapterDesc, ipv6, prefixLenght);
		}

		/// <summary>
		/// Removes one IPv6 address from the adapter matched by desc; on Windows the adapter must
		/// already report an IPv6 address, otherwise false is returned.
		/// </summary>
		public static bool DeleteIPv6Address(string desc, IPAddress ipv6)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return deleteIPv6AddressWindows(desc, ipv6);
			}
			//Linux & OSX
			return deleteIPv6AddressLinux(desc, ipv6);
		}

		/// <summary>
		/// add ipv6 DNS
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <param name="dns"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public static bool AddIPv6DNS(string adapterDesc, IPAddress dns, int index = -1)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return addIPv6DNSWindows(adapterDesc, dns, index);
			}
			//Linux & OSX
			return addIPv6DNSLinux(adapterDesc, dns, index);
		}

		/// <summary>
		/// delete ipv6 DNS for this adapter
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <param name="dns"></param>
		/// <returns></returns>
		public static bool DeleteIPv6DNS(string adapterDesc, IPAddress dns = null)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return deleteIPv6DNSWindows(adapterDesc, dns);
			}
			//Linux & OSX
			return deleteIPv6DNSLInux(adapterDesc, dns);
		}

		/// <summary>
		/// Add ipv6 gateway for network adapter
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <param name="prefix">::/0 or 2001:: like</param>
		/// <param name="prefixLen">-1 or 1-128</param>
		/// <param name="nexthop">gateway ip</param>
		/// <returns></returns>
		public static bool AddIPv6Gateway(string adapterDesc, IPAddress nexthop, IPAddress prefix = null, int prefixLen = -1)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return addIPv6GatewayWindows(adapterDesc, nexthop, prefix, prefixLen);
			}
			//Linux & OSX
			return addIPv6GatewayLinux(adapterDesc, nexthop, prefix, prefixLen);
		}

		/// <summary>
		/// delete ipv6 gateway for network adapter
		/// </summary>
		/// <param name="adapterDesc"></param>
		/// <param name="nexthop"></param>
		/// <param name="prefix"></param>
		/// <param name="prefixLen"></param>
		/// <returns></returns>
		public static bool DeleteIPv6Gateway(string adapterDesc, IPAddress nexthop, IPAddress prefix = null, int prefixLen = -1)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return deleteIPv6GatewayWindows(adapterDesc, nexthop, prefix, prefixLen);
			}
			//Linux & OSX
			return deleteIPv6GatewayLinux(adapterDesc, nexthop, prefix, prefixLen);
		}

		/// <summary>
		/// Not support ipv6, disable any ipv6 interface
		/// </summary>
		/// <returns></returns>
		public static bool DisableAllIPv6Interfaces()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return disableAllIPv6InterfacesWindows();
			}
			//Linux & OSX
			return disableAllIPv6InterfacesLinux();
		}
		#endregion

		#region  private methods for Linux and Windows
		/// <summary>
		/// Validity means only that IPAddress.TryParse accepts the text, so a null or empty string
		/// yields false.
		/// </summary>
		private static bool isValidIPv4(string IP)
		{
			return IPAddress.TryParse(IP, out _);
		}

		private static bool isValidIPv4s(string IPs)
		{
			// An empty input splits into a single empty entry, which then fails parsing, so ""
			// returns false.
			string[] IPArray = IPs.Split(',');
			if (IPArray.Length == 0)
			{
				return false;
			}

			foreach (string ip in IPArray)
			{
				if (!isValidIPv4(ip))
				{
					return false;
				}
			}

			return true;
		}
		#endregion

		#region  private methods
		private static bool setIPv4DHCPLinux(string adapterDesc)
		{
			Log.Warn("SetIPv4DHCPLinux is not implemented.");
			return false;
		}

		private static bool setAllIPv4ToStaticLinux()
		{
			foreach (var adapter in NetworkStatusMgr.AvailableNetworkAdapters)
			{
				SetToStaticIpResult res = setStaticIPv4AddressLinux(adapter.Description, adapter.IPv4Address.ToString(), adapter.IPv4Mask.ToString(), adapter.DefaultGateway.ToString(), adapter.DNSServer.ToString());
				if (res != SetToStaticIpResult.Success)
				{
					return false;
				}
			}
			return true;
		}

		private static SetToStaticIpResult setStaticIPv4AddressLinux(string desc, string ipv4, string subnetMask, string gateway = null, string dnsSearchOrder = null)
		{
			Log.Warn("SetStaticIPv4AddressLinux is not implemented.");
			return SetToStaticIpResult.Failed;
		}

		private static bool netShSetStaticIP4AddressLinux(string adapterDesc, string ip4, string subnetMask, string gateway = null)
		{
			Log.Warn("NetShSetStaticIP4AddressLinux is not implemented.");
			return false;
		}

		private static bool deleteAllDnsServerLinux(string adapterDesc)
		{
			Log.Warn("DeleteAllDnsServerLinux is not implemented.");
			return false;
		}

		private static bool setStaticIPv4DNSLinux(string adapterDesc, string DNS)
		{
			if (DNS == null)
			{
				return false;
			}

			if (!isValidIPv4s(DNS))
			{
				return false;
			}

			Log.Warn("SetStaticIPv4DNSLinux is not implemented.");
			return false;
		}

		private static bool setIPv4DNSAutoObtainLinux(string adapterDesc)
		{
			Log.Warn("SetIPv4DNSAutoObtainLinux is not implemented.");
			return false;
		}

		private static bool setIPv4GatewayLinux(string adapterDesc, string gateway)
		{
			if (gateway == null)
			{
				return false;
			}

			if (!isValidIPv4(gateway))
			{
				return false;
			}
			Log.Warn("SetIPv4GatewayLinux is not implemented.");
			return false;
		}

		private static bool checkIP4AddressDuplicatedLinux()
		{
			throw new NotImplementedException("CheckIP4AddressDuplicatedLinux is not implemented.");
		}

		private static bool addIPv6AddressLinux(string adapterDesc, IPAddress ipv6, int prefixLenght)
		{
			if (ipv6.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}
			Log.Warn("AddIPv6AddressLinux is not implemented.");
			return false;
		}

		private static bool deleteIPv6AddressLinux(string desc, IPAddress ipv6)
		{
			Log.Warn("DeleteIPv6AddressLinux is not implemented.");
			return false;
		}

		private static bool addIPv6DNSLinux(string adapterDesc, IPAddress dns, int index = -1)
		{
			Log.Warn("AddIPv6DNSLinux is not implemented.");
			return false;
		}

		private static bool deleteIPv6DNSLInux(string adapterDesc, IPAddress dns = null)
		{
			Log.Warn("DeleteIPv6DNSLInux is not implemented.");
			return false;
		}

		private static bool addIPv6GatewayLinux(string adapterDesc, IPAddress nexthop, IPAddress prefix = null, int prefixLen = -1)
		{
			Log.Warn("AddIPv6GatewayLinux is not implemented.");
			return false;
		}

		private static bool deleteIPv6GatewayLinux(string adapterDesc, IPAddress nexthop, IPAddress prefix = null, int prefixLen = -1)
		{
			Log.Warn("DeleteIPv6GatewayLinux is not implemented.");
			return false;
		}

		private static bool disableAllIPv6InterfacesLinux()
		{
			Log.Warn("disableAllIPv6InterfacesLinux is not implemented.");
			return false;
		}
		#endregion


		#region Windows
		private static bool setIPv4DHCPWindows(string adapterDesc)
		{
			// Each call creates a new WMI class handle and re-enumerates every adapter
			// configuration.
			ManagementClass adapterConfiger = new ManagementClass("Win32_NetworkAdapterConfiguration");
			foreach (ManagementObject adapter in adapterConfiger.GetInstances())
			{
				// Matching is a case-insensitive substring test, so "intel" matches "Intel(R)
				// Ethernet Connection"; the first matching adapter whose calls succeed wins.
				if (((adapter["Description"]) as string).ToUpper().Contains(adapterDesc.ToUpper()))
				{
					try
					{
						// The parameter object is taken before EnableDHCP so the same template can
						// be filled with a null search order and sent afterwards.
						ManagementBaseObject DNSParams = adapter.GetMethodParameters("SetDNSServerSearchOrder");
						DNSParams["DNSServerSearchOrder"] = null;
						// Enables DHCP for the address first, then sends the null DNS search order
						// so statically set DNS servers are dropped and DNS is also obtained
						// automatically.
						adapter.InvokeMethod("EnableDHCP", null, null);
						adapter.InvokeMethod("SetDNSServerSearchOrder", DNSParams, null);
						Log.Info("Use DHCP and Automated obtaining DNS!");
						// Refreshes NetworkStatusMgr so later lookups by description see the DHCP
						// state.
						NetworkStatusMgr.Update();
						return true;
					}
					catch (Exception msg)
					{
						// An exception only logs; the loop continues and may try the next adapter
						// whose description also matches.
						Log.Error("Unable to Set IP : " + msg.Message);
					}
				}
			}
			// Reached when no description matched or every matching adapter threw.
			return false;
		}

		private static bool setAllIPv4ToStaticWindows()
		{
			foreach (var adapter in NetworkStatusMgr.AvailableNetworkAdapters)
			{
				// Goes back through the public dispatcher, re-applying each adapter's current
				// address, mask, gateway and DNS as static values; the loop stops at the first
				// adapter that does not return Success.
				SetToStaticIpResult res = SetStaticIPv4Address(adapter.Description, adapter.IPv4Address.ToString(), adapter.IPv4Mask.ToString(), adapter.DefaultGateway.ToString(), adapter.DNSServer.ToString());
				if (res != SetToStaticIpResult.Success)
				{
					return false;
				}
			}
			return true;
		}

		private static SetToStaticIpResult setStaticIPv4AddressWindows(string desc, string ipv4, string subnetMask, string gateway = null, string dnsSearchOrder = null)
		{
			// Null or unparsable address or mask fails before WMI is touched; gateway and DNS are
			// optional here and checked later.
			if (desc == null || ipv4 == null || subnetMask == null
				|| !isValidIPv4(ipv4) || !isValidIPv4(subnetMask))
			{
				Log.Info("All network parameters are null");
				return SetToStaticIpResult.Failed;
			}

			Log.Info("Set network adapter {0} static ip:{1}, subnet:{2}, gateway:{3} ", desc, ipv4, subnetMask, (gateway?.ToString()));

			ManagementClass adapterConfiger = new ManagementClass("Win32_NetworkAdapterConfiguration");
			// This WMI pass only confirms that some adapter matches desc; the actual change is
			// made by netsh on the adapter Name.
			foreach (ManagementObject adapter in adapterConfiger.GetInstances())
			{
				if (((adapter)["Description"] as string).ToUpper().Contains(desc.ToUpper()))
				{
					try
					{
						// Only the address, mask and gateway are sent to netsh; dnsSearchOrder
						// is applied afterwards through WMI.
						if (!NetShSetStaticIP4Address(desc, ipv4, subnetMask, gateway))
						{
							Log.Warn("Set network IP address failed.");
							return SetToStaticIpResult.Failed;
						}
						// DNS is applied only when a list is given, and a DNS failure is logged
						// without changing the result, so Success can be returned with the old DNS
						// still in place.
						if (!string.IsNullOrEmpty(dnsSearchOrder) && !setStaticIPv4DNSWindows(desc, dnsSearchOrder))
						{
							Log.Warn("Set network DNS failed.");
						}
						Log.Info("Updated to static IP address {0}, Subnet Mask {1}!", ipv4, subnetMask);

						NetworkStatusMgr.Update();
						// Success also means NetworkStatusMgr has been refreshed with the new
						// address.
						return SetToStaticIpResult.Success;
					}
					catch (Exception msg)
					{
						Log.Error("Unable to Set IP : " + msg.Message);
					}
				}
			}
			Log.Info("Not find network adapter {0} in Management", desc);
			// Returned both when no description matched and when every matching attempt threw, so
			// callers cannot tell those cases apart.
			return SetToStaticIpResult.NullNetworkAdapter;
		}

		private static bool netShSetStaticIP4AddressWindows(string adapterDesc, string ip4, string subnetMask, string gateway = null)
		{
			// The gateway may be null, but any non-null gateway must parse.
			if (!isValidIPv4(ip4) || !isValidIPv4(subnetMask) || (gateway != null && !isValidIPv4(gateway)))
			{
				return false;
			}

			// netsh addresses interfaces by connection name, so the description is first resolved
			// to an adapter whose Name is used below.
			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				string command = @"interface ipv4 set address static";
				if (gateway == null || gateway == "0.0.0.0")
				{
					command += (" name=\"" + adapter.Name + "\" addr=" + ip4 + " mask=" + subnetMask + " gateway=none");
				}
				else
				{
					command += (" name=\"" + adapter.Name + "\" addr=" + ip4 + " mask=" + subnetMask + " gateway=" + gateway);
				}

				string output = netshCmd(command);
				// netsh prints nothing but blank lines on success here; non-blank output counts as
				// success only if it contains "ok" in any case.
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")) && output.IndexOf("ok", StringComparison.OrdinalIgnoreCase) < 0)
				{
					Log.Info($"Adapter {adapterDesc} failed to set ipv4 gateway none: {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool deleteAllDnsServerWindows(string adapterDesc)
		{
			// Returns false when no adapter matches the description, without running netsh.
			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				// addr=all removes every IPv4 DNS server entry on the named interface; the same
				// blank-or-"ok" test then decides the result.
				string output = netshCmd("interface ipv4 delete dns " + " name=\"" + adapter.Name + "\" addr=all");
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")) && output.IndexOf("ok", StringComparison.OrdinalIgnoreCase) < 0)
				{
					Log.Info($"Adapter {adapterDesc} failed to set ipv4 gateway none: {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool setStaticIPv4DNSWindows(string adapterDesc, string DNS)
		{
			if (DNS == null)
			{
				return false;
			}

			if (!isValidIPv4s(DNS))
			{
				return false;
			}

			ManagementClass adapterConfiger = new ManagementClass("Win32_NetworkAdapterConfiguration");

			foreach (ManagementObject adapter in adapterConfiger.GetInstances())
			{
				// Unlike the DHCP routine, these WMI setters also require IPEnabled, so a matching
				// adapter without IP bound is skipped.
				if (((adapter)["Description"] as string).ToUpper().Contains(adapterDesc.ToUpper())
					&& (bool)(adapter)["IPEnabled"])
				{
					try
					{
						ManagementBaseObject DNSParams = adapter.GetMethodParameters("SetDNSServerSearchOrder");
						DNSParams["DNSServerSearchOrder"] = DNS.Split(',');
						// The result counts as success when this call raises no exception; the
						// value returned by the WMI method is not read.
						adapter.InvokeMethod("SetDNSServerSearchOrder", DNSParams, null);
						Log.Info("Updated DNS!");
						NetworkStatusMgr.Update();
						return true;
					}
					catch (Exception msg)
					{
						Log.Error("Unable to Set IP : " + msg.Message);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Clears the static DNS list on the first enabled matching adapter so DNS servers come
		/// from DHCP again; the IPv4 address settings are untouched.
		/// </summary>
		private static bool setIPv4DNSAutoObtainWindows(string adapterDesc)
		{
			ManagementClass adapterConfiger = new ManagementClass("Win32_NetworkAdapterConfiguration");

			foreach (ManagementObject adapter in adapterConfiger.GetInstances())
			{
				if (((adapter)["Description"] as string).ToUpper().Contains(adapterDesc.ToUpper())
					&& (bool)(adapter)["IPEnabled"])
				{
					try
					{
						ManagementBaseObject DNSParams = adapter.GetMethodParameters("SetDNSServerSearchOrder");
						// If no parameter object is returned, nothing is sent and the loop moves
						// on to the next match.
						if (DNSParams != null)
						{
							DNSParams["DNSServerSearchOrder"] = null;
							adapter.InvokeMethod("SetDNSServerSearchOrder", DNSParams, null);
							Log.Info("Updated DNS as obtain automatically!");
							NetworkStatusMgr.Update();
							return true;
						}
					}
					catch (Exception msg)
					{
						Log.Error("Unable to Set IP : " + msg.Message);
					}
				}
			}
			return false;
		}

		private static bool setIPv4GatewayWindows(string adapterDesc, string gateway)
		{
			if (gateway == null)
			{
				return false;
			}

			if (!isValidIPv4(gateway))
			{
				return false;
			}

			// Accepts exactly one gateway; validation above rejects null and text that
			// IPAddress.TryParse cannot read.
			ManagementClass adapterConfiger = new ManagementClass("Win32_NetworkAdapterConfiguration");

			foreach (ManagementObject adapter in adapterConfiger.GetInstances())
			{
				if (((adapter)["Description"] as string).ToUpper().Contains(adapterDesc.ToUpper())
					&& (bool)(adapter)["IPEnabled"])
				{
					try
					{
						ManagementBaseObject setGateway = adapter.GetMethodParameters("SetGateways");
						// The arrays are parallel: one gateway and one metric, so the call
						// replaces any existing gateway list with this single entry at cost 1.
						setGateway["DefaultIPGateway"] = new string[] { gateway };
						setGateway["GatewayCostMetric"] = new int[] { 1 };
						adapter.InvokeMethod("SetGateways", setGateway, null);
						Log.Info("Updated gateway!");
						NetworkStatusMgr.Update();
						return true;
					}
					catch (Exception msg)
					{
						Log.Error("Unable to Set IP : " + msg.Message);
					}
				}
			}
			return false;
		}

		private static bool setIPv4WINSWindows(string adapterDesc, string priWINS, string secWINS)
		{
			// The WINS strings are passed to WMI without validation, so a bad value shows up only
			// as an exception caught below.
			ManagementClass adapterConfiger = new ManagementClass("Win32_NetworkAdapterConfiguration");

			foreach (ManagementObject adapter in adapterConfiger.GetInstances())
			{
				if (((adapter)["Description"] as string).ToUpper().Contains(adapterDesc.ToUpper())
					&& (bool)(adapter)["IPEnabled"])
				{
					try
					{
						ManagementBaseObject setWINS = adapter.GetMethodParameters("SetWINSServer");
						setWINS.SetPropertyValue("WINSPrimaryServer", priWINS);
						setWINS.SetPropertyValue("WINSSecondaryServer", secWINS);
						adapter.InvokeMethod("SetWINSServer", setWINS, null);
						Log.Info("Updated DNS!");
						NetworkStatusMgr.Update();
						return true;
					}
					catch (Exception msg)
					{
						Log.Error("Unable to Set IP : " + msg.Message);
					}
				}
			}
			return false;
		}

		private static bool checkIP4AddressDuplicatedWindows()
		{
			// Both the class and the instance collection are disposed when the scan ends or
			// returns early.
			using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
			{
				using (ManagementObjectCollection moc = mc.GetInstances())
				{
					foreach (ManagementObject mo in moc)
					{
						if ((bool)mo["ipEnabled"])
						{
							// The WMI IPAddress array mixes IPv4 and IPv6 entries, so each entry
							// is parsed and only InterNetwork ones are counted.
							var labelIP = (string[])mo["IPAddress"];
							int ipv4AddrCount = 0;
							foreach (string ip in labelIP)
							{
								Log.Trace("Checked network ip address: {0}", ip);
								if (IPAddress.TryParse(ip, out var ipAddr) && ipAddr.AddressFamily == AddressFamily.InterNetwork)
								{
									ipv4AddrCount++;
								}
							}
							if (ipv4AddrCount > 1)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		private static bool addIPv6AddressWindows(string adapterDesc, IPAddress ipv6, int prefixLenght)
		{
			if (ipv6.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}

			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				// Example: Name "Ethernet", 2001:db8::5 and prefix 64 give: interface ipv6 add
				// address "Ethernet" 2001:db8::5/64.
				string output = netshCmd(@"interface ipv6 add address """ + adapter.Name + @""" " + ipv6.ToString() + "/" + prefixLenght);
				// Adding an address that already exists is treated as success, so the call can be
				// repeated safely; any other non-blank output fails.
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")) && !output.Contains("This object already exists"))
				{
					Log.Info($"Adapter {adapterDesc} failed to add ipv6 address ({ipv6.ToString()}) : {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool deleteIPv6AddressWindows(string desc, IPAddress ipv6)
		{
			if (ipv6.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}

			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(desc);
			// Deletion also requires the cached adapter to report an IPv6 address; with none,
			// false is returned without running netsh.
			if (adapter != null && adapter.IPv6Address != null)
			{
				string output = netshCmd(@"interface ipv6 delete address """ + adapter.Name + @""" " + ipv6.ToString());
				// Here any non-blank output counts as failure, with no "ok" exception as in the
				// IPv4 routines.
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")))
				{
					Log.Info($" adapter {desc} failed to delete ipv6 address ({ipv6.ToString()}) : {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool addIPv6DNSWindows(string adapterDesc, IPAddress dns, int index = -1)
		{
			if (dns.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}

			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				string cmd;
				// The default of -1 leaves out the index argument so netsh picks the position; any
				// other value is passed as index=N.
				if (index == -1)
				{
					cmd = $"interface ipv6 add dnsserver \"{adapter.Name}\" {dns.ToString()}";
				}
				else
				{
					cmd = $"interface ipv6 add dnsserver \"{adapter.Name}\" {dns.ToString()} index={index.ToString()}";
				}
				string output = netshCmd(cmd);
				// As with addresses, a server that is already present counts as success.
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")) && !output.Contains("This object already exists"))
				{
					Log.Info($"Adapter {adapterDesc} failed to add ipv6 DNS ({dns.ToString()}) : {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool deleteIPv6DNSWindows(string adapterDesc, IPAddress dns = null)
		{
			// A null dns means delete all IPv6 DNS servers, so only a non-null value must be IPv6.
			if (dns != null && dns.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}

			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				string cmd;
				if (dns == null)
				{
					cmd = $"interface ipv6 delete dnsserver \"{adapter.Name}\" all";
				}
				else
				{
					cmd = $"interface ipv6 delete dnsserver \"{adapter.Name}\" address={dns.ToString()}";
				}
				string output = netshCmd(cmd);
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")))
				{
					if (dns == null)
					{
						Log.Info($"Adapter {adapterDesc} deleted all ipv6 DNS servers : {output}");
						// When deleting all servers, netsh reporting that none are configured
						// means there was nothing to remove, which is treated as success.
						if (output.Contains("There are no Domain Name Servers (DNS) configured on this computer"))
						{
							return true;
						}
					}
					else
					{
						Log.Info($"Adapter {adapterDesc} failed to delete ipv6 DNS servers ({dns.ToString()}) : {output}");
					}
					// Any other non-blank output, and any output at all when deleting a single
					// address, gives false.
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool addIPv6GatewayWindows(string adapterDesc, IPAddress nexthop, IPAddress prefix = null, int prefixLen = -1)
		{
			if (nexthop.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}

			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				string cmd = "interface ipv6 add route ";
				// A null prefix selects the default route ::/0, and prefixLen is then ignored;
				// with a prefix, the length is appended after a slash.
				if (prefix == null)
				{
					cmd += "::/0";
				}
				else
				{
					cmd += prefix.ToString() + "/" + prefixLen.ToString();
				}
				cmd += @" """ + adapter.Name + @""" ";
				// Example: nexthop fe80::1 on "Ethernet" with no prefix gives: interface ipv6 add
				// route ::/0 "Ethernet"  nexthop=fe80::1.
				cmd = cmd + " nexthop=" + nexthop.ToString();
				string output = netshCmd(cmd);
				// Success means blank output or output containing "ok" in any case.
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")) && output.IndexOf("ok", StringComparison.OrdinalIgnoreCase) < 0)
				{
					Log.Info($"Adapter {adapterDesc} failed to add ipv6 gateway ({nexthop.ToString()}) : {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool deleteIPv6GatewayWindows(string adapterDesc, IPAddress nexthop, IPAddress prefix = null, int prefixLen = -1)
		{
			if (nexthop.AddressFamily != AddressFamily.InterNetworkV6)
			{
				return false;
			}

			NetworkAdapter adapter = NetworkStatusMgr.GetAdapterByDescription(adapterDesc);
			if (adapter != null)
			{
				// Builds the same route text as the add routine, so a route added with given
				// prefix arguments is removed with the same ones.
				string cmd = "interface ipv6 delete route ";
				if (prefix == null)
				{
					cmd += "::/0";
				}
				else
				{
					cmd += prefix.ToString() + "/" + prefixLen.ToString();
				}
				cmd += @" """ + adapter.Name + @""" ";
				cmd = cmd + " nexthop=" + nexthop.ToString();
				string output = netshCmd(cmd);
				if (!string.IsNullOrWhiteSpace(output.Replace(Environment.NewLine, "")) && output.IndexOf("ok", StringComparison.OrdinalIgnoreCase) < 0)
				{
					Log.Info($"Adapter {adapterDesc} failed to delete ipv6 gateway ({nexthop.ToString()}) : {output}");
					return false;
				}
				return true;
			}
			return false;
		}

		private static bool disableAllIPv6InterfacesWindows()
		{
			// Only the Teredo interface state is changed, and the netsh output is discarded, so
			// this routine returns true whatever netsh reports.
			netshCmd("interface teredo set state disabled");
			return true;
		}

		private static string netshCmd(string command)
		{
			// The window is hidden and standard output is redirected so the caller can inspect
			// netsh's reply text; standard error is not redirected and is absent from the returned
			// string.
			var proc1 = new ProcessStartInfo
			{
				FileName = @"netsh.exe",
				Arguments = command,
				UseShellExecute = false,
				RedirectStandardOutput = true,
				CreateNoWindow = true,
				Verb = "runas"
			};
			var p = new System.Diagnostics.Process() { StartInfo = proc1 };
			p.Start();
			// ReadToEnd blocks until netsh closes its output, which serves as the wait for the
			// command to finish.
			return p.StandardOutput.ReadToEnd().ToString();
		}
		#endregion
	}

	/// <summary>
	/// Immutable payload for adapter status events: every value is fixed by the constructor and
	/// exposed through read-only properties.
	/// </summary>
	public class NetworkStatusChangedArgs : EventArgs
	{
		private string _description;
		private bool _isAvailable;
		private bool _ipAddressChanged;
		private IPAddress _ipAddress;

		/// <summary>
		/// ipAddress defaults to null, so the IPAddress property is null whenever no address is
		/// supplied.
		/// </summary>
		public NetworkStatusChangedArgs(bool isAvailable, bool ipChanged, string desc, IPAddress ipAddress = null)
		{
			_isAvailable = isAvailable;
			_ipAddressChanged = ipChanged;
			_description = desc;
			_ipAddress = ipAddress;
		}

		public string Description
		{
			get { return _description; }
		}

		public bool IPAddressChanged
		{
			get { return _ipAddressChanged; }
		}

		public bool IsAvailable
		{
			get { return _isAvailable; }
		}


		public IPAddress IPAddress
		{
			get { return _ipAddress; }
		}
	}
}
