/*
 * Unknown is the default zero value, ahead of phases One through Six.
 */
namespace UpdateService.Contracts.Model
{
  public enum InstallationPhase
  {
    Unknown,
    One,
    Two,
    Three, 
    Four,
    Five,
    Six
  }
}
