using System;
using System.Collections.Generic;
using System.Linq;
using Vim25Api = global::VimApi;
using ValteMex.Common.Collections;
using ValteMex.VIM.Common;
using ValteMex.VIM.Common.EvteToAPI;
using ValteMex.VIM.Contract;
using ValteMex.VIM.EvteTo.Util;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using ValteMex.VIM.EvteTo.Util.EvteToService;
using ValteMex.Logging;

namespace ValteMex.VIM.EvteTo.Jobs.EvteToService
{
  /// <summary>
  /// Class for reading and parsing of EvteTo entities.
  /// </summary>
  public static class EvteToEntityReader
  {
    private static readonly Log log = new Log();

    /// <summary>
    /// Reads all ESX Hosts from target.
    /// </summary>
    /// <param name="url">Url of vCenter server or ESX host</param>
    /// <param name="timeout">Connection timeout</param>
    /// <param name="userName">Connection user name</param>
    /// <param name="password">Connection password</param>
    /// <returns>List of VellaTroHostSystem</returns>
    public static List<VellaTroHostSystem> ReadEsxHosts(string url, int timeout, string userName, string password)
    {
      log.DebugFormat("Starting read ESX hosts from {0}", url);
      // Opens a new connection for each call, with the credentials passed to Connect.
      var connection = new EvteToVim25Connection("ServiceInstance");
      try
      {
        connection.Connect(timeout, url, userName, password);

        var poller = new EvtetoVim25Poller(url);
        var properties = EvteToJobPropertyDescription.CreateForHosts(EvtetoApiVersion.EvteToVim25);
        var provider = poller.ReadProperties(connection, properties);

        // A null return means the property read failed, which is different from an empty host list.
        if (provider == null)
        {
          log.ErrorFormat("Cannot get provider for EvteTo objects.");
          return null;
        }

        var esxInfo = new EvteToLoadEntityInfo<VellaTroHostSystem>("HostSystem", provider);

        List<VellaTroHostSystem> hosts = esxInfo.GetEntities();
        log.DebugFormat("Loaded {0} of ESX hosts.", hosts.Count);
        return hosts;
      }
      catch (EvtetoLoginFailedException)
      {
        log.ErrorFormat("Reading ESX hosts from {0} failed", url);
        return null;
      }
      finally
      {
        ReleaseConnection(connection);
      }
    }

    private static void ReleaseConnection(EvteToConnection connection)
    {
      // A logout failure is only logged, so it does not replace the read hosts or the original exception.
      try
      {
        connection.Disconnect();
      }
      catch (Exception ex)
      {
        log.Warn("Unable to disconnect EvteTo connection", ex);
      }
    }

    /// <summary>
    /// Gets all IP addresses for Esx host.
    /// </summary>
    /// <param name="host">Esx host</param>
    /// <returns>List of ip addresses</returns>
    public static List<string> GetAddressesForEsxHost(VellaTroHostSystem host)
    {
      // The returned list is built solely from the two helper calls below.
      var addresses = new List<string>();

      var virtualNics = host.Vnic ?? new Vim25Api.HostVirtualNic[0];
      var consoleVirtualNics = host.ConsoleVnic ?? new Vim25Api.HostVirtualNic[0];
      var all = virtualNics.Concat(consoleVirtualNics);
      foreach (var nic in all)
      {
        var currentAddress = EvteToJobResults.GetIpAddressesFromEsxVnic(nic).Select(item => item.IPAddressAsString);
        addresses.AddRange(currentAddress);
      }

      var consoleAdresses = GetConsoleAddressesForEsxHost(host);
      var vnicAddresses = GetVnicAddressesForEsxHost(host);

      return consoleAdresses.Concat(vnicAddresses).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>
    /// Gets all IP addresses for Esx host console IPs.
    /// </summary>
    /// <param name="host">Esx host</param>
    /// <returns>List of ip addresses</returns>
    public static List<string> GetConsoleAddressesForEsxHost(VellaTroHostSystem host)
    {
      var addresses = new List<string>();
      // Returns an empty list when the host has no console NICs.
      var consoleVirtualNics = host.ConsoleVnic;
      if (consoleVirtualNics == null)
        return addresses;

      foreach (var nic in consoleVirtualNics)
      {
        var currentAddress = EvteToJobResults.GetIpAddressesFromEsxVnic(nic).Select(item => item.IPAddressAsString);
        addresses.AddRange(currentAddress);
      }

      return addresses.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>
    /// Gets all IP addresses for Esx host vnic IPs.
    /// </summary>
    /// <param name="host">Esx host</param>
    /// <returns>List of ip addresses</returns>
    public static List<string> GetVnicAddressesForEsxHost(VellaTroHostSystem host)
    {
      var addresses = new List<string>();
      // Returns an empty list when the host has no vnics.
      if (host.Vnic == null)
        return addresses;

      var virtualNics = host.Vnic;
      foreach (var nic in virtualNics)
      {
        var currentAddress = EvteToJobResults.GetIpAddressesFromEsxVnic(nic).Select(item => item.IPAddressAsString);
        addresses.AddRange(currentAddress);
      }

      return addresses.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>
    /// Gets all IP addresses for Esx guest.
    /// </summary>
    /// <param name="guest">Esx guest</param>
    /// <returns>List of ip addresses</returns>
    public static List<string> GetAddressesForGuest(VellaTroVirtualMachine guest)
    {
      var addresses = new List<string>();
      addresses.Add(guest.IPAddress);

      var virtualNics = guest.NetworkInfo;
      if (virtualNics != null)
        foreach (var nic in virtualNics)
        {
          var currentAddress = EvteToJobResults.GetIpAddressesFromGuestVnic(nic).Select(item => item.IPAddressAsString);
          addresses.AddRange(currentAddress);
        }

      // Duplicates are removed ignoring case, keeping the first occurrence. Example: {"a","A","b"}
      // gives {"a","b"}.
      return addresses.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>
    /// Reads all ESX Hosts and Virtual Machines from target.
    /// </summary>
    /// <param name="url">Url of vCenter server or ESX host</param>
    /// <param name="timeout">Connection timeout</param>
    /// <param name="userName">Connection user name</param>
    /// <param name="password">Connection password</param>
    /// <returns>List of VellaTroHostSystem and List of VellaTroVirtualMachines</returns>
    public static SWTuple<List<VellaTroHostSystem>, List<VellaTroVirtualMachine>> ReadEsxHostsAndVirtualMachines(string url, int timeout, string userName, string password)
    {
      log.DebugFormat("Starting read ESX hosts and virtual machines from {0}", url);
      var connection = new EvteToVim25Connection("ServiceInstance");
      try
      {
        connection.Connect(timeout, url, userName, password);

        var poller = new EvtetoVim25Poller(url);
        var properties = EvteToJobPropertyDescription.CreateForHostsAndMachines(EvtetoApiVersion.EvteToVim25);
        var provider = poller.ReadProperties(connection, properties);

        if (provider == null)
        {
          log.ErrorFormat("Cannot get provider for EvteTo objects.");
          return null;
        }

        var esxInfo = new EvteToLoadEntityInfo<VellaTroHostSystem>("HostSystem", provider);

        List<VellaTroHostSystem> hosts = esxInfo.GetEntities();
        log.DebugFormat("Loaded {0} of ESX hosts.", hosts.Count);

        var vmInfo = new EvteToLoadEntityInfo<VellaTroVirtualMachine>("VirtualMachine", provider);

        List<VellaTroVirtualMachine> virtualMachines = vmInfo.GetEntities();
        log.DebugFormat("Loaded {0} of virtual machines.", virtualMachines.Count);

        return SWTuple.Create(hosts, virtualMachines);
      }
      catch (EvtetoLoginFailedException)
      {
        log.ErrorFormat("Reading ESX hosts and virtual machines from {0} failed", url);
        return null;
      }
      finally
      {
        ReleaseConnection(connection);
      }
    }
  }
}
