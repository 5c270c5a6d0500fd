/*
 * Carries a pair of long counters, RX and TX, as an immutable record message. Its equality, hash
 * and printed form cover both values together with the inherited Message members.
 */
using System.Text;

namespace ConnectivityCore.IPC.Events;

public sealed record TrafficChangedEvent : Message
{
    private readonly long _rx;
    private readonly long _tx;

    protected override Type EqualityContract => typeof(TrafficChangedEvent);

    public TrafficChangedEvent(long rx, long tx)
    {
        _rx = rx;
        _tx = tx;
    }

    public long RX { get => _rx; }
    public long TX { get => _tx; }
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("TrafficChangedEvent");
        builder.Append(" { ");
        // With RX 10 and TX 20, and nothing printed by the base, the result is
        // "TrafficChangedEvent { RX = 10, TX = 20 }".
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
        builder.Append("RX = ");
        builder.Append(RX.ToString());
        builder.Append(", TX = ");
        builder.Append(TX.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();
        // Each field is folded in turn by multiplying by the constant and then adding, so swapping
        // the RX and TX values generally gives a different hash.
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_rx);
        return hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_tx);
    }
    public bool Equals(TrafficChangedEvent? other)
    {
        return (object) this == other || (base.Equals(other) && EqualityComparer<long>.Default.Equals(_rx, other._rx) && EqualityComparer<long>.Default.Equals(_tx, other._tx));
    }

    /// <summary>
    /// Copies both counters for clones made by with expressions.
    /// </summary>
    private TrafficChangedEvent(TrafficChangedEvent original)
        : base(original)
    {
        _rx = original._rx;
        _tx = original._tx;
    }
}
