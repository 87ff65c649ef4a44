/*
 * Backs the settings screen for two Ethernet interfaces. Each property reads and writes straight
 * through to SettingsObserver.Settings, and every setter that changes a value reruns
 * UpdateHasInvalidSettings over both interfaces together. Validation gathers each failing rule
 * into an InvalidPropertyForNetwork flag set plus one boolean, then publishes both, so one
 * interface's rules can depend on the other's mode and gateway. The pair of IPv4 modes decides
 * which address, DNS, gateway and subnet rules run, while the MTU range is checked in every mode.
 */
using QUALETRO.Types;
using CommandCenter.Services;
using TallaBex;

namespace CommandCenter.ViewModels;

public class NetworkSettingsViewModel : BaseViewModel, INetworkSettingsViewModel
{
    /// <summary>
    /// Inclusive MTU bounds, exposed through MinMTU and MaxMTU and enforced by IsValidMTU.
    /// </summary>
    private const int MinMTUValue = 576;
    private const int MaxMTUValue = 1500;
    /// <summary>
    /// Starting value of both MTU backing fields; it equals the upper bound, so it is in range.
    /// </summary>
    private const int DefaultMTU = 1500;
    /// <summary>
    /// The backing fields are only written through SetValue. The public getters read
    /// SettingsObserver.Settings instead, so validation never reads these fields.
    /// </summary>
    private IPv4Mode ethInterface1Ipv4Mode;
    private IPv4Mode ethInterface2Ipv4Mode;
    private bool hasNetworkInvalidSettings;
    /// <summary>
    /// Holds the flag set from the latest validation run; each run replaces it rather than merging
    /// into it.
    /// </summary>
    private InvalidPropertyForNetwork invalidProperties;
    private string ethInterface1Ipv4Address = string.Empty;
    private string ethInterface1Ipv4NetMask = string.Empty;
    private string ethInterface1Ipv4Gateway = string.Empty;
    private string ethInterface1DnsServers = string.Empty;
    private int ethInterface1MTU = DefaultMTU;
    private string ethInterface2Ipv4Address = string.Empty;
    private string ethInterface2Ipv4NetMask = string.Empty;
    private string ethInterface2Ipv4Gateway = string.Empty;
    private string ethInterface2DnsServers = string.Empty;
    private int ethInterface2MTU = DefaultMTU;

    /// <summary>
    /// Does not run validation, so InvalidProperties stays None and HasNetworkInvalidSettings stays
    /// false until some setter changes a value, even if the loaded settings break a rule.
    /// </summary>
    public NetworkSettingsViewModel(ISettingsObserver settingsObserver)
        : base(settingsObserver)
    {
    }

    /// <summary>
    /// IsValidMTU compares against these properties rather than the constants directly.
    /// </summary>
    public int MinMTU => MinMTUValue;

    public int MaxMTU => MaxMTUValue;

    /// <summary>
    /// Assigning a value equal to the stored one does nothing: no SetValue call and no
    /// revalidation.
    /// </summary>
    public IPv4Mode EthInterface1Ipv4Mode
    {
        get => SettingsObserver.Settings.EthernetInterface1.IPv4Mode;

        set
        {
            if (SettingsObserver.Settings.EthernetInterface1.IPv4Mode != value)
            {
                // Settings must be written before UpdateHasInvalidSettings runs, because
                // validation reads every value back through these getters from Settings; reversing
                // the order would validate the old value.
                SettingsObserver.Settings.EthernetInterface1.IPv4Mode = value;
                SetValue(ref ethInterface1Ipv4Mode, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface1Ipv4Address
    {
        get => SettingsObserver.Settings.EthernetInterface1.Ipv4Address;

        set
        {
            // The static string.Equals is ordinal and treats two nulls as equal, so only a real
            // change of text writes and revalidates.
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface1.Ipv4Address, value))
            {
                SettingsObserver.Settings.EthernetInterface1.Ipv4Address = value;
                SetValue(ref ethInterface1Ipv4Address, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface1Ipv4NetMask
    {
        get => SettingsObserver.Settings.EthernetInterface1.Ipv4NetMask;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface1.Ipv4NetMask, value))
            {
                SettingsObserver.Settings.EthernetInterface1.Ipv4NetMask = value;
                SetValue(ref ethInterface1Ipv4NetMask, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface1Ipv4Gateway
    {
        get => SettingsObserver.Settings.EthernetInterface1.Ipv4Gateway;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface1.Ipv4Gateway, value))
            {
                SettingsObserver.Settings.EthernetInterface1.Ipv4Gateway = value;
                SetValue(ref ethInterface1Ipv4Gateway, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface1DnsServers
    {
        get => SettingsObserver.Settings.EthernetInterface1.DnsServers;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface1.DnsServers, value))
            {
                SettingsObserver.Settings.EthernetInterface1.DnsServers = value;
                SetValue(ref ethInterface1DnsServers, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public int EthInterface1MTU
    {
        get => SettingsObserver.Settings.EthernetInterface1.Mtu;

        set
        {
            // Out-of-range values are still stored; the range is only reported afterwards as
            // Network_InvalidMTU.
            if (SettingsObserver.Settings.EthernetInterface1.Mtu != value)
            {
                SettingsObserver.Settings.EthernetInterface1.Mtu = value;
                SetValue(ref ethInterface1MTU, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    /// <summary>
    /// Changing interface 2's mode switches which branch of UpdateHasInvalidSettings applies to
    /// both interfaces.
    /// </summary>
    public IPv4Mode EthInterface2Ipv4Mode
    {
        get => SettingsObserver.Settings.EthernetInterface2.IPv4Mode;

        set
        {
            if (SettingsObserver.Settings.EthernetInterface2.IPv4Mode != value)
            {
                SettingsObserver.Settings.EthernetInterface2.IPv4Mode = value;
                SetValue(ref ethInterface2Ipv4Mode, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface2Ipv4Address
    {
        get => SettingsObserver.Settings.EthernetInterface2.Ipv4Address;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface2.Ipv4Address, value))
            {
                SettingsObserver.Settings.EthernetInterface2.Ipv4Address = value;
                SetValue(ref ethInterface2Ipv4Address, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface2Ipv4NetMask
    {
        get => SettingsObserver.Settings.EthernetInterface2.Ipv4NetMask;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface2.Ipv4NetMask, value))
            {
                SettingsObserver.Settings.EthernetInterface2.Ipv4NetMask = value;
                SetValue(ref ethInterface2Ipv4NetMask, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface2Ipv4Gateway
    {
        get => SettingsObserver.Settings.EthernetInterface2.Ipv4Gateway;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface2.Ipv4Gateway, value))
            {
                SettingsObserver.Settings.EthernetInterface2.Ipv4Gateway = value;
                SetValue(ref ethInterface2Ipv4Gateway, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public string EthInterface2DnsServers
    {
        get => SettingsObserver.Settings.EthernetInterface2.DnsServers;

        set
        {
            if (!string.Equals(SettingsObserver.Settings.EthernetInterface2.DnsServers, value))
            {
                SettingsObserver.Settings.EthernetInterface2.DnsServers = value;
                SetValue(ref ethInterface2DnsServers, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    public int EthInterface2MTU
    {
        get => SettingsObserver.Settings.EthernetInterface2.Mtu;

        set
        {
            if (SettingsObserver.Settings.EthernetInterface2.Mtu != value)
            {
                SettingsObserver.Settings.EthernetInterface2.Mtu = value;
                SetValue(ref ethInterface2MTU, value);
                UpdateHasInvalidSettings();
            }
        }
    }

    /// <summary>
    /// Public setter, but every validation run overwrites it with a fresh flag set.
    /// </summary>
    public InvalidPropertyForNetwork InvalidProperties
    {
        get => invalidProperties;

        set
        {
            SetValue(ref invalidProperties, value);
        }
    }

    public bool HasNetworkInvalidSettings
    {
        get => hasNetworkInvalidSettings;

        // Set only by validation; it ends up true exactly when the published flag set is not None.
        private set
        {
            SetValue(ref hasNetworkInvalidSettings, value);
        }
    }

    // Validation Logic
    private void UpdateHasInvalidSettings()
    {
        // Results build up in locals and are assigned to the two public properties once, at the
        // end, from the same run.
        var invalidPropertyForNetwork = InvalidPropertyForNetwork.None;
        // This local shadows the field of the same name; the field changes only through
        // HasNetworkInvalidSettings at the end.
        var hasNetworkInvalidSettings = false;

        // With interface 1 static, its mask, address and DNS are checked first, then the gateway
        // rules split on interface 2's mode.
        if (EthInterface1Ipv4Mode == IPv4Mode.Manual)
        {
            if (!IPV4Address.TryParse(EthInterface1Ipv4NetMask, out var netMaskAddress))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidStaticIpv4NetMask;
                hasNetworkInvalidSettings = true;
            }

            // A parsed address is still rejected if IsAddressReserved reports it for the parsed
            // mask; both failures set the same address flag.
            if (!IPV4Address.TryParse(EthInterface1Ipv4Address, out var address))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidStaticIpv4Address;
                hasNetworkInvalidSettings = true;
            }
            else if (address.IsAddressReserved(netMaskAddress))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidStaticIpv4Address;
                hasNetworkInvalidSettings = true;
            }

            // DNS is optional: blank text passes and null fails, as decided by
            // ValidateNameServers.
            if (!ValidateNameServers(EthInterface1DnsServers))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidDnsAddresses;
                hasNetworkInvalidSettings = true;
            }

            // Only interface 1 is static here, so its gateway is optional: blank adds no flag,
            // while a non-blank value must parse.
            if (EthInterface2Ipv4Mode == IPv4Mode.DHCP)
            {
                IPV4Address gatewayAddress;
                if (string.IsNullOrWhiteSpace(EthInterface1Ipv4Gateway))
                {
                    // Recomputes the boolean from the flags gathered so far, keeping the two in
                    // step.
                    hasNetworkInvalidSettings = invalidPropertyForNetwork != InvalidPropertyForNetwork.None;
                }
                else if (!IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidStaticIpv4Gateway;
                    hasNetworkInvalidSettings = true;
                }

                if (IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress))
                {
                    // Runs only if nothing has failed yet, which means the mask parsed, and only
                    // if the address parsed. A gateway outside the address's subnet adds
                    // Network_AddressNotInSubnet.
                    if (!hasNetworkInvalidSettings && address != null && !address.IsInSameSubnet(gatewayAddress, netMaskAddress))
                    {
                        invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_AddressNotInSubnet;
                        hasNetworkInvalidSettings = true;
                    }
                }
            }
            else
            {
                // Interface 2 is not DHCP here, so it gets the same mask, address and DNS checks
                // as interface 1, under the Network2_ flags.
                if (!IPV4Address.TryParse(EthInterface2Ipv4NetMask, out var netMaskAddress2))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4NetMask;
                    hasNetworkInvalidSettings = true;
                }

                if (!IPV4Address.TryParse(EthInterface2Ipv4Address, out var address2))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Address;
                    hasNetworkInvalidSettings = true;
                }
                else if (address2.IsAddressReserved(netMaskAddress2))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Address;
                    hasNetworkInvalidSettings = true;
                }

                if (!ValidateNameServers(EthInterface2DnsServers))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidDnsAddresses;
                    hasNetworkInvalidSettings = true;
                }

                // The gateway cases are checked in order. Gateway 1 parsing with gateway 2 blank
                // passes, and so does the reverse. Otherwise whichever gateway fails TryParse is
                // flagged, both if both fail. Both parsing adds no flag here.
                IPV4Address gatewayAddress, gatewayAddress2;
                if (!string.IsNullOrWhiteSpace(EthInterface1Ipv4Gateway)
                    && IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress)
                    && string.IsNullOrWhiteSpace(EthInterface2Ipv4Gateway))
                {
                    hasNetworkInvalidSettings = invalidPropertyForNetwork != InvalidPropertyForNetwork.None;
                }
                else if (!string.IsNullOrWhiteSpace(EthInterface2Ipv4Gateway)
                    && IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress2)
                    && string.IsNullOrWhiteSpace(EthInterface1Ipv4Gateway))
                {
                    hasNetworkInvalidSettings = invalidPropertyForNetwork != InvalidPropertyForNetwork.None;
                }
                else if (IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress)
                    && !IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress2))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Gateway;
                    hasNetworkInvalidSettings = true;
                }
                else if (!IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress)
                    && IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress2))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidStaticIpv4Gateway;
                    hasNetworkInvalidSettings = true;
                }
                else if (!IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress)
                    && !IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress2))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidStaticIpv4Gateway;
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Gateway;
                    hasNetworkInvalidSettings = true;
                }

                // Subnet checks run only when nothing has failed so far. With both gateways
                // parsed, each interface's address is checked against its own gateway and mask,
                // and either mismatch marks the run invalid.
                if (IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress)
                    && IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress2)
                    && gatewayAddress != null
                    && gatewayAddress2 != null
                    && !hasNetworkInvalidSettings)
                {
                    bool e1AddressWrong = false, e2AddressWrong = false;
                    // Interface 1's address and mask are parsed again here into new locals rather
                    // than taken from the checks above.
                    if (IPV4Address.TryParse(EthInterface1Ipv4Address, out var interface1Address)
                        && IPV4Address.TryParse(EthInterface1Ipv4NetMask, out var interface1Mask)
                        && interface1Address != null
                        && interface1Mask != null
                        && !interface1Address.IsInSameSubnet(gatewayAddress, interface1Mask))
                    {
                        invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_AddressNotInSubnet;
                        e1AddressWrong = true;
                    }

                    if (address2 != null
                        && netMaskAddress2 != null
                        && !address2.IsInSameSubnet(gatewayAddress2, netMaskAddress2))
                    {
                        invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_AddressNotInSubnet;
                        e2AddressWrong = true;
                    }

                    hasNetworkInvalidSettings |= (e1AddressWrong || e2AddressWrong);
                }
                else if (IPV4Address.TryParse(EthInterface1Ipv4Gateway, out gatewayAddress)
                    && gatewayAddress != null
                    && !hasNetworkInvalidSettings)
                {
                    // Only gateway 1 parses, so only interface 1 is subnet-checked.
                    if (IPV4Address.TryParse(EthInterface1Ipv4Address, out var interface1Address)
                        && IPV4Address.TryParse(EthInterface1Ipv4NetMask, out var interface1Mask)
                        && interface1Address != null
                        && interface1Mask != null
                        && !interface1Address.IsInSameSubnet(gatewayAddress, interface1Mask))
                    {
                        invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_AddressNotInSubnet;
                        hasNetworkInvalidSettings = true;
                    }
                }
                else if (IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress2)
                    && gatewayAddress2 != null
                    && !hasNetworkInvalidSettings)
                {
                    // Only gateway 2 parses, so only interface 2 is checked against its gateway.
                    if (address2 != null
                        && netMaskAddress2 != null
                        && !address2.IsInSameSubnet(gatewayAddress2, netMaskAddress2))
                    {
                        invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_AddressNotInSubnet;
                        hasNetworkInvalidSettings = true;
                    }
                }
            }
        }

        // Mirrors the case of interface 1 static and interface 2 DHCP, with the roles swapped.
        // Interface 2 gets the mask, address, DNS, optional gateway and subnet checks under the
        // Network2_ flags. When both interfaces use DHCP, neither block runs and only the MTU
        // checks apply.
        if (EthInterface1Ipv4Mode == IPv4Mode.DHCP
            && EthInterface2Ipv4Mode == IPv4Mode.Manual)
        {
            if (!IPV4Address.TryParse(EthInterface2Ipv4NetMask, out var netMaskAddress))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4NetMask;
                hasNetworkInvalidSettings = true;
            }

            if (!IPV4Address.TryParse(EthInterface2Ipv4Address, out var address))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Address;
                hasNetworkInvalidSettings = true;
            }
            else if (address.IsAddressReserved(netMaskAddress))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Address;
                hasNetworkInvalidSettings = true;
            }

            if (!ValidateNameServers(EthInterface2DnsServers))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidDnsAddresses;
                hasNetworkInvalidSettings = true;
            }

            IPV4Address gatewayAddress;
            if (string.IsNullOrWhiteSpace(EthInterface2Ipv4Gateway))
            {
                hasNetworkInvalidSettings = invalidPropertyForNetwork != InvalidPropertyForNetwork.None;
            }
            else if (!IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress))
            {
                invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidStaticIpv4Gateway;
                hasNetworkInvalidSettings = true;
            }

            if (IPV4Address.TryParse(EthInterface2Ipv4Gateway, out gatewayAddress))
            {
                if (!hasNetworkInvalidSettings && address != null && !address.IsInSameSubnet(gatewayAddress, netMaskAddress))
                {
                    invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_AddressNotInSubnet;
                    hasNetworkInvalidSettings = true;
                }
            }
        }

        // Both MTUs are range-checked in every mode, DHCP included.
        if (!IsValidMTU(EthInterface1MTU))
        {
            invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network_InvalidMTU;
            hasNetworkInvalidSettings = true;
        }

        if (!IsValidMTU(EthInterface2MTU))
        {
            invalidPropertyForNetwork |= InvalidPropertyForNetwork.Network2_InvalidMTU;
            hasNetworkInvalidSettings = true;
        }

        // Flags are published before the boolean; both come from this run.
        InvalidProperties = invalidPropertyForNetwork;
        HasNetworkInvalidSettings = hasNetworkInvalidSettings;
    }

    /// <summary>
    /// Null fails, but empty or whitespace-only text passes, so the list is optional. Otherwise the
    /// text is split on single spaces, each token goes to IPV4Address.TryParse, and the first
    /// failure returns false. Two spaces in a row give an empty token, which is passed to TryParse
    /// like any other.
    /// </summary>
    private bool ValidateNameServers(string nameServers)
    {
        if (nameServers == null)
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(nameServers))
        {
            return true;
        }

        var serverAddreses = nameServers.Split(' ');
        // One index is passed by ref to every TryParse call and is not reset between tokens.
        var index = 0;
        foreach (var server in serverAddreses)
        {
            if (!IPV4Address.TryParse(server, ref index))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Both bounds are inclusive: 576 and 1500 pass, 575 and 1501 fail.
    /// </summary>
    private bool IsValidMTU(int mtu)
    {
        // Valid MTU can only be in the range of MinMTU and MaxMTU
        return mtu >= MinMTU && mtu <= MaxMTU;
    }
}
