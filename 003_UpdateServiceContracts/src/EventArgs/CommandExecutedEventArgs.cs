/*
 * Event data that hands the executed RemoteCommand, of any subtype, to handlers.
 */
using UpdateService.Contracts.Command;

namespace UpdateService.Contracts.EventArgs
{
  public sealed class CommandExecutedEventArgs : System.EventArgs
  {
    public CommandExecutedEventArgs(RemoteCommand command)
    {
      Command = command;
    }

    public RemoteCommand Command { get; }
  }
}   
