/*
 * Holds the configuration controller's request. Assign takes the same constant name that serves as
 * the JSON key, and the key is left out while the request is null.
 */
using ConnectivityCore.IPC.Requests.Configuration;
using Newtonsoft.Json;

namespace ConnectivityCore.IPC.Requests;

public sealed record ConfigurationRequest : ITopLevelMessage
{
    [JsonProperty(EndpointRegistration.ConfigurationController.Methods.Init, NullValueHandling = NullValueHandling.Ignore, Order = 0)]
    public InitRequest? InitRequest { get; private set; }

    public void Assign(string name, object value)
    {
        // A value of another type sets null instead of throwing.
        InitRequest = name switch
        {
            EndpointRegistration.ConfigurationController.Methods.Init => value as InitRequest,
            _ => throw new ArgumentException("Unknown property name " + name, nameof(name)),
        };
    }
}
