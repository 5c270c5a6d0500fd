/*
 * Defines the serializable command that carries one process id, set once through its constructor.
 */
using System.Runtime.Serialization;

namespace UpdateService.Contracts.Command
{
  [DataContract]
  public class InitRemoteCommand : RemoteCommand
  {
    public InitRemoteCommand(int processId)
    {
      ProcessId = processId;
    }

    [DataMember]
    public int ProcessId { get; private set; }
  }
}
