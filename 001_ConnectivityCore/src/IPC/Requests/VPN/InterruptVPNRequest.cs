/*
 * Declares a message record adding no members beyond those of Message.
 */
namespace ConnectivityCore.IPC.Requests.VPN;

public sealed record InterruptVPNRequest : Message;
