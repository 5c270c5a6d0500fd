/*
 * Event data carrying an update's version string and a flag for whether it was manual.
 */
namespace UpdateService.Contracts.EventArgs
{
    public class UpdateCompletedEventArgs : System.EventArgs
    {
        public UpdateCompletedEventArgs(bool isManual, string version)
        {
            IsManual = isManual;
            Version = version;
        }

        public bool IsManual { get; }
        public string Version { get; }
    }
}
