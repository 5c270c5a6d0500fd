/*
 * Event argument types that carry a tunnel's new connection state, or the rx and tx counts of a
 * traffic change as long values.
 */
using System;
namespace ConnectivityCore.Tunnel;

public sealed class ConnectionStateChangedEventArgs : EventArgs
{
    public ConnectionStateChangedEventArgs(ConnectionState connectionState)
    {
        ConnectionState = connectionState;
    }

    /// <summary>
    /// The setter is private, so only the constructor assigns it.
    /// </summary>
    public ConnectionState ConnectionState { get; private set; }
}

public sealed class TrafficChangedEventArgs : EventArgs
{
    public TrafficChangedEventArgs(long rx, long tx)
    {
        RX = rx;
        TX = tx;
    }

    public long RX { get; }

    public long TX { get; }
}
