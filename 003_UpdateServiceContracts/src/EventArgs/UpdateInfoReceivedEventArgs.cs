/*
 * Event data reporting whether a newer version is available, together with a version string, both
 * fixed at construction.
 */
namespace UpdateService.Contracts.EventArgs
{
  public sealed class UpdateInfoReceivedEventArgs : System.EventArgs
  {
    public UpdateInfoReceivedEventArgs(bool isNewVersionAvailable, string version)
    {
      IsNewVersionAvailable = isNewVersionAvailable;
      Version = version;
    }

    public bool IsNewVersionAvailable { get; }
    public string Version { get; }
  }
}
