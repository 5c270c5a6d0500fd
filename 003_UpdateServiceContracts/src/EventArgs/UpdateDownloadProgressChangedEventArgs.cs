/*
 * Event data carrying a download percentage; no range is enforced on it.
 */
namespace UpdateService.Contracts.EventArgs
{
  public class UpdateDownloadProgressChangedEventArgs : System.EventArgs
  {
    public UpdateDownloadProgressChangedEventArgs(int percentage)
    {
      Percentage = percentage;
    }

    public int Percentage { get; }
  }
}
