/*
 * Declares a message record that adds no members beyond those of Message.
 */
namespace ConnectivityCore.IPC.Requests.Feature;

public sealed record EnableKillSwitchRequest : Message;
