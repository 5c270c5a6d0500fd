/*
 * Event data holding the version, download address and checksum of an available update.
 */
namespace UpdateService.Contracts.EventArgs
{
    public class NewUpdateAvailableEventArgs : System.EventArgs
    {
        /// <summary>
        /// The argument order is address, checksum, version, unlike the property order.
        /// </summary>
        public NewUpdateAvailableEventArgs(string downloadAddress, string checkSum, string version)
        {
            Version = version;
            DownloadAddress = downloadAddress;
            CheckSum = checkSum;
        }

        public string Version { get; }
        public string DownloadAddress { get; }
        public string CheckSum { get; }
    }
}
