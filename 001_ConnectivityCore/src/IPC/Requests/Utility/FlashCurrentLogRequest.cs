/*
 * Carries one destination string, assigned by the constructor and read-only afterward.
 */
namespace ConnectivityCore.IPC.Requests.Utility;

public sealed record FlashCurrentLogRequest : Message
{
    public FlashCurrentLogRequest(string destination)
    {
        Destination = destination;
    }

    public string Destination { get; }
}
