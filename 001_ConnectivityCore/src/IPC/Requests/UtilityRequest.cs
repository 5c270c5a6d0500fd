/*
 * Wraps the single utility sub-request, serialized as FlashCurrentLog and omitted when null.
 */
using System.Text.Json.Serialization;
using ConnectivityCore.IPC.Requests.Utility;
using Newtonsoft.Json;

namespace ConnectivityCore.IPC.Requests;

public sealed record UtilityRequest : ITopLevelMessage
{
    [JsonProperty("FlashCurrentLog", NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public FlashCurrentLogRequest? FlashCurrentLogRequest { get; private set; }

    public void Assign(string name, object value)
    {
        // An unknown name throws before the assignment, leaving the property unchanged, while a
        // value of another type sets it to null.
        FlashCurrentLogRequest = name switch
        {
            "FlashCurrentLog" => value as FlashCurrentLogRequest,
            _ => throw new ArgumentException("Unknown property name " + name, nameof(name)),
        };
    }
}
