/*
 * Defines the serializable command that asks for an update check, carrying primary and alternative
 * endpoints, the current version, platform and release-candidate flags, a folder, a target number
 * and the API version.
 */
using System.Runtime.Serialization;

namespace UpdateService.Contracts.Command
{
    [DataContract]
    public class CheckUpdateRemoteCommand : RemoteCommand
    {
        /// <summary>
        /// Copies each argument into its property unchanged, so null strings and any target value
        /// pass through.
        /// </summary>
        public CheckUpdateRemoteCommand(string updateEndpoint, string alternativeUpdateEndpoint, string version, bool is64bit, bool isReleaseCandidate, string folder, int target,
            ApiVerions apiVersion)
        {
            UpdateEndpoint = updateEndpoint;
            AlternativeUpdateEndpoint = alternativeUpdateEndpoint;
            Version = version;
            Is64bit = is64bit;
            IsReleaseCandidate = isReleaseCandidate;
            Folder = folder;
            Target = target;
            ApiVersion = apiVersion;
        }

        /// <summary>
        /// Private setters keep values fixed for callers after construction, while DataMember lets
        /// the serializer restore them.
        /// </summary>
        [DataMember]
        public string UpdateEndpoint { get; private set; }
        
        [DataMember]
        public string AlternativeUpdateEndpoint { get; private set; }

        [DataMember]
        public string Version { get; private set; }

        [DataMember]
        public bool Is64bit { get; private set; }

        [DataMember]
        public bool IsReleaseCandidate { get; private set; }

        [DataMember]
        public string Folder { get; private set; }

        [DataMember]
        public int Target { get; private set; }

        [DataMember]
        public ApiVerions ApiVersion { get; private set; }
    }
}
