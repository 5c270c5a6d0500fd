/*
 * Event data carrying one received string, read-only after construction.
 */
namespace UpdateService.Contracts.EventArgs
{
  public sealed class DataReceivedEventArgs : System.EventArgs
  {
    public DataReceivedEventArgs(string data)
    {
        Data = data;
    }

    public string Data { get; }
  }   
}
