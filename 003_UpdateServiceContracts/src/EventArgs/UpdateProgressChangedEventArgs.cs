/*
 * Event data for installation progress, pairing an InstallationPhase with a log text and an
 * integer duration, all read-only after construction.
 */
using UpdateService.Contracts.Model;

namespace UpdateService.Contracts.EventArgs
{
  public class UpdateProgressChangedEventArgs : System.EventArgs
  {
    public UpdateProgressChangedEventArgs(InstallationPhase installationPhase, string log, int duration)
    {
      InstallationPhase = installationPhase;
      Log = log;
      Duration = duration;
    }

    public InstallationPhase InstallationPhase { get; }
    public string Log { get; }
    public int Duration { get; }
  }
}
