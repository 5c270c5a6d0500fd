/*
 * Represents a VPN protocol as its string value, with shared instances for OpenVPN over UDP or TCP
 * and IPSec over IKEv2, listed in SupportedProtocols with IPSec first.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ConnectivityCore.Model;

public class NetworkVPNProtocol
{
    public const string UDP = "udp";
    public const string TCP = "tcp";
    public const string IkeV2 = "ikev2";

    public static readonly NetworkVPNProtocol OpenVPNUDP = new NetworkVPNProtocol(UDP);
    public static readonly NetworkVPNProtocol OpenVPNTCP = new NetworkVPNProtocol(TCP);
    public static readonly NetworkVPNProtocol IPSec = new NetworkVPNProtocol(IkeV2);
    public static readonly IList<NetworkVPNProtocol> SupportedProtocols = new List<NetworkVPNProtocol> {IPSec, OpenVPNUDP, OpenVPNTCP };

    /// <summary>
    /// Gives an empty Value, which ToString returns unchanged.
    /// </summary>
    public NetworkVPNProtocol()
    {
        Value = string.Empty;
    }

    /// <summary>
    /// Marked for System.Text.Json, so a deserialized value passes through this constructor.
    /// </summary>
    [JsonConstructor]
    private NetworkVPNProtocol(string value)
    {
        Value = value;
    }

    public string Value { get; init; }

    public override string ToString()
    {
        return Value;
    }
}
