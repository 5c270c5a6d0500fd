/*
 * Forms the root of a request, holding one optional group per area; each group is serialized under
 * a short JSON key and skipped when null, and Assign sets a group by that key.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace ConnectivityCore.IPC.Requests;

public sealed record RootRequest : RootMessage
{
    [JsonProperty("VPN", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public VPNRequest? VPNRequest { get; private set; }

    [JsonProperty("Configuration", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public ConfigurationRequest? ConfigurationRequest { get; private set; }

    [JsonProperty("Feature", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public FeatureRequest? FeatureRequest { get; private set; }

    [JsonProperty("Utility", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public UtilityRequest? UtilityRequest { get; private set; }

    /// <summary>
    /// Keys are the JSON names, not the property names: "VPN" sets VPNRequest, while "VPNRequest"
    /// falls to the default case and throws.
    /// </summary>
    public override void Assign(string name, object value)
    {
        switch (name)
        {
            case "VPN":
                // If value is not a VPNRequest, as yields null and the group is cleared.
                VPNRequest = value as VPNRequest;
                break;

            case "Configuration":
                ConfigurationRequest = value as ConfigurationRequest;
                break;

            case "Feature":
                FeatureRequest = value as FeatureRequest;
                break;

            case "Utility":
                UtilityRequest = value as UtilityRequest;
                break;

            default:
                throw new ArgumentException("Unknown property name " + name, nameof(name));
        }
    }
}
