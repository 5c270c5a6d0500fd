/*
 * Base of the three commands, registered as known types so they serialize as RemoteCommand; each
 * instance gets a fresh Guid id.
 */
using System;
using System.Runtime.Serialization;

namespace UpdateService.Contracts.Command
{
    [DataContract]
    [KnownType(typeof(InitRemoteCommand))]
    [KnownType(typeof(CheckUpdateRemoteCommand))]
    [KnownType(typeof(UpdateRemoteCommand))]
    public abstract class RemoteCommand
    {
        protected RemoteCommand()
        {
            Id = Guid.NewGuid();
        }

        [DataMember]
        public Guid Id { get; set; }
    }
}
