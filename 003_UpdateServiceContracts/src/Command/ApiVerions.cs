/*
 * Lists the two API versions a check-update command can carry.
 */
namespace UpdateService.Contracts.Command
{
  public enum ApiVerions
  {
    V1,
    V2
  }
}
