namespace ConnectivityCore.IPC;

/// <summary>
/// Base of every request and event carried inside a top-level message.
/// </summary>
public abstract record Message;
