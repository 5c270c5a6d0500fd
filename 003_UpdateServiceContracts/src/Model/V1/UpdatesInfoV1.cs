/*
 * Maps update-feed JSON via Newtonsoft.Json into a current release, a read-only list of releases
 * and a release candidate, all required.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace UpdateService.Contracts.Model.V1;

public sealed record UpdatesInfoV1
{
	[JsonProperty("release")]
	public required VersionInfoV1 Release { get; init; }
	[JsonProperty("releases")]
	public required ReadOnlyCollection<VersionInfoV1> Releases { get; init; }
	[JsonProperty("rc")]
	public required VersionInfoV1 ReleaseCandidate { get; init; }
}
