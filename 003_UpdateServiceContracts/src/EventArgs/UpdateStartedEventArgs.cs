/*
 * Event data carrying a process id; unlike the other event data, its property has a public setter.
 */
using System.Runtime.Serialization;

namespace UpdateService.Contracts.EventArgs
{
    public class UpdateStartedEventArgs : System.EventArgs
    {
        public UpdateStartedEventArgs(int processId)
        {
            ProcessId = processId;
        }

        [DataMember]
        public int ProcessId { get; set; }
    }
}
