/*
 * Tunnel connection states; Unknown is zero and therefore the default value.
 */
namespace ConnectivityCore.Tunnel;

public enum ConnectionState
{
    Unknown = 0,
    Connected = 1,
    Disconnected = 2,
    Connecting = 3,
    Disconnecting = 4
}
