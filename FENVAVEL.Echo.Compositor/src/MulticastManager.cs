/*
 * Keeps one UDP socket bound to each connected 100 Gbps interface, and on every such socket joins
 * each multicast group used by the system data's edge outputs (video and audio) and thumbnail
 * subscriptions. Startup applies the current interface list and then follows change events.
 * UpdateSubscriptions leaves groups that nothing uses any more and joins new ones. _sockets and
 * _subscribedAddresses are shared state guarded by _lock. When a new socket appears, the groups
 * already recorded are joined again so that the new socket gets them too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Compositor
{
  internal class MulticastManager
  {    
    static TraceQueue Log = new TraceQueue("MulticastManager");

    /// <summary>
    /// Group addresses held as uints, where zero means no group; each appears at most once.
    /// </summary>
    List<uint> _subscribedAddresses = new List<uint>();
    List<Socket> _sockets = new List<Socket>();
    object _lock = new object();

    public MulticastManager()
    {
    }

    public void Startup()
    {
      // Applies the interfaces present now; the event subscription then handles later changes.
      NetworkInterfacesChanged(NetworkUtils.NetworkInterfaces);
      NetworkUtils.NetworkInterfacesChanged += NetworkInterfacesChanged;
    }

    public void Close()
    {
      NetworkUtils.NetworkInterfacesChanged -= NetworkInterfacesChanged;
      _sockets.ForEach(s => s.Close());
      _sockets.Clear();
    }

    private void NetworkInterfacesChanged(IEnumerable<InterfaceInfo> interfaces)
    {
      bool anyNew = false;
      // Only 100 Gbps interfaces count; a socket whose local address drops out of this list is
      // closed below.
      var srcInterfaces = interfaces.Where(i => i.NetSpeed == NetSpeed.Gbps100).ToList();
      lock (_lock)
      {
        foreach (var ni in srcInterfaces)
        {
          // A socket is made only for a connected interface with a non-empty address that no
          // socket already uses, so a repeated interface entry yields one socket; port 0 lets the
          // system choose the port.
          if (ni.IsConnected && !ni.IPAddress.IsEmpty() && !_sockets.Any(s =>
           ((IPEndPoint)s.LocalEndPoint).Address.Equals(ni.IPAddress)))
          {
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(ni.IPAddress, 0));
            _sockets.Add(socket);
            anyNew = true;
            Log.Debug($"Media Multicast subscriptions will take place on 100G interface {ni.IPAddress}");
          }
        }        

        // ToArray iterates a copy so sockets can be removed from the live list inside the loop.
        foreach (var socket in _sockets.ToArray())
        {
          if (!srcInterfaces.Any(i => ((IPEndPoint)socket.LocalEndPoint).Address.Equals(i.IPAddress)))
          {
            socket.Close();
            _sockets.Remove(socket);
          }
        }
      }
      if (anyNew)
      {
        lock (_lock)
        {
          // Swapping in an empty list stops JoinGroupIfNotAlreadyJoined from skipping the recorded
          // groups, so every socket, old and new, is asked to join each one again; the nested lock
          // is reentrant on the same thread.
          var old = _subscribedAddresses;
          _subscribedAddresses = new List<uint>();
          foreach (var a in old)
          {
            JoinGroupIfNotAlreadyJoined(a);
          }
        }
      }
    }

    public void UpdateSubscriptions(SystemData systemData)
    {
      lock (_lock)
      {
        // Leaving runs before joining, and a group still in use is neither left nor joined twice.
        LeaveGroupsNoLongerInUse(systemData);
        JoinGroupsNewlyInUse(systemData);
      }
    }

    private void LeaveGroupsNoLongerInUse(SystemData systemData)
    {
      List<uint> removeAddrs = new List<uint>();
      foreach (var addr in _subscribedAddresses)
      {
        if (LeaveGroupIfNoLongerUsed(addr, systemData))
          removeAddrs.Add(addr);
      }
      // Remove these after the loop
      foreach (var addr in removeAddrs)
      {
        _subscribedAddresses.Remove(addr);
      }
    }

    // Returns true when we leave this group
    private bool LeaveGroupIfNoLongerUsed(uint groupAddressAsInt, SystemData systemData)
    {
      // 0.0.0.0 as a multicast address means there is no multicast address
      // See Extensions.ToIPAddress() for why
      if (groupAddressAsInt.Equals(0))
      {
        return false;
      }

      // A group is kept if any edge output's video or audio address, or any thumbnail
      // subscription, still matches it.
      foreach (var edgeOut in systemData.EdgeOutputs)
      {
        // Look for when we want to leave the group
        uint multiAddr = edgeOut.VMulticastIp;
        if (multiAddr.Equals(groupAddressAsInt))
        {
          return false;
        }
        multiAddr = edgeOut.AMulticastIp;
        if (multiAddr.Equals(groupAddressAsInt))
        {
          return false;
        }
      }

      foreach (var sub in systemData.ThumbnailSubscriptions)
      {
        var multiAddr = sub.MulticastIp;
        if (multiAddr.Equals(groupAddressAsInt))
        {
          return false;
        }
      }

      // We don't need this group anymore
      LeaveGroup(groupAddressAsInt);
      return true;
    }

    private void LeaveGroup(uint ipAddressUInt)
    {
      var ipAddress = ipAddressUInt.ToIPAddress();
      Log.Debug($"Leaving multicast group {ipAddress}");
      lock (_lock)
      {
        foreach (var socket in _sockets)
        {
          try
          {
            var localIp = ((IPEndPoint)socket.LocalEndPoint).Address;
            var mcastOption = new MulticastOption(ipAddress, localIp);
            // Failures are swallowed so that one socket which cannot drop the group does not stop
            // the others.
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DropMembership, mcastOption);
          }
          catch
          {

          }
        }
      }
    }

    private void JoinGroupsNewlyInUse(SystemData systemData)
    {
      foreach (var edgeOut in systemData.EdgeOutputs)
      {
        JoinGroupIfNotAlreadyJoined(edgeOut.VMulticastIp);
        JoinGroupIfNotAlreadyJoined(edgeOut.AMulticastIp);
      }
      foreach (var sub in systemData.ThumbnailSubscriptions)
      {
        JoinGroupIfNotAlreadyJoined(sub.MulticastIp);
      }
    }

    private void JoinGroupIfNotAlreadyJoined(uint groupAddressAsInt)
    {
      // 0.0.0.0 as a multicast address means there is no multicast address
      // See Extensions.ToIPAddress() for why
      if (groupAddressAsInt.Equals(0) || _subscribedAddresses.Contains(groupAddressAsInt))
      {
        return; // Nothing to do, we're already subscribed
      }

      var ipAddress = groupAddressAsInt.ToIPAddress();
      Log.Debug($"Joining multicast group {ipAddress}");
      lock (_lock)
      {
        foreach (var socket in _sockets)
        {
          var localIp = ((IPEndPoint)socket.LocalEndPoint).Address;
          try
          {
            var mcastOpt = new MulticastOption(ipAddress, localIp);
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mcastOpt);
          }
          catch (Exception ex)
          {
            Log.Warn($"{ex.GetType().Name} '{ex.Message}' while trying to join multicast group {ipAddress} on local interface {localIp}");
          }
        }
      }
      // Recorded even if some sockets failed to join; those sockets only try again when a new
      // socket triggers the rejoin.
      _subscribedAddresses.Add(groupAddressAsInt);
    }
  }
}
