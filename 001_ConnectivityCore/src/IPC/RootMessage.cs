namespace ConnectivityCore.IPC;

/// <summary>
/// A message sent on its own over the pipe: one JSON line each.
/// </summary>
public abstract record RootMessage : ITopLevelMessage
{
    public abstract void Assign(string name, object value);
}
