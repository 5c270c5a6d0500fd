/*
 * Holds one feed installer's version, download address and checksum, read from the JSON keys
 * version, url and checksum.
 */
using Newtonsoft.Json;

namespace UpdateService.Contracts.Model.V1;

public sealed record InstallerInfoV1
{
	[JsonProperty("version")]
	public required string Version { get; init; }

	[JsonProperty("url")]
	public required string DownloadAddress { get; init; }

	[JsonProperty("checksum")]
	public required string Checksum { get; init; }
}
