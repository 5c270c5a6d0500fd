/*
 * Wraps up to one event of each type in an envelope that is filled by name rather than through its
 * constructor. Assign takes a type name such as "TrafficChangedEvent" and a value, and stores the
 * value in the matching property, whose setter is private. When the envelope is serialized with
 * Newtonsoft.Json, any property still null is left out, so an envelope holding only a traffic
 * update carries just that member. Equality, hashing and ToString take in both slots alongside the
 * RootMessage base.
 */
using System.Text;
using Newtonsoft.Json;

namespace ConnectivityCore.IPC.Events;

public sealed record RootEvent : RootMessage
{
    private ConnectionStateChangedEvent? _connectionStateChanged;
    private TrafficChangedEvent? _trafficChanged;
    protected override Type EqualityContract => typeof(RootEvent);

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public ConnectionStateChangedEvent? ConnectionStateChanged
    {
        get => _connectionStateChanged;
        private set => _connectionStateChanged = value;
    }
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public TrafficChangedEvent? TrafficChanged
    {
        get => _trafficChanged;
        private set => _trafficChanged = value;
    }

    public RootEvent()
    {
    }

    /// <summary>
    /// The name must match the event class name exactly. The cast uses as, so a value of the wrong
    /// type leaves the slot null instead of throwing, while an unrecognised name throws an
    /// ArgumentException that names the parameter.
    /// </summary>
    public override void Assign(string name, object value)
    {
        switch (name)
        {
            case "ConnectionStateChangedEvent":
                {
                    ConnectionStateChanged = value as ConnectionStateChangedEvent;
                    break;
                }
            case "TrafficChangedEvent":
                {
                    TrafficChanged = value as TrafficChangedEvent;
                    break;
                }
            default:
                {
                    throw new ArgumentException("Unknown property name " + name, "name");
                }
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RootEvent");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // Appending a null object adds nothing, so an empty envelope prints as
        // "ConnectionStateChanged = , TrafficChanged = " after any base members.
        builder.Append("ConnectionStateChanged = ");
        builder.Append(ConnectionStateChanged);
        builder.Append(", TrafficChanged = ");
        builder.Append(TrafficChanged);
        return true;
    }
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<ConnectionStateChangedEvent?>.Default.GetHashCode(_connectionStateChanged);
        return hashCode * -1521134295 + EqualityComparer<TrafficChangedEvent?>.Default.GetHashCode(_trafficChanged);
    }
    public bool Equals(RootEvent? other)
    {
        return (object) this == other || (base.Equals(other) && EqualityComparer<ConnectionStateChangedEvent?>.Default.Equals(_connectionStateChanged, other._connectionStateChanged) && EqualityComparer<TrafficChangedEvent?>.Default.Equals(_trafficChanged, other._trafficChanged));
    }

    /// <summary>
    /// Copies both slots by reference for clones, such as with expressions.
    /// </summary>
    private RootEvent(RootEvent original)
        : base(original)
    {
        _connectionStateChanged = original._connectionStateChanged;
        _trafficChanged = original._trafficChanged;
    }
}
