/*
 * Holds one version's integer target plus x64 and x86 installer details, all required at
 * construction.
 */
using Newtonsoft.Json;

namespace UpdateService.Contracts.Model.V1;

public sealed record VersionInfoV1
{
	[JsonProperty("target")]
	public required int Target { get; init; }

	[JsonProperty("x64")]
	public required InstallerInfoV1 X64 { get; init; }

	[JsonProperty("x86")]
	public required InstallerInfoV1 X86 { get; init; }
}
