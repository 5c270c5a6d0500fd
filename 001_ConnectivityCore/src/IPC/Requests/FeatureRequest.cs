/*
 * Holds the feature sub-requests of a top-level message; each property is written under its JSON
 * name and left out when null, and Assign fills a property from that same name.
 */
using System.Text.Json.Serialization;
using ConnectivityCore.IPC.Requests.Feature;
using Newtonsoft.Json;

namespace ConnectivityCore.IPC.Requests;

public sealed record FeatureRequest : ITopLevelMessage
{
    [JsonProperty("EnableKillSwitch", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public EnableKillSwitchRequest? EnableKillSwitch { get; private set; }

    [JsonProperty("DisableKillSwitch", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public DisableKillSwitchRequest? DisableKillSwitch { get; private set; }

    /// <summary>
    /// A value of the wrong type becomes null through as, clearing the property instead of
    /// throwing, while an unrecognized name throws.
    /// </summary>
    public void Assign(string name, object value)
    {
        switch (name)
        {
            case "EnableKillSwitch":
                EnableKillSwitch = value as EnableKillSwitchRequest;
                break;

            case "DisableKillSwitch":
                DisableKillSwitch = value as DisableKillSwitchRequest;
                break;

            default:
                throw new ArgumentException("Unknown property name " + name, nameof(name));
        }
    }
}
