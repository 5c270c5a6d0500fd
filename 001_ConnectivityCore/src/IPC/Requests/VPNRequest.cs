/*
 * Holds the VPN sub-requests of a top-level message, each written under its JSON key and left out
 * when null; Assign sets one by that key.
 */
using System.Text.Json.Serialization;
using ConnectivityCore.IPC.Requests.VPN;
using Newtonsoft.Json;

namespace ConnectivityCore.IPC.Requests;

public sealed record VPNRequest : ITopLevelMessage
{
    [JsonProperty("StartVPN", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public StartVPNRequest? StartVPN { get; private set; }

    [JsonProperty("StopVPN", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public StopVPNRequest? StopVPN { get; private set; }

    [JsonProperty("InterruptVPN", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public InterruptVPNRequest? InterruptVPN { get; private set; }

    /// <summary>
    /// Each call sets one property and leaves the others as they were, so several sub-requests can
    /// be filled on one instance.
    /// </summary>
    public void Assign(string name, object value)
    {
        switch (name)
        {
            case "StartVPN":
                StartVPN = value as StartVPNRequest;
                break;

            case "StopVPN":
                StopVPN = value as StopVPNRequest;
                break;

            case "InterruptVPN":
                InterruptVPN = value as InterruptVPNRequest;
                break;

            default:
                // Names are matched case-sensitively, so "startVPN" lands here.
                throw new ArgumentException("Unknown property name " + name, nameof(name));
        }
    }
}
