/*
 * Holds one ConnectionState value as an immutable record message with value semantics. Equality,
 * hashing and the text form each combine the inherited Message members with that single field, so
 * two events are equal only when both the base parts and the states match.
 */
using System.Text;
using ConnectivityCore.Tunnel;

namespace ConnectivityCore.IPC.Events;

public sealed record ConnectionStateChangedEvent : Message
{
    private readonly ConnectionState _connectionState;

    protected override Type EqualityContract => typeof(ConnectionStateChangedEvent);

    public ConnectionStateChangedEvent(ConnectionState connectionState)
    {
        _connectionState = connectionState;
    }

    public ConnectionState ConnectionState { get => _connectionState; }
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ConnectionStateChangedEvent");
        builder.Append(" { ");
        // This PrintMembers always returns true, so the text ends with a space before the closing
        // brace, as in "ConnectionStateChangedEvent { ConnectionState = X }" when the base prints
        // nothing.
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
        builder.Append("ConnectionState = ");
        builder.Append(ConnectionState.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        // Folds the state's hash into the base hash by multiplying by a fixed constant and then
        // adding.
        return base.GetHashCode() * -1521134295 + EqualityComparer<ConnectionState>.Default.GetHashCode(_connectionState);
    }
    public bool Equals(ConnectionStateChangedEvent? other)
    {
        return (object) this == other || (base.Equals(other) && EqualityComparer<ConnectionState>.Default.Equals(_connectionState, other._connectionState));
    }

    /// <summary>
    /// Used when the record is cloned, for example by a with expression: base(original) copies the
    /// Message part and then the state is copied.
    /// </summary>
    private ConnectionStateChangedEvent(ConnectionStateChangedEvent original) : base(original)
    {
        _connectionState = original._connectionState;
    }
}
