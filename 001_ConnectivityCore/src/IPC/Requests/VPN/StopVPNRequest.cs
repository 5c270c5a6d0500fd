/*
 * Declares a message record with no members of its own beyond Message.
 */
namespace ConnectivityCore.IPC.Requests.VPN;

public sealed record StopVPNRequest : Message;
