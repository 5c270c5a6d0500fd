/*
 * Defines the serializable command that carries a download address, a checksum and a folder for an
 * update.
 */
using System.Runtime.Serialization;

namespace UpdateService.Contracts.Command
{
    [DataContract]
    public class UpdateRemoteCommand : RemoteCommand
    {
        /// <summary>
        /// Stores the three strings as given, with no checks on null or format.
        /// </summary>
        public UpdateRemoteCommand(string downloadAddress, string checksum, string folder)
        {
            DownloadAddress = downloadAddress;
            Checksum = checksum;
            Folder = folder;
        }

        [DataMember]
        public string DownloadAddress { get; private set; }
        
        [DataMember]
        public string Checksum { get; private set; }
        
        [DataMember]
        public string Folder { get; private set; }
    }
}
