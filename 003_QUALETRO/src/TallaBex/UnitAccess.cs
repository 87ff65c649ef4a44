using System;
using System.Collections.Generic;

namespace TallaBex
{
  /// <summary>
  /// The process-wide access to the units: one monitor, started on first use on the addresses of
  /// MonitoredAddresses, and the controller of QUALETRO units signed in as the current user.
  /// </summary>
  public sealed class UnitAccess
  {
    /// <summary>
    /// The environment variable MonitoredAddresses is read from.
    /// </summary>
    public const string MonitoredAddressesVariable = "TALLABEX_MONITORED_ADDRESSES";

    private static string monitoredAddresses = Environment.GetEnvironmentVariable(MonitoredAddressesVariable) ?? "http://127.0.0.1";

    private static readonly Lazy<UnitAccess> instance = new Lazy<UnitAccess>(() => new UnitAccess(MonitoredAddresses));

    private UnitAccess(string monitoredAddresses)
    {
      Monitor = new UnitsMonitor();
      SV2Controller = new SV2Controller(Monitor);
      Monitor.Start(ParseAddresses(monitoredAddresses));
    }

    /// <summary>
    /// The addresses to monitor, separated by commas: each one a unit's web address
    /// ("http://127.0.0.1:8088") or an IPv4 range whose hosts are tried on port 80
    /// ("192.168.1.1-192.168.1.254/24"). Set once the monitor is started, its next scans are of
    /// the new addresses. By default it comes from the TALLABEX_MONITORED_ADDRESSES environment
    /// variable, else it is this machine.
    /// </summary>
    public static string MonitoredAddresses
    {
      get => monitoredAddresses;
      set
      {
        monitoredAddresses = value;
        if (instance.IsValueCreated)
        {
          instance.Value.Monitor.ChangeAddresses(ParseAddresses(value));
        }
      }
    }

    public static UnitAccess Instance => instance.Value;

    public UnitsMonitor Monitor { get; private set; }

    public SV2Controller SV2Controller { get; private set; }

    /// <summary>
    /// The credentials of the signed-in user, for the controller calls that are given none.
    /// </summary>
    public Credentials SV2Credentials
    {
      get => SV2Controller.Credentials;
      set => SV2Controller.Credentials = value;
    }

    private static IEnumerable<Uri> ParseAddresses(string monitoredAddresses)
    {
      List<Uri> addresses = new List<Uri>();

      foreach (string address in monitoredAddresses.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
      {
        IPV4AddressRange range;
        if (IPV4AddressRange.TryParse(address.Trim(), out range))
        {
          addresses.AddRange(range);
        }
        else
        {
          addresses.Add(new Uri(address.Trim()));
        }
      }

      return addresses;
    }
  }
}
